using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité qui représente la table de correspondance articles connecteur
    /// </summary>
    public class ReceptionArticleConnecteur
    {
        #region Property

        /// <summary>
        /// Code de l'article externe
        /// </summary>
        [Key()]
        public string CodeArticleExterne { get; set; }

        /// <summary>
        /// Code de déclinaison article externe
        /// </summary>
        public string CodeDeclinaisonArticleExterne { get; set; }

        /// <summary>
        /// Libelle de l'article externe
        /// </summary>
        public string LibelleArticleExterne { get; set; }

        /// <summary>
        /// Permet de savoir si le document a déja été importé
        /// </summary>
        public string NumeroDoc { get; set; }

        /// <summary>
        /// Clé primaire du produit associé à la correspondance
        /// </summary>
        public EntityKey ProduitKey { get; set; }

        /// <summary>
        /// Code du client associé au code article externe
        /// </summary>
        public string CodeClient { get; set; }
        #endregion
    }
}
