/*
 * Wraps a list of ProduitVendu so XmlSerializer writes the items as one array element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Entities.Tiers;
using Lanlavik.Gamme.Entities.Business;
using Lanlavik.ServiceSilverlightPerdirection;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// The getter and setter pass the list reference through unchanged, so a caller's edits to the
    /// list show up in the container.
    /// </summary>
    public class ProduitVenduCollectionContainer
    {
        /// <summary>
        /// Liste des produits vendus.
        /// </summary>
        [DataMember]
        [XmlArray]
        public List<ProduitVendu> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// Starts empty so a new instance can take Add calls without first assigning a list.
        /// </summary>
        private List<ProduitVendu> _items = new List<ProduitVendu>();
    }
}
