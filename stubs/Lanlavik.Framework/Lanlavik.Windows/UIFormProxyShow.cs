// Stand-in for the maker's framework (Lanlavik.Windows.UIFormProxyBase.Show): opens the proxy's form
// without waiting for it to close; the proxy keeps the form.
using System;

namespace Lanlavik.Windows
{
    public abstract partial class UIFormProxyBase
    {
        public override void Show(params object[] arguments)
        {
            var formType = Type.GetType(FormTypeName, false);
            if (formType == null)
            {
                throw new InvalidOperationException("The form " + FormTypeName + " is not available.");
            }
            var form = Activator.CreateInstance(formType, arguments);
            FormInstance = form;
            formType.GetMethod("Show", Type.EmptyTypes).Invoke(form, null);
        }
    }
}
