/*
 * One stock position identified by Id and tied to a company, depot and product, optionally
 * narrowed by lot, cuvée, vintage, packaging and location, with string codes for duty holding, tax
 * state and stock unit. It reports a physical quantity and three further quantities as double, two
 * volumes as decimal and an optional degree.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class Stock
    {
        [DataMember]
        public Guid Id { get; set; }
        [DataMember]
        public int DomaineId { get; set; }
        [DataMember]
        public Guid SocieteId { get; set; }
        [DataMember]
        public Guid DepotId { get; set; }
        [DataMember]
        public Guid ProduitId { get; set; }
        [DataMember]
        public Guid? LotId { get; set; }
        [DataMember]
        public Guid? CuveeId { get; set; }
        [DataMember]
        public Guid? MillesimeId { get; set; }
        [DataMember]
        public string DetentionDroitId { get; set; }
        [DataMember]
        public string EtatFiscalLogeId { get; set; }
        [DataMember]
        public Guid? CondiProduitId { get; set; }
        [DataMember]
        public Guid? EmplacementId { get; set; }
        [DataMember]
        public string UniteStockId { get; set; }
        /// <summary>
        /// Quantities are double while Volume and VolumeAP are decimal, so comparing or combining
        /// them needs an explicit conversion.
        /// </summary>
        [DataMember]
        public double QtPhysique { get; set; }
        [DataMember]
        public double QtBRVente { get; set; }
        [DataMember]
        public double QtBCVente { get; set; }
        [DataMember]
        public double QtBCAchat { get; set; }
        [DataMember]
        public decimal Volume { get; set; }
        [DataMember]
        public decimal VolumeAP { get; set; }
        /// <summary>
        /// Nullable, so an unknown degree stays null instead of reading as zero.
        /// </summary>
        [DataMember]
        public double? Degre { get; set; }
    }
}
