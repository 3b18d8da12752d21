namespace Lanlavik.GC.Common.Droits
{
    public static partial class IdentifiantsFonctionnalites
    {
        #region  SSCC
        /// <summary>
        /// Pallet standard actions, whose entry code is General.ArticlesPalettesStandards
        /// ("PALSTD"), and Code On Line synchronisation actions.
        /// </summary>
        public static class Sscc
        {
            #region "Articles Palettes"
            public static readonly string ArticlesPalettesStandardsCreation = "PALSTDCRE";
            public static readonly string ArticlesPalettesStandardsModification = "PALSTDMOD";
            public static readonly string ArticlesPalettesStandardsSuppression = "PALSTDSUP";
            public static readonly string ArticlesPalettesStandardsConsultation = "PALSTDCON";
            #endregion

            #region "Code On Line"
            public static readonly string CodeOnLineSynchro = "CODEONLINESYNCHRO";
            public static readonly string CodeOnLineSynchroCreation = "CODEONLINESYNCHROCRE";
            public static readonly string CodeOnLineSynchroModification = "CODEONLINESYNCHROMOD";
            public static readonly string CodeOnLineSynchroSuppression = "CODEONLINESYNCHROSUP";
            public static readonly string CodeOnLineSynchroConsultation = "CODEONLINESYNCHROCON";
            public static readonly string CodeOnLineSynchroEdition = "CODEONLINESYNCHROEDI";
            #endregion
        }
        #endregion
    }
}
