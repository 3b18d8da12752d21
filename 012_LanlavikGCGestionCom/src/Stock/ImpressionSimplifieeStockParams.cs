/*
 * Holds the product, company and depot Guid lists that select what a simplified stock print
 * covers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Stock
{
    [DataContract]
    public class ImpressionSimplifieeStockParams
    {
        /// <summary>
        /// The setters are public, so a caller may replace a whole list.
        /// </summary>
        [DataMember]
        public List<Guid> Produits
        {
            get { return _produits; }
            set { _produits = value; }
        }

        [DataMember]
        public List<Guid> Societes
        {
            get { return _societes; }
            set { _societes = value; }
        }

        [DataMember]
        public List<Guid> Depots
        {
            get { return _depots; }
            set { _depots = value; }
        }

        /// <summary>
        /// All three lists start empty on a new instance, so an unfilled selection is an empty list
        /// rather than null.
        /// </summary>
        private List<Guid> _produits = new List<Guid>();
        private List<Guid> _societes = new List<Guid>();
        private List<Guid> _depots = new List<Guid>(); 
    }
}
