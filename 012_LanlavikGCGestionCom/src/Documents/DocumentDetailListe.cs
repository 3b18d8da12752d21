/*
 * Data-contract summary row of a document line, keyed by Id. It holds product, lot, EmballageId
 * and GratuiteId references together with unit quantity, unit price including tax, discount
 * percentage and HT and TTC amounts.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentDetailListe
    {
        [Key, DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// These ids are non-nullable Guid, so a missing reference can only appear as Guid.Empty,
        /// unlike the Guid? members of DocumentDetailInformation.
        /// </summary>
        [DataMember]
        public Guid LotId { get; set; }

        [DataMember]
        public Guid EmballageId { get; set; }

        [DataMember]
        public Guid GratuiteId { get; set; }

        [DataMember]
        public Double QuantiteUnitaire { get; set; }

        [DataMember]
        public Decimal PrixUnitaireTTC { get; set; }

        [DataMember]
        public Double PourcentageRemise { get; set; }

        [DataMember]
        public Decimal MontantHT { get; set; }

        [DataMember]
        public Decimal MontantTTC { get; set; }
    }
}
