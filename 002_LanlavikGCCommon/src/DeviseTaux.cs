/*
 * Data contracts for exchange rates: each DeviseTaux pairs a start currency and an arrival
 * currency with a double rate. The container wraps the list type for XML serialization and starts
 * with an empty list, so Items is null only if it is explicitly set to null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Lanlavik.GC.Common
{
    // Représente un taux de change entre deux devises
    [DataContract]
    public class DeviseTaux
    {
        [DataMember, XmlElement]
        public string DeviseDepart { get; set; }

        [DataMember, XmlElement]
        public string DeviseArrivee { get; set; }

        [DataMember, XmlElement]
        public double Taux { get; set; }
    }

    [CollectionDataContract(Namespace = "")]
    public class DeviseTauxCollection : List<DeviseTaux>
    {
    }

    public class DeviseTauxCollectionContainer
    {
        [XmlArray]
        public DeviseTauxCollection Items
        {
            get { return _items; }
            set { _items = value; }
        }

        private DeviseTauxCollection _items = new DeviseTauxCollection();
    }
}
