using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// A movement document with its header data, its three addresses and its detail lines,
    /// exchanged through DataContract serialization.
    /// </summary>
    [DataContract]
    public class TitreMouvement
    {
        public TitreMouvement() { }

        /// <summary>
        /// Identifiant
        /// </summary>        
        [DataMember, Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Type du titre de mouvement
        /// </summary>
        [DataMember]
        public string TypeTitreMvtId { get; set; }

        /// <summary>
        /// The address identifiers are stored apart from the AdressePostale objects below; nothing
        /// in this class keeps the two in step.
        /// </summary>
        [DataMember]
        public Guid DestAdresseId { get; set; }
        [DataMember]
        public Guid LieuLivrAdresseId { get; set; }
        [DataMember]
        public Guid TranspAdresseId { get; set; }

        /// <summary>
        /// Created up front so that a freshly constructed instance never returns a null address.
        /// DataContractSerializer does not run field initializers, however, so after
        /// deserialization the field holds whatever was serialized, null included.
        /// </summary>
        private AdressePostale _transpAdresse = new AdressePostale();
        [DataMember]
        public AdressePostale TranspAdresse
        {
            get { return _transpAdresse; }
            set { _transpAdresse = value; }
        }


        private AdressePostale _destAdresse = new AdressePostale();
        [DataMember]
        public AdressePostale DestAdresse
        {
            get { return _destAdresse; }
            set { _destAdresse = value; } 
        }

        private AdressePostale _lieuLivrAdresse = new AdressePostale();
        [DataMember]
        public AdressePostale LieuLivrAdresse
        {
            get { return _lieuLivrAdresse; }
            set { _lieuLivrAdresse = value; }
        }


        /// <summary>
        /// Numero fiscal (B100, B190, B200, B510, B960, B961, B062,…)
        /// </summary>
        [DataMember]
        public string Certificat1 { get; set; }
        /// <summary>
        /// Numero fiscal (B100, B190, B200, B510, B960, B961, B062,…)
        /// </summary>
        [DataMember]
        public string Certificat2 { get; set; }
        /// <summary>
        /// Numero fiscal (B100, B190, B200, B510, B960, B961, B062,…)
        /// </summary>
        [DataMember]
        public string Certificat3 { get; set; }

        /// <summary>
        /// Date d'apurement du TitreMouvement 
        /// </summary>
        [DataMember]
        public DateTime DtApurement { get; set; }

        /// <summary>
        /// Date d'enlèvement du TitreMouvement 
        /// </summary>
        [DataMember]
        public DateTime DtEnlev { get; set; }

        /// <summary>
        /// Heure d'enlèvement du TitreMouvement 
        /// </summary>
        [DataMember]
        public string HeureEnlev { get; set; }

        /// <summary>
        /// Durée de transport du TitreMouvement
        /// </summary>
        [DataMember]
        public int DureeTransp { get; set; }

        /// <summary>
        /// Type de durée de transport du TitreMouvement
        /// </summary>
        [DataMember]
        public DocumentCst.TitreMvtDureeTranspType DureeTranspType { get; set; }

        /// <summary>
        /// Lieu de destination du TitreMouvement
        /// </summary>
        [DataMember]
        public string LieuDeDestination { get; set; }

        /// <summary>
        /// Lieu(x) d’itinéraire prévus du TitreMouvement
        /// </summary>
        [DataMember]
        public string LieuDeDestinationVia { get; set; }

        /// <summary>
        /// Lieu dont l’expédition est effectuée du TitreMouvement
        /// </summary>
        [DataMember]
        public string LieuDExpedition { get; set; }

        /// <summary>
        /// Numéro d'achat du TitreMouvement
        /// </summary>
        [DataMember]
        public string NumAchat { get; set; }

        /// <summary>
        /// Numéro de bordereau du TitreMouvement
        /// </summary>
        [DataMember]
        public string NumBordereau { get; set; }

        /// <summary>
        /// Numéro d'immatriculation du TitreMouvement
        /// </summary>
        [DataMember]
        public string NumImmatriculation { get; set; }

        /// <summary>
        /// Volume pur du TitreMouvement
        /// </summary>
        [DataMember]
        public decimal VolAlcPur { get; set; }

        /// <summary>
        /// Volume total du TitreMouvement
        /// </summary>
        [DataMember]
        public decimal Volume { get; set; }

        /// <summary>
        /// Mode de transport du TitreMouvement
        /// </summary>
        [DataMember]
        public string ModeTransport { get; set; }

        /// <summary>
        /// Information complémentaitre Mode de transport du TitreMouvement
        /// </summary>
        [DataMember]
        public string ModeTransportInfosCompl { get; set; }

        /// <summary>
        /// Type de garantie du TitreMouvement
        /// </summary>
        [DataMember]
        public string TypeGarant { get; set; }

        /// <summary>
        /// Organisme de transport du TitreMouvement
        /// </summary>
        [DataMember]
        public string OrganTransport { get; set; }

        /// <summary>
        /// Origine expé du TitreMouvement
        /// </summary>
        [DataMember]
        public ParametreCst.OrigineExpeEnum OrigineExpe { get; set; }

        /// <summary>
        /// Unité de transport du TitreMouvement
        /// </summary>
        [DataMember]
        public string UniteTransport { get; set; }

        /// <summary>
        /// Type de destination du TitreMouvement
        /// </summary>
        [DataMember]
        public string TypeDestination { get; set; }

        #region LieuLivr Titre/ Personne/ Entreprise
        /// <summary>
        /// Titre du lieu de livraison
        /// </summary>
        [DataMember]
        public string LieuLivrTitre { get; set; }
        [DataMember]
        public string LieuLivrTitreCode { get; set; }
        [DataMember]
        public Guid LieuLivrTitreId { get; set; }

        /// <summary>
        /// Nom du lieu de livraison
        /// </summary>
        [DataMember]
        public string LieuLivrNom { get; set; }

        /// <summary>
        /// Prenom du lieu de livraison
        /// </summary>
        [DataMember]
        public string LieuLivrPrenom { get; set; }

        /// <summary>
        /// Numéro d'accise du lieu de livraison
        /// </summary>
        [DataMember]
        public string LieuLivrNumAccise { get; set; }

        /// <summary>
        /// Numéro TVA du lieu de livraison
        /// </summary>
        [DataMember]
        public string LieuLivrNumTVA { get; set; }
        #endregion

        #region Destinataire Titre/ Personne/ Entreprise
        /// <summary>
        /// Titre du destinataire
        /// </summary>
        [DataMember]
        public string DestTitre { get; set; }
        [DataMember]
        public string DestTitreCode { get; set; }
        [DataMember]
        public Guid DestTitreId { get; set; }

        /// <summary>
        /// Nom du destinataire
        /// </summary>
        [DataMember]
        public string DestNom { get; set; }

        /// <summary>
        /// Prenom du destinataire
        /// </summary>
        [DataMember]
        public string DestPrenom { get; set; }

        /// <summary>
        /// Numéro d'accises du destinataire
        /// </summary>
        [DataMember]
        public string DestNumAccise { get; set; }

        /// <summary>
        /// Numéro de TVA du destinataire
        /// </summary>
        [DataMember]
        public string DestNumTVA { get; set; }
        #endregion

        #region Transporteur Titre/ Personne/ Entreprise
        /// <summary>
        /// Titre du transporteur
        /// </summary>
        [DataMember]
        public string TranspTitre { get; set; }
        [DataMember]
        public string TranspTitreCode { get; set; }
        [DataMember]
        public Guid TranspTitreId { get; set; }

        /// <summary>
        /// Nom du transporteur
        /// </summary>
        [DataMember]
        public string TranspNom { get; set; }

        /// <summary>
        /// Prenom du transporteur
        /// </summary>
        [DataMember]
        public string TranspPrenom { get; set; }

        /// <summary>
        /// Numéro de TVA du transporteur
        /// </summary>
        [DataMember]
        public string TranspNumTVA { get; set; }
        #endregion


        /// <summary>
        /// Nr Titre mouvement (certificat originel en eDiw).
        /// </summary>
        [DataMember]
        public string NrTitreMvt { get; set; }

        /// <summary>
        /// Type spécifique du titre de mouvement spéctacle vivant.
        /// </summary>
        [DataMember]
        public ParametreCst.TypeTitreMvtSpecifiqueEnum TypeTitreMvtSpecifique { get; set; }

        [DataMember]
        public string MoyenTransp { get; set; }

        /// <summary>
        /// Référence du représentant fiscal.
        /// </summary>
        [DataMember]
        public Guid? RepreFiscId { get; set; }

        /// <summary>
        /// Nr Document.
        /// </summary>
        [DataMember]
        public string NrDocument { get; set; }

        /// <summary>
        /// Référence de l'autorité compétente.
        /// </summary>
        [DataMember]
        public Guid? AutoriteCompId { get; set; }
        /// <summary>
        /// Référence de l'entrepositaire.
        /// </summary>
        [DataMember]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Guid du bureau de douane origine (sortie).
        /// </summary>
        [DataMember]
        public Guid? BureauDouaneId { get; set; }

        /// <summary>
        /// Numero du bureau de douane origine (sortie).
        /// </summary>
        [DataMember]
        public string NrBureauDouane { get; set; }

        /// <summary>
        /// Code indiquant si le client est en France ou à l'étranger.
        /// </summary>
        [DataMember]
        public bool ClientCEE { get; set; }

        /// <summary>
        /// Date du document.
        /// </summary>
        [DataMember]
        public DateTime DtDocument { get; set; }


        /// <summary>
        /// Numero du procès Verbal des secours.
        /// </summary>
        [DataMember]
        public string NrProcSecours { get; set; }
        /// <summary>
        /// Numéro CRA.
        /// </summary>
        [DataMember]
        public string NrCRA { get; set; }

        /// <summary>
        /// Précise s'il y a ou non établissement de votre entreprise (enlevé pour le compte d'autrui → false). 
        /// </summary>
        [DataMember]
        public bool EnlevPropriete { get; set; }

        /// <summary>
        /// Numero d'accises de l'expediteur.
        /// </summary>
        [DataMember]
        public string ExpediteurNrAccise { get; set; }
        /// <summary>
        /// Numero d'accises du lieu d'expedition.
        /// </summary>
        [DataMember]
        public string LieuExpeNrAccise { get; set; }

        /// <summary>
        /// Initialized so that the constructor yields an empty list rather than null. The setter is
        /// private, so callers edit the list in place; the serializer can still set it through the
        /// member.
        /// </summary>
        private List<TitreMouvementDetail> _Details = new List<TitreMouvementDetail>();

        [DataMember]
        public List<TitreMouvementDetail> Details
        {
            get { return _Details; }
            private set { _Details = value; }
        }

        /// <summary>
        /// Numéro d'agrément du destinataire.
        /// </summary>
        [DataMember]
        public string NumUT { get; set; }

        /// <summary>
        /// Identifiant du document.
        /// </summary>
        [DataMember]
        public Guid DocumentId { get; set; }
        [DataMember]
        public string NumEORI { get; set; }        
    }
}
