/*
 * Two forms of the stock data for one document line: DocumentDetailStockProduit is a data contract
 * for service exchange, and StockProduitInterop holds the same fields for XML serialization
 * through XmlElement attributes. Neither class has any logic, so converting between them means
 * copying each property and handling the type differences noted below.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class DocumentDetailStockProduit
    {
        [DataMember]
        public Guid DocumentId { get; set; }

        [DataMember]
        public Guid DocumentDetailId { get; set; }

        [DataMember]
        public Guid ProduitId { get; set; }

        [DataMember]
        public Guid CondiId { get; set; }
        
        [DataMember]
        public string EtatFiscalId { get; set; }      

        /// <summary>
        /// LotId, MillesimeId and CuveeId are nullable here, so a line may leave any of them unset,
        /// while StockProduitInterop declares the same three as plain Guid.
        /// </summary>
        [DataMember]
        public Guid? LotId { get; set; }

        [DataMember]
        public Guid? MillesimeId { get; set; }

        [DataMember]
        public Guid? CuveeId { get; set; }
        
        [DataMember]
        public string UniteStockId { get; set; }
       
        [DataMember]
        public string UniteVenteCode { get; set; }
        
        [DataMember]
        public string DetentionDroitId { get; set; }

        [DataMember]
        public string GTIN { get; set; }

        /// <summary>
        /// Champ DLC pour le calcul du stock au détail
        /// </summary>
        [DataMember]
        public DateTime? DLC { get; set; }

        /// <summary>
        /// Champ DLUO pour le calcul du stock au détail
        /// </summary>
        [DataMember]
        public DateTime? DLUO { get; set; }
    }

    /// <summary>
    /// Each property mirrors the one with the same name in DocumentDetailStockProduit, and
    /// XmlSerializer writes each one as an element named after the property.
    /// </summary>
    public class StockProduitInterop
    {
        [System.Xml.Serialization.XmlElement]
        public Guid DocumentId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid DocumentDetailId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid ProduitId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid CondiId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string EtatFiscalId { get; set; }

        /// <summary>
        /// Unlike the data contract, this Guid cannot be null, so copying a null LotId means
        /// choosing some value. The same holds for MillesimeId and CuveeId below.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Guid LotId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid MillesimeId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Guid CuveeId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string UniteStockId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string UniteVenteCode { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string DetentionDroitId { get; set; }

        [System.Xml.Serialization.XmlElement]
        public string GTIN { get; set; }

        /// <summary>
        /// DLC and DLUO use DateTimeInteropNullable on this side instead of DateTime?, so each
        /// conversion has to go through that type in both directions.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Lanlavik.GC.Common.Interop.DateTimeInteropNullable DLC { get; set; }

        [System.Xml.Serialization.XmlElement]
        public Lanlavik.GC.Common.Interop.DateTimeInteropNullable DLUO { get; set; }
    }
}
