/*
 * Holds one serialisable Degorgement header, which implements IEnteteMvt like the other headers in
 * this folder. It groups three single sub-objects, DegorgementBVDLies, DegorgementRetourDoseuse
 * and DegorgementDestination, each carrying a DegorgementId that points back to this header. It
 * also holds a list of DegorgementLiqueurMCRDetail lines.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Data;
using System.Xml.Serialization;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Stock
{
	/// <summary>
	/// Degorgement
	/// </summary>
	[DataContract]
	public class Degorgement : IEnteteMvt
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

		[Key]
		[DataMember]
		public Guid Id
		{
			get;
			set;
		}

		/// <summary>
		/// This Id is nullable, so a header can exist without one. MvtStockId below is a plain Guid
		/// and reads Guid.Empty when unset.
		/// </summary>
		[DataMember]
		public Nullable<Guid> MvtComptaMatId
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

		[DataMember]
		public Guid DepotId
		{
			get;
			set;
		}

		[DataMember]
		public Nullable<Guid> EmplacementId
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
		public Nullable<Guid> CuveId
		{
			get;
			set;
		}

		[DataMember]
		public int NbBouteilles
		{
			get;
			set;
		}

		[DataMember]
		public decimal Dose
		{
			get;
			set;
		}

		[DataMember]
		public decimal VolumePerte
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

		/// <summary>
		/// The three sub-objects have no initialiser, so each stays null until it is assigned or
		/// deserialised.
		/// </summary>
		[DataMember]
		public DegorgementBVDLies DegorgementBVDLies
		{
			get;
			set;
		}

		[DataMember]
		public DegorgementRetourDoseuse DegorgementRetourDoseuse
		{
			get;
			set;
		}

		[DataMember]
		public DegorgementDestination DegorgementDestination
		{
			get;
			set;
		}

		/// <summary>
		/// The list starts empty. The private setter lets the data-contract serializer assign it,
		/// while other code can only change the existing list.
		/// </summary>
		private List<DegorgementLiqueurMCRDetail> _listeDegorgementLiqueurMCRDetail = new List<DegorgementLiqueurMCRDetail>();
		[DataMember]
		public List<DegorgementLiqueurMCRDetail> ListeDegorgementLiqueurMCRDetail
		{
			get
			{
				return _listeDegorgementLiqueurMCRDetail;
			}
			private set
			{
				_listeDegorgementLiqueurMCRDetail = value;
			}
		}

		[DataMember]
		public StockProduit Produit
		{
			get; set;
		}

		[DataMember]
		public Nullable<double> PMPAProduitUtilise
		{
			get; set;
		}
	}
}
