using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Correspondance entre une propriété interne et une propriété externe d'un article.
    /// </summary>
    [DataContractAttribute()]
    public class CorrespondanceProprieteArticleConnecteur
    {
        #region Property

        /// <summary>
        /// Identifiant du connecteur associé
        /// </summary>
        // KEY
        [Key()]
        [DataMemberAttribute()]
        public Guid ConnecteurId { get; set; }
        
        /// <summary>
        /// Propriété interne de l'article.
        /// </summary>
        //Key
        [Key()]
        [DataMemberAttribute()]
        public ProprieteArticleConnecteurEnum ProprieteArticleConnecteur { get; set; }

        /// <summary>
        /// Nom de la propriété correspondante dans le connecteur externe.
        /// </summary>
        [DataMemberAttribute()]
        public ProprieteArticleExterneConnecteurEnum? ProprieteArticleExterneConnecteur { get; set; }

        /// <summary>
        /// Defini si la correspondance de propriété est sélectionnée 
        /// </summary>
        [DataMemberAttribute()]
        public bool EstSelectionnee { get; set; }
        #endregion
    }
}
