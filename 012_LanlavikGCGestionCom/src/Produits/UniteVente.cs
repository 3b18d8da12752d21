/*
 * Defines the sales unit, keyed by Code, plus a collection and a container for lists of them in
 * the empty namespace. The members of UniteVente carry both [XmlElement] and [DataMember], so
 * XmlSerializer and the data-contract serializer both write them as elements.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;


namespace Lanlavik.GC.GestionCom.Produits
{
    [CollectionDataContract(Namespace = "")]
    public class UniteVenteCollection : List<Lanlavik.GC.GestionCom.Produits.UniteVente>
    {
    }

    [DataContract(Namespace = "")]
    public class UniteVenteCollectionContainer
    {
        [DataMember]
        public UniteVenteCollection Items
        {
            get { return _items; }
            // The setter is private, so callers add to Items rather than replace it.
            private set { _items = value; }
        }
        
        /// <summary>
        /// A new container starts with an empty list, not null.
        /// </summary>
        private UniteVenteCollection _items = new UniteVenteCollection();
    }

    [DataContract(Namespace = "")]    
    public class UniteVente 
    {
        [XmlElement]
        [Key]
        [DataMember]
        public string Code { get; set; }

        [XmlElement]
        [DataMember]
        public string Libelle { get; set; }

        [XmlElement]
        [DataMember]
        public string TypeUnite { get; set; }
    }
}
