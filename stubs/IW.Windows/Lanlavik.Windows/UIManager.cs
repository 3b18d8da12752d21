// Stands in for the framework's form base and screen manager (Lanlavik.Windows.UIFormBase, UIManager):
// a form is showing while it stands visible in a window.
using System.Windows.Controls;

namespace Lanlavik.Windows
{
    public abstract partial class UIFormBase : UserControl
    {
    }

    public sealed partial class UIManager
    {
        private static readonly UIManager _instance = new UIManager();

        public static UIManager Instance
        {
            get { return _instance; }
        }

        public bool IsShowing(UIFormBase form)
        {
            return form != null && form.IsVisible;
        }
    }
}
