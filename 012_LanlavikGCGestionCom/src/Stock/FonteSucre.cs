/*
 * Holds one serialisable FonteSucre header implementing IEnteteMvt. It references an origin and a
 * destination container in a depot, and records VolumeFonteKgSucre and VolumeVinUtilise as
 * decimals. It names a liqueur product with its TypeLiqueur and PrixRevientLiqueurObtenu. Its
 * Details list carries the FonteSucreDetail lines, while MvtStockId and MvtComptaMatId link it to
 * movement records. Bloque and AnneeBlocage hold a flag and a year kept as a string.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Fonte sucre
	/// </summary>
	[DataContract]
	public class FonteSucre : IEnteteMvt
	{
		/// <summary>
		/// Origine de visa la saisie
		/// </summary>
		[DataMember]
		public ERPApplicationEnum AppliOrigineSaisie
		{
			get;
			set;
		}

		[DataMember]
		public string AnneeBlocage
		{
			get;
			set;
		}

		[DataMember]
		public bool Bloque
		{
			get;
			set;
		}

		[DataMember]
		public string Commentaire
		{
			get;
			set;
		}

		[DataMember]
		public Guid ContenantDestinationId
		{
			get;
			set;
		}

		[DataMember]
		public Guid ContenantOrigineId
		{
			get;
			set;
		}

		[DataMember]
		public Guid DepotId
		{
			get;
			set;
		}

		[DataMember]
		public DateTime Dt
		{
			get;
			set;
		}

		[DataMember]
		public DateTime DtSysteme
		{
			get;
			set;
		}

		[Key]
		[DataMember]
		public Guid Id
		{
			get;
			set;
		}

		/// <summary>
		/// A plain Guid, unlike the nullable one on Degorgement, so an unset value reads
		/// Guid.Empty.
		/// </summary>
		[DataMember]
		public Guid MvtComptaMatId
		{
			get;
			set;
		}

		[DataMember]
		public Guid MvtStockId
		{
			get;
			set;
		}

		[DataMember]
		public int NrPiece
		{
			get;
			set;
		}

		[DataMember]
		public decimal VolumeFonteKgSucre
		{
			get;
			set;
		}

		[DataMember]
		public Guid SocieteId
		{
			get;
			set;
		}

		/// <summary>
		/// Produit pour détails du produit vin
		/// </summary>
		[DataMember]
		public StockProduit Produit{ get; set; }

		[DataMember]
		public Nullable<double> PMPAProduitUtilise
		{
			get; set;
		}

		[DataMember]
		public Guid ProduitLiqueurId
		{
			get; set;
		}

		/// <summary>
		/// A nullable double like PMPAProduitUtilise, while both volume fields are decimal.
		/// </summary>
		[DataMember]
		public Nullable<double> PrixRevientLiqueurObtenu
		{
			get; set;
		}

		[DataMember]
		public decimal VolumeVinUtilise
		{
			get; set;
		}

    /// <summary>
    /// Typed by ParametreCst.ProduitDerive from the imported ComptaMat parameter namespace.
    /// </summary>
    [DataMember]
    public ParametreCst.ProduitDerive TypeLiqueur { get; set; }

    /// <summary>
    /// Starts empty; the private setter lets the data-contract serializer assign the list.
    /// </summary>
    private List<FonteSucreDetail> _details = new List<FonteSucreDetail>();
		[DataMember]
		public List<FonteSucreDetail> Details
		{
			get
			{
				return _details;
			}
			private set
			{
				_details = value;
			}
		}
	}
}
