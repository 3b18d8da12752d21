using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe de container dédié aux lots.
    /// </summary>
    [DataContract(Namespace = "")]
    public class LotCollectionContainer 
    {
        /// <summary>
        /// Liste des lots
        /// </summary>
        [DataMember]
        public LotCollection Items
        {
            get
            {
                return _items;
            }
            private set
            {
                this._items = value;
            }
        }
        /// <summary>
        /// The initializer only applies to instances built in code. A deserialized container gets
        /// Items from the payload through the private setter.
        /// </summary>
        private LotCollection _items = new LotCollection();
    }
}
