// GC's own constants (Lanlavik GC) of the communication campaigns, written from their caller (part 013 CampagneCommunicationRules):
// the addresses of the Odyssey mailing portal and its web services, and its mail job type. No file shows them (they are the
// partner's), so they are read from the settings GC.CampagneCommunication.<name>, as the CodeOnLine codes are; a missing setting
// stops the call.
using System.Configuration;

namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static class CampagneCommunication
    {
        public static string UrlBaseOdyssey { get { return Lire("UrlBaseOdyssey"); } }

        public static string RequeteBaseCampagneOdyssey { get { return Lire("RequeteBaseCampagneOdyssey"); } }

        public static string RequeteBaseCompteOdyssey { get { return Lire("RequeteBaseCompteOdyssey"); } }

        public static string TypeJobOdysseyMail { get { return Lire("TypeJobOdysseyMail"); } }

        /// <summary>The portal's billing group of the accounts the GC creates.</summary>
        public static int GroupeFacturation { get { return int.Parse(Lire("GroupeFacturation"), System.Globalization.CultureInfo.InvariantCulture); } }

        /// <summary>The domain of the sending addresses the portal gives ("@..."), after the start of the sender's address.</summary>
        public static string NomDomaineEnvoiOdyssey { get { return Lire("NomDomaineEnvoiOdyssey"); } }

        /// <summary>The start of the name of the recipients file (the campaign's name follows). No file shows this value; chosen.</summary>
        public static readonly string NomFichierListeTiers = "ListeTiers";

        /// <summary>The campaigns list (015): the marker in the name of the portal's test (spam score) jobs, which are not imported.</summary>
        public static string OdysseySpamScore { get { return Lire("OdysseySpamScore"); } }

        /// <summary>The campaigns list (015): the credentials of the portal's main account (a secret: read from the settings).</summary>
        public static string IdsCpOdyssey { get { return Lire("IdsCpOdyssey"); } }

        /// <summary>The campaigns list (015): the code of the commercial actions' category of the campaigns' e-mails.</summary>
        public static string CodeSujetMail { get { return Lire("CodeSujetMail"); } }

        private static string Lire(string nom)
        {
            string valeur = ConfigurationManager.AppSettings["GC.CampagneCommunication." + nom];
            if (valeur == null)
            {
                throw new ConfigurationErrorsException("Setting GC.CampagneCommunication." + nom + " is missing.");
            }

            return valeur;
        }
    }
}
