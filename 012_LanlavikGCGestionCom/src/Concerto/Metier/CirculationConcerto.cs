/*
 * Data contracts for a Concerto circulation document, rooted at DcaConcerto, which aggregates
 * shipper, invoice, final recipient, delivery, transport, article list and circulation parts. The
 * same classes serve two serializers: DataMember attributes drive DataContract serialization,
 * while Xml attributes rename elements, turn values into attributes or hide members from
 * XmlSerializer output. Coded values carry a Gamma reference table name in
 * DonneeRefGammaAttribute. Only OrgaTransportConcerto holds logic, keeping an enum and its string
 * code in step.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.GestionCom.Concerto.Tech;
using Lanlavik.GC.GestionCom.Concerto.Enums;

namespace Lanlavik.GC.GestionCom.Concerto.Metier
{
    /// <summary>
    /// Root object; each part is a reference that stays null until set, since no constructor
    /// creates the list or the sub-objects.
    /// </summary>
    [DataContract]
    public class DcaConcerto
    {

        #region Propriétés Internes

        /// <summary>
        /// Excluded from XML by XmlIgnore but still carried by DataContract serialization, so it
        /// travels between services without appearing in the XML document.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public TypeScenarioConcertoEnum TypeScenario { get; set; }

        #endregion

        #region Propriétés Publiques

        [DataMember]
        public ExpediteurConcerto Expediteur { get; set; }        
        [DataMember]
        public FactureConcerto Facture { get; set; }
        [DataMember]
        public DestinataireConcerto DestinataireFinal { get; set; }
        [DataMember]
        public LivraisonConcerto Livraison { get; set; }        
        [DataMember]
        public TransportConcerto Transport  { get; set; }
        /// <summary>
        /// XmlElement on a list makes XmlSerializer write each item as a repeated Article element,
        /// with no wrapping collection element.
        /// </summary>
        [DataMember]
        [XmlElement("Article")]
        public List<ArticleConcerto> ListeArticles { get; set; }
        [DataMember]
        public CirculationConcerto Circulation { get; set; }
        /// <summary>
        /// Like TypeScenario, kept out of the XML and present only in the data contract.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public string NrProcSecours { get; set; }
        #endregion
    }
    #region Reference Usine Circulation
    /// <summary>
    /// Shipper part, extending IdentiteType with an internal reference, a dispatch department and
    /// place, and a customs office.
    /// </summary>
    [DataContract]
    public class ExpediteurConcerto : IdentiteType
    {
        [DataMember]
        public string ReferenceInterne { get; set; }
        [DataMember]
        public GenType DepartementExpedition { get; set; }
        [DataMember]
        public IdentiteType LieuExpedition { get; set; }
        [DataMember]
        public BureauxExpConcerto BureauDouane { get; set; }               
    }

    [DataContract]
    public class FactureConcerto
    {
        [DataMember]
        public MonnaieType MonnaieFacturation { get; set; }
        [DataMember]
        public string NumeroFacture { get; set; }
        /// <summary>
        /// Dates in these parts are strings, so their format is whatever the caller writes.
        /// </summary>
        [DataMember]
        public string DateFacture { get; set; }        
        [DataMember]
        public IdentiteType FacturationAutre { get; set; }
    }

    [DataContract]
    public class DestinataireConcerto : IdentiteType
    {
        /// <summary>
        /// Public parameterless constructor, which XmlSerializer needs to create instances.
        /// </summary>
        public DestinataireConcerto()
        {
        }
        [DataMember]
        public IdentiteType RepresentantMandate { get; set; }
        [DataMember]
        public InfosCompDestConcerto InfosComp { get; set; }
        /// <summary>
        /// Coded through EnumType over TypeDestinationEnum and tagged with reference table TAB_M05.
        /// </summary>
        [DataMember]
        [DonneeRefGammaAttribute("TAB_M05")]
        public EnumType<TypeDestinationEnum> Destination { get; set; }
    }
    [DataContract]
    public class InfosCompDestConcerto
    {
        [DataMember]
        public CertificatExemptionConcerto  Certificat { get; set;}
    }

    [DataContract]
    public class LivraisonConcerto
    {
        [DataMember]
        public string Observations { get; set; }
        [DataMember]
        public GenType Export { get; set; }
        /// <summary>
        /// These XmlElement names replace the property names in XML only; DataContract output keeps
        /// the property names.
        /// </summary>
        [DataMember]
        [XmlElement("datdepot")]
        public string DateDepot { get; set; }
        [DataMember]
        [XmlElement("nbrcol")]
        public string NbColis { get; set; }
        [DataMember]        
        [XmlElement("locagr")]
        public string LocalisationMarchandise { get; set; }
        [DataMember]
        [XmlElement("magasin")]
        public string Magasin { get; set; }     
        [DataMember]
        [XmlElement("specificCircumstanceIndicator")]
        public GenType IndicCirconstance { get; set;}
        
    }

    [DataContract]
    public class TransportConcerto
    {
        [DataMember]
        public TransporteurConcerto Transporteur { get; set; }
        [DataMember]
        public PrecisionsTransportConcerto Precisions { get; set; }
        [DataMember]
        public string DateExpedition { get; set; }
        [DataMember]
        public HeureType HeureExpedition { get; set; }
        [DataMember]
        public DureeType Duree { get; set; }
        [DataMember]
        public OrgaTransportConcerto Organisateur { get; set; }
    }
    [DataContract]
    public class TransporteurConcerto
    {
        [DataMember]
        public string Nom { get; set; }
        [DataMember]
        public AdresseType Adresse { get; set; }
        [DataMember]
        public string Tva { get; set; }
        [DataMember]
        public string NumeroAccise { get; set; }
    }
    [DataContract]
    public class PrecisionsTransportConcerto
    {
        [DataMember]
        public VecteurTransportConcerto VecteurTransport { get; set; }
        [DataMember]
        public TransportInterieurConcerto TransportInterieur { get; set; }
        [DataMember]
        public TransportExterieurConcerto TransportExterieur { get; set; }
    }

    [DataContract]
    public class VecteurTransportConcerto
    {
        [DataMember]
        public GenNoCodeType Immatriculation { get; set; }
        [DataMember]
        [DonneeRefGammaAttribute("TAB_M13")]
        public EnumType<UnitesTransportEnum> UniteTransport { get; set; }
    }

    [DataContract]
    public class TransportInterieurConcerto
    {
        /// <summary>
        /// Inner and outer transport modes share ModeTransportEnum and the same reference table
        /// TAB_M10.
        /// </summary>
        [DataMember]
        [DonneeRefGammaAttribute("TAB_M10")]
        public EnumType<ModeTransportEnum> TypeTransport { get; set; }
    }

    [DataContract]
    public class TransportExterieurConcerto
    {
        [DataMember]
        [DonneeRefGammaAttribute("TAB_M10")]
        public EnumType<ModeTransportEnum> TypeTransport { get; set; }
        [DataMember]
        public PaysType Pays { get; set; }
        [DataMember]
        public string Conteneur { get;set; }
    }

    /// <summary>
    /// Transport organiser that keeps a nullable enum and a raw string code in step, so the code
    /// can be set from either side and an unknown code still round-trips.
    /// </summary>
    [DataContract]
    public class OrgaTransportConcerto : IdentiteType
    {
        /// <summary>
        /// Null until set; _typeOrgTranspStr holds the last string given or derived, which matters
        /// when a string does not parse.
        /// </summary>
        private TypeOrganisateurTransportsEnum? _typeOrgTransp = null;
        private string _typeOrgTranspStr;

        /// <summary>
        /// Hidden from XML, so XmlSerializer only sees the string form. DataContract serialization
        /// carries both properties, and on reading, whichever setter runs last decides both fields.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        public TypeOrganisateurTransportsEnum? TypeOrgaTransport
        {
            get { return _typeOrgTransp; }
            // Setting the enum rewrites the string from EnumHelper.GetDataValue; setting null
            // clears it to an empty string rather than null.
            set { 
                _typeOrgTransp = value;
                if (value != null)
                {
                    _typeOrgTranspStr = EnumHelper.GetDataValue(value.Value);
                }
                else
                {
                    _typeOrgTranspStr = "";
                }
            }
        }

        /// <summary>
        /// XML writes this as attribute code on the organiser element; it is tagged with reference
        /// table TAB_M11.
        /// </summary>
        [XmlAttribute(AttributeName = "code")]
        [DataMember]
        [DonneeRefGammaAttribute("TAB_M11")]
        public string TypeOrgaTransportStr
        {
            get { 
                // While an enum value is held, the code is regenerated from it, so the stored
                // string is bypassed. Otherwise the raw string is returned, for example a code
                // that did not parse.
                if (_typeOrgTransp != null)
                {
                    return EnumHelper.GetDataValue(_typeOrgTransp.Value);
                }
                else
                {
                    return _typeOrgTranspStr;
                }
            }
            set
            {
                // The raw string is stored before parsing, so a code that EnumHelper.Parse rejects
                // is kept and returned by the getter while the enum becomes null.
                _typeOrgTranspStr = value;

                TypeOrganisateurTransportsEnum valueEnum;
                if (EnumHelper.Parse(value, out valueEnum))
                {
                    _typeOrgTransp = valueEnum;
                }
                else
                {
                    _typeOrgTransp = null;
                }
            }
        }
    }
    #endregion
    #region Circulation
    /// <summary>
    /// Circulation part: destination countries, regime, VAT numbers, exit details and customs
    /// formalities.
    /// </summary>
    [DataContract]
    public class CirculationConcerto
    {
        [DataMember]
        public PaysType PaysPremiereDestination { get; set; }
        [DataMember]
        public PaysType PaysDestinationUE { get; set; }
        [DataMember]
        public PaysType PaysDestinationFinale { get; set; }
        [DataMember]
        public RegimeConcerto Regime { get; set; }
        [DataMember]
        public GenNoCodeType TvaDeclarantDEB { get; set; }
        [DataMember]
        public GenNoCodeType TvaAcquereurUE { get; set; }
        [DataMember]
        public SortieCirculationConcerto Sortie { get; set; }
        [DataMember]
        public FormalitesConcerto Formalites { get; set; }
    }
    [DataContract]
    public class RegimeConcerto
    {
        [DataMember]
        public GenType Regime { get; set; }
        [DataMember]
        public GenType NatureTransaction { get; set; }
        [DataMember]
        public GenType compcom { get; set; }
        [DataMember]
        public GenType RegimePrecedent { get; set; }
    }
    [DataContract]
    public class SortieCirculationConcerto
    {
        /// <summary>
        /// Lowercase XML element names override the property names for XmlSerializer only.
        /// </summary>
        [DataMember]
        [XmlElement("typesortie")]
        public GenType TypeSortie { get; set; }
        [DataMember]
        [XmlElement("motiv")]
        public GenType Motiv { get; set; }
        [DataMember]
        public GenType BureauSortie { get; set; }
        [DataMember]
        public AutoriteCompConcerto BureauDestinationCompetent { get; set; }
    }
    /// <summary>
    /// Declaration number, date and indicator are plain strings with no parsing here.
    /// </summary>
    [DataContract]
    public class FormalitesConcerto
    {
        [DataMember]
        public string NumDecl { get; set; }
        [DataMember]
        public string DateDecl { get; set; }
        [DataMember]
        public string IndRemb { get; set; }
    }
    #endregion
}
