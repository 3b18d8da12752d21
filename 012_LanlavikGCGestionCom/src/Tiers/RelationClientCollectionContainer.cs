/*
 * Wraps a list of RelationClient objects so XML serialization writes them as one array element
 * named Items.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    public class RelationClientCollectionContainer
    {
		[System.Xml.Serialization.XmlArray()]
		public System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.RelationClient> Items
        {
			get
			{
				return _items;
			}
			set
			{
				_items = value;
			}
		}

		/// <summary>
		/// Starts empty so reading Items needs no null check, unless the setter later assigns null.
		/// </summary>
		private System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.RelationClient> _items = new 
			System.Collections.Generic.List<Lanlavik.GC.GestionCom.Tiers.RelationClient>();
    }
}
