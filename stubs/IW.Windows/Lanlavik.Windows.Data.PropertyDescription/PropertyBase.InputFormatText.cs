// Stands in for the maker's described property (Lanlavik.Windows.Data.PropertyDescription.PropertyBase.InputFormatText):
// the format of the value while it is typed (the disgorging dosing-return volume), beside FormatText, the shown one.
namespace Lanlavik.Windows.Data.PropertyDescription
{
    public abstract partial class PropertyBase
    {
        /// <summary>Le format de la valeur pendant sa saisie.</summary>
        public string InputFormatText { get; set; }
    }
}
