// Missing from the first commit, written from its callers (the till ticket's "other actions" command): the proxy of AutresActionsForm, which keeps the form it
// opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class AutresActionsFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static AutresActionsFormProxy Instance
        {
            get { return UIFormProxy<AutresActionsFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(AutresActionsForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new AutresActionsForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
