/*
 * Shared fiscal label codes held as public static readonly strings, so callers compare against one
 * value instead of retyping the literal. Because these are readonly fields and not const, they are
 * read at run time and cannot be switch case labels or attribute arguments; branching on them
 * needs if/else or a dictionary. Comparisons with == are ordinal and case sensitive. Most values
 * equal the member name, but the members from VDNVDLAOPINF18 to VMETRANGERS and the DRMCHAMPAGNE
 * ones do not. Code that stores or compares these labels must therefore use the value, never the
 * member name.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public static class VinAlcLibelleFiscauxCst
    {
        /// <summary>
        /// Each family is declared as its base codes followed by variants such as _PREMIX. For
        /// example, ALCOOL_AUTRE has INF_18, INF_18_PREMIX and SUP_18, and a HORS_CSS form of
        /// SUP_18 is declared further down.
        /// </summary>
        public static readonly string ALCOOL_AUTRE_INF_18 = "ALCOOL_AUTRE_INF_18";
        public static readonly string ALCOOL_AUTRE_INF_18_PREMIX = "ALCOOL_AUTRE_INF_18_PREMIX";
        public static readonly string ALCOOL_AUTRE_SUP_18 = "ALCOOL_AUTRE_SUP_18";
        public static readonly string AUTRES_ALCOOLS_INF_18 = "AUTRES_ALCOOLS_INF_18";
        public static readonly string AUTRES_ALCOOLS_INF_18_PREMIX = "AUTRES_ALCOOLS_INF_18_PREMIX";
        public static readonly string AUTRES_ALCOOLS_SUP_18 = "AUTRES_ALCOOLS_SUP_18";
        public static readonly string AUTRES_PI_INF_18 = "AUTRES_PI_INF_18";
        public static readonly string AUTRES_PI_INF_18_PREMIX = "AUTRES_PI_INF_18_PREMIX";
        public static readonly string AUTRES_PI_SUP_18 = "AUTRES_PI_SUP_18";
        /// <summary>
        /// There are nine beer codes. BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX_DOM is the only one
        /// with a _DOM suffix, and it always follows a _PREMIX part.
        /// </summary>
        public static readonly string BIERE_INF_2_8 = "BIERE_INF_2_8";
        public static readonly string BIERE_INF_2_8_PREMIX = "BIERE_INF_2_8_PREMIX";
        public static readonly string BIERE_SUP_18_BRASSERIE_TAUX_NORMAL = "BIERE_SUP_18_BRASSERIE_TAUX_NORMAL";
        public static readonly string BIERE_PETITE_BRASSERIE_SUP_18 = "BIERE_PETITE_BRASSERIE_SUP_18";
        public static readonly string BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL = "BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL";
        public static readonly string BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX = "BIERE_SUP_2_8_BRASSERIE_TAUX_NORMAL_PREMIX";
        public static readonly string BIERE_PETITE_BRASSERIE_SUP_2_8 = "BIERE_PETITE_BRASSERIE_SUP_2_8";
        public static readonly string BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX = "BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX";
        public static readonly string BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX_DOM = "BIERE_PETITE_BRASSERIE_SUP_2_8_PREMIX_DOM";
        public static readonly string BOISSONS_FERMENTEES_AUTRES = "BOISSONS_FERMENTEES_AUTRES";
        public static readonly string BOISSONS_FERMENTEES_AUTRES_PREMIX = "BOISSONS_FERMENTEES_AUTRES_PREMIX";
        public static readonly string CIDRES_INF_8_5 = "CIDRES_INF_8_5";
        public static readonly string HYDROMELS_INF_8_5 = "HYDROMELS_INF_8_5";
        public static readonly string HYDROMELS_INF_8_5_PREMIX = "HYDROMELS_INF_8_5_PREMIX";
        public static readonly string HYDROMELS_INF_8_5_PREMIX_DOM = "HYDROMELS_INF_8_5_PREMIX_DOM";
        public static readonly string PETILLANTS_INF_8_5 = "PETILLANTS_INF_8_5";
        public static readonly string PETILLANTS_INF_8_5_PREMIX = "PETILLANTS_INF_8_5_PREMIX";
        public static readonly string PETILLANTS_INF_8_5_PREMIX_DOM = "PETILLANTS_INF_8_5_PREMIX_DOM";
        public static readonly string POIRES_INF_8_5 = "POIRES_INF_8_5";
        /// <summary>
        /// Seven RHUM codes, with no INF/SUP or PREMIX variants, unlike the SPIRITUEUX group below.
        /// </summary>
        public static readonly string RHUM_GUADELOUPE = "RHUM_GUADELOUPE";
        public static readonly string RHUM_GUYANE = "RHUM_GUYANE";
        public static readonly string RHUM_MARTINIQUE = "RHUM_MARTINIQUE";
        public static readonly string RHUM_REUNION = "RHUM_REUNION";
        public static readonly string RHUM_TIERS_ET_AUTRES = "RHUM_TIERS_ET_AUTRES";
        public static readonly string RHUM_TRADITIONNEL_DOM_CONTINGENT_FISCAL = "RHUM_TRADITIONNEL_DOM_CONTINGENT_FISCAL";
        public static readonly string RHUM_TRADITIONNEL_DOM_HORS_CONTINGENT_FISCAL = "RHUM_TRADITIONNEL_DOM_HORS_CONTINGENT_FISCAL";
        /// <summary>
        /// Twelve codes: four SPIRITUEUX places, each with INF_18, INF_18_PREMIX and SUP_18 in that
        /// order.
        /// </summary>
        public static readonly string SPIRITUEUX_GUADELOUPE_INF_18 = "SPIRITUEUX_GUADELOUPE_INF_18";
        public static readonly string SPIRITUEUX_GUADELOUPE_INF_18_PREMIX = "SPIRITUEUX_GUADELOUPE_INF_18_PREMIX";
        public static readonly string SPIRITUEUX_GUADELOUPE_SUP_18 = "SPIRITUEUX_GUADELOUPE_SUP_18";
        public static readonly string SPIRITUEUX_GUYANE_INF_18 = "SPIRITUEUX_GUYANE_INF_18";
        public static readonly string SPIRITUEUX_GUYANE_INF_18_PREMIX = "SPIRITUEUX_GUYANE_INF_18_PREMIX";
        public static readonly string SPIRITUEUX_GUYANE_SUP_18 = "SPIRITUEUX_GUYANE_SUP_18";
        public static readonly string SPIRITUEUX_MARTINIQUE_INF_18 = "SPIRITUEUX_MARTINIQUE_INF_18";
        public static readonly string SPIRITUEUX_MARTINIQUE_INF_18_PREMIX = "SPIRITUEUX_MARTINIQUE_INF_18_PREMIX";
        public static readonly string SPIRITUEUX_MARTINIQUE_SUP_18 = "SPIRITUEUX_MARTINIQUE_SUP_18";
        public static readonly string SPIRITUEUX_REUNION_INF_18 = "SPIRITUEUX_REUNION_INF_18";
        public static readonly string SPIRITUEUX_REUNION_INF_18_PREMIX = "SPIRITUEUX_REUNION_INF_18_PREMIX";
        public static readonly string SPIRITUEUX_REUNION_SUP_18 = "SPIRITUEUX_REUNION_SUP_18";
        /// <summary>
        /// From here to VMETRANGERS the member names drop underscores or shorten words. For
        /// example, VDNVDLAOPINF18 holds "VDN_VDL_AOP_INF_18" and MATPREMIERESALC holds
        /// "MATIERES_PREMIERES_ALCOOLS", so rebuilding a value from a member name gives the wrong
        /// string.
        /// </summary>
        public static readonly string VDNVDLAOPINF18 = "VDN_VDL_AOP_INF_18";
        public static readonly string VDNVDLAOPSUP18 = "VDN_VDL_AOP_SUP_18";
        public static readonly string VMIGAOP = "VM_IG_AOP";
        public static readonly string VMIGIGP = "VM_IG_IGP";
        public static readonly string VMSANSIGAUTRES = "VM_SANS_IG_AUTRES";
        public static readonly string VMSANSIGCEPAGE = "VM_SANS_IG_CEPAGE";
        public static readonly string VTIGAOP = "VT_IG_AOP";
        public static readonly string VTIGIGP = "VT_IG_IGP";
        public static readonly string VTSANSIGAUTRES = "VT_SANS_IG_AUTRES";
        public static readonly string VTSANSIGCEPAGE = "VT_SANS_IG_CEPAGE";
        public static readonly string MATPREMIERESSPIRIT = "MATIERES_PREMIERES_SPIRITUEUX";
        public static readonly string MATPREMIERESALC = "MATIERES_PREMIERES_ALCOOLS";
        public static readonly string VTETRANGERS = "VT_ETRANGERS";
        public static readonly string VMETRANGERS = "VM_ETRANGERS";
        /// <summary>
        /// From here the premix members use underscored names that match their values, each _PREMIX
        /// code paired with a _PREMIX_DOM code. For example, VT_ETRANGERS_PREMIX and
        /// VT_ETRANGERS_PREMIX_DOM complete VTETRANGERS above.
        /// </summary>
        public static readonly string VT_SANS_IG_CEPAGE_PREMIX = "VT_SANS_IG_CEPAGE_PREMIX";
        public static readonly string VT_SANS_IG_CEPAGE_PREMIX_DOM = "VT_SANS_IG_CEPAGE_PREMIX_DOM";
        public static readonly string VT_SANS_IG_AUTRES_PREMIX = "VT_SANS_IG_AUTRES_PREMIX";
        public static readonly string VT_SANS_IG_AUTRES_PREMIX_DOM = "VT_SANS_IG_AUTRES_PREMIX_DOM";
        public static readonly string VM_SANS_IG_CEPAGE_PREMIX = "VM_SANS_IG_CEPAGE_PREMIX";
        public static readonly string VM_SANS_IG_CEPAGE_PREMIX_DOM = "VM_SANS_IG_CEPAGE_PREMIX_DOM";
        public static readonly string VM_SANS_IG_AUTRES_PREMIX = "VM_SANS_IG_AUTRES_PREMIX";
        public static readonly string VM_SANS_IG_AUTRES_PREMIX_DOM = "VM_SANS_IG_AUTRES_PREMIX_DOM";
        public static readonly string VT_ETRANGERS_PREMIX = "VT_ETRANGERS_PREMIX";
        public static readonly string VT_ETRANGERS_PREMIX_DOM = "VT_ETRANGERS_PREMIX_DOM";
        public static readonly string VM_ETRANGERS_PREMIX = "VM_ETRANGERS_PREMIX";
        public static readonly string VM_ETRANGERS_PREMIX_DOM = "VM_ETRANGERS_PREMIX_DOM";
        /// <summary>
        /// These are HORS_CSS forms of the SUP_18 codes AUTRES_PI_SUP_18, ALCOOL_AUTRE_SUP_18 and
        /// AUTRES_ALCOOLS_SUP_18. Each is a separate value, so an equality check against the base
        /// code does not match it.
        /// </summary>
        public static readonly string AUTRES_PI_SUP_18_HORS_CSS = "AUTRES_PI_SUP_18_HORS_CSS";
        public static readonly string ALCOOL_AUTRE_SUP_18_HORS_CSS = "ALCOOL_AUTRE_SUP_18_HORS_CSS";
        public static readonly string AUTRES_ALCOOLS_SUP_18_HORS_CSS = "AUTRES_ALCOOLS_SUP_18_HORS_CSS";
        /// <summary>
        /// The DRMCHAMPAGNE prefix appears only in the member names.
        /// DRMCHAMPAGNE_ALCOOLRATAFIAINF18 holds "ALCOOL_RATA_INF_18", which is shorter than its
        /// name, and the other three drop the prefix in the same way.
        /// </summary>
        public static readonly string DRMCHAMPAGNE_ALCOOLRATAFIAINF18 = "ALCOOL_RATA_INF_18";
        public static readonly string DRMCHAMPAGNE_ALCOOLRATAFIASUP18 = "ALCOOL_RATA_SUP_18";
        public static readonly string DRMCHAMPAGNE_ALCOOLMARCCHAMPAGNE = "ALCOOL_MARC_CHAMPAGNE";
        public static readonly string DRMCHAMPAGNE_ALCOOLFINECHAMPAGNE = "ALCOOL_FINE_CHAMPAGNE";
    }
}
