// Stands in for the framework's non-generic form proxy opening its form modal (Lanlavik.Windows.UIFormProxy.ShowDialog),
// read by the interop that opens the customer import wizard: the proxy's form is built without arguments and shown
// modal, as the form proxies do (UIFormProxyBase.ShowDialog).
using System;

namespace Lanlavik.Windows
{
    public abstract partial class UIFormProxy
    {
        /// <summary>Opens the proxy's form modal and gives what its ShowDialog gave.</summary>
        public object ShowDialog()
        {
            var proxy = this as UIFormProxyBase;
            if (proxy == null)
            {
                throw new NotSupportedException("This proxy does not open a form by its type name.");
            }
            return proxy.ShowDialog(new object[0]);
        }
    }
}
