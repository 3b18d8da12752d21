using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Collection de documents de la consultation de stock
    /// </summary>
    [CollectionDataContract(Namespace = "")]
    public class ConsultStockDetailDocumentCollection : List<ConsultStockDetailDocument>
    {
    }
}
