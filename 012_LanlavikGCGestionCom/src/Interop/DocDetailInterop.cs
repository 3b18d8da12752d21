using Lanlavik.GC.Common.Interop;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Objet contractuel d'entrée-sortie pour la classe <see cref="DocDetail"/>
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class DocDetailInteropCollection : List<DocDetailInterop> { }


    /// <summary>
    ///  Objet contractuel d'entrée-sortie contenant une DocDetailInteropCollection
    /// </summary>
    [DataContract(Namespace = "")]
    public class DocDetailInteropCollectionContainer
    {
        /// <summary>
        /// The field initializer gives a new instance an empty list, so code that builds a
        /// container to send can add lines at once. The DataContractSerializer does not run
        /// constructors or field initializers when it reads a message. If the Items element is
        /// absent from a received message, _items stays null and callers must allow for that.
        /// </summary>
        private DocDetailInteropCollection _items = new DocDetailInteropCollection();
        /// <summary>
        /// There is no Order here, so this member is written after any ordered members, in
        /// alphabetical order. The private setter is enough for the DataContractSerializer, which
        /// replaces the list as a whole when it reads a message. Other code can only add to or
        /// clear the list it gets back.
        /// </summary>
        [DataMember]
        public DocDetailInteropCollection Items { get { return _items; } private set { _items = value; } }
    }


    /// <summary>
    /// Objet contractuel d'entrée-sortie pour la classe <see cref="DocDetail"/>
    /// </summary>
    [DataContract(Namespace = "")]
    public class DocDetailInterop
    {
        /// <summary>
        /// Identifiant métier de la ligne
        /// </summary>
        [DataMember(Order = 0)]
        public Guid Id { get; set; }

        /// <summary>
        /// N° de la ligne dans le document
        /// </summary>
        [DataMember(Order = 1)]
        public int NrLigne { get; set; }

        /// <summary>
        /// Type de la ligne (P pour produit ou V pour vente)
        /// </summary>
        [DataMember(Order = 2)]
        public string TypeLigne { get; set; }

        /// <summary>
        /// Identifiant du produit
        /// </summary>
        [DataMember(Order = 3)]
        public Guid ProduitId { get; set; }

        /// <summary>
        /// Date de livraison prévue du produit
        /// </summary>
        [DataMember(Order = 4)]
        public DateTime DtLivraison { get; set; }

        /// <summary>
        /// Identifiant métier du dépot
        /// </summary>
        [DataMember(Order = 5)]
        public Guid DepotId { get; set; }

        /// <summary>
        /// Identifiant métier de l'emplacement
        /// </summary>
        [DataMember(Order = 6)]
        public Guid? EmplacementId { get; set; }

        /// <summary>
        /// Identifiant métier du dépot destination
        /// (ramasse de cuve)
        /// </summary>
        [DataMember(Order = 7)]
        public Guid? DepotDestinationId { get; set; }

        /// <summary>
        /// Identifiant métier de l'emplacement destination
        /// (ramasse de cuve)
        /// </summary>
        [DataMember(Order = 8)]
        public Guid? EmplacementDestinationId { get; set; }

        /// <summary>
        /// Identifiant métier du conditionnement
        /// </summary>
        [DataMember(Order = 9)]
        public Guid? CondiId { get; set; }

        /// <summary>
        /// Degré du produit
        /// </summary>
        [DataMember(Order=10)]
        public double? Degre { get; set; }

        /// <summary>
        /// Identifiant de la detention droit
        /// </summary>
        [DataMember(Order=11)]
        public string DetentionDroitId { get; set; }

        /// <summary>
        /// Identifiant métier du capsulage
        /// </summary>
        [DataMember(Order=12)]
        public Guid? CapsuleId { get; set; }

        /// <summary>
        /// Identfiant métier de l'emballage
        /// </summary>
        [DataMember(Order=13)]
        public Guid? EmballageId { get; set; }

        /// <summary>
        /// Identifiant métier de l'état fiscal (incorporé...)
        /// </summary>
        [DataMember(Order=14)]
        public string EtatFiscalId { get; set;}

        /// <summary>
        /// Identifiant métier du lot
        /// </summary>
        [DataMember(Order=15)]
        public Guid? LotId {get;set;}

        /// <summary>
        /// Identifant métier de la nomenclature
        /// </summary>
        [DataMember(Order=16)]
        public Guid? NomenclatureId {get;set;}

        /// <summary>
        /// Quantité exprimée dans l'unité du produit
        /// </summary>
        [DataMember(Order = 17)]
        public DoubleInteropNullable Quantite { get; set; }
        
        /// <summary>
        /// Quantité unitaire de l'unité du produit
        /// </summary>
        [DataMember(Order=18)]
        public double QuantiteUnitaire {get; set;}

        /// <summary>
        /// Quantité exprimée en unité de gestion des stocks du produit
        /// </summary>
        [DataMember(Order = 19)]
        public double QuantiteEnUniteStock { get; set; }

        /// <summary>
        /// Volume du produit exprimé dans l'unité volume du produit
        /// </summary>
        [DataMember(Order = 20)]
        public DecimalInteropNullable Volume { get; set; }

        /// <summary>
        /// Poids brut du produit
        /// </summary>
        [DataMember(Order=21)]
        public DecimalInteropNullable PdsBrut {get;set;}

        /// <summary>
        /// Poids net du produit
        /// </summary>
        [DataMember(Order=22)]
        public DecimalInteropNullable PdsNet {get;set;}

        /// <summary>
        /// Nombre de colis
        /// </summary>
        [DataMember(Order = 23)]
        public IntegerInteropNullable NbColis { get; set; }

        /// <summary>
        /// Type de colis
        /// </summary>
        [DataMember(Order = 24)]
        public string TypeColis { get; set; }

        /// <summary>
        /// Article interop du document detail
        /// </summary>
        [DataMember(Order=25)]
        public Article ArticleInterop {get;set;}

        /// <summary>
        /// Unite du document detail
        /// </summary>
        [DataMember(Order = 26)]
        public string Unite { get; set; }

        /// <summary>
        /// N° de Document origine
        /// </summary>
        [DataMember(Order = 27)]
        public string OriNrDoc { get; set; }

        /// <summary>
        /// Type de Document origine
        /// </summary>
        [DataMember(Order = 28)]
        public string OriTypDoc { get; set; }

        /// <summary>
        /// N° de ligne document origine
        /// </summary>
        [DataMember(Order = 29)]
        public int OriNrLigne { get; set; }

        /// <summary>
        /// Type du titre de mouvement
        /// </summary>
        [DataMember(Order = 30)]
        public string TypeTitreMvtId { get; set; }

        /// <summary>
        /// Identifiant métier du mouvement de comptamat équivalent
        /// au document detail
        /// </summary>
        [DataMember(Order=31)]
        public Guid MvtComptaMatDetailId {get;set;}

        /// <summary>
        /// Identifiant métier du mvt de comptaMat destination
        /// </summary>
        [DataMember(Order = 32)]
        public Guid MvtComptaMatDetailDestId { get; set; }

        /// <summary>
        /// Prix unitaire HT du produit (prix à la ligne)
        /// </summary>
        [DataMember(Order=33)]
        public decimal PrixUnitaireHT {get; set;}

        /// <summary>
        /// N° de ligne associé ds les documents en colisage
        /// </summary>
        [DataMember(Order = 34)]
        public int NrLigColComp { get; set; }

        /// <summary>
        /// Prix unitaire TTC du produit (prix a la ligne)
        /// </summary>
        [DataMember(Order = 35)]
        public decimal PrixUnitaireTTC { get; set; }

        /// <summary>
        /// Pourcentage de remise appliqué sur la ligne
        /// </summary>
        [DataMember(Order = 36)]
        public double PourcentageRemise { get; set; }

        /// <summary>
        /// Montant total de la ligne HT
        /// </summary>
        [DataMember(Order = 37)]
        public decimal MontantHT { get; set; }

        /// <summary>
        /// Montant total de la ligne TTC
        /// </summary>
        [DataMember(Order = 38)]
        public decimal MontantTTC { get; set; }

        /// <summary>
        /// Identifiant métier du type de gratuité associé à la ligne
        /// </summary>
        [DataMember(Order = 39)]
        public Guid GratuiteId { get; set; }

        /// <summary>
        /// Montant total des droits
        /// </summary>
        [DataMember(Order = 40)]
        public decimal MontantDroits { get; set; }

        /// <summary>
        /// Liste des enfants
        /// </summary>
        private DocDetailArtAssInteropCollectionContainer _ArticlesAssocies = new DocDetailArtAssInteropCollectionContainer();

        /// <summary>
        /// Liste des enfants (renvoi le conteneur et non pas la collection
        /// car la collection de type liste ne peut pas utiliser DataMember)
        /// </summary>
        [DataMember(Order = 41)]
        public DocDetailArtAssInteropCollectionContainer ArticlesAssocies { 
            // The container is sent instead of the bare list, so the wire shape stays container >
            // Items > elements. The other side must use the same nesting to read the associated
            // articles.
            get { return _ArticlesAssocies; }
            // The private setter lets the serializer assign the received container while callers
            // cannot swap it. As with every DataContract type, the initializer above is skipped on
            // deserialization. When a message carries no ArticlesAssocies element, this property
            // reads null, not an empty container.
            private set { _ArticlesAssocies = value; }
        }

        /// <summary>
        /// Liste des identifiants des objets contenus
        /// </summary>
        private GuidCollectionContainer _listeContenantId = new GuidCollectionContainer();

        /// <summary>
        /// Liste des id des contenants de la ligne
        /// </summary>
        [DataMember(Order = 42)]
        public GuidCollectionContainer ListeContenantId
        {
            // The getter returns the live container, so additions made through it go straight into
            // this line's data.
            get { return _listeContenantId; }
            // Unlike the other collection members in these contracts, this setter is public. Any
            // caller may replace the container, or set it to null, and a null value is sent as a
            // null element. Code reading ListeContenantId after such an assignment cannot count on
            // the default empty container.
            set { _listeContenantId = value; }
        }

        /// <summary>
        /// Libellé paramétré du produit lors de l'initialisation de la ligne de document
        /// </summary>
        [DataMember(Order = 43)]
        public String LibelleLong { get; set; }

        /// <summary>
        /// Code TVA du produit lors de l'initialisation de la ligne de document
        /// </summary>
        [DataMember(Order = 44)]
        public String TVA { get; set; }

        /// <summary>
        /// Taux TVA du produit lors de l'initialisation de la ligne de document
        /// </summary>
        [DataMember(Order = 45)]
        public double TauxTVA { get; set; }

        /// <summary>
        /// Compte de vente du produit lors de l'initialisation de la ligne de document
        /// </summary>
        [DataMember(Order = 46)]
        public String CompteVente { get; set; }

        /// <summary>
        /// Tare de l'article
        /// </summary>
        [DataMember(Order = 47)]
        public DecimalInteropNullable Tare { get; set; }

        /// <summary>
        /// DLUO de l'article
        /// </summary>
        [DataMember(Order = 48)]
        public DateTimeInteropNullable DLUO { get; set;}

        /// <summary>
        /// DLC de l'article
        /// </summary>
        [DataMember(Order = 49)]
        public DateTimeInteropNullable DLC { get; set;}

        /// <summary>
        /// GTIN de la ligne de document
        /// </summary>
        [DataMember(Order = 50)]
        public string GTIN { get; set;}

        /// <summary>
        /// Nombre d'unités par colis
        /// </summary>
        [DataMember(Order = 51)]
        public DoubleInteropNullable QtParColis {get;set;}

        /// <summary>
        /// Quantité de la deuxième unité d'affichage logistique
        /// </summary>
        [DataMember(Order = 52)]
        public DoubleInteropNullable Quantite2 {get;set;}

        /// <summary>
        /// Durée de la location
        /// </summary>
        [DataMember(Order = 53)]
        public DoubleInteropNullable Duree {get;set;}

        /// <summary>
        /// Surface du produit
        /// </summary>
        [DataMember(Order = 54)]
        public DoubleInteropNullable Surface { get; set; }

        /// <summary>
        /// Valeur indiquant si le produit est géré en CRD tiers ou non.
        /// Détermine si pour cette ligne les badges doivent être contraints ou non.
        /// </summary>
        [DataMember(Order = 55)]
        public bool EstCRDTiers { get; set; }

        /// <summary>
        /// Type de la pesée associée.
        /// </summary>
        [DataMember(Order = 56)]
        public string TypePeseeId { get; set; }

        /// <summary>
        /// Activite associée 
        /// </summary>
        [DataMember(Order = 58)]
        public string Activite { get; set; }

        /// <summary>
        /// Order values only set relative position, and no member here uses 57. Decoupe therefore
        /// comes directly after Activite on the wire. A member added later with Order 57 would fall
        /// between Activite and Decoupe, so a peer that reads by position would have to be updated
        /// at the same time.
        /// </summary>
        [DataMember(Order = 59)]
        public string Decoupe {get;set;}
    }
}
