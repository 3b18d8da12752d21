using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Entité UI de l'impression simplifiée du stock : le type d'édition, le type d'articles, les filtres, options
    /// et tris de l'impression et les articles choisis.
    /// </summary>
    [DataContract]
    public class ImpressionSimplifieeStockUI
    {
        [DataMember]
        public StockCst.TypeEditionSimplifieeStockEnum TypeEditionSimplifiee { get; set; }

        [DataMember]
        public StockCst.TypeArticleEditionSimplifieeStockEnum TypeArticle { get; set; }

        [DataMember]
        public ImpressionStockCritereFiltre ImpressionFiltres { get; set; }

        [DataMember]
        public ImpressionStockOptions ImpressionOptions { get; set; }

        [DataMember]
        public ImpressionStockCritereTri ImpressionTris { get; set; }

        [DataMember]
        public List<EntityKey> ProduitsKey { get; set; }
    }
}
