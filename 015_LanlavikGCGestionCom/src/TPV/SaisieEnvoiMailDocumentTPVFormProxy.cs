// Missing from the first commit, written from its caller (the till ticket, which asks where to mail a ticket or invoice
// before printing it): the proxy of SaisieEnvoiMailDocumentTPVForm, which keeps the form it opened.
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieEnvoiMailDocumentTPVFormProxy : UIFormProxyBase
    {
        /// <summary>The application's one proxy of this form.</summary>
        public static SaisieEnvoiMailDocumentTPVFormProxy Instance
        {
            get { return UIFormProxy<SaisieEnvoiMailDocumentTPVFormProxy>.Instance; }
        }

        protected override string FormTypeName
        {
            get { return typeof(SaisieEnvoiMailDocumentTPVForm).AssemblyQualifiedName; }
        }

        /// <summary>Opens the mail dialog (the form's own OuvrirModaleEnvoiMail); emailEnvoi is the address given on Send.</summary>
        public DialogResult OuvrirModaleEnvoiMail(string emailPreRenseigne, out string emailEnvoi, DocumentCst.TypeDocumentEnum typeDoc, bool estEnvoiMailTicketFactureActif, decimal montantTTC, decimal montantLimiteImpression)
        {
            var form = new SaisieEnvoiMailDocumentTPVForm();
            FormInstance = form;
            return form.OuvrirModaleEnvoiMail(emailPreRenseigne, out emailEnvoi, typeDoc, estEnvoiMailTicketFactureActif, montantTTC, montantLimiteImpression);
        }
    }
}
