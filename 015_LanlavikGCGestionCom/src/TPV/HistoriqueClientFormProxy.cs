// Missing from the first commit, written from its callers (the till ticket's customer history command): the proxy of HistoriqueClientForm, which keeps the form it
// opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class HistoriqueClientFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static HistoriqueClientFormProxy Instance
        {
            get { return UIFormProxy<HistoriqueClientFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(HistoriqueClientForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new HistoriqueClientForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
