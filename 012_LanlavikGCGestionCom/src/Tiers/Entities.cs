using System;
using System.Collections.Generic;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using System.Xml.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    #region ClientListe

    /// <summary>
    /// objet client liste qui contient les informations clients
    /// </summary>
    [DataContract]
    public class ClientListe
    {

        /// <summary>
        /// Adresse du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AA")]
        public string Adresse { get; set; }

        /// <summary>
        /// Bloc note du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AB")]
        public string BlocNotes { get; set; }

        /// <summary>
        /// Code du client
        /// </summary>
        [XmlElement]
        [DataMember(EmitDefaultValue = false, Name = "AC")]
        public string Code { get; set; }

        /// <summary>
        /// Code postal du client
        /// </summary>
        [XmlElement]
        [DataMember(EmitDefaultValue = false, Name = "AD")]
        public string CodePostal { get; set; }

        /// <summary>
        /// Commune du client
        /// </summary>
        [XmlElement]
        [DataMember(EmitDefaultValue = false, Name = "AE")]
        public string Commune { get; set; }

        /// <summary>
        /// Complément du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AF")]
        public string Complement { get; set; }

        /// <summary>
        /// Coordonnées du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AG")]
        public ClientFournisseurListeCoordonnees Coordonnees { get; set; }

        /// <summary>
        /// Coordonnées bancaires du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AH")]
        public ClientFournisseurListeCoordonneesBancaires CoordonneesBancaires { get; set; }

        /// <summary>
        /// Coordonnées de livraisons par défaut du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AI")]
        public ClientFournisseurListeCoordonneesLivraison CoordonneesLivraisonDefaut { get; set; }

        /// <summary>
        /// Couleur de profile commercial du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AJ")]
        public string CouleurProfilCommercial { get; set; }

        /// <summary>
        /// Département du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AK")]
        public string Departement { get; set; }

        /// <summary>
        /// Documents liés au client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AL")]
        public ClientFournisseurListeDocuments Documents { get; set; }

        /// <summary>
        /// E-mail pincipale du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AM")]
        public string Email { get; set; }

        /// <summary>
        /// Libellé de la famille du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AN")]
        public string FamilleLibelle { get; set; }

        /// <summary>
        /// Identifiant unique de la famille du client
        /// </summary>
        [XmlElement]
        [DataMember(EmitDefaultValue = false, Name = "AO")]
        public Guid FamilleTiersId { get; set; }

        /// <summary>
        /// Identifiant unique du client
        /// </summary>
        [Key]
        [DataMember(EmitDefaultValue = false, Name = "AP")]
        public Guid Id { get; set; }

        /// <summary>
        /// Informations sur les accises du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AQ")]
        public InformationsAccises InfosAccises { get; set; }

        /// <summary>
        /// Informations comptables du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AR")]
        public InformationsComptables InfosComptables { get; set; }

        /// <summary>
        /// Informations pour l'EDI du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AS")]
        public InformationsEDI InfosEDI { get; set; }

        /// <summary>
        /// Informations entreprises du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AT")]
        public ClientFournisseurListeEntreprise InfosEntreprise { get; set; }

        /// <summary>
        /// Informations de facturation du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AU")]
        public ClientFournisseurListeFacturation InfosFacturation { get; set; }

        /// <summary>
        /// Informations de gestion relation clients du clients 
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AV")]
        public ClientFournisseurListeGRC InfosGRC { get; set; }

        /// <summary>
        /// Informations des transports du clients
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AW")]
        public ClientFournisseurListeTransport InfosTransport { get; set; }

        /// <summary>
        /// Est il inutilisable ?
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AX")]
        public bool Inutilisable { get; set; } 

        /// <summary>
        /// Nom du client
        /// </summary>
        [XmlElement]
        [DataMember(EmitDefaultValue = false, Name = "AY")]
        public string Nom { get; set; }

        /// <summary>
        /// Nom des contacts liés au client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "AZ")]
        public string NomContacts { get; set; }

        /// <summary>
        /// Pays lié au client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BA")]
        public string Pays { get; set; }

        /// <summary>
        /// Prénom du client
        /// </summary>
        [XmlElement]
        [DataMember(EmitDefaultValue = false, Name = "BB")]
        public string Prenom { get; set; }

        /// <summary>
        /// Province du client
        /// </summary>
        [XmlElement]
        [DataMember(EmitDefaultValue = false, Name = "BBA")]
        public string Province { get; set; }

        /// <summary>
        /// Regroupements liés au client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BC")]
        public RegroupementsTransfertsDocuments Regroupements { get; set; }

        /// <summary>
        /// Téléphone du client
        /// </summary>
        [XmlElement]
        [DataMember(EmitDefaultValue = false, Name = "BD")]
        public string Tel1 { get; set; }

        /// <summary>
        /// Titre du client
        /// </summary>
        [XmlElement]
        [DataMember(EmitDefaultValue = false, Name = "BE")]
        public string Titre { get; set; }

        /// <summary>
        /// Identifiant unique du titre du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BF")]
        public Guid TitreId { get; set; }

        /// <summary>
        /// Type de tiers du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BG")]
        public TypeDenomination TypeTiers { get; set; }

        /// <summary>
        /// Le client est-il visible ?
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BH")]
        public bool Visible { get; set; }

        /// <summary>
        /// Zones libres du client
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BI")]
        public ClientFournisseurListeZonesLibres ZonesLibres { get; set; }

        /// <summary>
        /// Numéro d'identification
        /// </summary>
        [DataMember(EmitDefaultValue = false, Name = "BJ")]
        public string NrIdentification { get; set; }
    }

    #endregion

    #region ClientRequeteCache

    /// <summary>
    /// Cache of client query results keyed by Guid; it is collected in
    /// TiersRequetesCache.ClientListeRequeteCache, so the value type here fixes what that list can
    /// hold.
    /// </summary>
    public class ClientRequeteCache : RequeteCacheBase<Guid, Client>
    {
    }

    #endregion

    #region CritereProduitsVendus

    /// <summary>
    /// Classe utilisée pour sérialiser les critères 
    /// </summary>
    [DataContract]
    public class CritereProduitsVendus
    {
        /// <summary>
        /// Identifier of the third party whose sold products are requested.
        /// </summary>
        [DataMember]
        public Guid TiersId { get; set; }

        /// <summary>
        /// List of company identifiers; it has no initializer, so it is null unless the caller or
        /// the deserializer sets it.
        /// </summary>
        [DataMember]
        public List<Guid> SocietesId { get; set; }

        /// <summary>
        /// Periode carries no DataContract attribute, so the data contract serializer handles it by
        /// its public members, while the XML serializer uses its XmlElement members.
        /// </summary>
        [DataMember]
        public Periode Periodes { get; set; }
    }

    #endregion

    #region CritereProduitsVendusInterop

    /// <summary>
    /// Classe utilisée pour sérialiser les critères 
    /// </summary>
    public class CritereProduitsVendusInterop
    {
        /// <summary>
        /// Interop twin of CritereProduitsVendus for XmlSerializer; it uses XmlElement instead of
        /// DataMember, so the two classes must be kept in step by hand.
        /// </summary>
        [XmlElement]
        public Guid TiersId { get; set; }

        /// <summary>
        /// GuidCollectionContainer wraps the company identifiers in place of the List&lt;Guid&gt;
        /// of CritereProduitsVendus, which gives XML callers a named container element.
        /// </summary>
        [XmlElement]
        public GuidCollectionContainer SocietesId { get; set; }

        [XmlElement]
        public Periode Periodes { get; set; }
    }

    #endregion

    #region FamilleTiers

    /// <summary>
    /// Représente la classe qui gère les familles de tiers
    /// </summary>
    [DataContract]
    public class FamilleTiers : IVisibiliteEntite, IInutilisableEntite, ICodeLibelle
    {

        /// <summary>
        /// Catégorie tarifaire du client
        /// </summary>
        [DataMember]
        public string CategorieTarifaire { get; set; }

        /// <summary>
        /// Code de la famille de tiers
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Compte client
        /// </summary>
        [DataMember]
        public string CompteClient { get; set; }

        /// <summary>
        /// Compte fournisseur
        /// </summary>
        [DataMember]
        public string CompteFournisseur { get; set; }

        /// <summary>
        /// Compte pour les primeurs
        /// </summary>
        [DataMember]
        public string ComptePrimeur { get; set; }

        /// <summary>
        /// Délais de règlement 
        /// </summary>
        [DataMember]
        public string DelaiReglement { get; set; }

        /// <summary>
        /// Identifiant du dépot si cette famille est spécifique à un dépot
        /// </summary>
        [DataMember]
        public Guid? DepotId { get; set; }

        /// <summary>
        /// Encours autorisé (pour les clients) 
        /// </summary>
        [DataMember]
        public decimal? EncoursAutorise { get; set; }

        /// <summary>
        /// Liste d'identifiants des entreprises liées à cette famille de tiers
        /// </summary>
        [DataMember]
        public List<Guid> Entreprises
        {
            // Never null after construction, because the backing field starts as an empty list;
            // callers can add to it without checking for null.
            get
            {
                return _entreprises;
            }
            // The private setter lets the data contract serializer replace the list while other
            // code can only change its contents; a payload with a null value leaves the property
            // null.
            private set
            {
                _entreprises = value;
            }
        }

        /// <summary>
        /// Est-ce que cette famille permet le l'envoi automatique des emails
        /// </summary>
        [DataMember]
        public bool EnvoiAutoEmail { get; set; }

        /// <summary>
        /// S'agit-il d'une famille client ?
        /// </summary>
        [DataMember]
        public bool FamilleClient { get; set; }

        /// <summary>
        /// S'agit-il d'une famille fournisseur ?
        /// </summary>
        [DataMember]
        public bool FamilleFournisseur { get; set; }

        /// <summary>
        /// Identifiant de la famille de tiers
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Type d'identification par défaut
        /// </summary>
        [DataMember]
        public TiersCst.IdentificationParDefautEnum IdentificationParDefaut { get; set; }

        /// <summary>
        /// Est-ce que cette famille de tiers est inutilisable ?
        /// </summary>
        [DataMember]
        public bool Inutilisable { get; set; }

        /// <summary>
        /// Libelle de la famille de tiers
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Le mode réglement par défaut configuré
        /// </summary>
        [DataMember]
        public string ModeReglement { get; set; }

        /// <summary>
        /// Radical du compte client
        /// </summary>
        [DataMember]
        public string RadicalCpteClient { get; set; }

        /// <summary>
        /// Radical du compte fournisseur
        /// </summary>
        [DataMember]
        public string RadicalCpteFournisseur { get; set; }

        /// <summary>
        /// Représentant fiscal de cette famille
        /// </summary>
        [DataMember]
        public Guid? RepresentantId { get; set; }

        /// <summary>
        /// Ristourne par défaut au niveau de la ligne
        /// </summary>
        [DataMember]
        public decimal? RistourneLigne { get; set; }

        /// <summary>
        /// Ristourne par défaut au niveau du pied
        /// </summary>
        [DataMember]
        public decimal? RistournePied { get; set; }

        /// <summary>
        /// Situation de TVA par défaut 
        /// </summary>
        [DataMember]
        public string SituationTVAId { get; set; }

        /// <summary>
        /// Liste des taxes associées à cette famille
        /// </summary>
        [DataMember]
        public List<string> Taxes
        {
            // Starts as an empty list, so reading it on a new instance never gives null.
            get
            {
                return _taxes;
            }
            // Private so the list can only be replaced during deserialization; other code edits
            // the list it gets back.
            private set
            {
                _taxes = value;
            }
        }

        /// <summary>
        /// Identifiant du titre lié à cette famille
        /// </summary>
        [DataMember]
        public Guid? TitreId { get; set; }

        /// <summary>
        /// Identifiant du transporteur lié à cette famille
        /// </summary>
        [DataMember]
        public Guid? TransporteurId { get; set; }

        /// <summary>
        /// Type de facturation
        /// </summary>
        [DataMember]
        public TiersCst.TypeFacturationEnum TypeFacturation { get; set; }

        /// <summary>
        /// Le type de facturation du port
        /// </summary>
        [DataMember]
        public string TypeFacturationPort { get; set; }

        /// <summary>
        /// Le type de regroupement pour les BL
        /// </summary>
        [DataMember]
        public string TypeRegroupementBL { get; set; }

        /// <summary>
        /// Le type de regroupement pour les cm
        /// </summary>
        [DataMember]
        public string TypeRegroupementCM { get; set; }

        /// <summary>
        /// Le type de regroupement pour les RS
        /// </summary>
        [DataMember]
        public string TypeRegroupementRS { get; set; }

        /// <summary>
        /// Est-ce que cette famille de tiers est visible
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }

        /// <summary>
        /// Initializers for the backing fields run before the constructor; they are the only source
        /// of the empty-list defaults for Entreprises and Taxes.
        /// </summary>
        private List<Guid> _entreprises = new List<Guid>();
        private List<string> _taxes = new List<string>();

        /// <summary>
        /// Liste des formes de documents associées à la famille de tiers
        /// </summary>
        [DataMember]
        public List<FormeDocumentTiers> FormesDocuments
        {
            // Same pattern as Entreprises: an empty list by default, replaced only through the
            // private setter.
            get 
            { 
                return _formesDocuments; 
            }
            private set
            {
                _formesDocuments = value;
            }
        }

        /// <summary>
        /// Indique si les pièces peuvent êtres envoyées par EDI
        /// </summary>
        [DataMember]
        public bool EstDocCompatibleEDI { get; set; }
        
        /// <summary>
        /// Declared after the members that use it; a field's position does not affect its
        /// initializer or serialization.
        /// </summary>
        private List<FormeDocumentTiers> _formesDocuments = new List<FormeDocumentTiers>();
    }

    #endregion

    #region Rattachement

    /// <summary>
    /// Classe utilisée pour sérialiser les collaborateurs et leurs rattachements
    /// </summary>
    [DataContract(Namespace = "")]
    public class Collaborateur
    {
        /// <summary>
        /// Explicit Order values fix the element sequence the DataContractSerializer writes and
        /// expects; with Namespace set to empty the elements carry no namespace. Renumbering or
        /// inserting a member changes the wire format for existing readers.
        /// </summary>
        [DataMember(Order = 0)]
        [Key]
        public Guid Id { get; set; }

        [DataMember(Order = 1)]
        public string Code { get; set; }

        /// <summary>
        /// Serialized with the other members, so this value travels in every payload that carries a
        /// Collaborateur.
        /// </summary>
        [DataMember(Order = 2)]
        public string Mdp { get; set; }

        [DataMember(Order = 3)]
        public string Nom { get; set; }

        [DataMember(Order = 4)]
        public string Prenom { get; set; }

        /// <summary>
        /// A staff member may be both a salesperson and a user; the two flags are independent.
        /// </summary>
        [DataMember(Order = 5)]
        public bool EstVendeur { get; set; }

        [DataMember(Order = 6)]
        public bool EstUtilisateur { get; set; }
    }

    /// <summary>
    /// Classe utilisée pour sérialiser les Collaborateur 
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class CollaborateurCollection : List<Collaborateur> { }

    /// <summary>
    /// Classe utilisée pour sérialiser les collaborateurs et leurs rattachements
    /// </summary>
    [DataContract(Namespace = "")]
    public class CollaborateurCollectionContainer
    {
        /// <summary>
        /// The container exposes one Items element so a collection serializes as a single named
        /// root without a namespace.
        /// </summary>
        [DataMember]
        public CollaborateurCollection Items
        {
            // Starts as an empty CollaborateurCollection, so reading Items never gives null before
            // deserialization.
            get { return this._items; }
            private set { this._items = value; }
        }
        private CollaborateurCollection _items = new CollaborateurCollection();
    }

    #endregion

    #region Fournisseur

    /// <summary>
    /// Objet fournisseur
    /// </summary>
    [DataContract]
    public class Fournisseur
    {
        /// <summary>
        /// Supplier row used as the value type of FournisseurRequeteCache.
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Nom { get; set; }

        [DataMember]
        public bool Inutilisable { get; set; }

        [DataMember]
        public string Prenom { get; set; }

        [DataMember]
        public string NrTVA { get; set; }

        [DataMember]
        public string CodePostal { get; set; }

        [DataMember]
        public string Titre { get; set; }

        [DataMember]
        public string AdresseLibelle { get; set; }

        [DataMember]
        public string Ville { get; set; }

        [DataMember]
        public string PaysCodeIsoId { get; set; }

        [DataMember]
        public string NrAccise { get; set; }

        [DataMember]
        public string CifNif { get; set; }

        /// <summary>
        /// Stored as an int rather than an enum, so any integer is accepted and no named range is
        /// enforced here.
        /// </summary>
        [DataMember]
        public int TypeIdentification { get; set; }

        [DataMember]
        public string AutreIdentification { get; set; }

        [DataMember]
        public string AdresseComplement { get; set; }
    }

    #endregion

    #region FournisseurRequeteCache

    /// <summary>
    /// Cache of supplier query results keyed by Guid, collected in
    /// TiersRequetesCache.FournisseurRequeteCache.
    /// </summary>
    public class FournisseurRequeteCache : RequeteCacheBase<Guid, Fournisseur>
    {
    }

    #endregion

    #region Periode

    /// <summary>
    /// Représente une période délimitée par une date de début et une date de fin
    /// </summary>
    public class Periode
    {

        /// <summary>
        /// Date de début de la période
        /// </summary>
        [XmlElement]
        public DateTime DateDebut { get; set; }

        /// <summary>
        /// Date de fin de la période
        /// </summary>
        [XmlElement]
        public DateTime DateFin { get; set; }
    }

    #endregion

    #region PeriodeVente

    /// <summary>
    /// Contient les produits vendus pour une période donnée
    /// </summary>
    [DataContract]
    public class PeriodeVente
    {

        /// <summary>
        /// Liste des produits vendus entre la date de début et la date de fin
        /// </summary>
        [DataMember]
        public List<ProduitVendu> ProduitsVendus { get; set; }

        /// <summary>
        /// Currente période concernée
        /// </summary>
        [DataMember]
        public Periode Periode { get; set; }
    }

    #endregion

    #region PeriodeVenteInterop

    /// <summary>
    /// Classe intermédiaire entre PeriodeVente et PeriodeVenteInterop
    /// Contient les produits vendus pour une période donnée
    /// </summary>
    [DataContract(Namespace = "")]
    public class PeriodeVenteInterop
    {

        /// <summary>
        /// Liste des produits vendus entre la date de début et la date de fin
        /// </summary>
        [DataMember(Order = 0)]
        [XmlElement]
        public ProduitVenduCollectionContainer ProduitsVendus { get; set; }

        /// <summary>
        /// Currente période concernée
        /// </summary>
        [DataMember(Order = 1)]
        [XmlElement]
        public Periode Periode { get; set; }
    }

    #endregion

    #region ProduitVendu

    /// <summary>
    /// Représente un produit vendu
    /// </summary>
    public class ProduitVendu
    {

        /// <summary>
        /// Identifiant unique du  produit vendu
        /// </summary>
        [XmlElement]
        [Key]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// Code article du produit vendu
        /// </summary>
        [XmlElement]
        public string CodeArticle { get; set; }

        /// <summary>
        /// Libellé court du produit vendu
        /// </summary>
        [XmlElement]
        public string LibelleCourt { get; set; }

        /// <summary>
        /// Code unité du produit vendu
        /// </summary>
        [XmlElement]
        public string Unite { get; set; }

        /// <summary>
        /// Quantité unitaire du produit vendu
        /// </summary>
        [XmlElement]
        public int QuantiteUnitaire { get; set; }

        /// <summary>
        /// Chiffre d'affaire hors taxe du produit vendu
        /// </summary>
        [XmlElement]
        public double CaHt { get; set; }

        /// <summary>
        /// Chiffre d'affaire toutes taxes comprises du produit vendu
        /// </summary>
        [XmlElement]
        public double CaTtc { get; set; }

        /// <summary>
        /// Moyenne pondérée du prix unitaire hors taxe du produit vendu
        /// </summary>
        [XmlElement]
        public double Moyenne { get; set; }

        /// <summary>
        /// Moyenne pondérée du prix unitaire toutes taxes comprises du produit vendu
        /// </summary>
        [XmlElement]
        public double MoyenneTtc { get; set; }
    }

    #endregion

    #region RepreFiscRequeteCache

    /// <summary>
    /// Tax representatives are cached as TiersDoc rows, not as their own entity, so a change to
    /// TiersDoc also changes this cache.
    /// </summary>
    public class RepreFiscRequeteCache : RequeteCacheBase<Guid, TiersDoc>
    {
    }

    #endregion

    #region TiersFiltre

    /// <summary>
    /// Objet qui permet de filtrer les listes de tiers.
    /// </summary>
    [DataContract]
    public class TiersFiltre
    {
        /// <summary>
        /// Permet de récupérer les tiers inutilisables : true pour récupérer les utilisables et les inutilisables, sinon false.
        /// </summary>
        [DataMember]
        public bool PrendreInutilisables { get; set; }
        
        /// <summary>
        /// Permet de récupérer les tiers non visibles : true pour récupérer les visibles et les non visibles, sinon false.
        /// </summary>
        [DataMember]
        public bool PrendreNonVisibles { get; set; }
    }

    #endregion

    #region TiersDoc
    /// <summary>
    /// Classe utilisée pour sérialiser les TiersDoc
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class TiersDocCollection : List<TiersDoc> { }

    /// <summary>
    /// Container de TiersDoc
    /// </summary>
    [DataContract(Namespace = "")]
    public class TiersDocCollectionContainer
    {
        /// <summary>
        /// Wraps a TiersDocCollection so it serializes under one element without a namespace; the
        /// list starts empty.
        /// </summary>
        [DataMember]
        public TiersDocCollection Items
        {
            get { return this._items; }
            private set { this._items = value; }
        }
        private TiersDocCollection _items = new TiersDocCollection();
    }

    /// <summary>
    /// Classe utilisée pour sérialiser les tiersdoc
    /// </summary>
    [DataContract(Namespace = "")]
    public class TiersDoc
    {
        /// <summary>
        /// Order runs from 0 to 21 with no gaps across the members marked as DataMember; a new
        /// member should take the next number so existing readers still match.
        /// </summary>
        [DataMember(Order = 0)]
        public string Code { get; set; }

        /// <summary>
        /// Only the invoicing address is a data member; the delivery address below has no
        /// DataMember, so it is never serialized and is lost on a round trip.
        /// </summary>
        [DataMember(Order = 1)]
        public AdresseInterop AdresFac { get; set; }

        public AdresseInterop AdresLiv { get; set; }

        [DataMember(Order = 2)]
        public string NomComplet { get; set; }

        [DataMember(Order = 3)]
        public string Email { get; set; }

        /// <summary>
        /// TiersId is the key of a TiersDoc, and RepreFiscRequeteCache is keyed by Guid.
        /// </summary>
        [DataMember(Order = 4)]
        [Key]
        public Guid TiersId { get; set; }

        [DataMember(Order = 5)]
        public bool Inutilisable { get; set; }

        [DataMember(Order = 6)]
        public string NrBureauDouane { get; set; }
        [DataMember(Order = 7)]
        public string NrAccise { get; set; }
        [DataMember(Order = 8)]
        public string NrTVA { get; set; }
        [DataMember(Order = 9)]
        public string Nom { get; set; }

        /// <summary>
        /// A Guid value type, so an unset family shows as Guid.Empty and not as null.
        /// </summary>
        [DataMember(Order = 10)]
        public Guid FamilleTiersId { get; set; }

        [DataMember(Order = 11)]
        public string PaysTxId { get; set; }

        /// <summary>
        /// Tells whether the row is invoiced excluding tax or including tax, matching the HtTtc
        /// name.
        /// </summary>
        [DataMember(Order = 12)]
        public TypeFacturation HtTtc { get; set; }

        /// <summary>
        /// Creation date; DateTime.MinValue when it is not set, because the member is not nullable.
        /// </summary>
        [DataMember(Order = 13)]
        public DateTime DtCre { get; set; }

        /// <summary>
        /// Discounts are double here while FamilleTiers uses decimal? for its rebates, so
        /// converting between them can lose precision or turn null into zero.
        /// </summary>
        [DataMember(Order = 14)]
        public double RemisePied { get; set; }

        [DataMember(Order = 15)]
        public double RemiseLigne { get; set; }

        [DataMember(Order = 16)]
        public bool GereDematerialisationFacture { get; set; }

        [DataMember(Order = 17)]
        public string CategorieTarifaire { get; set; }

        [DataMember(Order = 18)]
        public string NumUT { get; set; }

        [DataMember(Order = 19)]
        public string CifNif { get; set; }

        /// <summary>
        /// Plain int, as in Fournisseur.TypeIdentification; any value passes.
        /// </summary>
        [DataMember(Order = 20)]
        public int TypeIdentification { get; set; }

        [DataMember(Order = 21)]
        public string AutreIdentification { get; set; }
    }

    #endregion

    #region TiersRequeteCache

    /// <summary>
    /// Cache of third-party query results keyed by Guid, with Tiers rows as values.
    /// </summary>
    public class TiersRequeteCache : RequeteCacheBase<Guid, Tiers>
    {
    }

    #endregion

    #region TiersRequetesCache

    /// <summary>
    /// Classe regroupant les requêtes de cache selon le type tiers
    /// </summary>
    [DataContract]
    public class TiersRequetesCache : RequetesCacheBase
    {
        /// <summary>
        /// Each list starts empty through its field initializer, so adding to it right after
        /// construction is valid; only deserialization can replace a list.
        /// </summary>
        [DataMember]
        public List<TiersRequeteCache> TiersRequeteCache
        {
            get 
            {
                return _tiersRequeteCache;
            }
            private set
            {
                _tiersRequeteCache = value;
            }
        }

        [DataMember]
        public List<FournisseurRequeteCache> FournisseurRequeteCache
        {
            get
            {
                return _fournisseurRequeteCache;
            }
            private set
            {
                _fournisseurRequeteCache = value;
            }
        }

        /// <summary>
        /// The member name says ClientListe but the element type is ClientRequeteCache, whose
        /// values are Client rather than ClientListe.
        /// </summary>
        [DataMember]
        public List<ClientRequeteCache> ClientListeRequeteCache
        {
            get 
            { 
                // Returns the field created empty at construction, or whatever list
                // deserialization placed there.
                return _clientRequeteCache; }
            private set
            {
                _clientRequeteCache = value;
            }
        }

        /// <summary>
        /// AutoriteCompRequeteCache is declared elsewhere; it is kept here with the other
        /// third-party caches.
        /// </summary>
        [DataMember]
        public List<AutoriteCompRequeteCache> AutoriteCompRequeteCache
        {
            get
            {
                return _autoriteCompRequeteCache;
            }
            private set
            {
                _autoriteCompRequeteCache = value;
            }
        }

        [DataMember]
        public List<RepreFiscRequeteCache> RepreFiscRequeteCache
        {
            get
            {
                return _repreFiscRequeteCache;
            }
            private set
            {
                _repreFiscRequeteCache = value;
            }
        }

        /// <summary>
        /// The field initializers are the only place these lists are created; removing one makes
        /// its property null on a new instance.
        /// </summary>
        private List<TiersRequeteCache> _tiersRequeteCache = new List<TiersRequeteCache>();
        private List<FournisseurRequeteCache> _fournisseurRequeteCache = new List<FournisseurRequeteCache>();
        private List<ClientRequeteCache> _clientRequeteCache = new List<ClientRequeteCache>();
        private List<AutoriteCompRequeteCache> _autoriteCompRequeteCache = new List<AutoriteCompRequeteCache>();
        private List<RepreFiscRequeteCache> _repreFiscRequeteCache = new List<RepreFiscRequeteCache>();
    }

    #endregion

    #region Rôles Tiers

    /// <summary>
    /// Classe contenant la liste des rôles qu'un tiers peut remplir
    /// ex : On peux voir si un tiers peut être un client, un fournisseur, etc ...
    /// </summary>
    [DataContract]
    public class RolesTiers
    {
        /// <summary>
        /// Est-ce un client ?
        /// </summary>
        [DataMember]
        public bool EstClient { get; set; }

        /// <summary>
        /// Est-ce un collaborateur ?
        /// </summary>
        [DataMember]
        public bool EstCollaborateur { get; set; }

        /// <summary>
        /// Est-ce un dépot ?
        /// </summary>
        [DataMember]
        public bool EstDepot { get; set; }

        /// <summary>
        /// Est-ce un fournisseur ?
        /// </summary>
        [DataMember]
        public bool EstFournisseur { get; set; }

        /// <summary>
        /// Est-ce un représentant ?
        /// </summary>
        [DataMember]
        public bool EstRepresentant { get; set; }

        /// <summary>
        /// Est-ce un représentant fiscal ?
        /// </summary>
        [DataMember]
        public bool EstRepresentantFiscal { get; set; }

        /// <summary>
        /// Est-ce un transporteur ?
        /// </summary>
        [DataMember]
        public bool EstTransporteur { get; set; }

        /// <summary>
        /// Est-ce un vendeur ?
        /// </summary>
        [DataMember]
        public bool EstVendeur { get; set; }
    }

    #endregion

    #region TiersZoneLibre

    /// <summary>
    /// Représente la classe Zone libre de tiers.
    /// </summary>
    [DataContract]
    public class TiersZoneLibre
    {
        /// <summary>
        /// Identifiant unique de la zone libre
        /// </summary>
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Libellé de la zone libre de tiers
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }

        /// <summary>
        /// Ordre d'affichage de la zone libre de tiers
        /// </summary>
        [DataMember]
        public int Ordre { get; set; }

        /// <summary>
        /// Type de tiers
        /// </summary>
        [DataMember]
        public TypeTiersEnum TypeTiers { get; set; }

        /// <summary>
        /// Type de zone libre de tiers
        /// </summary>
        [DataMember]
        public TypeZoneLibreTiersEnum TypeZoneLibre { get; set; }

        /// <summary>
        /// Valeur de la zonne libre de tiers
        /// </summary>
        [DataMember]
        public List<TiersZoneLibreListeValeur> ValeurZoneLibre
        {
            // Empty by default so values can be added right away; the private setter is for the
            // serializer.
            get { return _valeurZoneLibre; }
            private set { _valeurZoneLibre = value; }
        }
        private List<TiersZoneLibreListeValeur> _valeurZoneLibre = new List<TiersZoneLibreListeValeur>();
    }
    #endregion

    /// <summary>
    /// Free-field values of one third party for accounting, held as text, a nullable decimal and a
    /// nullable date; null means the field has no value of that type.
    /// </summary>
    [DataContract]
    public class TiersZoneLibreCompta
    {
        /// <summary>
        /// Identifiant unique du tiers
        /// </summary>
        [DataMember]
        public Guid TiersId { get; set; }

        /// <summary>
        /// Valeur texte du tiers
        /// </summary>
        [DataMember]
        public string ZoneLibreAlphanumerique { get; set; }

        /// <summary>
        /// Valeur numérique du tiers
        /// </summary>
        [DataMember]
        public decimal? ZoneLibreDecimal { get; set; }

        /// <summary>
        /// Valeur de date du tiers
        /// </summary>
        [DataMember]
        public DateTime? ZoneLibreDate { get; set; }

    }
}
