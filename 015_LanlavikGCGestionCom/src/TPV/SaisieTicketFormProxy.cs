// Missing from the first commit, written from its callers (the till ticket's form and module, the cash-movement entry): the proxy of SaisieTicketForm, which keeps the form it
// opened; its window closes through FermerModale.
using Lanlavik.Windows;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieTicketFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static SaisieTicketFormProxy Instance
        {
            get { return UIFormProxy<SaisieTicketFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieTicketForm).AssemblyQualifiedName; }
        }

        /// <summary>Closes the form it opened (the form's own FermerModale); none open, nothing to do.</summary>
        public void FermerModale()
        {
            var form = GetInstance() as SaisieTicketForm;
            if (form != null)
            {
                form.FermerModale();
            }
        }
    }
}
