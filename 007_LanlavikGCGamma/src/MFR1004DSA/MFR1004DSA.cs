/*
 * Models the body of an MFR1004DSA message, written in the fixed element order 0 to 13. The
 * transport mode is held twice: as a nullable ModeTransportEnum for code, and as the string
 * written to TransportModeCode. Each of the two setters updates the other. Only the string is a
 * data member or XML element, so deserializing rebuilds the enum through the string setter.
 */
using Lanlavik.Data;
using Lanlavik.GC.Gamma.Commun;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace Lanlavik.GC.Gamma.MFR1004DSA
{
    [DataContract()]
    public class MFR1004DSA : MessageXmlGammaBody
    {
        [XmlElement(ElementName = "Circulation", Order = 0)]
        [DataMember(Order = 0)]
        public CirculationDSA Circulation { get; set; }

        [XmlElement(ElementName = "ConsigneeTrader", Order = 1)]
        [DataMember(Order = 1)]
        public Destinataire Destinataire { get; set; }

        [XmlElement(ElementName = "ConsignorTrader", Order = 2)]
        [DataMember(Order = 2)]
        public Expediteur Expediteur { get; set; }

        [XmlElement(ElementName = "PlaceOfDispatchTrader", Order = 3)]
        [DataMember(Order = 3)]
        public LieuExpedition LieuDExpedition { get; set; }

        [XmlElement(ElementName = "DeliveryPlaceTrader", Order = 4)]
        [DataMember(Order = 4)]
        public LieuLivraison LieuDeLivraison { get; set; }

        [XmlElement(ElementName = "CompetentAuthorityDispatchOffice", Order = 5)]
        [DataMember(Order = 5)]
        public Bureau BureauLieuExp { get; set; }

        [XmlElement(ElementName = "TransportArrangerTrader", Order = 6)]
        [DataMember(Order = 6)]
        public OrganisateurTransport OrganisateurTransport { get; set; }

        [XmlElement(ElementName = "TransportDetails", Order = 7)]
        [DataMember(Order = 7)]
        public List<DetailTransport> DetailsTransport { get; set; }

        [XmlElement(ElementName = "DocumentCertificate", Order = 8)]
        [DataMember(Order = 8)]
        public List<CertificatExoneration> Certificats { get; set; }

        [XmlElement(ElementName = "EDSA", Order = 9)]
        [DataMember(Order = 9)]
        public DSA Dsa { get; set; }

        /// <summary>
        /// Null when no mode was set, when it was cleared, or when the last string set did not
        /// parse.
        /// </summary>
        private ModeTransportEnum? _modeTransp;
        [XmlIgnore]
        public ModeTransportEnum? ModeTransp 
        {
            get => _modeTransp;
            set
            {
                _modeTransp = value;
                // Clearing stores an empty string rather than null, so ModeTranspStr then returns
                // an empty string, where a new object returns null.
                if (value.HasValue)
                {
                    _modeTranspStr = EnumHelper.GetDataValue(_modeTransp.Value);
                }
                else
                {
                    _modeTranspStr = "";
                }
            }
        }

        private string _modeTranspStr;
        [XmlElement(ElementName = "TransportModeCode", Order = 10)]
        [DataMember(Order = 10)]
        [DonneeRefGamma("TAB_M10")]
        public string ModeTranspStr 
        {
            // While the enum has a value, its code wins and is recomputed on each read; otherwise
            // the raw string comes back. So a string that EnumHelper.Parse rejects reads back
            // exactly as it was set, while ModeTransp stays null.
            get => _modeTransp.HasValue ? EnumHelper.GetDataValue(_modeTransp.Value) : _modeTranspStr;
            set
            {
                _modeTranspStr = value;
                // A failed parse clears the enum, so a mode set earlier cannot outlive a new
                // string.
                if (EnumHelper.Parse(value, out ModeTransportEnum modeTransp))
                {
                    _modeTransp = modeTransp;
                }
                else
                {
                    _modeTransp = null;
                }
            }
        }

        /// <summary>
        /// The lines are written as repeated BodyEDSA elements without a wrapper, after the
        /// transport mode and before Formalites.
        /// </summary>
        [XmlElement(ElementName = "BodyEDSA", Order = 11)]
        [DataMember(Order = 11)]
        public List<LigneDAE> CorpsDSA { get; set; }

        [XmlElement(ElementName = "Formalites", Order = 12)]
        [DataMember(Order = 12)]
        public FormalitesEtatMembre Formalites { get; set; }

        [XmlElement(ElementName = "IdDSA", Order = 13)]
        [DataMember(Order = 13)]
        public string IdDSA { get; set; }
    }
}
