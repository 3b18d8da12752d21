/*
 * Data contracts for product exchanges: article list rows and list-opening parameters, cost-price
 * rows, associated-article rows with their parameter objects, capsules, packagings, article
 * families and a product aggregate. Article, ArticlePrixRevient and ArticleAssocie each have a
 * List subclass marked CollectionDataContract and a container whose single Items member wraps it,
 * so each list serializes under one root object. Classes with Namespace "" use explicit Order
 * values; the others use a namespace derived from the CLR namespace and alphabetical member order.
 */
using System;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Reception;
using Lanlavik.GC.GestionCom.Order;

namespace Lanlavik.GC.GestionCom.Produits
{
    #region Liste des articles
    /// <summary>
    /// Holds a product id, two integer kinds, two flags and a list of product ids. Order 0 to 5
    /// fixes the element sequence, and the serializer expects that sequence when reading.
    /// </summary>
    [DataContract(Namespace = "")]
    public class OpenListeArticlesParametre
    {
        [DataMember(Order = 0)]
        public Guid ProduitId { get; set; }
        [DataMember(Order = 1)]
        public int ListKind { get; set; }
        [DataMember(Order = 2)]
        public int FamArtKind { get; set; }
        [DataMember(Order = 3)]
        public bool ArticDisponibleTPV { get; set; }
        /// <summary>
        /// The private setter still lets DataContractSerializer assign the list. Outside code can
        /// only add to the list returned by the getter, not replace it.
        /// </summary>
        [DataMember(Order = 4)]
        public List<Guid> ListeProduitId
        {
            get { return _listeProduitId; }
            private set { _listeProduitId = value; }
        }
        [DataMember(Order = 5)]
        public bool OuvrirEnMultiSelect { get; set; }

        /// <summary>
        /// The initializer gives a newly constructed instance an empty list, so Add needs no null
        /// check. DataContractSerializer skips initializers when deserializing, so the list then
        /// comes from the serialized element and stays null if that element is absent.
        /// </summary>
        private List<Guid> _listeProduitId = new List<Guid>();
    }

    /// <summary>
    /// CollectionDataContract makes the list serialize as a repeated sequence of Article items
    /// rather than as an object with members.
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class ArticleCollection : List<Article> { }

    /// <summary>
    /// Wraps ArticleCollection in one Items member, with the same private-setter and initializer
    /// behaviour as ListeProduitId above.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ArticleCollectionContainer
    {
        [DataMember]
        public ArticleCollection Items
        {
            get { return _items; }
            private set { _items = value; }
        }

        private ArticleCollection _items = new ArticleCollection();
    }

    /// <summary>
    /// One article-list row: 54 members in contiguous Order 0 to 53, with ProduitId as Key.
    /// Renumbering changes the XML element sequence the serializer expects, so a new member needs
    /// the next free number to leave existing positions intact.
    /// </summary>
    [DataContract(Namespace = "")]
    public class Article
    {
        [DataMember(Order = 0), Key]
        public Guid ProduitId { get; set; }
        [DataMember(Order = 1)]
        public string Code { get; set; }
        [DataMember(Order = 2)]
        public decimal Volume { get; set; }
        [DataMember(Order = 3)]
        public string LibCourt { get; set; }
        [DataMember(Order = 4)]
        public string GestionMilles { get; set; }
        [DataMember(Order = 5)]
        public string Condi { get; set; }
        [DataMember(Order = 6)]
        public string StockLot { get; set; }
        [DataMember(Order = 7)]
        public string FamArtCode { get; set; }
        [DataMember(Order = 8)]
        public string UniteStockId { get; set; }
        [DataMember(Order = 9)]
        public string TypeArticle { get; set; }
        [DataMember(Order = 10)]
        public bool LotObligatoire { get; set; }
        [DataMember(Order = 11)]
        public string LibLong { get; set; }
        [DataMember(Order = 12)]
        public bool Loge { get; set; }
        [DataMember(Order = 13)]
        public bool Bib { get; set; }
        [DataMember(Order = 14)]
        public bool SeuilAlerteGere { get; set; }
        [DataMember(Order = 15)]
        public double SeuilAlerte { get; set; }
        [DataMember(Order = 16)]
        public string CouleurCapsule { get; set; }
        [DataMember(Order = 17)]
        public string Struc { get; set; }
        [DataMember(Order = 18)]
        public Guid LotId { get; set; }
        [DataMember(Order = 19)]
        public string ZoneViti { get; set; }
        [DataMember(Order = 20)]
        public string NomencUE { get; set; }
        [DataMember(Order = 21)]
        public string CodeProduitAccise { get; set; }
        [DataMember(Order = 22)]
        public string CategProduitVinicole { get; set; }
        [DataMember(Order = 23)]
        public string DesignationCommerciale { get; set; }
        [DataMember(Order = 24)]
        public string TypeVin { get; set; }
        /// <summary>
        /// An int here, while FamArt.Visibilite is a bool, so values cannot pass between the two
        /// without a conversion.
        /// </summary>
        [DataMember(Order = 25)]
        public int Visibilite { get; set; }
        [DataMember(Order = 26)]
        public string CodeAbrege { get; set; }
        /// <summary>
        /// Tare and PoidsNet are double here, but Conditionnement and Palette hold Tare as decimal.
        /// C# has no implicit conversion between double and decimal, so copying needs an explicit
        /// cast.
        /// </summary>
        [DataMember(Order = 27)]
        public double Tare { get; set; }
        [DataMember(Order = 28)]
        public double PoidsNet { get; set; }
        /// <summary>
        /// ZlList1 to ZlDate2 come in groups of four, four, four and two. ZlDate1 and ZlDate2 are
        /// strings, so this class does no date parsing or format check.
        /// </summary>
        [DataMember(Order = 29)]
        public string ZlList1 { get; set; }
        [DataMember(Order = 30)]
        public string ZlList2 { get; set; }
        [DataMember(Order = 31)]
        public string ZlList3 { get; set; }
        [DataMember(Order = 32)]
        public string ZlList4 { get; set; }
        [DataMember(Order = 33)]
        public double ZlNum1 { get; set; }
        [DataMember(Order = 34)]
        public double ZlNum2 { get; set; }
        [DataMember(Order = 35)]
        public double ZlNum3 { get; set; }
        [DataMember(Order = 36)]
        public double ZlNum4 { get; set; }
        [DataMember(Order = 37)]
        public string ZlAlpha1 { get; set; }
        [DataMember(Order = 38)]
        public string ZlAlpha2 { get; set; }
        [DataMember(Order = 39)]
        public string ZlAlpha3 { get; set; }
        [DataMember(Order = 40)]
        public string ZlAlpha4 { get; set; }
        [DataMember(Order = 41)]
        public string ZlDate1 { get; set; }
        [DataMember(Order = 42)]
        public string ZlDate2 { get; set; }
        [DataMember(Order = 43)]
        public string GTIN { get; set; }
        /// <summary>
        /// The Dynamique values are separate members beside PoidsNet, Tare and Volume, and nothing
        /// here derives one from another. Volume is decimal while VolumeDynamique is double.
        /// </summary>
        [DataMember(Order = 44)]
        public double PoidsNetDynamique { get; set; }
        [DataMember(Order = 45)]
        public double TareDynamique { get; set; }
        [DataMember(Order = 46)]
        public double VolumeDynamique { get; set; }
        /// <summary>
        /// The four ExportConnecteur members are independent fields; the class ties the price, its
        /// type and its unit to nothing, not even the publish flag.
        /// </summary>
        [DataMember(Order = 47)]
        public bool EstPublieExportConnecteur { get; set; }
        [DataMember(Order = 48)]
        public string TypePrixExportConnecteur { get; set; }
        [DataMember(Order = 49)]
        public double PrixExportConnecteur { get; set; }
        [DataMember(Order = 50)]
        public string UniteExportConnecteur { get; set; }
        [DataMember(Order = 51)]
        public bool EstPublieBalance { get; set; }
        [DataMember(Order = 52)]
        public string Emballage { get; set; }
        [DataMember(Order = 53)]
        public string SiteWeb { get; set; }
    }
    #endregion

    #region Association de 2 produits
    /// <summary>
    /// PrixRevient and UniteVente are carried as text, so this class does no numeric parsing or
    /// culture handling. Order 0 to 2 fixes their sequence.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ArticlePrixRevient
    {
        [DataMember(Order = 0)]
        public Guid ProduitId { get; set; }
        [DataMember(Order = 1)]
        public string PrixRevient { get; set; }
        [DataMember(Order = 2)]
        public string UniteVente { get; set; }
    }

    [CollectionDataContract(Namespace = "")]
    public class ArticlePrixRevientCollection : List<ArticlePrixRevient> { }

    /// <summary>
    /// Same Items wrapper pattern as ArticleCollectionContainer, here for cost-price rows.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ArticlePrixRevientCollectionContainer
    {
        [DataMember]
        public ArticlePrixRevientCollection Items
        {
            get { return _items; }
            private set { _items = value; }
        }

        private ArticlePrixRevientCollection _items = new ArticlePrixRevientCollection();
    }

    /// <summary>
    /// Groups a product id with two free strings, TypSortie and ClientCode, which get no validation
    /// in this class.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ArtAssLiDefautParam
    {
        [DataMember(Order = 0)]
        public Guid ProduitId { get; set; }
        [DataMember(Order = 1)]
        public string TypSortie { get; set; }
        [DataMember(Order = 2)]
        public string ClientCode { get; set; }
    }

    [DataContract(Namespace = "")]
    public class ArtAssEnParam
    {
        [DataMember(Order = 0)]
        public Guid ArtAssEnId { get; set; }
        [DataMember(Order = 1)]
        public string TypSortie { get; set; }
    }

    /// <summary>
    /// Combines ProduitId from ArtAssLiDefautParam with ArtAssEnId from ArtAssEnParam, placing
    /// TypSortie at Order 1 between them.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ListeNomenclatureParam
    {
        [DataMember(Order = 0)]
        public Guid ProduitId { get; set; }
        [DataMember(Order = 1)]
        public string TypSortie { get; set; }
        [DataMember(Order = 2)]
        public Guid ArtAssEnId { get; set; }
    }

    [CollectionDataContract(Namespace = "")]
    public class ArticleAssocieCollection : List<ArticleAssocie> { }

    [DataContract(Namespace = "")]
    public class ArticleAssocieCollectionContainer
    {
        [DataMember]
        public ArticleAssocieCollection Items
        {
            get { return _items; }
            private set { _items = value; }
        }

        private ArticleAssocieCollection _items = new ArticleAssocieCollection();
    }

    /// <summary>
    /// Association row with two Guids, a text Artic, a double Quantite and TypSortie. Unlike
    /// Article, none of its members carries the Key attribute.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ArticleAssocie
    {
        [DataMember(Order = 0)]
        public Guid NomenclatureId { get; set; }
        [DataMember(Order = 1)]
        public string Artic { get; set; }
        [DataMember(Order = 2)]
        public Guid ProduitId { get; set; }
        [DataMember(Order = 3)]
        public double Quantite { get; set; }
        [DataMember(Order = 4)]
        public string TypSortie { get; set; }
    }
    #endregion

    #region Capsule visualisable par les CF
    /// <summary>
    /// Generated class for reading Service objects
    /// </summary>
    [DataContract]
    public class Capsule : IInutilisableEntite
    {
        #region Public Hidden variables

        /// <summary>
        /// No member has an Order, and the members are declared alphabetically. That matches
        /// DataContractSerializer's default alphabetical order, so the XML sequence equals the
        /// declaration order.
        /// </summary>
        [DataMember]
        public bool AVis { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string CouleurCapsuleId { get; set; }

        [DataMember]
        public bool EstBib { get; set; }

        [DataMember]
        public bool GestionStockLot { get; set; }

        [DataMember, Key]
        public Guid Id { get; set; }

        [DataMember]
        public bool IndicationLot { get; set; }

        [DataMember]
        public bool Inutilisable { get; set; }

        [DataMember]
        public string LibCourt { get; set; }

        /// <summary>
        /// Enum nested in ParametreCst; an unassigned value is the enum's default member.
        /// </summary>
        [DataMember]
        public ParametreCst.TypeCapsuleEnum TypeDeCapsule { get; set; }

        /// <summary>
        /// Nullable here but non-nullable in Conditionnement and Article, so copying from a Capsule
        /// must handle the null case.
        /// </summary>
        [DataMember]
        public decimal? Volume { get; set; }

        #endregion
    }
    #endregion
    
    /// <summary>
    /// Generated class for reading Service objects
    /// </summary>
    [DataContract]
    public class Conditionnement
    {
        #region Public Hidden variables

        /// <summary>
        /// Declared alphabetically like Capsule. PdsNet, Tare and Volume are decimal, unlike the
        /// double PoidsNet and Tare of Article.
        /// </summary>
        [DataMember]
        public bool AConsigner { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public bool EstBib { get; set; }

        [DataMember, Key]
        public Guid Id { get; set; }

        [DataMember]
        public string LibCourt { get; set; }

        [DataMember]
        public bool Loge { get; set; }

        [DataMember]
        public decimal PdsNet { get; set; }

        [DataMember]
        public decimal Tare { get; set; }

        [DataMember]
        public string UniteStockId { get; set; }

        [DataMember]
        public decimal Volume { get; set; }

        #endregion

        #region Constructor/finalizer

        /// <summary>
        /// An empty public constructor, so new instances start with default values.
        /// DataContractSerializer does not call it when deserializing.
        /// </summary>
        public Conditionnement()
        {
        }

        #endregion
    }
    
    /// <summary>
    /// Generated class for reading Service objects
    /// </summary>
    [DataContract(Namespace = "")]
    public class FamArt : IVisibiliteEntite
    {
        #region Public Hidden variables

        /// <summary>
        /// Explicit Order 0 to 18 fixes the element sequence in an empty XML namespace, as for
        /// Article.
        /// </summary>
        [DataMember(Order = 0), Key]
        public Guid Id { get; set; }

        [DataMember(Order = 1)]
        public string Code { get; set; }

        [DataMember(Order = 2)]
        public string Libelle { get; set; }

        [DataMember(Order = 3)]
        public bool GestionUniteStock { get; set; }

        [DataMember(Order = 4)]
        public string UniteStockId { get; set; }

        [DataMember(Order = 5)]
        public bool Fourniture { get; set; }

        /// <summary>
        /// The lot and stock flags come in variants, plain, Vrac and TireBouche, plus
        /// StockDetailCuvee. Each is a plain bool, and nothing here ties them together.
        /// </summary>
        [DataMember(Order = 6)]
        public bool StockDetailLot { get; set; }

        [DataMember(Order = 7)]
        public bool LotObligatoire { get; set; }

        /// <summary>
        /// VinAlcId and the VinAlc object at Order 10 are separate members; nothing in this class
        /// keeps them in step.
        /// </summary>
        [DataMember(Order = 8)]
        public Guid VinAlcId { get; set; }

        [DataMember(Order = 9)]
        public bool StockDetailCuvee { get; set; }

        [DataMember(Order = 10)]
        public VinAlc VinAlc { get; set; }

        [DataMember(Order = 11)]
        public string TypeFamArt { get; set; }

        [DataMember(Order = 12)]
        public bool LotObligatoireVrac { get; set; }

        [DataMember(Order = 13)]
        public bool StockDetailLotVrac { get; set; }

        [DataMember(Order = 14)]
        public bool LotObligatoireTireBouche { get; set; }

        [DataMember(Order = 15)]
        public bool StockDetailTireBouche { get; set; }

        [DataMember(Order = 16)]
        public bool Visibilite { get; set; }

        [DataMember(Order = 17)]
        public string LibSubst { get; set; }

        /// <summary>
        /// Champ calculé, le dictionnaire du service ne contient pas ce champ => pas de problème dans l'insert.
        /// </summary>
        [DataMember(Order = 18)]
        public bool EstFamilleVCI { get; set; }
        #endregion
    }

    /// <summary>
    /// Generated class for reading Service objects
    /// </summary>
    [DataContract]
    public class ProduitBase
    {
        #region Navigational property used for optimization

        /// <summary>
        /// Not a DataMember, so the list is dropped on serialization and null after
        /// deserialization; it holds data only within one process.
        /// </summary>
        public List<ProduitTarif> ListeProduitTarifNullable { get; set; }

        #endregion

        #region Associations

        /// <summary>
        /// Associations are nested members serialized inline with the product. Any that are null
        /// serialize as nil.
        /// </summary>
        [DataMember]
        public ProduitIdentification ProduitIdentification { get; set; }

        [DataMember]
        public ProduitCaracteristique ProduitCaracteristique { get; set; }

        [DataMember]
        public ProduitImage ProduitImage { get; set; }

        [DataMember]
        public ProduitInfos ProduitInfos { get; set; }

        // Champ supplémentaire pour la WS
        [DataMember]
        public ProduitPublication ProduitPublication { get; set; }

        /// <summary>
        /// Like ListeProduitTarifNullable, this list and the next one lack DataMember and never
        /// leave the process. ListeStockNullable and ListeProduitDescriptionNullable below are
        /// serialized.
        /// </summary>
        public List<Lot> ListeLotNullable { get; set; }
        
        public List<ProduitInfosComptables> ListeProduitInfosComptablesNullable { get; set; }

        /// <summary>
        /// Stock.Stock names the class because inside this namespace a bare Stock resolves first to
        /// the namespace Lanlavik.GC.GestionCom.Stock, before the file-level using directives are
        /// considered.
        /// </summary>
        [DataMember]
        public List<Stock.Stock> ListeStockNullable { get; set; }

        [DataMember]
        public List<ProduitDescription> ListeProduitDescriptionNullable { get; set; }
        [DataMember]
        public ProduitZonesLibres ProduitZonesLibres { get; set; }

        /// <summary>
        /// Complément d'informations utilisé notamment pour les gestions de l'interop type UE et UR  
        /// </summary>
        [DataMember]
        public ProduitComplementInterop ProduitComplementeInterop { get; set; }

        [DataMember]
        public ProduitParamStockEtLot ProduitParamStockEtLot { get; set; }

        /// <summary>
        /// Nullable, so a product may carry no default depot id.
        /// </summary>
        [DataMember]
        public Guid? DepotDefautId { get; set; }

        #endregion

        #region Variables

        /// <summary>
        /// No member of ProduitBase has an Order, so the serializer writes associations and scalars
        /// alike in alphabetical order, not in declared order.
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }

        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string LibCourt { get; set; }

        [DataMember]
        public string TypeProduitId { get; set; }

        [DataMember]
        public string UniteStockId { get; set; }

        [DataMember]
        public string UniteVenteCode { get; set; }

        /// <summary>
        /// Plain flags: ProduitBase implements neither IVisibiliteEntite nor IInutilisableEntite,
        /// unlike FamArt and Capsule.
        /// </summary>
        [DataMember]
        public bool EstVisible { get; set; }

        [DataMember]
        public bool EstInutilisable { get; set; }

        #endregion
    }
}
