using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// classe pour permettre la manipulation des base du repository DocDetailConsigne
    /// </summary>
    [DataContract]
    public class DocDetailConsigne
    {
        /// <summary>
        /// Own key of the returnable-container line, distinct from the origin document line named
        /// by OriNrDoc, OriTypDoc and OriNrLigne.
        /// </summary>
        [KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public int NrLigne { get; set; }

        //Code de l'article
        [DataMember]
        public Guid ProduitId { get; set; }

        //date livraison de sortie, ou si pas de sortie de cet article en entree
        [DataMember]
        public DateTime DtLivraison { get; set; }

        /// <summary>
        /// Source depot is required; EmplacementId and the destination fields are optional, null
        /// when the movement has no location or no destination.
        /// </summary>
        [DataMember]
        public Guid DepotId { get; set; }

        [DataMember]
        public Nullable<Guid> EmplacementId { get; set; }

        [DataMember]
        public Nullable<Guid> DepotDestinationId { get; set; }

        [DataMember]
        public Nullable<Guid> EmplacementDestinationId { get; set; }

        /// <summary>
        /// Quantité Unitaire ou Vrac en sortie
        /// </summary>
        [DataMember]
        public double Quantite { get; set; }

        /// <summary>
        /// Decimal price against a double quantity; computing a total requires converting one of
        /// them.
        /// </summary>
        [DataMember]
        public decimal PrixUnitaireHT { get; set; }

        //pour savoir d'ou vient la consigne par exemple : un document d'achat un document de vente et ligne du document.
        [DataMember]
        public string OriNrDoc { get; set; }

        /// <summary>
        /// Origin document type kept as a string, not as DocumentCst.TypeDocumentEnum.
        /// </summary>
        [DataMember]
        public string OriTypDoc { get; set; }

        [DataMember]
        public int OriNrLigne { get; set; }
    }
}
