/*
 * Defines the body of an excise movement message as a flat sequence of seventeen parts. These are
 * the consignee, reference code, consignor, dispatch place, two offices, complementary consignee,
 * delivery place, transport arranger, first transporter, transport details, certificates, the
 * document and its header, transport mode, guarantee and body lines. The class extends
 * MessageXmlGammaBody, and its own members only hold data for the two serializers.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma.MFR815
{
    /// <summary>
    /// Element orders 0 to 16 fix the sequence in the XML output. Bureau is reused for both
    /// offices, which are told apart only by the element names DispatchImportOffice and
    /// DeliveryPlaceCustomsOffice. The three lists are written as repeated elements without
    /// wrappers; for example, two transport details produce two sibling TransportDetails elements.
    /// A null part is left out of the XmlSerializer output.
    /// </summary>
    [DataContract]
    public class MFR815 : MessageXmlGammaBody
    {
        /// <summary>
        /// (B9)
        /// </summary>
        [XmlElement(ElementName = "ConsigneeTrader", Order = 0), DataMember(Order = 0)]
        public Destinataire Destinataire { get; set; }
        /// <summary>
        /// (B85)
        /// </summary>
        [XmlElement(ElementName = "AdministrativeReferenceCode", Order = 1), DataMember(Order = 1)]
        public string ArcDAA { get; set; }
        /// <summary>
        /// (B10)
        /// </summary>
        [XmlElement(ElementName = "ConsignorTrader", Order = 2), DataMember(Order = 2)]
        public Expediteur Expediteur { get; set; }
        /// <summary>
        /// (B14)
        /// </summary>
        [XmlElement(ElementName = "PlaceOfDispatchTrader", Order = 3), DataMember(Order = 3)]
        public LieuExpedition LieuDExpedition { get; set; }
        /// <summary>
        /// (B16)
        /// </summary>
        [XmlElement(ElementName = "DispatchImportOffice", Order = 4), DataMember(Order = 4)]
        public Bureau BureauImport { get; set; }
        /// <summary>
        /// (B2)
        /// </summary>
        [XmlElement(ElementName = "ComplementConsigneeTrader", Order = 5), DataMember(Order = 5)]
        public ComplementDestinataire DestinataireCompl { get; set; }
        /// <summary>
        /// (B34)
        /// </summary>
        [XmlElement(ElementName = "DeliveryPlaceTrader", Order = 6), DataMember(Order = 6)]
        public LieuLivraison LieuDeLivraison { get; set; }
        /// <summary>
        /// (B38)
        /// </summary>
        [XmlElement(ElementName = "DeliveryPlaceCustomsOffice", Order = 7), DataMember(Order = 7)]
        public Bureau BureauExport { get; set; }
        /// <summary>
        /// (B52)
        /// </summary>
        [XmlElement(ElementName = "TransportArrangerTrader", Order = 8), DataMember(Order = 8)]
        public OrganisateurTransport OrganisateurTransport { get; set; }
        /// <summary>
        /// (B52)
        /// </summary>
        [XmlElement(ElementName = "FirstTransporterTrader", Order = 9), DataMember(Order = 9)]
        public Transporteur Transporteur { get; set; }
        /// <summary>
        /// (B75)
        /// </summary>
        [XmlElement(ElementName = "TransportDetails", Order = 10), DataMember(Order = 10)]
        public List<DetailTransport> DetailsTransport { get; set; }
        /// <summary>
        /// (C135)
        /// </summary>
        [XmlElement(ElementName = "DocumentCertificate", Order = 11), DataMember(Order = 11)]
        public List<CertificatExoneration> Certificats { get; set; }
        /// <summary>
        /// (F340)
        /// </summary>
        [XmlElement(ElementName = "Ead", Order = 12), DataMember(Order = 12)]
        public DAA Daa { get; set; }
        /// <summary>
        /// (F340E)
        /// </summary>
        [XmlElement(ElementName = "HeaderEad", Order = 13), DataMember(Order = 13)]
        public EnteteDAAEmis EnteteDaa { get; set; }
        /// <summary>
        /// (B92)
        /// </summary>
        [XmlElement(ElementName = "TransportMode", Order = 14), DataMember(Order = 14)]
        public ModeTransport ModeTransport { get; set; }
        /// <summary>
        /// (B101)
        /// </summary>
        [XmlElement(ElementName = "MovementGuarantee", Order = 15), DataMember(Order = 15)]
        public GarantieMouvement Garantie { get; set; }
        /// <summary>
        /// (C1)
        /// </summary>
        [XmlElement(ElementName = "BodyEad", Order = 16), DataMember(Order = 16)]
        public List<LigneDAE> CorpsDAA { get; set; }
    }
}
