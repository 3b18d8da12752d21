/*
 * Data-contract form of one document line. It holds identity, line type and number, delivery date,
 * the owning DocumentId, and nested sub-objects for synthesis, information, stock accounting,
 * history, associated articles and stock product.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Comptabilite.MatiereStock;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public partial class DocumentDetailBase
    {
        [Key, DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public DocumentCst.TypeDocumentDetailEnum TypeLigne { get; set; }

        [DataMember]
        public Int32 NrLigne { get; set; }

        [DataMember]
        public DateTime DtLivraison { get; set; }

        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public DocumentDetailSynthese DocumentDetailSynthese { get; set; }

        [DataMember]
        public DocumentDetailInformation DocumentDetailInformation { get; set; }

        [DataMember]
        public DocumentDetailStockComptaMat DocumentDetailStockComptaMat { get; set; }

        [DataMember]
        public DocumentDetailHistorique DocumentDetailHistorique { get; set; }

        /// <summary>
        /// Unlike the lists on DocumentBase, this one has no initializer and stays null until
        /// assigned.
        /// </summary>
        [DataMember]
        public List<DocumentDetailArticleAssocie> ArticlesAssocies { get; set; }

        /// <summary>
        /// Serialized as Produit, while the XML counterpart names this member
        /// DocumentDetailProduit.
        /// </summary>
        [DataMember]
        public DocumentDetailStockProduit Produit { get; set; }

    }
}
