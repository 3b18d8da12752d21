/*
 * Wraps a list of DictionnaireContainer so XML serialization emits it as one array element named
 * Items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Conteneur sérialisable de dictionnaires
    /// </summary>
    public class DictionnaireCollectionContainer
    {
        [XmlArray]
        public List<DictionnaireContainer> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// Starts empty, so a new instance serializes with no null list.
        /// </summary>
        private List<DictionnaireContainer> _items = new List<DictionnaireContainer>();
    }
}
