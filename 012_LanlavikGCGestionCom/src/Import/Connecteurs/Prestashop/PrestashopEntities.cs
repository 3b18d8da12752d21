/*
 * Maps the XML of the Prestashop web service onto C# objects. PrestashopBase stands for the
 * prestashop root element. Its lists and single elements receive resources such as customers,
 * orders, products, combinations, stock, taxes, countries, languages and order states. Products,
 * combinations, orders and order lines all reuse AssociationsPrestashop for their nested
 * associations block, and most multilingual fields reuse LangagePrestashop for their language
 * items. Each type carries two separate mappings: the Xml attributes use Prestashop element names,
 * while the DataContract members keep the C# property names. List properties have a private setter
 * over a field that starts as an empty list, so XML deserialization adds into that list and an
 * absent element leaves it empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Prestashop
{
    #region Déclinaison produit

    #region Classe DeclinaisonProduitPrestashop

    /// <summary>
    /// Déclinaison de produit Prestashop
    /// </summary>
    [XmlType]
    [DataContract]
    public class DeclinaisonProduitPrestashop
    {
        #region identifiant

        /// <summary>
        /// The ids and the price are kept as raw text. Any content, including an empty element, is
        /// stored without parsing.
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { get; set; }


        [XmlElement(ElementName = "id_product")]
        [DataMember]
        public string ProduitId { get; set; }

        #endregion identifiant

        #region associations

        /// <summary>
        /// A combination can carry its own associations block. AssociationsPrestashop in turn lists
        /// combinations, so the types nest in each other, and a document stops the nesting wherever
        /// its elements stop.
        /// </summary>
        [XmlElement(ElementName = "associations")]
        [DataMember]
        public AssociationsPrestashop Association { get; set; }

        #endregion associations

        #region général

        [XmlElement(ElementName = "price")]
        [DataMember]
        public string Prix { get; set; }

        #endregion général
    }

    #endregion Classe DeclinaisonProduitPrestashop

    #endregion Déclinaison produit

    #region Detail commande

    #region Classe DetailCommandePrestashop

    /// <summary>
    /// Détail d'une commande Prestashop
    /// </summary>
    [DataContract]
    [XmlType]
    public class DetailCommandePrestashop
    {
        #region identifiant

        /// <summary>
        /// Order lines reach this type in two places: as order_detail items of
        /// PrestashopBase.DetailsCommandes and as order_row items inside an order's associations.
        /// The same element names below apply in both places.
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { get; set; }

        #endregion identifiant

        #region Général

        [XmlElement(ElementName = "product_id")]
        [DataMember]
        public string ProduitId { get; set; }


        /// <summary>
        /// Holds the line's product_attribute_id as raw text, next to ProduitId, so that a line
        /// refers to the pair of a product and its combination.
        /// </summary>
        [XmlElement(ElementName = "product_attribute_id")]
        [DataMember]
        public string CodeDeclinaison { get; set; }

        /// <summary>
        /// This property and the two amounts below are decimals. XmlSerializer parses them with
        /// invariant XML number rules, so "2" and "12.500000" read fine, but an empty element or a
        /// comma such as "12,5" makes deserialization throw instead of giving 0.
        /// </summary>
        [XmlElement(ElementName = "product_quantity")]
        [DataMember]
        public decimal Quantite { get; set; }


        [XmlElement(ElementName = "product_name")]
        [DataMember]
        public string Designation { get; set; }


        /// <summary>
        /// Both amounts are per unit. For example, unit_price_tax_excl 10.000000 and
        /// unit_price_tax_incl 12.000000 give MontantHTLigne 10 and MontantUnitaire 12, and neither
        /// is multiplied by Quantite here.
        /// </summary>
        [XmlElement(ElementName = "unit_price_tax_incl")]
        [DataMember]
        public decimal MontantUnitaire { get; set; }


        [XmlElement(ElementName = "unit_price_tax_excl")]
        [DataMember]
        public decimal MontantHTLigne { get; set; }

        #endregion Général

        #region Association

        /// <summary>
        /// Nested associations of a single order line, read through the same AssociationsPrestashop
        /// shape as products and orders.
        /// </summary>
        [XmlElement(ElementName = "associations")]
        [DataMember]
        public AssociationsPrestashop Associations { get; set; }

        #endregion Association
    }

    #endregion Classe DetailCommandePrestashop

    #endregion Detail commande

    #region Clients

    #region Classe ClientPrestashop

    /// <summary>
    /// Client Prestashop
    /// </summary>
    [XmlType(TypeName = "customer")]
    [DataContract]
    public class ClientPrestashop
    {
        #region Identifiant

        /// <summary>
        /// The customer type name lets PrestashopBase.Clients, which sets no XmlArrayItem, read
        /// each item of the customers element as a customer element.
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { get; set; }


        /// <summary>
        /// Unlike the string ids, id_default_group is parsed as an int. Its element must hold an
        /// integer within int range, and an empty element throws during deserialization.
        /// </summary>
        [XmlElement(ElementName = "id_default_group")]
        [DataMember]
        public int IdFamille { get; set; }


        [XmlElement(ElementName = "id_gender")]
        [DataMember]
        public string Titre { get; set; }


        [XmlElement(ElementName = "lastname")]
        [DataMember]
        public string Nom { get; set; }


        [XmlElement(ElementName = "firstname")]
        [DataMember]
        public string Prenom { get; set; }

        #endregion Identifiant

        #region Informations

        [XmlElement(ElementName = "")]
        [DataMember]
        public string CompteCentralisateur { get; set; }


        /// <summary>
        /// Dates stay as the text the service sent, so no date format or time zone is applied when
        /// they are read.
        /// </summary>
        [XmlElement(ElementName = "date_add")]
        [DataMember]
        public string DateAjout { get; set; }


        [XmlElement(ElementName = "date_upd")]
        [DataMember]
        public string DateMiseAJour { get; set; }

        #endregion Informations

        #region Email

        [XmlElement(ElementName = "email")]
        [DataMember]
        public string Mail { get; set; }

        #endregion Email
    }

    #endregion Classe ClientPrestashop

    #endregion Clients

    #region Commandes

    #region Classe CommandePrestashop

    /// <summary>
    /// Commande Prestashop
    /// </summary>
    [DataContract]
    [XmlType(TypeName = "order")]
    public class CommandePrestashop
    {
        #region identifiant

        /// <summary>
        /// The order type name lets PrestashopBase.Commandes, which sets no item name, read
        /// orders/order elements.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "id")]
        public string Id { get; set; }

        #endregion identifiant

        #region adresse

        /// <summary>
        /// Both addresses are references by id only. The address records themselves can arrive
        /// separately in PrestashopBase.Adresses.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "id_address_delivery")]
        public string IdAdresseLivraison { get; set; }


        [DataMember]
        [XmlElement(ElementName = "id_address_invoice")]
        public string IdAdresseFacturation { get; set; }

        #endregion adresse

        #region Général

        [DataMember]
        [XmlElement(ElementName = "id_customer")]
        public string IdClient { get; set; }


        /// <summary>
        /// current_state is an id kept as text. It can be looked up by Id among the EtatsCommandes
        /// entries of a document that lists order_states.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "current_state")]
        public string EtatActuel { get; set; }

        #region date

        [DataMember]
        [XmlElement(ElementName = "date_add")]
        public string DateAjout { get; set; }


        [DataMember]
        [XmlElement(ElementName = "date_upd")]
        public string DateMiseAJour { get; set; }

        #endregion date

        [DataMember]
        [XmlElement(ElementName = "payment")]
        public string ModeReglement { get; set; }


        /// <summary>
        /// Totals come in pairs with and without tax. For example, total_discounts 6 and
        /// total_discounts_tax_excl 5 fill RistournePied 6 and RistournePiedHT 5. All of these
        /// totals are decimals, so an empty element throws.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "total_discounts")]
        public decimal RistournePied { get; set; }


        [DataMember]
        [XmlElement(ElementName = "total_discounts_tax_excl")]
        public decimal RistournePiedHT { get; set; }


        [DataMember]
        [XmlElement(ElementName = "total_paid")]
        public decimal MontantDocument { get; set; }


        [DataMember]
        [XmlElement(ElementName = "total_paid_tax_excl")]
        public decimal MontantHtDocument { get; set; }


        /// <summary>
        /// total_paid_real has its own property, so the amount actually paid can differ from
        /// MontantDocument without either value replacing the other.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "total_paid_real")]
        public decimal MontantVerse { get; set; }


        /// <summary>
        /// Shipping follows the same pattern of a pair with and without tax, again as decimals that
        /// must hold a number.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "total_shipping")]
        public decimal FraisPort { get; set; }


        [DataMember]
        [XmlElement(ElementName = "total_shipping_tax_excl")]
        public decimal FraisPortHT { get; set; }

        #endregion Général

        #region Association

        /// <summary>
        /// An order's lines come through Associations.Details, read from order_rows/order_row. They
        /// do not come through the root's DetailsCommandes, which is filled only from an
        /// order_details element.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "associations")]
        public AssociationsPrestashop Associations { get; set; }

        #endregion Association
    }

    #endregion Classe CommandePrestashop

    #endregion Commandes

    #region Erreurs

    #region Classe ErreurPrestashop

    /// <summary>
    /// Erreur Prestashop
    /// </summary>
    [XmlType(TypeName = "error")]
    public class ErreurPrestashop
    {
        #region attributs

        /// <summary>
        /// Reads the message child of an error element. Unlike the other types here, this one
        /// carries no DataContract or DataMember attributes.
        /// </summary>
        [XmlElement(ElementName = "message")]
        public string Message { get; set; }

        #endregion attributs
    }

    #endregion Classe ErreurPrestashop

    #endregion Erreurs

    #region Etat commande

    #region Classe EtatCommandePrestashop

    /// <summary>
    /// Etat de commande Prestashop
    /// </summary>
    [XmlType(TypeName = "order_state")]
    [DataContract]
    public class EtatCommandePrestashop
    {
        #region attribut

        /// <summary>
        /// The order_state type name lets PrestashopBase.EtatsCommandes read
        /// order_states/order_state items without an XmlArrayItem name.
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { get; set; }

        #endregion attribut

        #region nom

        /// <summary>
        /// Each language child of name becomes one LangagePrestashop. For example,
        /// &lt;name&gt;&lt;language id="1"&gt;Livré&lt;/language&gt;&lt;/name&gt; adds one entry
        /// with Id "1" and Valeur "Livré".
        /// </summary>
        [XmlArray(ElementName = "name")]
        [XmlArrayItem(ElementName = "language")]
        [DataMember]
        public List<LangagePrestashop> Noms
        {
            get { return _noms; }
            private set { _noms = value; }
        }
        /// <summary>
        /// With a private setter, XmlSerializer reads the property and adds items to it, so this
        /// initializer supplies the list it fills. DataContractSerializer runs no field
        /// initializers and can use the private setter, so on that path an absent member leaves
        /// Noms null, not empty.
        /// </summary>
        private List<LangagePrestashop> _noms = new List<LangagePrestashop>();

        #endregion nom
    }

    #endregion Classe EtatCommandePrestashop
    #endregion Etat commande

    #region Langage

    #region Classe LangagePrestashop

    /// <summary>
    /// Langage Prestashop
    /// </summary>
    [XmlType]
    [DataContract]
    public class LangagePrestashop
    {
        #region attributs

        /// <summary>
        /// Id comes from the id attribute and Valeur from the element's text, CDATA included. So
        /// &lt;language id="2"&gt;Bleu&lt;/language&gt; gives Id "2" and Valeur "Bleu".
        /// </summary>
        [XmlAttribute(AttributeName = "id")]
        [DataMember]
        public string Id { get; set; }


        [XmlText]
        [DataMember]
        public string Valeur { get; set; }

        #endregion attributs
    }

    #endregion Classe LangagePrestashop

    #endregion Langage

    #region Langue

    #region Classe LanguePrestashop

    /// <summary>
    /// Langue Prestashop
    /// </summary>
    [XmlType(TypeName = "language")]
    [DataContract]
    public class LanguePrestashop
    {
        #region attribut

        /// <summary>
        /// The language type name serves PrestashopBase.Langues. The Id read here is the value that
        /// the id attribute of multilingual language items can be matched against.
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { get; set; }


        [XmlElement(ElementName = "name")]
        [DataMember]
        public string Nom { get; set; }

        #endregion attribut
    }

    #endregion Classe LanguePrestashop

    #endregion Langue

    #region Option produit

    #region Classe OptionProduitPrestashop
    /// <summary>
    /// Option de produit Prestashop
    /// </summary>
    [XmlType]
    [DataContract]
    public class OptionProduitPrestashop
    {
        #region identifiant

        /// <summary>
        /// Read as product_option_value items, both under associations and at the root. A
        /// document's name block fills Noms with one LangagePrestashop per language.
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { get; set; }
        #endregion identifiant

        #region noms

        /// <summary>
        /// This has the same name/language shape as EtatCommandePrestashop.Noms, with the same rule
        /// about a null list on the data-contract path.
        /// </summary>
        [XmlArray(ElementName = "name")]
        [XmlArrayItem(ElementName = "language")]
        [DataMember]
        public List<LangagePrestashop> Noms
        {
            get { return _noms; }
            private set { _noms = value; }
        }
        private List<LangagePrestashop> _noms = new List<LangagePrestashop>();
        #endregion noms
    }
    #endregion Classe OptionProduitPrestashop
    #endregion Option produit

    #region Pays

    #region Classe PaysPrestashop

    /// <summary>
    /// Pays Prestashop
    /// </summary>
    [XmlType(TypeName = "country")]
    [DataContract]
    public class PaysPrestashop
    {

        #region Id
        /// <summary>
        /// Identifiant du pays
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { set; get; }
        #endregion Id

        #region Traductions libellé

        /// <summary>
        /// Liste des traductions du libellé du pays 
        /// </summary>
        [XmlArray(ElementName = "name")]
        [XmlArrayItem(ElementName = "language")]
        [DataMember]
        public List<string> ListeLibelle
        {
            // Unlike the other multilingual lists, the items here are plain strings. Each language
            // element contributes only its text, and its id attribute is not kept.
            get { return _listeLibelle; }
            private set { _listeLibelle = value; }
        }
        private List<string> _listeLibelle = new List<string>();
        #endregion Traductions libellé
    }

    #endregion Classe PaysPrestashop

    #endregion Pays

    #region Produit

    #region Classe ProduitPrestashop

    /// <summary>
    /// Produit Prestashop
    /// </summary>
    [XmlType]
    [DataContract]
    public class ProduitPrestashop
    {
        #region identifiant

        /// <summary>
        /// These identifiers are strings, so an empty id_supplier or quantity element is stored as
        /// an empty string, with no parse error.
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { get; set; }

        /// <summary>
        /// CodeGc has no Xml attribute, so XmlSerializer still maps it, under an element named
        /// CodeGc. A document without that element leaves it null.
        /// </summary>
        [DataMember]
        public string CodeGc { get; set; }

        [XmlElement(ElementName = "id_supplier")]
        [DataMember]
        public string Fournisseur { get; set; }

        [XmlElement(ElementName = "quantity")]
        [DataMember]
        public string Quantite { get; set; }

        [XmlElement(ElementName = "reference")]
        [DataMember]
        public string Reference { get; set; }

        [XmlElement(ElementName = "supplier_reference")]
        [DataMember]
        public string ReferenceFournisseur { get; set; }

        #endregion identifiant

        #region Descrption

        /// <summary>
        /// Dimensions, weight, EAN13, UPC and state stay as raw text, so their number or code
        /// format is not checked here.
        /// </summary>
        [XmlElement(ElementName = "width")]
        [DataMember]
        public string Largeur { get; set; }


        [XmlElement(ElementName = "height")]
        [DataMember]
        public string Hauteur { get; set; }


        [XmlElement(ElementName = "depth")]
        [DataMember]
        public string Profondeur { get; set; }


        [XmlElement(ElementName = "weight")]
        [DataMember]
        public string Poids { get; set; }


        [XmlElement(ElementName = "ean13")]
        [DataMember]
        public string Ean13 { get; set; }


        [XmlElement(ElementName = "upc")]
        [DataMember]
        public string UPC { get; set; }


        [XmlElement(ElementName = "state")]
        [DataMember]
        public string Etat { get; set; }


        /// <summary>
        /// PrixVenteHT reads the price element and PrixAchatHT reads wholesale_price, both as
        /// unparsed strings. This differs from the decimal amounts on orders, which throw on an
        /// empty element.
        /// </summary>
        [XmlElement(ElementName = "price")]
        [DataMember]
        public string PrixVenteHT { get; set; }


        [XmlElement(ElementName = "wholesale_price")]
        [DataMember]
        public string PrixAchatHT { get; set; }


        [XmlElement(ElementName = "date_add")]
        [DataMember]
        public string DateAjout { get; set; }


        [XmlElement(ElementName = "date_upd")]
        [DataMember]
        public string DateMiseAJour { get; set; }

        /// <summary>
        /// This list and the four below map the name/language pattern for meta_description,
        /// meta_title, name, description and description_short. Each language item becomes one
        /// LangagePrestashop entry.
        /// </summary>
        [XmlArray(ElementName = "meta_description")]
        [XmlArrayItem(ElementName = "language")]
        [DataMember]
        public List<LangagePrestashop> ListeMetaDescriptions
        {
            get { return _listeMetaDescriptions; }
            private set { _listeMetaDescriptions = value; }
        }
        private List<LangagePrestashop> _listeMetaDescriptions = new List<LangagePrestashop>();

        [XmlArray(ElementName = "meta_title")]
        [XmlArrayItem(ElementName = "language")]
        [DataMember]
        public List<LangagePrestashop> ListeBalisesTitre
        {
            get { return _listeBalisesTitre; }
            private set { _listeBalisesTitre = value; }
        }
        private List<LangagePrestashop> _listeBalisesTitre = new List<LangagePrestashop>();

        [XmlArray(ElementName = "name")]
        [XmlArrayItem(ElementName = "language")]
        [DataMember]
        public List<LangagePrestashop> ListeNoms
        {
            get { return _listeNoms; }
            private set { _listeNoms = value; }
        }
        private List<LangagePrestashop> _listeNoms = new List<LangagePrestashop>();

        [XmlArray(ElementName = "description")]
        [XmlArrayItem(ElementName = "language")]
        [DataMember]
        public List<LangagePrestashop> ListeDescriptions
        {
            get { return _listeDescriptions; }
            private set { _listeDescriptions = value; }
        }
        private List<LangagePrestashop> _listeDescriptions = new List<LangagePrestashop>();

        [XmlArray(ElementName = "description_short")]
        [XmlArrayItem(ElementName = "language")]
        [DataMember]
        public List<LangagePrestashop> ListeResumes
        {
            get { return _listeResumes; }
            private set { _listeResumes = value; }
        }
        private List<LangagePrestashop> _listeResumes = new List<LangagePrestashop>();

        #endregion Descrption

        #region Association

        /// <summary>
        /// A product's associations can list its combinations, option values, stock rows and taxes.
        /// A list missing from the block stays empty on the XML path.
        /// </summary>
        [XmlElement(ElementName = "associations")]
        [DataMember]
        public AssociationsPrestashop Association { get; set; }

        #endregion Association
    }

    #endregion Classe ProduitPrestashop

    #endregion Produit

    #region Stock produit

    #region Classe StockProduitPrestashop

    /// <summary>
    /// Stock de produit Prestashop
    /// </summary>
    [XmlType]
    [DataContract]
    public class StockProduitPrestashop
    {
        #region identifiant

        /// <summary>
        /// A stock row is keyed by the pair of product id and combination id, read from id_product
        /// and id_product_attribute.
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { get; set; }


        [XmlElement(ElementName = "id_product")]
        [DataMember]
        public string ProduitId { get; set; }


        [XmlElement(ElementName = "id_product_attribute")]
        [DataMember]
        public string DeclinaisonProduitId { get; set; }

        #endregion identifiant

        #region attribut

        /// <summary>
        /// The quantity is kept as text, as on ProduitPrestashop, so it is not parsed here.
        /// </summary>
        [XmlElement(ElementName = "quantity")]
        [DataMember]
        public string Quantite { get; set; }

        #endregion attribut
    }

    #endregion Classe StockProduitPrestashop

    #endregion Stock produit

    #region Taxe

    #region Classe TaxePrestashop

    /// <summary>
    /// Taxe Prestashop
    /// </summary>
    [XmlType(TypeName = "tax")]
    [DataContract]
    public class TaxePrestashop
    {
        #region Identifiant

        /// <summary>
        /// The tax type name lets the root's TauxTVA read taxes/tax items. ListeLibelle gets one
        /// LangagePrestashop per language child of name.
        /// </summary>
        [XmlElement(ElementName = "id")]
        [DataMember]
        public string Id { get; set; }

        [XmlArray(ElementName = "name")]
        [XmlArrayItem(ElementName = "language")]
        [DataMember]
        public List<LangagePrestashop> ListeLibelle
        {
            get { return _listeLibelle; }
            private set { _listeLibelle = value; }
        }
        private List<LangagePrestashop> _listeLibelle = new List<LangagePrestashop>();
        #endregion Identifiant

        #region Descrption

        /// <summary>
        /// rate is parsed as a decimal and kept as sent, for example 20.000 gives 20. An empty rate
        /// element throws during deserialization.
        /// </summary>
        [XmlElement(ElementName = "rate")]
        [DataMember]
        public decimal Taux { get; set; }

        #endregion Descrption
    }

    #endregion Classe TaxePrestashop

    #endregion Taxe

    #region Prestashop

    #region Classe AssociationsPrestashop

    /// <summary>
    /// Associations Prestashop
    /// </summary>
    [XmlType]
    [DataContract]
    public class AssociationsPrestashop
    {
        /// <summary>
        /// Every list here names both its wrapper and its item element. So
        /// &lt;combinations&gt;&lt;combination&gt;…&lt;/combination&gt;&lt;/combinations&gt; inside
        /// associations fills DeclinaisonsProduit, whatever name the item type declares.
        /// </summary>
        [XmlArray(ElementName = "combinations")]
        [XmlArrayItem(ElementName = "combination")]
        [DataMember]
        public List<DeclinaisonProduitPrestashop> DeclinaisonsProduit
        {
            get { return _declinaisonsProduit; }
            private set { _declinaisonsProduit = value; }
        }
        private List<DeclinaisonProduitPrestashop> _declinaisonsProduit = new List<DeclinaisonProduitPrestashop>();


        /// <summary>
        /// Option values appear under product_option_values as product_option_value items, matching
        /// the same pair of names on the root.
        /// </summary>
        [XmlArray(ElementName = "product_option_values")]
        [XmlArrayItem(ElementName = "product_option_value")]
        [DataMember]
        public List<OptionProduitPrestashop> OptionsProduit
        {
            get { return _optionsProduit; }
            private set { _optionsProduit = value; }
        }
        private List<OptionProduitPrestashop> _optionsProduit = new List<OptionProduitPrestashop>();


        /// <summary>
        /// Stock rows under associations use stock_availables/stock_available, like the root's
        /// StocksProduit.
        /// </summary>
        [XmlArray(ElementName = "stock_availables")]
        [XmlArrayItem(ElementName = "stock_available")]
        [DataMember]
        public List<StockProduitPrestashop> StocksProduit
        {
            get { return _stocksProduit; }
            private set { _stocksProduit = value; }
        }
        private List<StockProduitPrestashop> _stocksProduit = new List<StockProduitPrestashop>();


        /// <summary>
        /// The order_rows/order_row items are the lines of one order. Their shape is the same as
        /// the root's order_detail items.
        /// </summary>
        [XmlArray(ElementName = "order_rows")]
        [XmlArrayItem(ElementName = "order_row")]
        [DataMember]
        public List<DetailCommandePrestashop> Details
        {
            get { return _details; }
            private set { _details = value; }
        }
        private List<DetailCommandePrestashop> _details = new List<DetailCommandePrestashop>();


        /// <summary>
        /// Taxes inside associations are named explicitly as taxes/tax, with the same item name the
        /// root gets from TaxePrestashop's type name.
        /// </summary>
        [XmlArray(ElementName = "taxes")]
        [XmlArrayItem(ElementName = "tax")]
        [DataMember]
        public List<TaxePrestashop> Taxes
        {
            get { return _taxes; }
            private set { _taxes = value; }
        }
        private List<TaxePrestashop> _taxes = new List<TaxePrestashop>();


    }

    #endregion Classe AssociationsPrestashop

    #region Classe Prestashop

    /// <summary>
    /// Classe globale des entités prestashop
    /// </summary>
    [XmlRoot(ElementName = "prestashop", Namespace = "", IsNullable = false)]
    [DataContract]
    public class PrestashopBase
    {
        #region Adresse

        /// <summary>
        /// The root must be a prestashop element in no namespace. A list without XmlArrayItem takes
        /// its item name from the item type's XmlType, for example customers/customer, orders/order
        /// and countries/country, while the items of addresses follow AdressePrestashop's own type
        /// name. A response fills only the lists whose elements it contains, and the rest stay
        /// empty.
        /// </summary>
        [XmlArray(ElementName = "addresses")]
        [DataMember]
        public List<AdressePrestashop> Adresses
        {
            get { return _adresses; }
            private set { _adresses = value; }
        }
        private List<AdressePrestashop> _adresses = new List<AdressePrestashop>();

        #endregion Adresse

        #region Clients

        [XmlArray(ElementName = "customers")]
        [DataMember]
        public List<ClientPrestashop> Clients
        {
            get { return _clients; }
            private set { _clients = value; }
        }
        private List<ClientPrestashop> _clients = new List<ClientPrestashop>();

        #endregion Clients

        #region detailCommandes

        /// <summary>
        /// order_details/order_detail items land here, separately from the order_row lines nested
        /// in each order's associations.
        /// </summary>
        [XmlArray(ElementName = "order_details")]
        [XmlArrayItem(ElementName = "order_detail")]
        [DataMember]
        public List<DetailCommandePrestashop> DetailsCommandes
        {
            get { return _detailsCommandes; }
            private set { _detailsCommandes = value; }
        }
        private List<DetailCommandePrestashop> _detailsCommandes = new List<DetailCommandePrestashop>();

        #endregion detailCommandes

        #region Commandes

        [XmlArray(ElementName = "orders")]
        [DataMember]
        public List<CommandePrestashop> Commandes
        {
            get { return _commandes; }
            private set { _commandes = value; }
        }
        private List<CommandePrestashop> _commandes = new List<CommandePrestashop>();

        #endregion Commandes

        #region Declinaison de produit

        /// <summary>
        /// Combinations read at the root use the same wrapper and item names as those nested inside
        /// associations.
        /// </summary>
        [XmlArray(ElementName = "combinations")]
        [XmlArrayItem(ElementName = "combination")]
        [DataMember]
        public List<DeclinaisonProduitPrestashop> DeclinaisonsProduit
        {
            get { return _declinaisonsProduit; }
            private set { _declinaisonsProduit = value; }
        }
        private List<DeclinaisonProduitPrestashop> _declinaisonsProduit = new List<DeclinaisonProduitPrestashop>();

        #endregion Declinaison de produit

        #region Etat de commande

        /// <summary>
        /// Order states are read here with their multilingual names, and can be looked up by the id
        /// from CommandePrestashop.EtatActuel.
        /// </summary>
        [XmlArray(ElementName = "order_states")]
        [DataMember]
        public List<EtatCommandePrestashop> EtatsCommandes
        {
            get { return _etatsCommandes; }
            private set { _etatsCommandes = value; }
        }
        private List<EtatCommandePrestashop> _etatsCommandes = new List<EtatCommandePrestashop>();

        #endregion Etat de commande

        #region Langues

        [XmlArray(ElementName = "languages")]
        [DataMember]
        public List<LanguePrestashop> Langues
        {
            get { return _langues; }
            private set { _langues = value; }
        }
        private List<LanguePrestashop> _langues = new List<LanguePrestashop>();

        #endregion Langues

        #region Option de produit

        [XmlArray(ElementName = "product_option_values")]
        [XmlArrayItem(ElementName = "product_option_value")]
        [DataMember]
        public List<OptionProduitPrestashop> OptionsProduit
        {
            get { return _optionsProduit; }
            private set { _optionsProduit = value; }
        }
        private List<OptionProduitPrestashop> _optionsProduit = new List<OptionProduitPrestashop>();

        #endregion Option de produit

        #region Pays

        [XmlArray(ElementName = "countries")]
        [DataMember]
        public List<PaysPrestashop> Pays
        {
            get { return _pays; }
            private set { _pays = value; }
        }
        private List<PaysPrestashop> _pays = new List<PaysPrestashop>();

        #endregion Pays

        #region Produit

        /// <summary>
        /// A single image element directly under the root fills this property.
        /// </summary>
        [DataMember]
        [XmlElement(ElementName = "image")]
        public ImagePrestashop Image { get; set; }


        /// <summary>
        /// A single-resource response puts product directly under prestashop and fills Produit. A
        /// listing wraps products/product and fills Produits. The two properties never share
        /// entries.
        /// </summary>
        [XmlElement(ElementName = "product")]
        [DataMember]
        public ProduitPrestashop Produit { get; set; }


        [XmlArray(ElementName = "products")]
        [XmlArrayItem(ElementName = "product")]
        [DataMember]
        public List<ProduitPrestashop> Produits
        {
            get { return _produits; }
            private set { _produits = value; }
        }
        private List<ProduitPrestashop> _produits = new List<ProduitPrestashop>();

        #endregion Produit

        #region Stock produit

        /// <summary>
        /// A stock_availables listing fills StocksProduit. A lone stock_available directly under
        /// the root fills StockProduit below.
        /// </summary>
        [XmlArray(ElementName = "stock_availables")]
        [XmlArrayItem(ElementName = "stock_available")]
        [DataMember]
        public List<StockProduitPrestashop> StocksProduit
        {
            get { return _stocksProduit; }
            private set { _stocksProduit = value; }
        }
        private List<StockProduitPrestashop> _stocksProduit = new List<StockProduitPrestashop>();


        [XmlElement(ElementName = "stock_available")]
        [DataMember]
        public StockProduitPrestashop StockProduit { get; set; }

        #endregion Stock produit

        #region TauxTVA

        /// <summary>
        /// Each taxes item is read as a tax element, from TaxePrestashop's type name. Its rate is a
        /// decimal, so a malformed value fails the whole document.
        /// </summary>
        [XmlArray(ElementName = "taxes")]
        [DataMember]
        public List<TaxePrestashop> TauxTVA
        {
            get { return _tauxTVA; }
            private set { _tauxTVA = value; }
        }
        private List<TaxePrestashop> _tauxTVA = new List<TaxePrestashop>();

        #endregion TauxTVA
    }

    #endregion Classe Prestashop

    #endregion Prestashop
}
