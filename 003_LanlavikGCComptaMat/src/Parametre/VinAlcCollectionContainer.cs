/*
 * Wraps a VinAlcCollection in an Items member so the list is serialized inside a container object.
 * Callers fill it through the getter.
 */
namespace Lanlavik.GC.ComptaMat.Parametre
{
    using System.Runtime.Serialization;

    [DataContract(Namespace = "")]
    public class VinAlcCollectionContainer
    {
        private VinAlcCollection _items = new VinAlcCollection();
        [DataMember]
        public VinAlcCollection Items
        {
            get { return _items; }
            private set { _items = value; }
        }
    }
}
