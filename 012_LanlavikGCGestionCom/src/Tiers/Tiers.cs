using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.CFGIP.General;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.CFGIP.General.Parametres.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Classe métier représentant les frais de port d'un transporteur.
    /// </summary>
    [DataContract]
    public class FraisPortTransporteur
    {
        /// <summary>
        /// Liste des taxes gazole du transporteur.
        /// </summary>
        [DataMember]
        public List<TaxeGazole> ListeTaxesGazole
        {
            // The list is replaced wholesale by the setter; a null assigned here is returned as is
            // by the getter.
            get { return _TaxesGazole; }
            set { _TaxesGazole = value; }
        }

        /// <summary>
        /// Liste des zones géographiques du transporteur.
        /// </summary>
        [DataMember]
        public List<ZoneGeographique> ListeZoneGeographique
        {
            get { return _ZoneGeographique; }
            set { _ZoneGeographique = value; }
        }

        /// <summary>
        /// Unité de transport.
        /// </summary>
        [DataMember]
        public ExpeditionCst.UniteTransportEnum Unite { get; set; }

        /// <summary>
        /// Frais fixes du transporteur.
        /// </summary>
        [DataMember]
        public FraisFixes FraisFixe { get; set; }

        /// <summary>
        /// Field initializers give a new instance empty lists. DataContractSerializer does not run
        /// them when it deserializes, so these hold whatever the payload carried.
        /// </summary>
        private List<TaxeGazole> _TaxesGazole = new List<TaxeGazole>();
        private List<ZoneGeographique> _ZoneGeographique = new List<ZoneGeographique>();
    }

    /// <summary>
    /// Classe métier représentant les informations complémentaires à portée fiscale d'un tiers.
    /// </summary>
    [DataContract]
    public class InformationsAccises
    {
        /// <summary>
        /// Every member of this contract travels under a one-letter wire name. Renaming the
        /// property does not change the contract, but changing or reusing a letter breaks exchange
        /// with peers built on the current names.
        /// </summary>
        [DataMember(Name="A", EmitDefaultValue=false)]
        public string CodeInterprofessionnel { get; set; }

        /// <summary>
        /// La liste des Ids des communes sur lesquelles l'assujetti est redevable des accises.
        /// </summary>
        [DataMember(Name="B", EmitDefaultValue=false)]
        public List<Guid> Communes
        {
            // The setter is private so callers cannot swap the list, yet the serializer can still
            // assign it. If the sender's list was null, EmitDefaultValue=false leaves "B" out, and
            // the received object then has a null list rather than an empty one.
            get { return _communes; }
            private set { _communes = value; }
        }

        /// <summary>
        /// With EmitDefaultValue=false a false value is not written. The receiver reads the missing
        /// element as false, so the round trip is lossless.
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public bool EstDebitantBoissons { get; set; }

        [DataMember(Name = "D", EmitDefaultValue = false)]
        public bool EstSoumisDSAExo { get; set; }

        [DataMember(Name="E", EmitDefaultValue = false)]
        public string NrAcciseDeclarant { get; set; }

        [DataMember(Name="F", EmitDefaultValue = false)]
        public string NrAcciseEntrepot { get; set; }

        [DataMember(Name="G", EmitDefaultValue = false)]
        public string NrCVIEVV { get; set; }

        [DataMember(Name="H", EmitDefaultValue = false)]
        public string NrUT { get; set; }

        /// <summary>
        /// The enum member whose value is zero is not written either. It comes back as the default
        /// value.
        /// </summary>
        [DataMember(Name="I", EmitDefaultValue = false)]
        public StatutMvtProduitSoumisAccisesEnum StatutMvtProduitSoumisAccises { get; set; }

        [DataMember(Name = "J", EmitDefaultValue = false)]
        public string NrEORI { get; set; }

        /// <summary>
        /// Id fictif disponible pour la partie outils
        /// </summary>
        [XmlIgnore]
        [Key]
        public Guid IdFictifOutils
        {
            // This id is regenerated for every instance and is not a DataMember here. A copy
            // received through DataContractSerializer gets Guid.Empty, because initializers are
            // skipped. It never matches the sender's id.
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
        private List<Guid> _communes = new List<Guid>();
        /// <summary>
        /// Each new object gets a distinct id, so two instances with equal data still differ by
        /// this value.
        /// </summary>
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Classe métier représentant les informations comptables d'un tiers.
    /// </summary>
    [DataContract]
    public class InformationsComptables
    {
        /// <summary>
        /// A false AutoLiquidation is omitted from the payload and read back as false.
        /// </summary>
        [DataMember(Name="A", EmitDefaultValue=false)]
        public Boolean AutoLiquidation { get; set; }

        [DataMember(Name="B", EmitDefaultValue=false)]
        public string CompteCentralisateur { get; set; }

        [DataMember(Name = "C", EmitDefaultValue = false)]        
        public string CompteCentralisateurPrimeur { get; set; }

        /// <summary>
        /// Both CompteComptable and IdFictifOutils carry the Key attribute.
        /// </summary>
        [Key]
        [DataMember(Name="D", EmitDefaultValue=false)]
        public string CompteComptable { get; set; }

        /// <summary>
        /// Id fictif disponible pour la partie outils
        /// </summary>
        [XmlIgnore]
        [Key]
        public Guid IdFictifOutils
        {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Classe métier représentant les informations de facturation d'un tiers.
    /// </summary>
    [DataContract]
    public class InformationsFacturation
    {
        /// <summary>
        /// Code de la catégorie tarifaire liée au tiers.
        /// </summary>
        [DataMember]
        public string CategorieTarifaire { get; set; }

        /// <summary>
        /// Délai de règlement du tiers (référence guid d'une donnée d'un lot de base).
        /// </summary>
        [DataMember]
        public string DelaiReglement { get; set;}

        /// <summary>
        /// Id d'un dépôt permettant de définir l'appartenance du tiers à ce dépôt.
        /// </summary>
        [DataMember]
        public Guid? DepotId { get; set; }

        /// <summary>
        /// Encours autorisé du tiers.
        /// </summary>
        [DataMember]
        public decimal? EncoursAutorise { get; set; }

        /// <summary>
        /// Mode de règlement du tiers (référence guid d'une donnée d'un lot de base).
        /// </summary>
        [DataMember]
        public string ModeReglement { get; set; }
        
        /// <summary>
        /// Id du pays de taxation lié au tiers.
        /// </summary>
        [DataMember]
        public string PaysTaxationId { get; set; }

        /// <summary>
        /// % de remise par défaut sur les lignes.
        /// </summary>
        [DataMember]
        public decimal? RemiseLigne { get; set; }
            
        /// <summary>
        /// % de remise par défaut en pied.
        /// </summary>
        [DataMember]
        public decimal? RemisePied { get; set; }

        /// <summary>
        /// Id du représentant lié au tiers.
        /// </summary>
        [DataMember]
        public Guid? RepresentantId { get; set; }

        /// <summary>
        /// Situation TVA liée au tiers.
        /// </summary>
        [DataMember]
        public string SituationTVA { get; set; }

        /// <summary>
        /// Nullable, so "no rate" (null) stays distinct from a zero rate.
        /// </summary>
        [DataMember]
        public decimal? Taux { get; set; }
        
        /// <summary>
        /// Type de facturation
        /// </summary>
        [DataMember]
        public TiersCst.TypeFacturationEnum TypeFacturation { get; set; }

        /// <summary>
        /// Id fictif disponible pour la partie outils
        /// </summary>
        [XmlIgnore]
        [Key]
        public Guid IdFictifOutils
        {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Classe métier représentant les informations GRC d'un tiers.
    /// </summary>
    [DataContract]
    public class InformationsGRC
    {
        /// <summary>
        /// Indique si le tiers accepte les contacts commerciaux.
        /// </summary>
        [DataMember]
        public bool AccepteContactsCommerciaux { get; set; }

        /// <summary>
        /// Indique l'utilisation d'un envoi de mail automatique depuis le TPV.
        /// </summary>
        [DataMember]
        public bool EnvoyerMailDocTPV { get; set; }

        /// <summary>
        /// Identifiant de l'entreprise selon laquelle est créé le dernier document client du tiers.
        /// </summary>
        [DataMember]
        public Guid? DernierDocEntrepriseId { get; set; }

        /// <summary>
        /// Identifiant de l'entreprise selon laquelle est créé la dernière facture du tiers.
        /// </summary>
        [DataMember]
        public Guid? DerniereFactEntrepriseId { get; set; }

        /// <summary>
        /// Type des documents de la dernière facture du tiers.
        /// </summary>
        [DataMember]
        public string DerniereFactTypeDocument { get; set; }

        /// <summary>
        /// Date de création du tiers.
        /// </summary>
        [DataMember]
        public DateTime DtCreation { get; set; }

        /// <summary>
        /// Date du dernier document client du tiers.
        /// </summary>
        [DataMember]
        public DateTime? DtDernierDocument { get; set; }

        /// <summary>
        /// Date de modification de la fiche tiers.
        /// </summary>
        [DataMember]
        public DateTime DtModification { get; set; }

        /// <summary>
        /// Ensemble des foires salons liées au tiers.
        /// </summary>
        [DataMember]
        public List<Guid> FoiresSalon
        {
            get { return _foiresSalon; }
            private set { _foiresSalon = value; }
        }

        /// <summary>
        /// Moyen de contact préferentiel.
        /// </summary>
        [DataMember]
        public string MoyenContactPreferentiel { get; set; }

        /// <summary>
        /// Numéro de la dernière facture du tiers.
        /// </summary>
        [DataMember]
        public string NrDernierDocument { get; set; }

        /// <summary>
        /// Profil commercial lié au tiers.
        /// </summary>
        [DataMember]
        public Guid? ProfilCommercialId { get; set; }

        /// <summary>
        /// Date de la dernière facture du tiers
        /// </summary>
        [DataMember]
        public DateTime? DtDerniereFacture { get; set; }

        /// <summary>
        /// Id fictif disponible pour la partie outils
        /// </summary>
        [XmlIgnore]
        [Key]
        public Guid IdFictifOutils
        {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }        
        /// <summary>
        /// As in the other classes, an empty list exists only on objects built with new.
        /// Deserialized ones take the list from the payload.
        /// </summary>
        private List<Guid> _foiresSalon = new List<Guid>();
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Liste des formes définies sur un tiers.
    /// </summary>
    [DataContract]
    public class ListeFormesDocuments
    {
        /// <summary>
        /// No Name is given, so the wire name follows the property name. Renaming it changes the
        /// contract.
        /// </summary>
        [DataMember]
        public List<FormeDocumentTiers> FormesDocuments
        {
            get { return _formesDocuments; }
            private set { _formesDocuments = value; }
        }
    
        /// <summary>
        /// Id fictif disponible pour la partie outils
        /// </summary>
        [XmlIgnore]
        [Key]
        public Guid IdFictifOutils
        {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }

        /// <summary>
        /// Langue associée au tiers
        /// </summary>
        [DataMember]
        public string LangageId { get; set; }

        /// <summary>
        /// Indique si les paramètres du tiers sont compatibles avec une doc générée en EDI
        /// </summary>
        [DataMember]
        public bool EstDocCompatibleEDI { get; set; }

        private List<FormeDocumentTiers> _formesDocuments = new List<FormeDocumentTiers>();
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Listes des contacts ajoutés, modifiés et supprimés d'un tiers.
    /// </summary>
    [DataContract]
    public class StreamListesContacts
    {
        /// <summary>
        /// Liste des contacts ajoutés.
        /// </summary>
        [DataMember]
        public List<ContactTiersGC> ListeContactsAjoutes
        {
            // The three lists are independent. Nothing here prevents one contact from appearing in
            // several of them.
            get { return _listeContactsAjoutes; }
            private set { _listeContactsAjoutes = value; }
        }

        /// <summary>
        /// Liste des contacts modifiés.
        /// </summary>
        [DataMember]
        public List<ContactTiersGC> ListeContactsModifies
        {
            get { return _listeContactsModifies; }
            private set { _listeContactsModifies = value; }
        }

        /// <summary>
        /// Liste des contacts supprimés.
        /// </summary>
        [DataMember]
        public List<ContactTiersGC> ListeContactsSupprimes
        {
            get { return _listeContactsSupprimes; }
            private set { _listeContactsSupprimes = value; }
        }

        /// <summary>
        /// Id fictif disponible pour la partie outils
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils
        {
            // Unlike most classes in this file, the id here is a DataMember. It travels with the
            // object, so sender and receiver share the same value.
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }

        /// <summary>
        /// On deserialization these fields take the payload's lists. A list sent as null stays
        /// null, because no initializer runs.
        /// </summary>
        private List<ContactTiersGC> _listeContactsAjoutes = new List<ContactTiersGC>();
        private List<ContactTiersGC> _listeContactsModifies = new List<ContactTiersGC>();
        private List<ContactTiersGC> _listeContactsSupprimes = new List<ContactTiersGC>();
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Liste des valeurs des zones libres d'un tiers.
    /// </summary>
    [DataContract]
    public class ListeValeursZonesLibresTiers
    {
        [DataMember]
        public List<ValeurZoneLibreTiers> ValeursZonesLibres
        {
            get { return _valeursZonesLibres; }
            private set { _valeursZonesLibres = value; }
        }

        /// <summary>
        /// Id fictif disponible pour la partie outils
        /// </summary>
        [XmlIgnore]
        [Key]
        public Guid IdFictifOutils
        {
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }

        private List<ValeurZoneLibreTiers> _valeursZonesLibres = new List<ValeurZoneLibreTiers>();
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Used as the element type of ParamGenTiers.ListeMotsASupprimerCodification.
    /// </summary>
    [DataContract]
    public class MotASupprimerCodification
    {
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// No EmitDefaultValue is set, so a null Libelle is still written as an element.
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }
    }

    /// <summary>
    /// Classe métier représentant un moyen de contact
    /// </summary>
    [DataContract]
    public class MoyenContact
    {
        /// <summary>
        /// Le code du moyen de contact (ce code ne peut plus être modifié par l'utilisateur par la suite)
        /// </summary>
        [Key]
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Libellé du moyen de contact
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }
    }


    /// <summary>
    /// Classe métier représentant un type de codification pour un tiers.
    /// </summary>
    public class GCCodeLibelleInterop
    {
        /// <summary>
        /// Code
        /// </summary>
        [XmlElement]
        public string Code { get; set; }

        /// <summary>
        /// Libellé
        /// </summary>
        [XmlElement]
        public string Libelle { get; set; }
    }


    /// <summary>
    /// Classe permettant de conserver les paramètres généraux des tiers après qu'elle aient été récupéré depuis le serveur.
    /// </summary>
    [DataContract]
    public class ParamGenTiers
    {
        /// <summary>
        /// Code de la forme écran associée à la commi à verser.
        /// </summary>
        [DataMember]
        public string CommiAVerserFormeCode { get; set; }

        /// <summary>
        /// Code de la forme écran associée aux commissions versées.
        /// </summary>
        [DataMember]
        public string CommiVerseesFormeCode { get; set; }

        /// <summary>
        /// La famille tiers par défaut à associer à un client.
        /// </summary>
        [DataMember]
        public Guid? FamilleParDefautClientId { get; set; }

        /// <summary>
        /// La famille tiers par défaut à associer à un fournisseur.
        /// </summary>
        [DataMember]
        public Guid? FamilleParDefautFournisseurtId { get; set; }

        /// <summary>
        /// Code de la forme écran associée à l'historique des commissions à verser.
        /// </summary>
        [DataMember]
        public string HistoCommiFormeCode { get; set; }

        /// <summary>
        /// Id de la donnée d'un lot de base pour l'identification.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }
        
        /// <summary>
        /// Mode de calcul des stats client.
        /// </summary>
        [DataMember]
        public ModeCalculStatClientEnum ModeCalculStat { get; set; }

        /// <summary>
        /// Nombre de caractères à utiliser pour le nom de l'entreprise dans la création automatique d'un tiers.
        /// </summary>
        [DataMember]
        public Int32 NbCaracteresNom { get; set; }

        /// <summary>
        /// Nombre de caractères à utiliser pour le prénom de l'entreprise dans la création automatique d'un tiers.
        /// </summary>
        [DataMember]
        public Int32 NbCaracteresPrenom { get; set; }

        /// <summary>
        /// Code du pays par défaut lors de la création d'un nouveau client
        /// </summary>
        [DataMember]
        public string PaysParDefautClientId { get; set; }

        /// <summary>
        /// Code du pays par défaut lors de la création d'un nouveau fournisseur
        /// </summary>
        [DataMember]
        public string PaysParDefautFournisseurId { get; set; }

        /// <summary>
        /// Type de codification à utiliser pour l'identification.
        /// </summary>
        [DataMember]
        public TypeCodificationTiersEnum TypeCodification { get; set; }

        /// <summary>
        /// Collection contenant toutes les zones libres des tiers
        /// </summary>
        [DataMember]
        public List<TiersZoneLibre> ListeZonesLibres
        {
            get { return _listeZonesLibres; }
            private set { _listeZonesLibres = value; }
        }

        /// <summary>
        /// Liste des mots à supprimer pour la codification.
        /// </summary>
        [DataMember]
        public List<MotASupprimerCodification> ListeMotsASupprimerCodification
        {
            // Private setter: callers edit the list's contents but cannot replace the list.
            get { return _listeMotsASupprimerCodification; }
            private set { _listeMotsASupprimerCodification = value; }
        }

        private List<TiersZoneLibre> _listeZonesLibres = new List<TiersZoneLibre>();        
        private List<MotASupprimerCodification> _listeMotsASupprimerCodification = new List<MotASupprimerCodification>();
    }

    /// <summary>
    /// Classe métier contenant l'ensemble des paramètres de GRC qui seront utilisés pour l'expédition de mail après la gestion des tiers.
    /// </summary>
    [DataContract]
    public class ParamMailGRC : IParamMail
    {
        /// <summary>
        /// Indique si le mode de relation entre les tiers est à activer.
        /// </summary>
        [DataMember]
        public bool CreationRelationTiersAuto { get; set; }

        /// <summary>
        /// Corps du mail à expédier.
        /// </summary>
        [DataMember]
        public string CorpsMessage { get; set; }

        /// <summary>
        /// Intitulé du mail à expédier.
        /// </summary>
        [DataMember]
        public string ObjetMessage { get; set; }

        /// <summary>
        /// Forme de la pièce jointe à utiliser
        /// </summary>
        [DataMember]
        public string FormePieceJointe { get; set; }

        /// <summary>
        /// Id fictif disponible pour la partie outils
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils
        {
            // Serialized as a DataMember, so the id survives the round trip. It is only freshly
            // generated for instances created with new.
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }        
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Classe métier représentant les paramètres à utiliser pour la création des sociés facturantes.
    /// </summary>
    [DataContract]
    public class ParamNouvelleEntrepriseFacturante
    {
        /// <summary>
        /// Indique si un seul exercice doit être créé.
        /// </summary>
        [DataMember]
        public bool CreerUnSeulExercice { get; set; }

        /// <summary>
        /// Date de début du premier exercice.
        /// </summary>
        [DataMember]
        public DateTime DateDebutExo1 { get; set; }

        /// <summary>
        /// Date de début du deuxième exercice.
        /// </summary>
        [DataMember]
        public DateTime DateDebutExo2 { get; set; }

        /// <summary>
        /// Date de fin du premier exercice.
        /// </summary>
        [DataMember]
        public DateTime DateFinExo1 { get; set; }

        /// <summary>
        /// Date de fin du deuxième exercice.
        /// </summary>
        [DataMember]
        public DateTime DateFinExo2 { get; set; }

        /// <summary>
        /// Identifiant de l'entreprise de référence.
        /// </summary>
        [DataMember]
        public Guid EntrepriseReferenceId { get; set; }

        /// <summary>
        /// Identifiant des paramètres
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }
    }

    /// <summary>
    /// Classe métier représentant les types des regroupements de documents lors d'un transfert.
    /// </summary>
    [DataContract]
    public class RegroupementsTransfertsDocuments
    {
        //BL
        [DataMember(Name = "A", EmitDefaultValue = false)]
        public string TypeRegroupementBL { get; set; }

        //CM
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string TypeRegroupementCM { get; set; }

        //RS
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string TypeRegroupementRS { get; set; }

        /// <summary>
        /// Id fictif disponible pour la partie outils
        /// </summary>
        [XmlIgnore]
        [Key]
        public Guid IdFictifOutils
        {
            // Not a DataMember, so deserialized copies carry Guid.Empty here.
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Classe métier représentant un représentant.
    /// </summary>
    [DataContract]
    public class Representant : ITiersPersonnePhysique, ITiersEntreprise, IVisibiliteEntite, ITiersGC, IInutilisableEntite
    {
        /// <summary>
        /// Code du représentant.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Identifiant du représentant.
        /// </summary>
        [Lanlavik.Data.Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Indique si le représentant est utilisé ou non.
        /// </summary>
        [DataMember]
        public bool Inutilisable { get; set; }

        /// <summary>
        /// Indique si le représentant est affiché dans la liste des représentants disponibles.
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }

        /// <summary>
        /// Personne physique associée au représentant.
        /// </summary>
        [DataMember]
        public PersonnePhysique PersonnePhysique { get; set; }

        /// <summary>
        /// Téléphones associés à la personne physique.
        /// </summary>
        [DataMember]
        public List<Telephone> Telephones
        {
            get { return _telephones; }
            private set { _telephones = value; }
        }

        /// <summary>
        /// Héritage des droits entre tiers une fois le tiers créé
        /// </summary>
        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }

        /// <summary>
        /// May be null. Nothing in this class creates a RepresentantParamCommi.
        /// </summary>
        [DataMember]
        public RepresentantParamCommi ParamCommi { get; set; }

        /// <summary>
        /// Liste des emails
        /// </summary>
        [DataMember]
        public List<Email> Emails
        {
            get { return _emails; }
            private set { _emails = value; }
        }
        
        /// <summary>
        /// Entreprise liée au représentant.
        /// </summary>
        [DataMember]
        public Entreprise Entreprise { get; set; }

        /// <summary>
        /// Type de dénomination.
        /// </summary>
        [DataMember]
        public TypeDenomination TypeDenomination { get; set; }

        /// <summary>
        /// Telephones and Emails start empty only on new instances. The serializer assigns them
        /// through the private setters.
        /// </summary>
        private List<Telephone> _telephones = new List<Telephone>();
        private List<Email> _emails = new List<Email>();
    }

    /// <summary>
    /// Classe métier représentant un représentant fiscal.
    /// </summary>
    [DataContract]
    public class RepresentantFiscal : ITiersEntreprise, ITiersGC, IVisibiliteEntite, IInutilisableEntite
    {
        /// <summary>
        /// Code du représentant fiscal.
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Identifiant du représentant fiscal.
        /// </summary>
        [Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Indique si le représentant fiscal est utilisé ou non.
        /// </summary>
        [DataMember]
        public bool Inutilisable { get; set; }

        /// <summary>
        /// Numéro de l'entrepôt d'accise propre au représentant
        /// </summary>
        [DataMember]
        public string NrAccise { get; set; }

        /// <summary>
        /// Indique si le représentant fiscal est affiché dans la liste des représentants disponibles.
        /// </summary>
        [DataMember]
        public bool Visibilite { get; set; }

        /// <summary>
        /// Entreprise associée au représentant fiscal.
        /// </summary>
        [DataMember]
        public Entreprise Entreprise { get; set; }

        /// <summary>
        /// Héritage des droits entre tiers une fois le tiers créé
        /// </summary>
        [DataMember]
        public RolesTiers GestionRolesTiers { get; set; }

        /// <summary>
        /// Téléphones associés au représentant fiscal.
        /// </summary>
        [DataMember]
        public List<Telephone> Telephones
        {
            get { return _telephones; }
            private set { _telephones = value; }
        }

        /// <summary>
        /// Liste des emails
        /// </summary>
        [DataMember]
        public List<Email> Emails
        {
            get { return _emails; }
            private set { _emails = value; }
        }

        private List<Telephone> _telephones = new List<Telephone>();
        private List<Email> _emails = new List<Email>();
    }

    /// <summary>
    /// Filter criteria for looking up representatives. Code and Nom have no default, so an unset
    /// criterion is null.
    /// </summary>
    [DataContract]
    public class RepresentantLookupFilter : ITiersGCLookupFilter
    {
        /// <summary>
        /// Filtrer pour affichage uniquement des tiers inutilisables.
        /// </summary>
        [DataMember]
        public bool AfficherTiersInutilisables { get; set; }

        /// <summary>
        /// Filtrer pour affichage uniquement des tiers non visibles.
        /// </summary>
        [DataMember]
        public bool AfficherTiersNonVisibles { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Nom { get; set; }
    }

    /// <summary>
    /// Classe métier contenant les paramètres commissions spécifiques, surchargeant les paramètres commissions définis au niveau de l'entreprise.
    /// </summary>
    [DataContract]
    public class RepresentantParamCommi
    {
        /// <summary>
        /// Référence à l'Id de la donnée d'un lot de base définissant la base de calcul de commission.
        /// </summary>
        [DataMember]
        public string BaseCalculCommissionId { get; set; }

        /// <summary>
        /// Indique si les droits de base sont à déduire pour le calcul de la commission.
        /// </summary>
        [DataMember]
        public Boolean DeduireDroitBase { get; set; }

        /// <summary>
        /// Indique si les frais de port sont à déduire pour le calcul de la commission.
        /// </summary>
        [DataMember]
        public Boolean DeduireFraisPort { get; set; }

        /// <summary>
        /// Indique si les ristournes sont à déduire pour le calcul de la commission.
        /// </summary>
        [DataMember]
        public Boolean DeduireRistourne { get; set; }

        /// <summary>
        /// Taux à utiliser sur la base de commission pour le calcul de la commission à verser.
        /// </summary>
        [DataMember]
        public decimal Taux { get; set; }

        /// <summary>
        /// Indique le type de versement de la commission (l'Id = VEN_VCO).
        /// </summary>
        [DataMember]
        public string VersementCommissionId { get; set; }

        /// <summary>
        /// Id fictif disponible pour la partie outils.
        /// </summary>
        [DataMember]
        [Key]
        public Guid IdFictifOutils
        {
            // Sent as a DataMember, so it keeps the sender's value after deserialization.
            get { return _idFictifOutils; }
            private set { _idFictifOutils = value; }
        }
        private Guid _idFictifOutils = Guid.NewGuid();
    }

    /// <summary>
    /// Class conténant les infomations relative à la création des divers sites d'un tiers lié au site principal
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "")]
    public class SiteSocie
    {
        /// <summary>
        /// Identifiant de la société liée
        /// </summary>
        [Lanlavik.Data.Key]
        [DataMember(Order = 0)]
        public Guid SocieId { get; set; }

        /// <summary>
        /// Identifiant du site du tiers
        /// </summary>
        [Lanlavik.Data.Key]
        [DataMember(Order = 1)]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Identifiant du dépot principal du site
        /// </summary>
        [DataMember(Order = 2)]
        public Guid? DepotId { get; set; }

        /// <summary>
        /// Identifiant du TPV du site
        /// </summary>
        [DataMember(Order = 3)]
        public Guid? TPVDepotId { get; set; }

        /// <summary>
        /// Indique si on doit reprendre les dépots de chaque articles du site du réf par défaut
        /// </summary>
        [DataMember(Order = 4)]
        public bool ReprendreDepotArticle { get; set; }
    }

    /// <summary>
    /// Cache pour les requêtes sur les tiers nécessitant uniquement Nom, Prenom et Code des tiers.
    /// </summary>
    public class AutoriteCompRequeteCache : RequeteCacheBase<Guid, TiersDoc>
    {

    }

    /// <summary>
    /// Classe contenant la collection des caractiéristiques des remises au prorata des conditionnements pour les différentes catégories tarifaires.
    /// </summary>
    [System.Runtime.Serialization.CollectionDataContract(Namespace = "")]
    public class CategorieTarifaireRemiseInteropCollection : System.Collections.Generic.List<CategorieTarifaireRemiseInterop>
    {
    }


    /// <summary>
    /// Classe contenant la collection des caractiéristiques des remises au prorata des conditionnements pour les différentes catégories tarifaires.
    /// </summary>
    [System.Runtime.Serialization.DataContract(Namespace = "")]
    public class CategorieTarifaireRemiseInteropCollectionContainer
    {
        /// <summary>
        /// Items is the only member of this wrapper. It starts as an empty collection when built
        /// with new and is assigned by the serializer when received.
        /// </summary>
        [DataMember()]
        public CategorieTarifaireRemiseInteropCollection Items
        {
            // The private setter keeps callers from replacing the collection while still letting
            // DataContractSerializer fill it.
            get { return _items; }
            private set { _items = value; }
        }
        private CategorieTarifaireRemiseInteropCollection _items = new CategorieTarifaireRemiseInteropCollection();
    }

    /// <summary>
    /// Classe contenant les caractéristiques de la remise au prorata des conditionnements pour une catégorie tarifaire donnée.
    /// </summary>
    /// <remarks>
    /// Cette classe est spécialement conçue pour être exposée via un service-contract. Elle ne doit en aucun cas être utilisée pour
    /// la production de catalogue.
    /// </remarks>
    [System.Runtime.Serialization.DataContract(Namespace = "")]
    public class CategorieTarifaireRemiseInterop
    {
        /// <summary>
        /// Quantité seuil.
        /// </summary>
        [DataMember(Order = 0)]
        public double Quantite { get; set; }

        /// <summary>
        /// Valeur de la remise.
        /// </summary>
        [DataMember(Order = 1)]
        public double ValeurRemise { get; set; }
    }
}
