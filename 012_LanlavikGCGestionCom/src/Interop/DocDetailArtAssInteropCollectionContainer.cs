using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Collection des articles associés 
    /// </summary>
    [DataContract(Namespace = "")]
    public class DocDetailArtAssInteropCollectionContainer
	{
		/// <summary>
		/// Under DataContractSerializer this initializer is skipped; Items is assigned through the
		/// private setter.
		/// </summary>
		private DocDetailArtAssInteropCollection _items = new DocDetailArtAssInteropCollection();

        /// <summary>
        /// Collection d'articles associés
        /// </summary>
        [DataMember]
		public DocDetailArtAssInteropCollection Items
		{
			get { return _items; }
			// Private setter reserved for deserialization; other code adds to the existing list.
			private set { _items = value; }
		}
	}
}
