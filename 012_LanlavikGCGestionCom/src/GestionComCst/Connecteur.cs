// GC's own constants (Lanlavik GC) of the connectors, written from their callers in parts 013 and 015.
namespace Lanlavik.GC.GestionCom.GestionComCst
{
    public static partial class Connecteur
    {
        /// <summary>
        /// The start of the code given to a received third party that has none (a running number follows); the
        /// reception screen clears such codes. No file shows this value; chosen: "NOUVEAU_TIERS_".
        /// </summary>
        public static readonly string NouveauTiersSansCode = "NOUVEAU_TIERS_";

        /// <summary>
        /// What follows the shop's address in a request to its web service (PrestashopRules), then the resource ("customers/...").
        /// No file shows this value; chosen: the path of PrestaShop's web service, the shop's address being given with its last "/".
        /// </summary>
        public static readonly string DebutRequetePrestashop = "api/";

        /// <summary>The shop's gender ids of a received client (id_gender). No file shows these values; chosen: PrestaShop's first two.</summary>
        public static readonly string Monsieur = "1";
        public static readonly string Madame = "2";

        /// <summary>The fields of a line of a received documents file (ReceptionDonneesDocumentConnecteurRules reads 0 to 51).
        /// No file shows this value; chosen: one more than the highest field the rule reads.</summary>
        public static readonly int NbColonnesFichierDocument = 52;

        /// <summary>The article code of a comment line in a received documents file. No file shows this value; chosen.</summary>
        public static readonly string CodeProduitCommentaire = "COMMENTAIRE";

        /// <summary>The start of the name of a third-party file and of a documents file waiting in a connector's import folder (the
        /// connector list shows a reception is waiting). No file shows these values; chosen, as NomFichierLogWebserviceConnecteur.</summary>
        public static readonly string NomFichierImportTiersConnecteur = "ImportTiersConnecteur";
        public static readonly string NomFichierImportDocumentsConnecteur = "ImportDocumentsConnecteur";

        /// <summary>The licence's connector documents volume that means no limit. No file shows this value; chosen: -1.</summary>
        public static readonly int ValeurVolumetrieInfini = -1;
    }
}
