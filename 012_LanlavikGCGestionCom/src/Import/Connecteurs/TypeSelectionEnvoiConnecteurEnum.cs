using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Lists how the items to send through a connector are chosen; the stored codes are the second
    /// description argument.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeSelectionEnvoiConnecteur")]
    public enum TypeSelectionEnvoiConnecteurEnum
    {
        [EnumMember]
        [EnumValueDescription("AUCUN", "AUCUN")]
        Aucun,
        [EnumMember]
        [EnumValueDescription("TOUS", "TOUS")]
        Tous,
        [EnumMember]
        [EnumValueDescription("FILTR", "FILTR")]
        Filtre,
        [EnumMember]
        [EnumValueDescription("EXPOR", "EXPOR")]
        Export,
        // Named by the connector rules (part 013); no file shows its code.
        [EnumMember] [EnumValueDescription("Selection", "Selection")] Selection,
        // named by callers; no file shows its code
        [EnumMember] [EnumValueDescription("Liste", "Liste")] Liste,
        // named by callers; no file shows its code (the connector service selects one product's mappings through the list of products)
        [EnumMember] ProduitSelectionExcelude = Selection,
        // named by callers; no file shows its code (the product-mapping filter, chosen by a filter code)
        [EnumMember] [EnumValueDescription("SelectionFiltreCode", "SelectionFiltreCode")] SelectionFiltreCode = Liste + 1,
        // named by the connector settings screen: no articles/customers, or all those the filter keeps (the filter is editable then)
        [EnumMember] AucunArticle = Aucun,
        // named by the connector's product correspondences: the commercial list, and the works filter chosen by its code (same values)
        [EnumMember] ListeCommerciale = Liste,
        [EnumMember] Travaux = SelectionFiltreCode,
        [EnumMember] AucunClient = Aucun,
        // named by the connector's sending summary: the products chosen by hand (Selection) and every active customer (Tous)
        [EnumMember] SelectionManuelle = Selection,
        [EnumMember] ClientsActifs = Tous,
        [EnumMember] ToutArticlesSaufSelection = Filtre,
        [EnumMember] ToutClientsSaufSelection = Filtre,
        // named by the connector settings screen: every article sent
        [EnumMember] TousArticles = Tous
    }
}
