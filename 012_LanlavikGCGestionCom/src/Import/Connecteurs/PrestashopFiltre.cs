using System;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Entité représentant une substitution de PrestashopFiltreUrlBehavior pour la base de données
    /// </summary>
    public class PrestashopFiltre
    {
        #region Propriété
        /// <summary>
        /// Adresse du site Web Presashop
        /// </summary>
        public string AdresseSiteWeb { get; set; }

        /// <summary>
        /// Cle du site Web
        /// </summary>
        public string CleSiteWeb { get; set; }

        /// <summary>
        /// Code de la langue externe
        /// </summary>
        public string CodeLangueExterne { get; set; }

        /// <summary>
        /// Code de l'article en externe
        /// </summary>
        public string CodeProduitExterne { get; set; }

        /// <summary>
        /// Identifiant du connecteur
        /// </summary>
        public Guid ConnecteurId { get; set; }

        /// <summary>
        /// Identifiant de l'article
        /// </summary>
        public Guid ProduitId { get; set; }
        #endregion
    }
}
