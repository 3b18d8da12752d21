using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Collection de lignes de consigne
    /// </summary>
    [DataContract(Namespace = "")]
	public class DocDetailConsigneInteropCollectionContainer
	{
		/// <summary>
		/// Created up front for code-built instances. Deserialization assigns the list through the
		/// private setter.
		/// </summary>
		private DocDetailConsigneInteropCollection _items = new DocDetailConsigneInteropCollection();

        /// <summary>
		/// Collection
		/// </summary>
		[DataMember]
		public DocDetailConsigneInteropCollection Items
		{
			get { return _items; }
			// Private so that callers fill the existing list rather than replace it.
			private set { _items = value; }
		}
	}
}
