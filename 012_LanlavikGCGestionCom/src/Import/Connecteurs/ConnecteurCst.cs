namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Constantes pour connecteurs
    /// </summary>
    public static class ConnecteurCst
    {
        #region Tiers
        /// <summary>
        /// Nom des colonnes tiers
        /// </summary>
        public static class NomColonneTiers
        {
            ///<summary>Nom colonne ZLibreListe01 </summary>
            public static readonly string ZLibreListe01 = "ZLibreListe01";
            ///<summary>Nom colonne ZLibreListe02 </summary>
            public static readonly string ZLibreListe02 = "ZLibreListe02";
            ///<summary>Nom colonne ZLibreListe03 </summary>
            public static readonly string ZLibreListe03 = "ZLibreListe03";
            ///<summary>Nom colonne ZLibreListe04 </summary>
            public static readonly string ZLibreListe04 = "ZLibreListe04";
            ///<summary>Nom colonne ZLibreListe05 </summary> 
            public static readonly string ZLibreListe05 = "ZLibreListe05";
            ///<summary>Nom colonne ZLibreListe06 </summary>
            public static readonly string ZLibreListe06 = "ZLibreListe06";
            ///<summary>Nom colonne ZLibreAlpha01 </summary>
            public static readonly string ZLibreAlpha01 = "ZLibreAlpha01";
            ///<summary>Nom colonne ZLibreAlpha02 </summary>
            public static readonly string ZLibreAlpha02 = "ZLibreAlpha02";
            ///<summary>Nom colonne ZLibreAlpha03 </summary>
            public static readonly string ZLibreAlpha03 = "ZLibreAlpha03";
            ///<summary>Nom colonne ZLibreAlpha04 </summary>
            public static readonly string ZLibreAlpha04 = "ZLibreAlpha04";
            ///<summary>Nom colonne ZLibreNum01 </summary>
            public static readonly string ZLibreNum01 = "ZLibreNum01";
            ///<summary>Nom colonne ZLibreNum02 </summary>
            public static readonly string ZLibreNum02 = "ZLibreNum02";
            ///<summary>Nom colonne ZLibreNum03 </summary>
            public static readonly string ZLibreNum03 = "ZLibreNum03";
            ///<summary>Nom colonne ZLibreNum04 </summary>
            public static readonly string ZLibreNum04 = "ZLibreNum04";
            ///<summary>Nom colonne ZLibreDate01 </summary>
            public static readonly string ZLibreDate01 = "ZLibreDate01";
            ///<summary>Nom colonne ZLibreDate02 </summary>
            public static readonly string ZLibreDate02 = "ZLibreDate02";

        }
        #endregion Tiers
        #region Article
        /// <summary>
        /// Code déclinaison article
        /// </summary>
        public static class CodeDeclinaisonArticle
        {
            /// <summary>
            /// Code déclinaison article = non déclinaison
            /// </summary>
            public static readonly string ArticleNonDeclinaison = "0";
        }
        #endregion
        #region Tailles des données
        /// <summary>
        /// Constantes représentants les tailles de données
        /// </summary>
        public static class TailleDonnees
        {
            /// <summary>
            /// Taille du code tiers dans le cas d'un import qui contient des espaces
            /// </summary>
            public static readonly int TailleCodeTiersAutoriserCSV = 90;
        }
        #endregion        
    }
}
