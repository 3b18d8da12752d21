// Stands in for the name of the maker's text column (Lanlavik.Windows.Controls.ExtendedDataGridTextColumn.Name): the code
// a screen gives a column it builds (the advanced stock print: the field the column prints), read back to know it.
namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGridTextColumn
    {
        /// <summary>The column's name.</summary>
        public string Name { get; set; }
    }
}
