/*
 * Gathers the fixed codes and labels of the Alsace dematerialised declaration. There is a report
 * tag for each stock movement. There are also the strings for the web service, certification,
 * genre, movement types, derived products, out-of-reference wines, packaging, declaration type and
 * volume units. Every member is static and reached through its nested class name, so no instance
 * or call order is involved. The tags are compile-time constants, while all the strings are static
 * readonly fields read at run time.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Alsace
{
    public static class DRMDematAlsaceCst
    {

        /// <summary>
        /// The report tag of each Alsace movement, one of the AL block of CodeBaliseEnum (the names ending
        /// in 1 are the duty-paid ones). AucunType is the untyped Inconnu.
        /// </summary>
        public static class CodeBalise
        {
            /// <summary>
            /// As const fields of an enum type, these tags are copied into any assembly compiled
            /// against them, so a changed right-hand value reaches callers only once they are
            /// rebuilt. Being constants, they can also serve as switch case labels, which the
            /// readonly strings below cannot.
            /// </summary>
            public const CodeBaliseEnum AucunType = CodeBaliseEnum.Inconnu;
            public const CodeBaliseEnum EntreeRecolte = CodeBaliseEnum.Alsace_Recolte;
            /// <summary>
            /// The field names do not always echo the enum names. EntreeAchat maps to
            /// Alsace_AchatNonCrd, while EntreeAchat1 further down maps to Alsace_Achat, so go by
            /// the right-hand value when matching a movement.
            /// </summary>
            public const CodeBaliseEnum EntreeAchat = CodeBaliseEnum.Alsace_AchatNonCrd;
            public const CodeBaliseEnum EntreeExcedentInventaire = CodeBaliseEnum.Alsace_Excedent;
            public const CodeBaliseEnum EntreeRepli = CodeBaliseEnum.Alsace_Repli;
            public const CodeBaliseEnum EntreeRetourTravAFaconEmbou = CodeBaliseEnum.Alsace_RetourEmbouteillage;
            public const CodeBaliseEnum EntreeRetourTravAFacon = CodeBaliseEnum.Alsace_RetourTravAFacon;
            public const CodeBaliseEnum EntreeManipulation = CodeBaliseEnum.Alsace_RetourManipulation;
            public const CodeBaliseEnum EntreeVCI = CodeBaliseEnum.Alsace_EntreeVCI;
            public const CodeBaliseEnum EntreeAutre = CodeBaliseEnum.Alsace_AutresEntrees;
            public const CodeBaliseEnum EntreeRelogement = CodeBaliseEnum.Alsace_RetourRelogement;
            /// <summary>
            /// The two returned-goods tags split on tax: the taxed return maps to
            /// Alsace_Replacement and the untaxed one to Alsace_Reintegration. EntreeReintegration,
            /// just below, maps to Alsace_ReintegrationAcquitte.
            /// </summary>
            public const CodeBaliseEnum EntreeRetourMarchandiseTaxee = CodeBaliseEnum.Alsace_Replacement;
            public const CodeBaliseEnum EntreeRetourMarchandiseNonTaxee = CodeBaliseEnum.Alsace_Reintegration;
            public const CodeBaliseEnum EntreeReintegration = CodeBaliseEnum.Alsace_ReintegrationAcquitte;
            public const CodeBaliseEnum EntreeAchat1 = CodeBaliseEnum.Alsace_Achat;
            public const CodeBaliseEnum SortieVenteFranceCRD = CodeBaliseEnum.Alsace_VenteFrCrd;
            public const CodeBaliseEnum SortieExportTaxe = CodeBaliseEnum.Alsace_VenteExportTaxe;
            public const CodeBaliseEnum SortieVenteExo = CodeBaliseEnum.Alsace_VenteExo;
            public const CodeBaliseEnum SortieDegustation = CodeBaliseEnum.Alsace_Degustation;
            public const CodeBaliseEnum SortieRepli = CodeBaliseEnum.Alsace_RepliSortie;
            public const CodeBaliseEnum SortieLies = CodeBaliseEnum.Alsace_Lies;
            /// <summary>
            /// Breakages are reported under the Alsace_Pertes tag, while SortieCasses1 uses
            /// Alsace_PerteAcquitte.
            /// </summary>
            public const CodeBaliseEnum SortieCasses = CodeBaliseEnum.Alsace_Pertes;
            public const CodeBaliseEnum SortieEmbouteillage = CodeBaliseEnum.Alsace_Embouteillage;
            public const CodeBaliseEnum SortieTravAFaçon = CodeBaliseEnum.Alsace_TravailFacon;
            public const CodeBaliseEnum SortieManip = CodeBaliseEnum.Alsace_Manipulation;
            public const CodeBaliseEnum SortieVCI = CodeBaliseEnum.Alsace_SortieVCI;
            public const CodeBaliseEnum SortieAutre = CodeBaliseEnum.Alsace_AutresSorties;
            public const CodeBaliseEnum SortieRelogement = CodeBaliseEnum.Alsace_Relogement;
            public const CodeBaliseEnum SortieVenteVrac = CodeBaliseEnum.Alsace_Vrac;
            public const CodeBaliseEnum SortieBouteilleNue = CodeBaliseEnum.Alsace_BouteilleNue;
            public const CodeBaliseEnum SortieExport = CodeBaliseEnum.Alsace_VenteExport;
            public const CodeBaliseEnum SortieDpalcIndust = CodeBaliseEnum.Alsace_UsageIndustriel;
            public const CodeBaliseEnum SortieRebeches = CodeBaliseEnum.Alsace_Rebeches;
            /// <summary>
            /// Four exits have both an unsuffixed and a 1 form: tasting, breakage, French sale and
            /// export. EntreeAchat is the only entry with both.
            /// </summary>
            public const CodeBaliseEnum SortieDegustation1 = CodeBaliseEnum.Alsace_DegustationAcquitte;
            public const CodeBaliseEnum SortieCasses1 = CodeBaliseEnum.Alsace_PerteAcquitte;
            public const CodeBaliseEnum SortieVenteFranceCRD1 = CodeBaliseEnum.Alsace_VenteFrCrdAcquitte;
            public const CodeBaliseEnum SortieExport1 = CodeBaliseEnum.Alsace_VenteExportAcquitte;
        }

        public static class WebService
        {
            /// <summary>
            /// Label naming the web service this declaration targets; the Bergerac, Centre and
            /// Sud-Ouest constant sets each hold their own label in a class of the same name.
            /// </summary>
            public static readonly String LibelleWebService = "CIVA";
        }
        public static class Certification
        {
            /// <summary>
            /// String equality in C# is case-sensitive and exact, so "Autre" here and the "Autres"
            /// held by other regions' Certification classes are different values.
            /// </summary>
            public static readonly String VDT = "Vins sans IG";
            public static readonly String Autre = "Autre";
        }
        public static class Genre
        {
            public static readonly String Tranquille = "Tranquille";
        }

        public static class TypeMouvement
        {
            /// <summary>
            /// Movement-type codes are lowercase words with no separator. Some differ from their
            /// field name: VenteExo holds "exoversutilisateurauto" and ExcedentInventaire holds
            /// "excedent".
            /// </summary>
            public static readonly String ExportTaxe = "exporttaxe";
            public static readonly String VenteExo = "exoversutilisateurauto";
            public static readonly String SortieTemporaire = "temporaire";
            public static readonly String Reintegration = "reintegration";
            public static readonly String VenteFranceDSA = "ventefrancedsa";
            public static readonly String Manipulations = "manipulations";
            public static readonly String Relogement = "relogement";
            public static readonly String RetourRelogement = "retourrelogement";
            public static readonly String RetourTravAFacon = "retourtravailafacon";
            public static readonly String Rebeches = "rebeches";
            public static readonly String BouteilleNue = "bouteillenue";
            public static readonly String ExcedentInventaire = "excedent";
        }

        public static class AppellationPD
        {
            /// <summary>
            /// LiesBourbes holds the same text as LibelleCompletPD.Lies. The single DPLC entry here
            /// becomes two colour-specific labels, DRAR and DRAB, in LibelleCompletPD.
            /// </summary>
            public static readonly String LiesBourbes = "Lies et Bourbes";
            public static readonly String DPLC = "DRA/DPLC";
            public static readonly String Rebeches = "Rebêches";
        }

        public static class LibelleCompletPD
        {
            public static readonly String Lies = "Lies et Bourbes";
            public static readonly String DRAR = "DRA/DPLC Rouge";
            public static readonly String DRAB = "DRA/DPLC Blanc";
            public static readonly String Rebeches = "Rebêches";
        }

        public static class LibelleHorsRef
        {
            public static readonly String VinMousseuxEtrangers = "Vins mousseux étrangers";
            public static readonly String VinTranquilleEtrangers = "Vins tranquilles étrangers Tranquille";
            public static readonly String LibAOP = "Vins AOP";
            public static readonly String LibIGP = "Vins à IGP";
            public static readonly String LibUE = "CEE";
            public static readonly String LibHorsUE = "Hors UE";
        }

        public static class TypeConditionnement
        {
            /// <summary>
            /// BT holds the full word "Bouteille", not the short code "BT" that
            /// TypeConditionnementEnum gives its Bouteille member, so the two do not compare equal.
            /// </summary>
            public static readonly String BIB = "BIB";
            public static readonly String BT = "Bouteille";
        }

        public static class TypeDRM
        {
            /// <summary>
            /// The Intersud constants' TypeDRM.Acquitte holds the same lowercase "acquitte".
            /// </summary>
            public static readonly String Acquitte = "acquitte";
        }

        public static class UniteVolume
        {
            /// <summary>
            /// Volume units as written; 1 l equals 100 cl, so a 75 cl bottle is 0.75 l.
            /// </summary>
            public static readonly String Litre = "l";
            public static readonly String Centilitre = "cl";
        }
    }
}
