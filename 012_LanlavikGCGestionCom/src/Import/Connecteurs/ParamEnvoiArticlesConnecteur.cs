using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Paramètre d'un connecteur pour l'envoi d'articles
    /// </summary>
    [DataContractAttribute()]
    public class ParamEnvoiArticlesConnecteur
    {
        #region Variables
        /// <summary>
        /// Created empty so property mappings can be added without setup. DataContractSerializer
        /// bypasses this initializer, so received settings missing this member carry null.
        /// </summary>
        private List<CorrespondanceProprieteArticleConnecteur> _correspondancesProprietesArticleConnecteur = new List<CorrespondanceProprieteArticleConnecteur>();
        #endregion
        #region Property

        /// <summary>
        ///  Code de la catégorie tarifaire en cours
        /// </summary>
        [DataMemberAttribute()]
        public string CategorieTarifaire { get; set; }

        /// <summary>
        ///  Correspondance de proprietés d'un article pour le connecteur 
        /// </summary>
        [DataMemberAttribute()]
        public List<CorrespondanceProprieteArticleConnecteur> CorrespondancesProprietesArticleConnecteur
        {
            // Callers edit the mappings in place through this reference. The list is never copied
            // here.
            get { return _correspondancesProprietesArticleConnecteur; }
            // Only the serializer, or code inside this class, can replace the mapping list.
            private set { _correspondancesProprietesArticleConnecteur = value; }
        }

        /// <summary>
        /// Code du filtre des articles
        /// </summary>
        [DataMemberAttribute()]
        public string CodeFiltre { get; set; }

        /// <summary>
        /// Identifiant de dépot
        /// </summary>
        [DataMemberAttribute()]
        public Guid? DepotId { get; set; }
        
        /// <summary>
        /// Unité de l'article
        /// </summary>
        [DataMemberAttribute()]
        public string Unite { get; set; }

        /// <summary>
        /// Sélection sur les articles
        /// </summary>
        [DataMemberAttribute()]
        public TypeSelectionEnvoiConnecteurEnum SelectionArticles { get; set; }
        #endregion
    }
}
