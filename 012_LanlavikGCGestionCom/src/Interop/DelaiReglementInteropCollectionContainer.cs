using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Interop
{
    /// <summary>
    /// Collection de délais de règlements
    /// </summary>
    [DataContract(Namespace = "")]
	public class DelaiReglementInteropCollectionContainer
	{
		/// <summary>
		/// The initializer covers instances built in code. Under DataContractSerializer the list
		/// comes from the private setter instead.
		/// </summary>
		private DelaiReglementInteropCollection _items = new DelaiReglementInteropCollection();

        /// <summary>
        /// Collection des délais de règlements
        /// </summary>
        [DataMember]
		public DelaiReglementInteropCollection Items
		{
			get { return _items; }
			// Private so that only the serializer replaces the list. Callers modify Items in
			// place.
			private set { _items = value; }
		}
	}
}
