namespace Lanlavik.GC.Common
{
	using System;
	using System.ServiceModel;
	using System.Xml.Serialization;

	/// <summary>
	/// Conteneur d'un ensemble de quantités.
	/// </summary>
	public class QuantiteCollectionContainer
	{
		/// <summary>
		/// Starts empty so Items is never null unless assigned. Without a DataContract this class
		/// is serialized only through XmlSerializer, with Items written as an XML array.
		/// </summary>
		private QuantiteCollection _items = new QuantiteCollection();
        
		/// <summary>
        /// Liste des quantités
        /// </summary>
        [XmlArray()]
        public QuantiteCollection Items
        {
            get { return _items; }
            set { _items = value; }
        }
	}
}
