/*
 * Abstract data contract for totals over a set of documents. It holds HT, TTC and margin amounts,
 * counts of documents, clients, articles and parcels, weights, volume and three quantity measures.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public abstract class StatistiquesSurDocuments
    {
        [DataMember]
        public decimal MontantHT { get; set; }

        [DataMember]
        public decimal MontantMarge { get; set; }

        [DataMember]
        public decimal MontantTTC { get; set; }

        [DataMember]
        public int NombreArticles { get; set; }

        [DataMember]
        public int NombreClients { get; set; }

        [DataMember]
        public int NombreColis { get; set; }

        [DataMember]
        public int NombreDocuments { get; set; }

        [DataMember]
        public decimal PoidsBrut { get; set; }

        [DataMember]
        public decimal PoidsNet { get; set; }

        /// <summary>
        /// The quantities here are decimal, while line data keeps its quantities as double, so
        /// totals built from lines need a conversion.
        /// </summary>
        [DataMember]
        public decimal Quantite { get; set; }

        [DataMember]
        public decimal Quantite2 { get; set; }

        [DataMember]
        public decimal QuantiteUnitaire { get; set; }

        [DataMember]
        public decimal Volume { get; set; }
    }
}
