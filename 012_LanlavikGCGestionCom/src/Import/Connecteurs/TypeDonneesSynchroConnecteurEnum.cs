using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Les différentes données qui peuvent être envoyées par le connecteur.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeDonneesSynchroConnecteur")]
    public enum TypeDonneesSynchroConnecteurEnum
    {
        /// <summary>
        /// Pour les documents (BL, FA, DV, etc...).
        /// </summary>
        [EnumMember]
        [EnumValueDescription("DOC", "DOC")]
        Document,

        /// <summary>
        /// Pour les clients.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("CLI", "CLI")]
        Client,

        /// <summary>
        /// Pour les fournisseurs.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("FOUR", "FOUR")]
        Fournisseur,

        /// <summary>
        /// Pour les articles.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ARTIC", "ARTIC")]
        Article,

        // named by callers (PrestashopWebServiceHelper: shop orders and products): other names of the members above (same value)
        Ventes = Document,
        Produits = Article,
        // named by the connector's product correspondences: the products (same value)
        Articles = Article,
        // named by callers (KarnottUIRules: Karnott's equipments and clusters): the products and the customers (same values)
        Produit = Article,
        Tiers = Client,
        // named by the connector's sending summary: the customers (same value)
        Clients = Client,
        // named by the connector's reception summary: the suppliers (same value), and the received documents, whose reports
        // it drops when the volume is refused (the documents, same value)
        Fournisseurs = Fournisseur,
        Reception = Document,
    }
}
