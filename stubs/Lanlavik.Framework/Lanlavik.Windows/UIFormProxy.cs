// Stands in for the framework's non-generic form proxy (Lanlavik.Windows.UIFormProxy): the base of the
// form proxies, which keeps the form it last opened so that callers can see whether it is still shown.
namespace Lanlavik.Windows
{
    public abstract partial class UIFormProxy
    {
        /// <summary>The form the proxy last opened, if any.</summary>
        protected object FormInstance { get; set; }

        public bool HasInstance()
        {
            return FormInstance != null;
        }

        public virtual object GetInstance()
        {
            return FormInstance;
        }

        public abstract void Show(params object[] arguments);

        /// <summary>Opens the form modal with these arguments and gives its result (callers holding the non-generic proxy).</summary>
        public abstract object ShowDialog(params object[] arguments);
    }

    public abstract partial class UIFormProxyBase : UIFormProxy
    {
    }
}
