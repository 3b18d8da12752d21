/*
 * Holds a list of FicheInfoClientCAHTInterop items that XmlSerializer writes and reads as an XML
 * array named Items.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    public class FicheInfoClientCAHTInteropCollectionContainer
    {
        [XmlArray]
        public List<FicheInfoClientCAHTInterop> Items {
            get
            {
                return _items;
            }
            private set
            {
                _items = value;
            }
        }
        /// <summary>
        /// The list starts out empty rather than null. With a private setter, XmlSerializer fills
        /// this existing list through the getter when reading.
        /// </summary>
        private List<FicheInfoClientCAHTInterop> _items = new List<FicheInfoClientCAHTInterop>();
    }
}
