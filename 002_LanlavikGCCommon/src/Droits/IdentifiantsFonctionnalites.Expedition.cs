namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region Expedition
        /// <summary>
        /// Groups codes by this class, not by member name. Besides the shipment actions, it holds
        /// DEB, pallet, movement title, tax representative and competent authority actions whose
        /// entry codes are in General.
        /// </summary>
        public static class Expedition
        {

            public static readonly string ExpeditionCreation = "EXPEDCREA";
            public static readonly string ExpeditionConsultation = "EXPEDCONS";
            public static readonly string ExpeditionModification = "EXPEDMODI";
            public static readonly string ExpeditionEditions = "EXPEDEDIT";
            /// <summary>
            /// Each shipment document or label type is printed under its own code.
            /// </summary>
            public static readonly string ExpeditionEditionsEtiquetteColis = "EXPEDIETC";
            public static readonly string ExpeditionEditionsEtiquettePalette = "EXPEDIETP";
            public static readonly string ExpeditionEditionsEtiquetteArticles = "EXPEDIETA";
            public static readonly string ExpeditionEditionsPropositionColisage = "EXPEDIPRC";
            public static readonly string ExpeditionEditionsBordereauExpedition = "EXPEDIBOE";
            public static readonly string ExpeditionEditionsAvisExpedition = "EXPEDIAVE";
            public static readonly string ExpeditionEditionsPreparationProduit = "EXPEDIPRP";
            public static readonly string ExpeditionEditionsBonDeTransport = "EXPEDIBT";
            public static readonly string ExpeditionMasquerValorisation = "EXPEDMSQVA";
            public static readonly string DebCreation = "DEBCRE";
            public static readonly string DebModification = "DEBMOD";
            public static readonly string DebSuppression = "DEBSUP";

            public static readonly string ArticlesPalettesCreation = "PALETTECRE";
            public static readonly string ArticlesPalettesModification = "PALETTEMOD";
            public static readonly string ArticlesPalettesSuppression = "PALETTESUP";
            public static readonly string ArticlesPalettesConsultation = "PALETTECON";

            /// <summary>
            /// Action codes for the General.ComptaMatTitreMouvement entry.
            /// </summary>
            public static readonly string ComptaMatTitreMouvementCreation = "CMTITCRE";
            public static readonly string ComptaMatTitreMouvementConsultation = "CMTITCONS";
            public static readonly string ComptaMatTitreMouvementModification = "CMTITMOD";
            public static readonly string ComptaMatTitreMouvementSuppression = "CMTITSUP";
            public static readonly string ComptaMatTitreMouvementEdition = "CMTITEDI";
            public static readonly string ComptaMatTitreMouvementExportDTI = "CMTITEXP";

            /// <summary>
            /// Représentant fiscaux
            /// </summary>
            public static readonly string ParametreTiersRepresentantFiscauxCreation = "TREPRCRE";
            public static readonly string ParametreTiersRepresentantFiscauxModification = "TREPRMOD";
            public static readonly string ParametreTiersRepresentantFiscauxSuppression = "TREPRSUP";

            /// <summary>
            /// Autorité compétentes
            /// </summary>
            public static readonly string ParametreTiersAutoritesCompetentesCreation = "TAUTCRE";
            public static readonly string ParametreTiersAutoritesCompetentesModification = "TAUTMOD";
            public static readonly string ParametreTiersAutoritesCompetentesSuppression = "TAUTSUP";



        }
        #endregion
    }
}
