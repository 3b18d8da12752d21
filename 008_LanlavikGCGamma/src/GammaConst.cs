/*
 * Holds shared string constants for Gamma messaging: connection parameter type codes, attachment
 * names and MIME type, XML encoding, transaction id, schema versions, namespace identifiers, a
 * language attribute value and an error label. All are static readonly and read through the class
 * itself; ERREUR_DONNEES_DOUANE is the one DonneesReferenceServices reports when the first customs
 * alert has type 1.
 */
namespace Lanlavik.GC.Gamma
{
    public class GammaConst
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public GammaConst()
        {
        }
        /// <summary>
        /// Codes that tell a diagnostic connection setting from a production one.
        /// </summary>
        public static readonly string GAMMA_TYPEPARAMCONNEXION_DIAGNOSTIC = "DIAG";
        public static readonly string GAMMA_TYPEPARAMCONNEXION_PRODUCTION = "PROD";

        /// <summary>
        /// Fixed names for the XML message and its signature when sent as attachments, both typed
        /// with the generic binary MIME type below.
        /// </summary>
        public static readonly string ENVOI_NOMPJ_MESSAGEXML = "document1.xml";
        public static readonly string ENVOI_NOMPJ_SIGNATURE = "signature1.sig";

        public static readonly string ENVOI_TYPEMIME = "application/octet-stream";

        public static readonly string XML_ENCODING = "iso-8859-1";

        public static readonly string GAMMA_TRANSACTIONID_DOUANE = "NotifGamma";

        public static readonly string GAMMA_VERSION_SCHEMASXSD_V2 = "2.0";
        public static readonly string GAMMA_VERSION_SCHEMASXSD_V3 = "3.0";

        /// <summary>
        /// XML namespace identifiers: the French schema namespaces for versions 2 and 3, then the
        /// EMCS phase 3 ones that go with version 3.
        /// </summary>
        public static readonly string GAMMA_SCHEMAXSD_V2_FR = "http://fr.gouv.finances.douane.gamma/types";
        public static readonly string GAMMA_SCHEMAXSD_V3_FR = "http://fr.gouv.finances.douane.gamma/v3/types";
        public static readonly string GAMMA_SCHEMAXSD_V3_TMS = "urn:publicid:-:EC:DGTAXUD:EMCS:PHASE3:TMS:V2.02";
        public static readonly string GAMMA_SCHEMAXSD_V3_EMCS = "urn:publicid:-:EC:DGTAXUD:EMCS:PHASE3:EMCS:V2.02";
        public static readonly string GAMMA_ATTRIBUT_LANGUAGE_FR = "fr";

        /// <summary>
        /// Libellé d'erreur
        /// </summary>
        public static readonly string ERREUR_DONNEES_DOUANE = "Problème de données";
    }
}
