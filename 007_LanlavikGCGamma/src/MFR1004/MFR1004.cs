/*
 * Models the body of an MFR1004 message, with its traders, places, offices, transport,
 * certificates, document header, guarantee and body lines. It is a subclass of MessageXmlGammaBody
 * so it can fill MessageXmlGamma.Body. Each property maps to an English XML element name, and
 * matching XmlElement and DataMember Order values 0 to 16 fix one element sequence for both
 * serializers.
 */
using Lanlavik.GC.Gamma.Commun;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma.MFR1004
{
    [DataContract()]
    public class MFR1004 : MessageXmlGammaBody
    {
        /// <summary>
        /// Once any member sets an XmlElement Order, XmlSerializer requires it on every serialized
        /// member, so a new property needs its own Order or XmlIgnore.
        /// </summary>
        [XmlElement(ElementName = "ConsigneeTrader", Order = 0)]
        [DataMember(Order = 0)]
        public Destinataire Destinataire { get; set; }

        [XmlElement(ElementName = "AdministrativeReferenceCode", Order = 1)]
        [DataMember(Order = 1)]
        public string ArcDAA { get; set; }

        [XmlElement(ElementName = "ConsignorTrader", Order = 2)]
        [DataMember(Order = 2)]
        public Expediteur Expediteur { get; set; }

        [XmlElement(ElementName = "PlaceOfDispatchTrader", Order = 3)]
        [DataMember(Order = 3)]
        public LieuExpedition LieuDExpedition { get; set; }

        /// <summary>
        /// BureauImport and BureauExport share the Bureau type and are told apart only by element
        /// name: DispatchImportOffice at 4 and DeliveryPlaceCustomsOffice at 7.
        /// </summary>
        [XmlElement(ElementName = "DispatchImportOffice", Order = 4)]
        [DataMember(Order = 4)]
        public Bureau BureauImport { get; set; }

        [XmlElement(ElementName = "ComplementConsigneeTrader", Order = 5)]
        [DataMember(Order = 5)]
        public ComplementDestinataire DestinataireCompl { get; set; }

        [XmlElement(ElementName = "DeliveryPlaceTrader", Order = 6)]
        [DataMember(Order = 6)]
        public LieuLivraison LieuDeLivraison { get; set; }

        [XmlElement(ElementName = "DeliveryPlaceCustomsOffice", Order = 7)]
        [DataMember(Order = 7)]
        public Bureau BureauExport { get; set; }

        [XmlElement(ElementName = "TransportArrangerTrader", Order = 8)]
        [DataMember(Order = 8)]
        public OrganisateurTransport OrganisateurTransport { get; set; }

        [XmlElement(ElementName = "FirstTransporterTrader", Order = 9)]
        [DataMember(Order = 9)]
        public Transporteur Transporteur { get; set; }

        /// <summary>
        /// A list with a plain XmlElement is written as repeated TransportDetails elements without
        /// a wrapper; a null or empty list writes none.
        /// </summary>
        [XmlElement(ElementName = "TransportDetails", Order = 10)]
        [DataMember(Order = 10)]
        public List<DetailTransport> DetailsTransport { get; set; }

        [XmlElement(ElementName = "DocumentCertificate", Order = 11)]
        [DataMember(Order = 11)]
        public List<CertificatExoneration> Certificats { get; set; }

        [XmlElement(ElementName = "Ead", Order = 12)]
        [DataMember(Order = 12)]
        public DAA Daa { get; set; }

        [XmlElement(ElementName = "HeaderEad", Order = 13)]
        [DataMember(Order = 13)]
        public EnteteDAAEmis EnteteDaa { get; set; }

        [XmlElement(ElementName = "TransportMode", Order = 14)]
        [DataMember(Order = 14)]
        public ModeTransport ModeTransport { get; set; }

        [XmlElement(ElementName = "MovementGuarantee", Order = 15)]
        [DataMember(Order = 15)]
        public GarantieMouvement Garantie { get; set; }

        /// <summary>
        /// XmlSerializer leaves out a null single-object property, so any part left null has no
        /// element in the output.
        /// </summary>
        [XmlElement(ElementName = "BodyEad", Order = 16)]
        [DataMember(Order = 16)]
        public List<LigneDAE> CorpsDAA { get; set; }
    }
}
