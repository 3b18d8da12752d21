/*
 * Holds the fixed names a stock declaration printout uses. Single values carry the ZZ prefix.
 * Per-row field names for two repeated sections are each built from an iteration type, an
 * underscore and the member name. All members are static readonly strings, so callers read them at
 * run time instead of having them copied in at compile time, and they cannot serve as switch case
 * labels or attribute arguments.
 */
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    public static class ImpressionDeclarationStockLibelleRG
    {
        /// <summary>
        /// Names for values that appear once per printout. The regions split them into header and
        /// content groups, and every value starts with ZZ with no value repeated in this class.
        /// </summary>
        public static class ChampsUniquesRG
        {
            public static readonly string LibelleSociete = "ZZSOCIETE";
            #region EN-TETE
            public static readonly string AdresseEntrFisc = "ZZADRESSE";
            #endregion
            #region CONTENU
            public static readonly string DtDuJour = "ZZDATEDUJOUR";
            public static readonly string DtDebutCampagne = "ZZDTDEBUTCAMPAGNE";
            public static readonly string DtFinCampagne = "ZZDTFINCAMPAGNE";
            public static readonly string AnneeDeclaration = "ZZANNEE";
            public static readonly string NrCVI = "ZZNRCVI";
            public static readonly string NrInterpro = "ZZNRINTERPRO";
            public static readonly string VolumeReintegrationCercleChampagne = "ZZVOLREINTCERCCHAMP";
            public static readonly string VolumeReintegrationCercleCoteaux = "ZZVOLREINTCERCCOTEAUX";
            public static readonly string VolumeReintegrationBtChampagne = "ZZVOLREINTBOUTCHAMP";
            public static readonly string VolumeReintegrationBtCoteaux = "ZZVOLREINTBOUTCOTEAUX";
            public static readonly string VolumeRemiseCercle = "ZZVOLREMISECERCLE";
            #endregion
        }

        /// <summary>
        /// Per-row names for the StockVinAlc section. Each value is that iteration name, an
        /// underscore, then the member name, e.g. Volume gives StockVinAlc_Volume.
        /// </summary>
        public static class StockVinAlcRG
        {
            public static readonly string CodeProduitChampenois = "StockVinAlc_CodeProduitChampenois";
            public static readonly string CodeCouleurFamille = "StockVinAlc_CodeCouleurFamille";
            public static readonly string Millesime = "StockVinAlc_Millesime";
            public static readonly string Volume = "StockVinAlc_Volume";
            public static readonly string Quantite = "StockVinAlc_Quantite";
            public static readonly string Centilisation = "StockVinAlc_Centilisation";
            public static readonly string DateTirage = "StockVinAlc_DateTirage";
            public static readonly string EstReserve = "StockVinAlc_EstReserve";
        }

        /// <summary>
        /// Same pattern with the prefix StockProduitDerive_, so Volume here gives
        /// StockProduitDerive_Volume and does not clash with StockVinAlc_Volume.
        /// </summary>
        public static class StockProduitDeriveRG
        {
            public static readonly string TypeProduitDerive = "StockProduitDerive_TypeProduitDerive";
            public static readonly string Volume = "StockProduitDerive_Volume";
            public static readonly string CodeCouleur = "StockProduitDerive_CodeCouleur";
        }

        /// <summary>
        /// Section names whose values are the prefixes used above. The StockPRoduitDerive member
        /// keeps its capital R, while its value is StockProduitDerive.
        /// </summary>
        public static class TypeIteration
        {
            public static readonly string StockVinAlc = "StockVinAlc";
            public static readonly string StockPRoduitDerive = "StockProduitDerive";
        }
    }
}
