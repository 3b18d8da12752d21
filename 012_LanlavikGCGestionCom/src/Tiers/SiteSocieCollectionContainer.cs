/*
 * Wraps a list of SiteSocie objects for DataContractSerializer; the empty namespace keeps the
 * element names unqualified.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Représente une collection d'objets de type SiteSocie
    /// </summary>
    [DataContractAttribute(Namespace = "")]
    public class SiteSocieCollectionContainer
    {
        [DataMemberAttribute()]
        public List<SiteSocie> Items
        {
            get
            {
                return _items;
            }
            set
            {
                _items = value;
            }
        }
        /// <summary>
        /// DataContractSerializer skips field initializers, so after deserialization the list is
        /// whatever the setter received.
        /// </summary>
        private List<SiteSocie> _items = new List<SiteSocie>();
    }
}
