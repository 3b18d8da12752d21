/*
 * Wraps a list of ClientListe in one class so XmlSerializer writes it as a single array element;
 * the list starts empty rather than null.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Entities.Tiers;
using Lanlavik.Gamme.Entities.Business;
using Lanlavik.ServiceSilverlightPerdirection;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class ClientCollectionContainer
    {
        /// <summary>
        /// Liste des clients.
        /// </summary>
        [XmlArray]
        public List<ClientListe> Items
        {
            get { return _items; }
            // The setter stores whatever it is given, null included.
            set { _items = value; }
        }
        private List<ClientListe> _items = new List<ClientListe>();
    }
}
