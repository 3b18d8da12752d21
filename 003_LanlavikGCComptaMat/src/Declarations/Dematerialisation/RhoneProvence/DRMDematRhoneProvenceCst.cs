/*
 * Holds fixed strings for the Rhône-Provence dematerialized DRM, grouped in nested static classes.
 * They cover observation labels, fiscal codes, web-service labels and result markers, product
 * classification labels, capsule categories and sizes, DRM types, a movement type and category,
 * and place names keyed by three-letter codes. The fields are static readonly rather than const,
 * so their values are read at run time from this assembly instead of being copied into callers at
 * compile time.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RhoneProvence
{
    public static class DRMDematRhoneProvenceCst
    {
        /// <summary>
        /// These values match only as exact text. Under default string equality, a difference in
        /// case, spacing or accents makes a comparison fail.
        /// </summary>
        public static readonly string ObsEnvoiDistillerie = "Envoi en distillerie";
        public static readonly string ObsDestructionVCI = "Destruction VCI";
        public static readonly string PAE = "PAE";

        public static readonly string CepageAutre = "CEP";

        public static readonly string Destruction = "Destruction";

        public static class CodeINAO
        {
            /// <summary>
            /// Both codes are kept verbatim, including the internal space, and they differ only in
            /// their last two characters.
            /// </summary>
            public static readonly string VciCdrAvecNG = "1R531 91";
            public static readonly string VciCdrSansNG = "1R531 99";
        }

        public static class WebService
        {
            /// <summary>
            /// LigneSucces and LigneErreur are uppercase literals. A default ordinal comparison
            /// therefore does not match mixed-case text such as Succes or Erreur.
            /// </summary>
            public static readonly string LibelleWebService = "Declarvins";
            public static readonly string LigneSucces = "SUCCES";
            public static readonly string LigneErreur = "ERREUR";
        }

        public static class LibelleComplet
        {
            /// <summary>
            /// LIE here begins with the values of Certification.LIE and Genre.Tranquille separated
            /// by spaces, and DRA shares the same two leading words. The text is stored whole, not
            /// built from those fields, so changing one of them does not change these labels.
            /// </summary>
            public static readonly string LIE = "LIE TRANQ LIES";
            public static readonly string DRA = "LIE TRANQ Produits a eliminer";
        }

        public static class Certification
        {
            public static readonly string LIE = "LIE";
        }

        public static class Genre
        {
            public static readonly string Tranquille = "TRANQ";
            /// <summary>
            /// Genre.Lies and CategorieFiscaleCapsule.Tranquille both hold T. A bare T value
            /// therefore cannot show which group it came from.
            /// </summary>
            public static readonly string Lies = "T";
        }

        public static class CategorieFiscaleCapsule
        {
            public static readonly string Mousseux = "M";
            public static readonly string Tranquille = "T";
            public static readonly string Pi = "PI";
        }

        public static class CentilisationCapsule
        {
            /// <summary>
            /// Each field's name and value are the same text; for example, CL_12_5 holds CL_12_5,
            /// and BIB_225 holds BIB_225. So nameof on a field yields exactly its value.
            /// </summary>
            public static readonly string CL_10 = "CL_10";
            public static readonly string CL_12_5 = "CL_12_5";
            public static readonly string CL_18_7 = "CL_18_7";
            public static readonly string CL_20 = "CL_20";
            public static readonly string CL_25 = "CL_25";
            public static readonly string CL_35 = "CL_35";
            public static readonly string CL_37_5 = "CL_37_5";
            public static readonly string CL_50 = "CL_50";
            public static readonly string CL_62 = "CL_62";
            public static readonly string CL_70 = "CL_70";
            public static readonly string CL_75 = "CL_75";
            public static readonly string CL_100 = "CL_100";
            public static readonly string CL_150 = "CL_150";
            public static readonly string CL_175 = "CL_175";
            public static readonly string CL_200 = "CL_200";
            public static readonly string CL_300 = "CL_300";
            public static readonly string CL_500 = "CL_500";
            public static readonly string CL_600 = "CL_600";
            public static readonly string CL_1000 = "CL_1000";
            public static readonly string BIB_225 = "BIB_225";
            public static readonly string BIB_300 = "BIB_300";
            public static readonly string BIB_400 = "BIB_400";
            public static readonly string BIB_500 = "BIB_500";
            public static readonly string BIB_800 = "BIB_800";
            public static readonly string BIB_1000 = "BIB_1000";
        }

        public static class TypeDRM
        {
            /// <summary>
            /// Here names and values differ: BanaliseesAutres holds COLLECTIVES_DROITS_SUSPENDUS
            /// and BanaliseesAchat holds COLLECTIVES_DROITS_ACQUITTES. Search by value when tracing
            /// where a type is matched.
            /// </summary>
            public static readonly string Personnalisees = "PERSONNALISEES";
            public static readonly string BanaliseesAutres = "COLLECTIVES_DROITS_SUSPENDUS";
            public static readonly string BanaliseesAchat = "COLLECTIVES_DROITS_ACQUITTES";
        }

        public static class TypeMouvement
        {
            public static readonly string Excedent = "Excedent";
        }

        public static class CategorieMvt
        {
            public static readonly string Stocks = "stocks";
        }

        public static class LibelleLieu
        {
            /// <summary>
            /// The field names are three-letter keys, and the spellings vary. For example, STA is
            /// Saint-Andeol with a hyphen while STG is Saint Gervais with a space, so labels must
            /// be matched character for character.
            /// </summary>
            public static readonly string CHU = "Chusclan";
            public static readonly string GAD = "Gadagne";
            public static readonly string LAU = "Laudun";
            public static readonly string MAS = "Massif d'Uchaux";
            public static readonly string PLA = "Plan de Dieu";
            public static readonly string PUY = "Puymeras";
            public static readonly string ROX = "Roaix";
            public static readonly string ROC = "Rochegude";
            public static readonly string RLV = "Rousset les Vignes";
            public static readonly string SAB = "Sablet";
            public static readonly string STG = "Saint Gervais";
            public static readonly string STM = "Saint Maurice";
            public static readonly string SPV = "Saint Pantaleon les Vignes";
            public static readonly string SEG = "Seguret";
            public static readonly string SIG = "Signargues";
            public static readonly string VAL = "Valreas";
            public static readonly string VIS = "Visan";
            public static readonly string STA = "Saint-Andeol";
            public static readonly string SCE = "Sainte-Cecile";
            public static readonly string SLR = "Suze La Rousse";
            public static readonly string VLR = "Vaison La Romaine";
        }
    }
}
