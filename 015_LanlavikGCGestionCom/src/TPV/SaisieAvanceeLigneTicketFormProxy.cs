// Missing from the first commit, written from its callers (the till ticket's advanced line entry): the proxy of SaisieAvanceeLigneTicketForm, which keeps the form it
// opened.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieAvanceeLigneTicketFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static SaisieAvanceeLigneTicketFormProxy Instance
        {
            get { return UIFormProxy<SaisieAvanceeLigneTicketFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieAvanceeLigneTicketForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the form modal on its parameter with these buttons; gives the button that closed it.</summary>
        public DialogResult ShowDialog(object param, DialogHostButton buttons)
        {
            var form = new SaisieAvanceeLigneTicketForm();
            FormInstance = form;
            return form.ShowDialog(param, buttons);
        }
    }
}
