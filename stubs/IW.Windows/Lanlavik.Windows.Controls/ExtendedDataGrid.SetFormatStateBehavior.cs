// Stands in for the maker's grid layout behaviour (Lanlavik.Windows.Controls.ExtendedDataGrid.SetFormatStateBehavior): the grid
// takes the saved layout it is given (as the customer/supplier list applies the one of its dynamic columns) and keeps it as its own.
using Lanlavik.Data.FormatState;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        /// <summary>The saved layout the grid was given.</summary>
        public FormatStateElementBase FormatState { get; private set; }

        public void SetFormatStateBehavior(FormatStateElementBase formatState)
        {
            FormatState = formatState;
        }
    }
}
