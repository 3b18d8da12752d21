using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Degorgement: Destination
	/// </summary>
	[DataContract]
	public class DegorgementDestination
	{
		/// <summary>
		/// Has no [Key] of its own; it is identified through its parent disgorging.
		/// </summary>
		[DataMember]
		public Guid DegorgementId
		{
			get; set;
		}
	
		[DataMember]
		public int NbBouteilles
		{
			get; set;
		}

		[DataMember]
		public Guid DepotId
		{
			get; set;
		}

		[DataMember]
		public Nullable<Guid> EmplacementId
		{
			get; set;
		}

		/// <summary>
		/// Produit pour détails du produit vin
		/// </summary>
		[DataMember]
		public StockProduit Produit { get; set; }

		/// <summary>
		/// Same rule as the other lists: this initialiser is skipped on deserialisation, so a
		/// missing member arrives as null.
		/// </summary>
		private List<DegorgementFourniture> _listeDegorgementFourniture = new List<DegorgementFourniture>();
		[DataMember]
		public List<DegorgementFourniture> ListeDegorgementFourniture
		{
			get
			{
				return _listeDegorgementFourniture;
			}
			private set
			{
				_listeDegorgementFourniture = value;
			}
		}

		/// <summary>
		/// Null when no nomenclature applies.
		/// </summary>
		[DataMember]
		public Nullable<Guid> NomenclatureId { get; set; }

		/// <summary>
		/// Id de Client (celui de la destination) généré pour le cas où la destination est un produit vin
		/// </summary>
		[DataMember]
		public Nullable<Guid> ClientId { get; set; }

		/// <summary>
		/// Nullable, so "not computed" differs from a cost price of zero.
		/// </summary>
		[DataMember]
		public Nullable<decimal> PrixRevientArticleFabrique { get; set; }
	}
}
