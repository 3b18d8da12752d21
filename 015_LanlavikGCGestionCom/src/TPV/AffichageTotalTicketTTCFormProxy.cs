// Missing from the first commit, written from its callers (the till ticket's total display): the proxy of AffichageTotalTicketTTCForm, which keeps the form it
// opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class AffichageTotalTicketTTCFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static AffichageTotalTicketTTCFormProxy Instance
        {
            get { return UIFormProxy<AffichageTotalTicketTTCFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(AffichageTotalTicketTTCForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new AffichageTotalTicketTTCForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
