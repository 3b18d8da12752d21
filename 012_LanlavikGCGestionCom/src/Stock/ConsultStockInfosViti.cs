using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Viticultural breakdown of a stock line. Stock is split three ways (non-capsulé, CRD and
    /// neutral), and separately into acquitted and suspended, with a Vol counterpart for each Qte.
    /// Bulk has only a volume, VolVrac, plus the two Possede flags.
    /// </summary>
    [DataContract]
    public class ConsultStockInfosViti
    {
        /// <summary>
        /// Quantity of products in the stock whitouht box
        /// </summary>
        [DataMember]
        public double QteNonCapsule { get; set; }
        /// <summary>
        /// Quantity of products in the stock with CRD box
        /// </summary>
        [DataMember]
        public double QteCRD { get; set; }
        /// <summary>
        /// Quantity of neutral box
        /// </summary>
        [DataMember]
        public double QteNeutre { get; set; } 

        /// <summary>
        /// Volume of bulk products in the stock
        /// </summary>
        [DataMember]
        public double VolVrac { get; set; }
        /// <summary>
        /// Volume of products in the stock whitouht box
        /// </summary>
        [DataMember]
        public double VolNonCapsule { get; set; }
        /// <summary>
        /// Volume of products in the stock with CRD box
        /// </summary>
        [DataMember]
        public double VolCRD { get; set; }
        /// <summary>
        /// Volume counterpart of QteNeutre, read alongside VolNonCapsule and VolCRD.
        /// </summary>
        [DataMember]
        public double VolNeutre { get; set; } 


        /// <summary>
        /// Quantity of acquitted products in stock
        /// </summary>
        [DataMember]
        public double QteAcquitte { get; set; }
        /// <summary>
        /// Quantity of suspended products in stock
        /// </summary>
        [DataMember]
        public double QteSuspendu { get; set; }

        /// <summary>
        /// Volume of acquitted products in stock
        /// </summary>
        [DataMember]
        public double VolAcquitte { get; set; }
        /// <summary>
        /// Volume of suspended products in stock
        /// </summary>
        [DataMember]
        public double VolSuspendu { get; set; }

        /// <summary>
        /// Indicates if there are some bulk products acquitted
        /// </summary>
        [DataMember]
        public bool PossedeVracAcquitte { get; set; }
        /// <summary>
        /// Indicates if there are some bulk products suspended
        /// </summary>
        [DataMember]
        public bool PossedeVracSuspendu { get; set; }
    }
}
