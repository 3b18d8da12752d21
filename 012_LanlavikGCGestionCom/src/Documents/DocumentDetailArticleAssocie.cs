/*
 * Data-contract record of an article associated with a document line; its own ArticlesAssocies
 * list lets associations nest to any depth.
 */
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentDetailArticleAssocie
    {
        [DataMember]
        public Guid DocumentId { get; set; }
        /// <summary>
        /// The key is DocumentDetailId plus ProduitId; DocumentId is not part of it.
        /// </summary>
        [Key, DataMember]
        public Guid DocumentDetailId { get; set; }
        [Key, DataMember]
        public Guid ProduitId { get; set; }

        [DataMember]
        public double Quantite { get; set; }
        [DataMember]
        public Guid? LotId { get; set; }


        /// <summary>
        /// Not a DataMember, so DataContractSerializer does not carry TypeSortie.
        /// </summary>
        public ProduitCst.NomencSortie TypeSortie { get; set; }


        [DataMember]
        public List<DocumentDetailArticleAssocie> ArticlesAssocies { get { return _ArticlesAssocies; } set { _ArticlesAssocies = value; } }
        private List<DocumentDetailArticleAssocie> _ArticlesAssocies = new List<DocumentDetailArticleAssocie>();

    }
}
