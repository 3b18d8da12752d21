// Stands in for the maker's command preview (Lanlavik.Windows.Data.PreviewCommandEventArgs.CanExecute): whether the command
// may still run; a handler that sets it to false cancels it.
namespace Lanlavik.Windows.Data
{
    public partial class PreviewCommandEventArgs
    {
        public bool CanExecute
        {
            get { return !Cancel; }
            set { Cancel = !value; }
        }
    }
}
