// Missing from the first commit, written from its callers (ControleIntegriteRules, ControleIntegriteService,
// DocumentInteropService): the static salts, the first-record fingerprints and the start date of the till-law
// integrity chains, and the native side's number for an unknown document. No file shows their values (the first commit's CommonCst.ControleIntegrite shows its own salts only as placeholders): none is
// invented here, none is shipped in any config. Each is read from the application setting
// "GC.ControleIntegrite.<Name>" and throws ConfigurationErrorsException when the setting is missing.
using System.Configuration;

namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static class ControleIntegrite
    {
        /// <summary>
        /// The number of domains ControleIntegriteModule (part 015) checks, one step of its wait dialog each: the 13 checks
        /// it runs in turn (documents, deleted documents, treatment reports, payments, cash movements, refunds, customer
        /// merges, the four operation histories, sync headers and lines).
        /// </summary>
        public const int NombreDomainesAControler = 13;

        public static string SelStatiqueDocumentInformation { get { return Lire("SelStatiqueDocumentInformation"); } }
        public static string SelStatiqueDocumentLigneTVA { get { return Lire("SelStatiqueDocumentLigneTVA"); } }
        public static string SelStatiqueTPVMvtEspece { get { return Lire("SelStatiqueTPVMvtEspece"); } }
        public static string SelStatiqueDocumentSupprime { get { return Lire("SelStatiqueDocumentSupprime"); } }
        public static string SelStatiqueFusionClient { get { return Lire("SelStatiqueFusionClient"); } }
        public static string SelStatiqueReglement { get { return Lire("SelStatiqueReglement"); } }
        public static string SelStatiqueHistoriqueOperationDocument { get { return Lire("SelStatiqueHistoriqueOperationDocument"); } }
        public static string SelStatiqueHistoriqueOperationDocDetail { get { return Lire("SelStatiqueHistoriqueOperationDocDetail"); } }
        public static string SelStatiqueHistoriqueOperationSurProprieteDocDetail { get { return Lire("SelStatiqueHistoriqueOperationSurProprieteDocDetail"); } }
        public static string SelStatiqueHistoriqueOperationSurProprieteDocument { get { return Lire("SelStatiqueHistoriqueOperationSurProprieteDocument"); } }
        public static string SelStatiqueTPVRemboursement { get { return Lire("SelStatiqueTPVRemboursement"); } }

        public static string EmpreinteDocumentInformation { get { return Lire("EmpreinteDocumentInformation"); } }
        public static string EmpreinteDocumentLigneTVA { get { return Lire("EmpreinteDocumentLigneTVA"); } }
        public static string EmpreinteTPVMvtEspece { get { return Lire("EmpreinteTPVMvtEspece"); } }
        public static string EmpreinteDocumentSupprime { get { return Lire("EmpreinteDocumentSupprime"); } }
        public static string EmpreinteFusionClient { get { return Lire("EmpreinteFusionClient"); } }
        public static string EmpreinteReglement { get { return Lire("EmpreinteReglement"); } }
        public static string EmpreinteHistoriqueOperationDocument { get { return Lire("EmpreinteHistoriqueOperationDocument"); } }
        public static string EmpreinteHistoriqueOperationDocDetail { get { return Lire("EmpreinteHistoriqueOperationDocDetail"); } }
        public static string EmpreinteHistoriqueOperationSurProprieteDocDetail { get { return Lire("EmpreinteHistoriqueOperationSurProprieteDocDetail"); } }
        public static string EmpreinteHistoriqueOperationSurProprieteDocument { get { return Lire("EmpreinteHistoriqueOperationSurProprieteDocument"); } }
        public static string EmpreinteTPVRemboursement { get { return Lire("EmpreinteTPVRemboursement"); } }

        /// <summary>Date (invariant culture) from which the records are checked.</summary>
        public static string DateDebutControleIntegrite { get { return Lire("DateDebutControleIntegrite"); } }

        /// <summary>Document number the native side gives for a document it does not hold.</summary>
        public static string DocumentInteropInexistant { get { return Lire("DocumentInteropInexistant"); } }

        private static string Lire(string nom)
        {
            string valeur = ConfigurationManager.AppSettings["GC.ControleIntegrite." + nom];
            if (valeur == null)
            {
                throw new ConfigurationErrorsException("Setting GC.ControleIntegrite." + nom + " is missing.");
            }

            return valeur;
        }
    }
}
