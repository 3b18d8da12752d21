/*
 * Defines the body of an MFR815DSA message. It holds circulation data, consignee, competent
 * authority, consignor, dispatch and delivery places, dispatch office, transport arranger,
 * transport details, certificates, the DSA itself, a transport mode code, body lines, formalities
 * and an identifier. Unlike MFR815, this message holds the transport mode directly as a nullable
 * enum paired with a serialized string code instead of through a ModeTransport object, and its
 * body lines reuse LigneDAE.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Lanlavik.GC.Gamma.Commun;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.Gamma.MFR815DSA
{
    /// <summary>
    /// Fifteen members are serialized, with element orders 0 to 14. The enum property and the
    /// private backing fields are left out of both serializers.
    /// </summary>
    [DataContract]
    public class MFR815DSA : MessageXmlGammaBody
    {
        /// <summary>
        /// (B7)
        /// </summary>
        [XmlElement(ElementName = "Circulation", Order = 0), DataMember(Order = 0)]
        public CirculationDSA Circulation { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "ConsigneeTrader", Order = 1), DataMember(Order = 1)]
        public Destinataire Destinataire { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "CompetentAuthority", Order = 2), DataMember(Order = 2)]
        public AutoriteCompetente AutoriteCompetente { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "ConsignorTrader", Order = 3), DataMember(Order = 3)]
        public Expediteur Expediteur { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "PlaceOfDispatchTrader", Order = 4), DataMember(Order = 4)]
        public LieuExpedition LieuDExpedition { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "DeliveryPlaceTrader", Order = 5), DataMember(Order = 5)]
        public LieuLivraison LieuDeLivraison { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "CompetentAuthorityDispatchOffice", Order = 6), DataMember(Order = 6)]
        public Bureau BureauLieuExp { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "TransportArrangerTrader", Order = 7), DataMember(Order = 7)]
        public OrganisateurTransport OrganisateurTransport { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "TransportDetails", Order = 8), DataMember(Order = 8)]
        public List<DetailTransport> DetailsTransport { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "DocumentCertificate", Order = 9), DataMember(Order = 9)]
        public List<CertificatExoneration> Certificats { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "EDSA", Order = 10), DataMember(Order = 10)]
        public DSA Dsa { get; set; }
        /// <summary>
        /// Nullable typed transport mode. It is null when never set, or when the last code given to
        /// ModeTranspStr did not parse.
        /// </summary>
        private ModeTransportEnum? _modeTransp;
        /// <summary>
        /// (B13)
        /// </summary>
        [XmlIgnore]
        public ModeTransportEnum? ModeTransp
        {
            get { return _modeTransp; }
            set
            {
                _modeTransp = value;
                // Clearing the enum sets the string to empty rather than null, so the code element
                // then reads as an empty string.
                if (value.HasValue)
                    _modeTranspStr = _modeTransp.Value.GetDataValue<ModeTransportEnum>();
                else
                    _modeTranspStr = "";
            }
        }
        
        private string _modeTranspStr;
        /// <summary>
        /// (B13)
        /// </summary>
        [XmlElement(ElementName = "TransportModeCode", Order = 11), DataMember(Order = 11)]
        [DonneeRefGamma("TAB_M10")]
        public string ModeTranspStr
        {
            get
            {
                // A set enum always supplies the code, so the cached string matters only while the
                // enum is null.
                if (_modeTransp.HasValue)
                    return _modeTransp.Value.GetDataValue<ModeTransportEnum>();
                else
                    return _modeTranspStr;
            }
            set
            {
                // Storing the raw text first lets an unknown code be read and written back
                // unchanged even though ModeTransp stays null.
                _modeTranspStr = value;
                ModeTransportEnum modeTransp;
                // For example, a recognized code sets ModeTransp, and reading ModeTranspStr
                // afterwards returns the code derived from that enum.
                if (value.Parse(out modeTransp))
                    _modeTransp = modeTransp;
                else
                    _modeTransp = null;
            }
        }
        /// <summary>
        /// (C4)
        /// </summary>
        [XmlElement(ElementName = "BodyEDSA", Order = 12), DataMember(Order = 12)]
        public List<LigneDAE> CorpsDSA { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "Formalites", Order = 13), DataMember(Order = 13)]
        public FormalitesEtatMembre Formalites { get; set; }
        /// <summary>
        /// (NA)
        /// </summary>
        [XmlElement(ElementName = "IdDSA", Order = 14), DataMember(Order = 14)]
        public string IdDSA { get; set; }
    }
}
