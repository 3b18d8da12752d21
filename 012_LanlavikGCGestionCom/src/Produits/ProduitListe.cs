/*
 * Data contracts for listing products. ProduitListeFilter carries the search criteria,
 * ProduitListe is one result row, and ProduitInfosListe holds that row's StockDisponible, CondiId,
 * MillesimeId, CuveeId, EtatFiscalId and UniteStockId. ProduitListe exposes five of those values
 * as its own properties by forwarding to its ProduitInfosListe, so they read as null and ignore
 * writes until that object is assigned. ProduitListeRequeteCache caches result rows.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ServiceModel;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Produits
{
	/// <summary>
	/// Nine optional characteristic values, Carac1 to Carac9, grouped so the filter can carry them
	/// as the single member ProduitCaracFilter.
	/// </summary>
	[DataContract]
	public class ProduitListeCaracFilter
	{
		[DataMember]
		public string Carac1 { get; set; }
		[DataMember]
		public string Carac2 { get; set; }
		[DataMember]
		public string Carac3 { get; set; }
		[DataMember]
		public string Carac4 { get; set; }
		[DataMember]
		public string Carac5 { get; set; }
		[DataMember]
		public string Carac6 { get; set; }
		[DataMember]
		public string Carac7 { get; set; }
		[DataMember]
		public string Carac8 { get; set; }
		[DataMember]
		public string Carac9 { get; set; }
	}

	[DataContract]
	public class ProduitInfosListe
	{
		[DataMember]
		public double StockDisponible { get; set; }

		[DataMember]
		public Guid? CondiId { get; set; }

		/// <summary>
		/// MillesimeId, CuveeId, EtatFiscalId and UniteStockId carry [Key] here, while
		/// StockDisponible and CondiId do not; ProduitListe does mark its forwarding CondiId as a
		/// key.
		/// </summary>
		[DataMember]
		[Key]
		public Guid? MillesimeId { get; set; }

		[DataMember]
		[Key]
		public Guid? CuveeId { get; set; }

		[DataMember]
		[Key]
		public string EtatFiscalId { get; set; }

		[DataMember]
		[Key]
		public string UniteStockId { get; set; }
	}

	[DataContract]
	public class ProduitListe
	{
		[DataMember]
		[Key]
		public Guid Id { get; set; }

		[DataMember]
		public string Code { get; set; }

		[DataMember]
		public string LibCourt { get; set; }

		[DataMember]
		public string TypeProduitId { get; set; }

		[DataMember]
		public ProduitInfosListe ProduitInfosListe { get; set; }

		/// <summary>
		/// Each forwarding property follows the same rule. The getter returns null when
		/// ProduitInfosListe is null, and the setter does nothing in that case. Assign
		/// ProduitInfosListe first: setting CondiId on a new row and then assigning an empty
		/// ProduitInfosListe leaves CondiId null.
		/// </summary>
		[DataMember]
		[Key]
		public Guid? CondiId
		{
			get
			{
				if (ProduitInfosListe == null)
					return null;
				return ProduitInfosListe.CondiId;
			}
			set
			{
				if (ProduitInfosListe != null)
					ProduitInfosListe.CondiId = value;
			}
		}

		[DataMember]
		[Key]
		public Guid? MillesimeId
		{
			get
			{
				if (ProduitInfosListe == null)
					return null;
				return ProduitInfosListe.MillesimeId;
			}
			set
			{
				if (ProduitInfosListe != null)
					ProduitInfosListe.MillesimeId = value;
			}
		}

		[DataMember]
		[Key]
		public Guid? CuveeId
		{
			get
			{
				if (ProduitInfosListe == null) return null;
				return ProduitInfosListe.CuveeId;
			}
			set
			{
				if (ProduitInfosListe != null)
					ProduitInfosListe.CuveeId = value;
			}
		}
		/// <summary>
		/// Exposed as EtatFiscalLogeId, but it reads and writes ProduitInfosListe.EtatFiscalId.
		/// </summary>
		[DataMember]
		[Key]
		public string EtatFiscalLogeId
		{
			get
			{
				if (ProduitInfosListe == null) return null;
				return ProduitInfosListe.EtatFiscalId;
			}
			set
			{
				if (ProduitInfosListe != null)
					ProduitInfosListe.EtatFiscalId = value;
			}
		}
		[DataMember]
		[Key]
		public string UniteStockId
		{
			get
			{
				if (ProduitInfosListe == null) return null;
				return ProduitInfosListe.UniteStockId;
			}
			set
			{
				if (ProduitInfosListe != null)
					ProduitInfosListe.UniteStockId = value;
			}
		}
	}

	/// <summary>
	/// Nullable criteria let a caller leave a value unset, distinct from zero or an empty Guid. The
	/// characteristics are nested in ProduitListeCaracFilter.
	/// </summary>
	[DataContract]
	public class ProduitListeFilter
	{
		[DataMember]
		public Guid? DepotId { get; set; }

		[DataMember]
		public Guid? SocieteId { get; set; }

		[DataMember]
		public string Code { get; set; }

		[DataMember]
		public string CodeCourt { get; set; }

		[DataMember]
		public string LibCourt { get; set; }

		[DataMember]
		public Guid? ConditionnementId { get; set; }

		[DataMember]
		public Guid? MillesimeId { get; set; }

		[DataMember]
		public double? StockDispo { get; set; }

		[DataMember]
		public ProduitListeCst.TypeProduitListeEnum TypeProduitListe { get; set; }

		[DataMember]
		public Guid? VinAlcIdCompatible { get; set; }

		[DataMember]
		public string CouleurId { get; set; }

		[DataMember]
		public string CategPdtImposableId { get; set; }

		[DataMember]
		public int? INAOAppellationId { get; set; }

		[DataMember]
		public Guid? FamPdtId { get; set; }

		[DataMember]
		public bool AfficherProduitsNonGereStock { get; set; }

		[DataMember]
		public Guid? CuveeId { get; set; }

		[DataMember]
		public bool AfficherLesNonVisibles { get; set; }

		[DataMember]
		public string EtatFiscalId { get; set; }

		[DataMember]
		public ProduitListeCaracFilter ProduitCaracFilter { get; set; }

		[DataMember]
		public ProduitListeCst.FiltreFamille FiltreFamille { get; set; }

		[DataMember]
		public ProduitListeCst.FiltreTypeConditionnement FiltreTypeConditionnement { get; set; }

		[DataMember]
		public ProduitListeCst.FiltreConditionnementVrac FiltreConditionnementVrac { get; set; }

		[DataMember]
		public string QualiteAlcId { get; set; }

		[DataMember]
		public List<string> ListeLibelleFiscal { get; set; }

		[DataMember]
		public bool AfficherProduitsDispoTPV { get; set; }

		[DataMember]
		public bool AfficherProduitsCuve { get; set; }

		[DataMember]
		public bool GestionStockLot { get; set; }

		[DataMember]
		public bool IndicationLotObligatoire { get; set; }

		[DataMember]
		public double? VolumeConditionnement { get; set; }

		[DataMember]
		public Guid? VinAlcId { get; set; }

		[DataMember]
		public bool AfficherFamilleVCI { get; set; }

		[DataMember]
		public ProduitListeCst.ContenantLogeVrac? ContenantLogeVrac { get; set; }

		/// <summary>
		/// This delegate is the only member without [DataMember], so the data contract serializer
		/// skips it and it exists only in the process that set it.
		/// </summary>
		public Func<ProduitListe, bool> TrierProduitListePredicate { get; set; }

		[DataMember]
		public bool AfficherProduitsOenoPourMutage { get; set; }

		[DataMember]
		public bool AfficherProduitBourbes { get; set; }
	}

	/// <summary>
	/// Uses the same base cache as ProduitRequeteCache, but keyed by EntityKey instead of Guid.
	/// </summary>
	public class ProduitListeRequeteCache : RequeteCacheBase<EntityKey, ProduitListe>
	{
		public ProduitListeRequeteCache()
			: base()
		{
		}
	}
}
