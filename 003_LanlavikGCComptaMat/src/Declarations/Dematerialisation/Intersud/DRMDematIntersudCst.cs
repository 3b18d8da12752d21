/*
 * Holds the Intersud declaration's fixed codes: certification, genre, appellation, interprofession
 * and colour codes, capsule tax categories and sizes, declaration types, movement types, and
 * derived-product codes with their labels. Most values are short uppercase codes, while the
 * movement types and one declaration type are lowercase, and string equality in C# is
 * case-sensitive. Several codes recur across classes, so a bare string such as "IGP" or "ALC" does
 * not show which class it came from.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Intersud
{
    public static class DRMDematIntersudCst
    {
        public static class Certification
        {
            public static readonly String AOP = "AOP";
            public static readonly String IGP = "IGP";
            public static readonly String SIG = "SIG";
        }
        public static class Genre
        {
            /// <summary>
            /// Genre codes are uppercase abbreviations, TRANQ, EFF and VDN, unlike the Alsace
            /// constants' full word "Tranquille".
            /// </summary>
            public static readonly String Tranquille = "TRANQ";
            public static readonly String Effervescent = "EFF";
            public static readonly String VinDouxNaturel = "VDN";
        }
        public static class Appellation
        {
            /// <summary>
            /// Autres and AutresIGP hold the codes "AUT" and "IGP", and LibelleVinAlc below gives
            /// their full labels under the same field names. "IGP" is also the value of
            /// Certification.IGP.
            /// </summary>
            public static readonly String Autres = "AUT";
            public static readonly String AutresIGP = "IGP";
            public static readonly String VCI = "VCI";
            public static readonly String Alcool = "ALC";
            public static readonly String BAN = "BAN";
            public static readonly String BA18 = "BA18";
            public static readonly String BGC = "BGC";
            /// <summary>
            /// Four codes come in pairs whose second member adds a 1: BGC and BGC1, MR and MR1, MAU
            /// and MAU1, RIV and RIV1.
            /// </summary>
            public static readonly String BGC1 = "BGC1";
            public static readonly String MR = "MR";
            public static readonly String MR1 = "MR1";
            public static readonly String MAU = "MAU";
            public static readonly String MAU1 = "MAU1";
            public static readonly String RIV = "RIV";
            public static readonly String RIV1 = "RIV1";
            public static readonly String ROC = "ROC";

        }
        public static class LibelleVinAlc
        {
            public static readonly String Autres = "AUTRES AOP OU IGP";
            public static readonly String AutresIGP = "IGP AUTRES IGP";
            public static readonly String VCI = "VOLUME COMPLEMENTAIRE INDIVIDUEL";
        }

        public static class CategorieMvt
        {
            public static readonly String Stocks = "stocks";
        }

        public static class TypeMouvement
        {
            /// <summary>
            /// Movement codes mix case, as in "vrac_DCA", so a match must be exact, including the
            /// uppercase part.
            /// </summary>
            public static readonly String VracPart = "vrac_part";
            public static readonly String VracDCA = "vrac_DCA";
            public static readonly String Liqueurs = "liqueurs";
            public static readonly String Degustation = "degustation";
            public static readonly String Excedent = "excedent";
        }

        public static class Couleur
        {
            /// <summary>
            /// Colours are two-letter codes, except LibelleGrenat, which holds the full word
            /// "GRENAT" rather than the code "GR".
            /// </summary>
            public static readonly String Ambre = "AM";
            public static readonly String Blanc = "BL";
            public static readonly String Grenat = "GR";
            public static readonly String NonIdentifie = "NI";
            public static readonly String Rouge = "RG";
            public static readonly String Rose = "RS";
            public static readonly String Tuile = "TU";
            public static readonly String LibelleGrenat = "GRENAT";
        }

        public static class CodeInterprofession
        {
            public static readonly String AlcoolA40 = "AL40";
            /// <summary>
            /// AlcoolsInf18 holds "ALC", the same text as Appellation.Alcool, and Divers holds
            /// "DIVE", the same as AppellationPD.Divers.
            /// </summary>
            public static readonly String AlcoolsInf18 = "ALC";
            public static readonly String Divers = "DIVE";
            public static readonly String JusDeRaisin = "JUS";
            public static readonly String MCR = "MCR";
            public static readonly String Mistelle = "MIS";
            public static readonly String MOC = "MOC";
            public static readonly String Mout = "MT";
            public static readonly String OCM = "OCM";
            public static readonly String VDL = "VDL";
            public static readonly String VDL2 = "VDL2";
            public static readonly String VendangesFraiches = "VF";
            public static readonly String VN = "VN";
        }

        public static class CategorieFiscaleCapsule
        {
            /// <summary>
            /// "M", "T" and "PI" are also the XmlEnum names of CategorieFiscaleCapsuleEnum's M, T
            /// and PI, so each string equals that enum value's serialised form.
            /// </summary>
            public static readonly String Mousseux = "M";
            public static readonly String Tranquille = "T";
            public static readonly String Pi = "PI";
        }

        public static class CentilisationCapsule
        {
            /// <summary>
            /// Each value repeats its field name. Ten of them have no member of that name in
            /// CentilisationEnum, so converting them by name to that enum finds no match: CL_5,
            /// CL_7, CL_300, CL_500, CL_600, CL_1000, BIB_150, BIB_600, BIB_900 and BIB_2000.
            /// </summary>
            public static readonly String CL_5 = "CL_5";
            public static readonly String CL_7 = "CL_7";
            public static readonly String CL_10 = "CL_10";
            public static readonly String CL_12_5 = "CL_12_5";
            public static readonly String CL_18_7 = "CL_18_7";
            public static readonly String CL_20 = "CL_20";
            public static readonly String CL_25 = "CL_25";
            public static readonly String CL_35 = "CL_35";
            public static readonly String CL_37_5 = "CL_37_5";
            public static readonly String CL_50 = "CL_50";
            public static readonly String CL_62 = "CL_62";
            public static readonly String CL_70 = "CL_70";
            public static readonly String CL_75 = "CL_75";
            public static readonly String CL_100 = "CL_100";
            public static readonly String CL_150 = "CL_150";
            public static readonly String CL_175 = "CL_175";
            public static readonly String CL_200 = "CL_200";
            public static readonly String CL_300 = "CL_300";
            public static readonly String CL_500 = "CL_500";
            public static readonly String CL_600 = "CL_600";
            public static readonly String CL_1000 = "CL_1000";
            public static readonly String BIB_150 = "BIB_150";
            public static readonly String BIB_225 = "BIB_225";
            public static readonly String BIB_300 = "BIB_300";
            public static readonly String BIB_400 = "BIB_400";
            public static readonly String BIB_500 = "BIB_500";
            public static readonly String BIB_600 = "BIB_600";
            public static readonly String BIB_800 = "BIB_800";
            public static readonly String BIB_900 = "BIB_900";
            public static readonly String BIB_1000 = "BIB_1000";
            public static readonly String BIB_2000 = "BIB_2000";

        }

        public static class TypeDRM
        {
            /// <summary>
            /// The field names do not echo the values: BanaliseesAutres holds
            /// "COLLECTIVES_DROITS_SUSPENDUS" and BanaliseesAchat holds
            /// "COLLECTIVES_DROITS_ACQUITTES". Acquitte is the one lowercase value.
            /// </summary>
            public static readonly String Personnalisees = "PERSONNALISEES";
            public static readonly String BanaliseesAutres = "COLLECTIVES_DROITS_SUSPENDUS";
            public static readonly String BanaliseesAchat = "COLLECTIVES_DROITS_ACQUITTES";
            public static readonly String Acquitte = "acquitte";
        }

        public static class AppellationPD
        {
            /// <summary>
            /// LD pairs with LibellePD.LD, "LIES DISTILLERIE", while LibellePD's DRAR and DRAB have
            /// no code of their own in this class.
            /// </summary>
            public static readonly String LiesDistilleries = "LD";
            public static readonly String Divers = "DIVE";
        }

        public static class LibellePD
        {
            public static readonly String DRAR = "DRA rouge";
            public static readonly String DRAB = "DRA blanc";
            public static readonly String LD = "LIES DISTILLERIE";
        }

    }

}
