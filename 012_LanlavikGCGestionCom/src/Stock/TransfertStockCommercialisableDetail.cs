// Missing from the first commit, written from its callers (the GestionCom stock services, rules
// and screens): one line of a transfer of bottled stock to sellable stock, and the details that
// identify the stock line it comes from.
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class TransfertStockCommercialisableDetail
    {
        [DataMember, Key]
        public Guid Id { get; set; }

        [DataMember]
        public Guid ProduitId { get; set; }

        [DataMember]
        public Guid LotTirageOrigineId { get; set; }

        [DataMember]
        public Guid? LotCommercialisableDestinationId { get; set; }

        [DataMember]
        public double? Quantite { get; set; }
    }

    [DataContract]
    public class TransfertStockCommercDetailInfosSupplementaires
    {
        [DataMember]
        public Guid? ConditionnementId { get; set; }

        [DataMember]
        public Guid? MillesimeId { get; set; }

        [DataMember]
        public String DetentionDroitId { get; set; }

        [DataMember]
        public String EtatFiscalLogeId { get; set; }
    }
}
