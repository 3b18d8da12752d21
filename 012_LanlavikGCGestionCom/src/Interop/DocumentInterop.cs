using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Tiers;
using Tools.IP;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Exploit;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Common.Interop;
using System.ComponentModel;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Contrat d'objet d'entrée-sortie pour la classe <see cref="Document"/>,
    /// permettant d'envoyer en service distant (WCF) un objet Document ne contenant que les 
    /// informations nécessaires.
    /// 
    /// Pas de <see cref="DataMember"/> sur les constructeurs => ne sont pas récupérés.
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class DocumentInteropCollection : List<DocumentInterop> { }

    /// <summary>
    ///  Objet contractuel d'entrée-sortie contenant une DocumentInteropCollection
    /// </summary>
    [DataContract(Namespace = "")]
    public class DocumentInteropCollectionContainer
    {
        /// <summary>
        /// This is an empty list for senders. After deserialization it is null if the message had
        /// no Items element, because field initializers do not run then.
        /// </summary>
        private DocumentInteropCollection _items = new DocumentInteropCollection();
        /// <summary>
        /// Without an Order, this member comes after any ordered members. The private setter is
        /// used only by the serializer to put in the received list.
        /// </summary>
        [DataMember]
        public DocumentInteropCollection Items { get { return _items; } private set { _items = value; } }
    }

    /// <summary>
    /// Contrat d'objet d'entrée-sortie pour la classe <see cref="DocumentEnregTransfert"/>
    /// </summary>
    [DataContract(Namespace = "")]
    public class DocumentEnregTransfertInterop
    {
        /// <summary>
        /// Liste des documents à enregistrer parmis ceux générés au transfert
        /// </summary>
        private DocumentInteropCollectionContainer _DocumentsDestinationAEnregistrer = new DocumentInteropCollectionContainer();
        /// <summary>
        /// Collection des documents que repond le service (informations sur ceux créés)
        /// </summary>
        [DataMember(Order = 0)]
        public DocumentInteropCollectionContainer DocumentsDestinationAEnregistrer 
        { 
            // The getter hands out the live container. Callers fill the documents to create by
            // adding to Items, not by assigning a new container.
            get { return _DocumentsDestinationAEnregistrer; }
            // The private setter keeps the reference fixed for callers while still letting the
            // DataContractSerializer set it on receipt. The initializer is skipped then, so this
            // may be null when the element is absent from the message.
            private set { _DocumentsDestinationAEnregistrer = value; }
        }

        /// <summary>
        /// Liste des documents à enregistrer parmis ceux utilisés au transfert (en précisant les qty transférées)
        /// </summary>
        private DocumentInteropCollectionContainer _DocumentsOrigineAEnregistrer = new DocumentInteropCollectionContainer();
        /// <summary>
        ///  Collection des documents que repond le service (informations sur ceux à modifier)
        /// </summary>
        [DataMember(Order = 1)]
        public DocumentInteropCollectionContainer DocumentsOrigineAEnregistrer 
        { 
            // This is a separate container from DocumentsDestinationAEnregistrer, so source
            // documents and generated documents never share a list. The Order values 0 and 1 fix
            // their relative position on the wire.
            get { return _DocumentsOrigineAEnregistrer; }
            // As with the destination list, only the serializer can replace this container. A
            // received message without this element leaves it null.
            private set { _DocumentsOrigineAEnregistrer = value; }
        }

        /// <summary>
        /// Liste des documents à supprimer au transfert
        /// </summary>
        private GuidCollectionContainer _IdDocumentsASupprimer = new GuidCollectionContainer();
        /// <summary>
        /// Description des documents qui doivent être supprimés et qui ont fait l'objet d'un transfert
        /// complet.
        /// </summary>
        [DataMember(Order = 2)]
        public GuidCollectionContainer IdDocumentsASupprimer
        {
            // The getter returns the container of identifiers of source documents to delete, and
            // callers add to its list directly. A Guid added twice is sent twice; nothing here
            // removes duplicates.
            get { return _IdDocumentsASupprimer; }
            // The private setter is used by the serializer only. The default empty container
            // exists only for instances built in code, not for received ones.
            private set { _IdDocumentsASupprimer = value; }
        }

        /// <summary>
        /// Indication sur le type de Tranfert
        /// </summary>
        [DataMember(Order = 3)]
        public bool EnTransfertTotal { get; set; }

        /// <summary>
        /// Indique dans le transfert s'il s'agit d'une création d'avoir depuis une facture
        /// </summary>
        [DataMember(Order = 4)]
        public bool EnCreationAvoirDepuisFacture { get; set; }

        /// <summary>
        /// En colisage on ne transfère pas les colisages => true, sinon false
        /// </summary>
        [DataMember(Order = 5)]
        public bool TransfererColisage { get; set; }

        /// <summary>
        /// True si le transfert appelé résulte d'un éclatement
        /// </summary>
        [DataMember(Order = 6)]
        public bool EnDuplication { get; set; }

        
    }

    /// <summary>
    /// Contrat d'objet d'entrée-sortie pour la classe <see cref="Document"/>
    /// </summary>
    [DataContract(Namespace = "")]
    public class DocumentInterop 
    {
        /// <summary>
        /// Identifiant technique du document
        /// </summary>
        [Key]
        [DataMember(Order=0)]
        public Guid Id { get; set; }

        /// <summary>
        /// Type du document
        /// </summary>
        [DataMember(Order=1)]
        public string TypeDocument { get; set; }

        /// <summary>
        /// Identifiant technique du tiers du document
        /// </summary>
        [DataMember(Order=2)]
        public Guid TiersId { get; set; }

        /// <summary>
        /// Identifiant technique de la société du document
        /// </summary>
        [DataMember(Order=3)]
        public Guid SocieteId { get; set; }

        /// <summary>
        /// Numéro du document
        /// </summary>
        [DataMember(Order=4)]
        public string NrDocument { get; set; }

        /// <summary>
        /// Lieu de taxation du document
        /// </summary>
        [DataMember(Order=5)]
        public string LieuTaxation { get; set; }

        /// <summary>
        /// Si la gestionStock est activé sur la société et le paramètrage tiers
        /// </summary>
        [DataMember(Order=6)]
        public bool GestionStock{ get; set; }

        /// <summary>
        /// Date du document (création)
        /// </summary>
        [DataMember(Order=7)]
        public DateTime Dt { get; set; }

        /// <summary>
        /// Date de livraison du document
        /// </summary>
        [DataMember(Order=8)]
        public DateTime DtLivraison { get; set; }

        /// <summary>
        /// Adresse du destinataire du document
        /// </summary>
        [DataMember(Order=9)]
        public AdresseInterop DestAdresse;

        /// <summary>
        /// Adresse de l'expediteur du document
        /// </summary>
        [DataMember(Order=10)]
        public AdresseInterop TranspAdresse;

        /// <summary>
        /// Adresse de livraison du document
        /// </summary>
        [DataMember(Order=11)]
        public AdresseInterop LieuLivrAdresse;

        /// <summary>
        /// Code de la société
        /// </summary>
        [DataMember(Order = 12)]
        public string SocieteCode { get; set; }

        /// <summary>
        /// Code de représentation fiscale associé au document
        /// </summary>
        [DataMember(Order=13)]
        public Guid RepreFiscal {get;set;}

        /// <summary>
        /// Indicateur permettant le saisissant d'une vente directe (pas seulement
        /// pour les factures si non parametré chez le client)
        /// </summary>
        [DataMember(Order=14)]
        public bool EstVenteDirecte { get; set; }

        /// <summary>
        /// Statut du mouvement accise chez le client (non applicable pour la France)
        /// </summary>
        [DataMember(Order=15)]
        public string StatutMvtAcciseClient { get; set; }

        /// <summary>
        /// Catégorie comptable
        /// </summary>
        [DataMember(Order=16)]
        public string CPVente { get; set; }

        /// <summary>
        /// Raison sociale tiers pour le document
        /// </summary>
        [DataMember(Order=17)]
        public string RaisonSocialeTiersDoc { get; set; }

        /// <summary>
        /// Situation TVA
        /// </summary>
        [DataMember(Order=18)]
        public string SituationTVA { get; set; }

        /// <summary>
        /// Pays de taxation du document
        /// </summary>
        [DataMember(Order=19)]
        public string PaysTaxation { get; set; }

        /// <summary>
        /// Code de l'exonération comptable
        /// </summary>
        [DataMember(Order=20)]
        public ExoComptaSocie ExoCompta {get;set;}

        /// <summary>
        /// Boolean indiquant s'il s'agit d'un transfert total ou pas
        /// </summary>
        [DataMember(Order=21)]
        public bool EnTransfertTotal { get; set; }

        /// <summary>
        /// Boolean indiquant si l'on est en train d'éclater un document
        /// </summary>
        [DataMember(Order=22)]
        public bool EnDuplication { get; set; }

        /// <summary>
        /// Indication sur le type de Tranfert
        /// </summary>
        [DataMember(Order=23)]
        public bool EnCreationAvoirDepuisFacture { get; set; }

        /// <summary>
        /// Identifiant de la société destination
        /// </summary>
        [DataMember(Order=24)]
        public Guid? SocieteDestinationId { get; set; }

        /// <summary>
        /// Indique si l'enregistrement physique n'est pas à réaliser
        /// </summary>
        [DataMember(Order=25)]
        public bool PasEnregistrementPhysique { get; set; }

        /// <summary>
        /// Indique si la matière première ne doit pas etre régénérée
        /// </summary>
        [DataMember(Order=26)]
        public bool PasRegenerationComptaMat { get; set; }

        /// <summary>
        /// Indique si les stocks ne doivent pas etre régénérés tels qu'initial
        /// </summary>
        [DataMember(Order=27)]
        public bool PasRegenerationStocks { get; set; }

        /// <summary>
        /// Type de la facturation (pour CIVP)
        /// </summary>
        [DataMember(Order=28)]
        public string TypeFacturation { get; set; }

        /// <summary>
        /// Montant brut HT du document
        /// </summary>
        [DataMember(Order=29)]
        public decimal MontantBrutHT { get; set; }

        /// <summary>
        /// Montant des taxes HT
        /// </summary>
        [DataMember(Order=30)]
        public decimal MontantTaxesHT { get; set; }

        /// <summary>
        /// Montant total HT
        /// </summary>
        [DataMember(Order=31)]
        public decimal MontantHT { get; set; }

        /// <summary>
        /// Montant total de la TVA
        /// </summary>
        [DataMember(Order=32)]
        public decimal MontantTVA { get; set; }

        /// <summary>
        /// Montant des taxes TTC
        /// </summary>
        [DataMember(Order=33)]
        public decimal MontantTaxesTTC { get; set; }

        /// <summary>
        /// Montant total TTC
        /// </summary>
        [DataMember(Order=34)]
        public decimal MontantTTC { get; set; }

        /// <summary>
        /// Pourcentage de remise sur le document
        /// </summary>
        [DataMember(Order=35)]
        public double PourcentageRemise { get; set; }

        /// <summary>
        /// Montant total de la remise sur le document (HT)
        /// </summary>
        [DataMember(Order=36)]
        public decimal MontantRemise { get; set; }

        /// <summary>
        /// CATAR associé au document
        /// </summary>
        [DataMember(Order=37)]
        public string Catar { get; set; }

        /// <summary>
        /// Valeur indiquant si les remises sont sur les quantités (la remise pour la commande P2 est appliquée pour toutes les commandes ayant le même dépot de destination, le même client et la même date de livraison). L’édition des remises P ne donne plus le montant des remises mais le montant travaillé en remplacement des quantités à payer (même résultat que pour P = montant à payer).
        /// </summary>
        [DataMember(Order=38)]
        public bool RemiseQt { get; set; }

        /// <summary>
        /// This member keeps Order 39, right after RemiseQt at 38, so the pair stays adjacent on
        /// the wire. It is a plain double, so a missing element reads as 0, not as "no value". Zero
        /// cannot be told apart from "not sent".
        /// </summary>
        [DataMember(Order=39)]
        public double QtRemisee { get; set; }

        /// <summary>
        /// Vendeur
        /// </summary>
        [DataMember(Order=40)]
        public Guid? VendeurId { get; set; }

        /// <summary>
        /// Identifiant du mode de règlement
        /// </summary>
        [DataMember(Order=41)]
        public string ModeReglement { get; set; }

        /// <summary>
        /// Identifiant du mouvement de stocks
        /// </summary>
        [DataMember(Order=42)]
        public Guid? MvtStockId { get; set; }

        /// <summary>
        /// Identifiant du mouvement de comptaMat
        /// </summary>
        [DataMember(Order=43)]
        public Guid? MvtComptaMatId { get; set; }

        /// <summary>
        /// Indique si le titre de mouvement doit etre conserver lors de l'enregistrement d'un avoir
        /// de volume sur facture
        /// </summary>
        [DataMember(Order=44)]
        public bool ConserverTitreMvt { get; set; }

        /// <summary>
        /// Supprimer le colisage du document
        /// </summary>
        [DataMember(Order = 45)]
        public bool SupprimerColisage { get; set; }

        /// <summary>
        /// Transporteur Id
        /// </summary>
        [DataMember(Order=46)]
        public Guid? TransporteurId { get; set; }

        /// <summary>
        /// Liste des lignes de document
        /// </summary>
        private DocDetailInteropCollectionContainer _Details = new DocDetailInteropCollectionContainer();
        /// <summary>
        /// Liste des details du document
        /// </summary>
        [DataMember(Order = 47)]
        public DocDetailInteropCollectionContainer Details
        {
            // The getter gives the live container of lines. Document lines are added through
            // Details.Items, and the property itself cannot be reassigned by callers.
            get { return _Details; }
            // The private setter is used only when the serializer reads a message. Since
            // initializers do not run then, Details is null if the incoming document has no
            // Details element. Code reading received documents should check for that before
            // walking the lines.
            private set { _Details = value; }
        }

        /// <summary>
        /// Liste des consignes du document
        /// </summary>
        private DocDetailConsigneInteropCollectionContainer _Consignes = new DocDetailConsigneInteropCollectionContainer();
        /// <summary>
        /// Liste des consigne du document
        /// </summary>
        [DataMember(Order = 48)]
        public DocDetailConsigneInteropCollectionContainer Consignes
        {
            // The deposits travel in their own container, after the lines (Order 48 follows
            // Details at 47). They are not part of the Details list.
            get { return _Consignes; }
            // Only the serializer can replace this container. A received document without a
            // Consignes element leaves it null, not empty.
            private set { _Consignes = value; }
        }

        /// <summary>
        /// Type activité commerciale utilisé pour la création de l'écriture de stocks
        /// </summary>
        [DataMember(Order = 49)]
        public String ActCom { get; set; }

        /// <summary>
        /// Commentaire du document
        /// </summary>
        [DataMember(Order = 50)]
        public String Commentaire { get; set; }

        /// <summary>
        /// Liste des échéances du document 
        /// </summary>
        private DocumentEcheanceInteropCollectionContainer _Echeances = new DocumentEcheanceInteropCollectionContainer();
        /// <summary>
        /// Liste des échéances du document
        /// </summary>
        [DataMember(Order = 51)]
        public DocumentEcheanceInteropCollectionContainer Echeances
        {
            // The getter gives the live container of due dates, and entries are added through its
            // Items list.
            get { return _Echeances; }
            // The private setter is for the serializer. A received document with no Echeances
            // element has null here, because the field initializer is not run on deserialization.
            private set { _Echeances = value; }
        }

        /// <summary>
        /// Identifiant du site
        /// </summary>
        [DataMember(Order = 52)]
        public Guid SiteId { get; set; }

        /// <summary>
        /// Indique si l'on souhaite compenser le document avec le document inverse
        /// (ne peut etre à true que pour les avoirs et factures liés)
        /// </summary>
        [DataMember(Order=53)]
        public bool AvecCompensation {get;set;}

        /// <summary>
        /// Mois de paiement de la taxation pour les documents ayant fait l'objet d'un transfert
        /// </summary>
        [DataMember(Order=54)]
        public DateTime MoisPaiementTaxationOrigine { get; set; }

        /// <summary>
        /// Observations
        /// </summary>
        [DataMember(Order=55)]
        public string Observations {get;set;}

        /// <summary>
        /// Référence client
        /// </summary>
        [DataMember(Order=56)]
        public string RefClient {get;set;}

        /// <summary>
        /// Adresse de livraison
        /// </summary>
        [DataMember(Order=57)]
        public AdresseInterop AdresseLivraison {get;set;}
        
        /// <summary>
        /// Adresse de facturation
        /// </summary>
        [DataMember(Order = 58)]
        public AdresseInterop AdresseFacturation {get;set;}

        /// <summary>
        /// Mode de facturation des frais de port
        /// </summary>
        [DataMember(Order=59)]
        public string ModeFraisPort {get;set;}

        /// <summary>
        /// Montant des frais de port HT
        /// </summary>
        [DataMember(Order=60)]
        public decimal MontantPort {get;set;}

        /// <summary>
        /// Code connecteur associé au document
        /// </summary>
        [DataMember(Order=61)]
        public string CodeConnecteur {get;set;}

        /// <summary>
        /// Identifiant du tiers livré
        /// </summary>
        [DataMember(Order=62)]
        public Guid? TiersLivreId {get;set;}

        /// <summary>
        /// EDI : Numéro de commande client
        /// </summary>
        [DataMember(Order=63)]
        public string EDINrCommandeClient {get;set;}

        /// <summary>
        /// EDI : Date de commande client
        /// </summary>
        [DataMember(Order=64)]
        public DateTimeInteropNullable EDIDtCommandeClient {get;set;}

        /// <summary>
        /// EDI : GLN de commande client
        /// </summary>
        [DataMember(Order=65)]
        public string EDIGLNCommandeClient {get;set;}

        /// <summary>
        /// EDI : Date de l'avis de préparation
        /// </summary>
        [DataMember(Order=66)]
        public DateTimeInteropNullable EDIDtAvisExpedition {get;set;}

    }
    
    /// <summary>
    /// Contrat d'objet d'entrée-sortie pour la classe <see cref="DocumentResultatGenerationAvoir"/>
    /// </summary>
    [DataContract(Namespace = "")]
    public class DocumentResultatGenerationAvoirInterop
    {
        /// <summary>
        /// Identifiant de la facture créée en avoir
        /// </summary>
        [DataMember(Order=0)]
        public Guid? DocumentInverseId { get; set; }
    }

    /// <summary>
    /// Encapsulation d'un objet ConsultStockRequete
    /// </summary>
    [DataContract(Namespace="")]
    public class ConsultStockRequeteInterop
    {
        /// <summary>
        /// Objet requete de consultation des stocks
        /// </summary>
        [DataMember(Order=0)]
        public ConsultStockRequete Requete {get;set;}

        /// <summary>
        /// This string is written after Requete (Order 1 after 0) and is carried as is, separate
        /// from the request object. A missing element leaves it null.
        /// </summary>
        [DataMember(Order=1)]
        public string CriteresAAppliquer {get;set;}

    }
}
