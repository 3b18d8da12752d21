using System.Runtime.Serialization;
using IW.SvcDc;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Classe de type Container pour la transmission des collections de CompoCodeElement
	/// </summary>
	[DataContract(Namespace = "")]
	public class CompoCodeCollectionContainer
	{
		#region Attributes

		/// <summary>
		/// liste des élements de composition
		/// </summary>
		private System.Collections.Generic.List<CompoCodeElement> _items = new System.Collections.Generic.List<CompoCodeElement>();
        /// <summary>
        /// Items stays null when a received message omits it.
        /// </summary>
        [DataMember]
		public System.Collections.Generic.List<CompoCodeElement> Items
	    {
            get{return _items;}
	        // Needed so the serializer can assign the list, since deserialization skips the field
	        // initializer.
	        private set{_items = value;}
	    }
        #endregion
	}
}
