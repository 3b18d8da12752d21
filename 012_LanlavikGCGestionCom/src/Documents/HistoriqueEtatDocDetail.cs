/*
 * Snapshot of one document line kept in history. It holds the article code and label, line number,
 * quantity, unit price, discount rate and the HT, TVA and TTC amounts, tied to a state record
 * through EtatDocumentId.
 */
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
	[DataContract]
	public class HistoriqueEtatDocDetail 
	{
		[DataMember]
		public string CodeArticle { get; set; }

        /// <summary>
        /// Nullable, so a snapshot can exist with no line reference.
        /// </summary>
        [DataMember]
        public Guid? DocDetailId { get; set; }

        [Lanlavik.Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string LibelleArticle { get; set; }

        [DataMember]
        public decimal MontantHT { get; set; }

        [DataMember]
        public decimal MontantTTC { get; set; }

        [DataMember]
        public decimal MontantTVA { get; set; }

        [DataMember]
        public int NrLigne { get; set; }

        /// <summary>
        /// PrixUnitaire and QuantiteUnitaire are double while the amounts are decimal, so any
        /// product of them needs an explicit cast.
        /// </summary>
        [DataMember]
        public double PrixUnitaire { get; set; }

        [DataMember]
        public double QuantiteUnitaire { get; set; }

        [DataMember]
        public decimal TauxRemise { get; set; }

        [DataMember]
        public Guid EtatDocumentId { get; set; }
    }
}
