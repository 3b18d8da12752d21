/*
 * XML-serializable mirror of DocumentDetailInformation, member for member and type for type.
 * Unlike the other interop classes, it wraps no nullable value in a container: XmlSerializer
 * writes the Guid?, Decimal? and Int32? members directly, so values copy across one to one.
 */
using System;
using System.Xml.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Documents
{
    public class DocumentDetailInformationInterop
    {
        /// <summary>
        /// XmlSerializer writes Guid values in their standard hyphenated text form.
        /// </summary>
        [XmlElement]
        public Guid DocumentId { get; set; }

        [XmlElement]
        public Guid DocumentDetailId { get; set; }

        [XmlElement]
        public Double Quantite { get; set; }

        /// <summary>
        /// XmlSerializer writes a null Guid? as an element marked xsi:nil="true" rather than
        /// leaving it out.
        /// </summary>
        [XmlElement]
        public Guid? EmballageId { get; set; }

        [XmlElement]
        public Guid? NomenclatureId { get; set; }

        [XmlElement]
        public Decimal? Volume { get; set; }

        [XmlElement]
        public Double QuantiteUnitaire { get; set; }

        [XmlElement]
        public Double QuantiteEnUniteStock { get; set; }

        [XmlElement]
        public Int32 NbColis { get; set; }

        [XmlElement]
        public Double QtParColis { get; set; }

        [XmlElement]
        public String UniteVenteCode { get; set; }

        /// <summary>
        /// Prices stay decimal, so their exact value survives the trip through XML text.
        /// </summary>
        [XmlElement]
        public Decimal PrixUnitaireHT { get; set; }

        [XmlElement]
        public Decimal PrixUnitaireTTC { get; set; }

        [XmlElement]
        public Guid? GratuiteId { get; set; }

        [XmlElement]
        public Guid? TiersLivreId { get; set; }

        [XmlElement]
        public Double Quantite2 { get; set; }

        [XmlElement]
        public Double PoidsNet { get; set; }

        [XmlElement]
        public Double PoidsBrut { get; set; }

        [XmlElement]
        public String TypeComposition { get; set; }

        [XmlElement]
        public Guid? ConditionnementId { get; set; }

        [XmlElement]
        public Int32? NrLigneParent { get; set; }

        [XmlElement]
        public String DesignationLongueLigne { get; set; }

        [XmlElement]
        public Int32 LibarId { get; set; }

        [XmlElement]
        public Int32 ArtAssEnId { get; set; }

        [XmlElement]
        public Int32 NrOrdre { get; set; }

        [XmlElement]
        public String ZlListe1 { get; set; }

        [XmlElement]
        public String ZlListe2 { get; set; }

        /// <summary>
        /// Written as the XML Schema boolean text true or false.
        /// </summary>
        [XmlElement]
        public bool EstArticleStat { get; set; }

        [XmlElement]
        public Double Tare { get; set; }
    }
}
