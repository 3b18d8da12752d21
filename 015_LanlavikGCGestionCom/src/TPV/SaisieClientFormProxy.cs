// Missing from the first commit, written from its callers (the till ticket's customer creation and customer record commands):
// the proxy of the till's own customer form (SaisieClientForm of Lanlavik.GC.GestionCom.TPV), which keeps the form it opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieClientFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static SaisieClientFormProxy Instance
        {
            get { return UIFormProxy<SaisieClientFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieClientForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its customer; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param)
        {
            var form = new SaisieClientForm();
            FormInstance = form;
            return form.ShowDialog(param);
        }

        /// <summary>Opens the form modal on its customer with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisieClientForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
