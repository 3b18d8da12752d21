/*
 * Holds the selection values used to load base products, as a serializable data contract: five
 * lists of Guid identifiers, nine lists of strings named ListeCar1 to ListeCar9, and two single
 * strings, CodeArticle and LibelleArticle. The lists up to ListeCar4 are backed by fields that
 * start empty and whose setters are private, so callers fill them with Add. ListeCar5 to ListeCar9
 * are plain auto-properties that start null and are assigned whole.
 */
#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Produits
{
	[System.Runtime.Serialization.DataContract()]
	public class ProduitBaseChargementFilter
	{
		/// <summary>
		/// Each backed list property keeps its setter private. The data-contract serializer can
		/// still call it, so a deserialized instance gets the list from the payload, while other
		/// code only reaches the existing list through the getter.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<System.Guid> ListeFamilleId
		{
			get { return _listeFamilleId; }
			private set { _listeFamilleId = value; }
		}
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<System.Guid> ListeCondiProduitId
		{
			get { return _listeCondiProduitId; }
			private set { _listeCondiProduitId = value; }
		}
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<System.Guid> ListeMillesimeId
		{
			get { return _listeMillesimeId; }
			private set { _listeMillesimeId = value; }
		}
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<System.Guid> ListeCuveeId
		{
			get { return _listeCuveeId; }
			private set { _listeCuveeId = value; }
		}
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<System.Guid> ListeEmballageId
		{
			get { return _listeEmballageId; }
			private set { _listeEmballageId = value; }
		}
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<string> ListeCar1
		{
			get { return _listeCar1; }
			private set { _listeCar1 = value; }
		}
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<string> ListeCar2
		{
			get { return _listeCar2; }
			private set { _listeCar2 = value; }
		}
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<string> ListeCar3
		{
			get { return _listeCar3; }
			private set { _listeCar3 = value; }
		}
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<string> ListeCar4
		{
			get { return _listeCar4; }
			private set { _listeCar4 = value; }
		}
		/// <summary>
		/// Unlike ListeCar1 to ListeCar4, this list has a public setter and no initializer. It is
		/// null until assigned, so any code reading it must allow for that.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<string> ListeCar5 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<string> ListeCar6 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<string> ListeCar7 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<string> ListeCar8 { get; set; }
		[System.Runtime.Serialization.DataMember()]
		public System.Collections.Generic.List<string> ListeCar9 { get; set; }

		/// <summary>
		/// Single string values, null unless set; only one code and one label travel per instance.
		/// </summary>
		[System.Runtime.Serialization.DataMember()]
		public string CodeArticle { get; set; }

		[System.Runtime.Serialization.DataMember()]
		public string LibelleArticle { get; set; }

		/// <summary>
		/// The initializers give each new instance empty lists. The data-contract serializer does
		/// not run them when it deserializes, so a list left out of the payload comes back null
		/// rather than empty.
		/// </summary>
		private System.Collections.Generic.List<System.Guid> _listeFamilleId = new System.Collections.Generic.List<System.Guid>();
		private System.Collections.Generic.List<System.Guid> _listeCondiProduitId = new System.Collections.Generic.List<System.Guid>();
		private System.Collections.Generic.List<System.Guid> _listeMillesimeId = new System.Collections.Generic.List<System.Guid>();
		private System.Collections.Generic.List<System.Guid> _listeCuveeId = new System.Collections.Generic.List<System.Guid>();
		private System.Collections.Generic.List<System.Guid> _listeEmballageId = new System.Collections.Generic.List<System.Guid>();
		private System.Collections.Generic.List<string> _listeCar1 = new System.Collections.Generic.List<string>();
		private System.Collections.Generic.List<string> _listeCar2 = new System.Collections.Generic.List<string>();
		private System.Collections.Generic.List<string> _listeCar3 = new System.Collections.Generic.List<string>();
		private System.Collections.Generic.List<string> _listeCar4 = new System.Collections.Generic.List<string>();
	}
}

#pragma warning restore 1591
