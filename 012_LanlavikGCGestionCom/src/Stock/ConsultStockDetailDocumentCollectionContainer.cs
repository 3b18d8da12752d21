using System.Runtime.Serialization;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Conteneur d'une collection de documents de la consultation de stock
    /// </summary>
    [DataContract(Namespace = "")]
    public class ConsultStockDetailDocumentCollectionContainer
    {
        /// <summary>
        /// Wraps the collection so it travels as a member of a data contract. Deserialization skips
        /// this initializer and fills Items through the private setter.
        /// </summary>
        private ConsultStockDetailDocumentCollection _items = new ConsultStockDetailDocumentCollection();

        /// <summary>
        /// Documents contenus
        /// </summary>
        [DataMember]
        public ConsultStockDetailDocumentCollection Items
        {
            get { return this._items; }
            private set { this._items = value; }
        }
    }
}
