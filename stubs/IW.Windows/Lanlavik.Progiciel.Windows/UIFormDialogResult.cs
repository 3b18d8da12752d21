// Stands in for the maker's form result (Lanlavik.Progiciel.Windows.UIForm.DialogResult): setting it gives the modal
// window's result and closes it, for forms that show their own buttons (DialogHostButton.None).
namespace Lanlavik.Progiciel.Windows
{
    using Lanlavik.Windows;

    public partial class UIForm
    {
        public DialogResult DialogResult
        {
            get { return _result; }
            set { _result = value; Close(); }
        }
    }
}
