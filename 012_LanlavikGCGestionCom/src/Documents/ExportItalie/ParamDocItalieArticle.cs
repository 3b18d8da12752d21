using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Représente un paramètre Italien pour un produit.
    /// </summary>
    [DataContract]
    public class ParamDocItalieArticle
    {
        /// <summary>
        /// Récupère ou définit le type de la commande/document.
        /// </summary>
        [DataMember]
        public Nullable<ITATypeCommentaireEnum> TypeCommentaire { get; set; }
        /// <summary>
        /// Identifiant de l'Article (Produit).
        /// </summary>
        [DataMember]
        [Key]
        public Guid ArticleId { get; set; }
    }
}
