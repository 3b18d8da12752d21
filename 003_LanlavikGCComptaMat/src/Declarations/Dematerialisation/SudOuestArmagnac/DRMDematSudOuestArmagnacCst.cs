/*
 * Holds the Sud-Ouest and Armagnac declaration's fixed strings. They cover appellation names,
 * vintage complements, spirit labels, container kinds, derived-product codes and labels, two INAO
 * codes, capsule declaration types, movement types and the web service label. Appellations and
 * complements are uppercase while capsule and movement types are lowercase, and string equality in
 * C# is case-sensitive.
 */
using System;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.SudOuestArmagnac
{
    public static class DRMDematSudOuestArmagnacCst
    {
        public static class Certification
        {
            public static readonly String Autres = "Autres";
        }
        public static class Appellation
        {
            public static readonly String Ariege = "ARIEGE";
            public static readonly String ComteTolosan = "COMTE TOLOSAN";
            public static readonly String CotesduLot = "COTES DU LOT";
            public static readonly String CotesDeGascogne = "COTES DE GASCOGNE";
            public static readonly String CotesDuTarn = "COTES DU TARN";
            public static readonly String Landes = "LANDES";
            public static readonly String Cahors = "CAHORS";
        }
        public static class Complement
        {
            /// <summary>
            /// NonMillesime holds the two-letter code "NM", while Vieux holds the whole word
            /// "VIEUX".
            /// </summary>
            public static readonly String Vieux = "VIEUX";
            public static readonly String NonMillesime = "NM";


        }
        public static class LibelleComplet
        {
            public static readonly String Armagnac = "ARMAGNAC";
            public static readonly String ArmagnacBlanche = "ARMAGNAC BLANCHE";
        }
        public static class Contenant
        {
            /// <summary>
            /// Same texts as the Alsace constants' TypeConditionnement, "Bouteille" and "BIB", held
            /// here in a separate class.
            /// </summary>
            public static readonly String Bouteille = "Bouteille";
            public static readonly String Bib = "BIB";
        }

        public static class AppellationPD
        {
            public static readonly String LiesBourbes = "Lies et Bourbes";
            public static readonly String DPLC = "DPLC";
        }

        public static class LibellePD
        {
            public static readonly String LiesBourbes = "Lies et Bourbes";
            /// <summary>
            /// Unlike the Alsace "DRA/DPLC Rouge", these labels join the words with no space:
            /// "DPLCRouge" and "DPLCBlanc".
            /// </summary>
            public static readonly String DPLCRouge = "DPLCRouge";
            public static readonly String DPLCBlanc = "DPLCBlanc";
        }

        public static class LibelleVinAlc
        {
            public static readonly String FlocGascogneRose = "Floc de Gascogne Rosé";
            public static readonly String FlocGascogneBlanc = "Floc de Gascogne Blanc";
        }
        public static class CodeInao
        {
            /// <summary>
            /// The field names carry the codes themselves, and the two codes differ only in their
            /// second character, B or S.
            /// </summary>
            public static readonly String CodeInao1B610Z = "1B610Z";
            public static readonly String CodeInao1S610Z = "1S610Z";
        }

        public static class TypeDRMCapsule
        {
            /// <summary>
            /// Capsule declaration types are lowercase and contain spaces, as in "collectif
            /// suspendu", so trimming inner spaces or splitting on them changes the value.
            /// </summary>
            public static readonly string Personnalise = "personnalise";
            public static readonly string CollectifSuspendu = "collectif suspendu";
            public static readonly string CollectifAcquitte = "collectif acquitte";
        }

        public static class TypeMouvement
        {
            /// <summary>
            /// Movement codes are single lowercase words with no separator, such as
            /// "manipulationssoutirages" for ManipulationsSoutirages.
            /// </summary>
            public static readonly string TransfertsRecolte = "transfertsrecolte";
            public static readonly string Cession = "cession";
            public static readonly string ApportGroupement = "apportgroupement";
            public static readonly string ReplacementSuspension = "replacementsuspension";
            public static readonly string RevendicationVCI = "revendicationvci";
            public static readonly string IntegrationVCI = "integrationvci";
            public static readonly string OffreCRDSuspendues = "offrecrdsuspendues";
            public static readonly string OffreCRDAcquittees = "offrecrdacquittees";
            public static readonly string ManipulationsSoutirages = "manipulationssoutirages";
            public static readonly string Changementdenomination = "changementdenomination";
        }
        public static class WebService
        {
            public static readonly String LibelleWebService = "France-sudouest";
        }
    }
}
