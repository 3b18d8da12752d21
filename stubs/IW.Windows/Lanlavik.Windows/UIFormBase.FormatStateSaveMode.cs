// Stands in for the maker's choice of what a form's layout state keeps (Lanlavik.Windows.UIFormBase.FormatStateSaveMode,
// FormatStateSaveMode): the form's layout only, or, for the screens whose saved filters are visual states (the works on
// customers and suppliers, the mailing letters, the campaigns), the visual state with it.
namespace Lanlavik.Windows
{
    public enum FormatStateSaveMode
    {
        Default = 0,
        VisualState = 1,
        // named by the campaign entry (its size only) and the mailing letters' entry (its layout with the form's)
        SizeOnly = 2,
        SuperFormatAndForm = 3
    }

    public abstract partial class UIFormBase
    {
        /// <summary>What the form's layout state keeps (Default unless the form says otherwise).</summary>
        public FormatStateSaveMode FormatStateSaveMode { get; set; }
    }
}
