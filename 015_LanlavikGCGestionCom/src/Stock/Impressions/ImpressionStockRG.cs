/*
 * Supplies data to a report engine printing stock statements, answering its callbacks one
 * iteration or field at a time. The engine first asks NeedIteration for an ARTICLE occurrence,
 * which picks the current row from the article cache, then for the nested LOT occurrences of that
 * row. NeedFieldData answers each field in turn: first through the base class's common fields,
 * then header fields from the first entry of the unique-field cache, then row fields through
 * NeedFieldDataIterationLocal. The caches must be filled before printing starts. Characteristic
 * lists and labels are loaded lazily and kept per instance, while vintage, cuvée, nature and
 * article details are fetched from services for each request.
 */
namespace Lanlavik.GC.GestionCom.Stock.Impressions
{
	using System.Linq;
	using System.Globalization;
	using System;
	using System.Collections.Generic;

	using Lanlavik.Data;
	using Lanlavik.ComponentModel;
	
	using Lanlavik.Windows;

	using Interop = Lanlavik.Reporting.Rendering.NativeInterop;

	using Lanlavik.GC.Common;

	using Lanlavik.GC.Common.UI;
	using Lanlavik.GC.Common.UIEntities;
	using Lanlavik.GC.Common.Client;

	using Lanlavik.GC.Common.Sys.Error;
	using Lanlavik.GC.Common.Sys.Events;
	using Lanlavik.GC.Common.Sys.Logging;

	using Interop;

	using Lanlavik.GC.GestionCom.Interop;

	using Lanlavik.GC.GestionCom.Produits;

	using Lanlavik.GC.ComptaMat.Parametre;
	using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
	using MvtComptaMatNature = Lanlavik.GC.ComptaMat.Parametre.ParametreCst.MvtComptaMatNature;
	using static Lanlavik.GC.GestionCom.Stock.StockCst;
	#region Classe ImpressionStockRG

	/// <summary>
	/// Règles de gestion des impressions simplifiée et avancée des Stocks
	/// </summary>
	public class ImpressionStockRG
		: ImpressionGestionComRGBase
	{
	#region Caches

		/// <summary>
		/// NeedFieldData reads only the first value of this cache for every header field, so it
		/// needs at least one entry before printing and ignores any further ones. The three
		/// descriptions are static, each declares process scope, and the cache properties below
		/// resolve the live caches through InstanceFor with these same descriptions.
		/// </summary>
		public static CacheDescription<int, ImpressionStockChampUnique> ImpressionStockChampUniqueCacheDescription = new CacheDescription<int, ImpressionStockChampUnique>(scope: ObjectScope.Process);
		public static CacheDescription<int, ImpressionStockAvanceColonneARegrouper> ImpressionStockRuptureCacheDescription = new CacheDescription<int, ImpressionStockAvanceColonneARegrouper>(scope: ObjectScope.Process);
		/// <summary>
		/// NeedIteration picks articles by their position in this cache's Values, so the order in
		/// which the cache enumerates its values is the order the articles print.
		/// </summary>
		public static CacheDescription<int, ImpressionStockIterationARTICLE> ImpressionStockIterationARTICLECacheDescription = new CacheDescription<int, ImpressionStockIterationARTICLE>(scope: ObjectScope.Process);
	#endregion

		#region Champs

		/// <summary>
		/// Holds the configured labels of the nine characteristics. It is loaded on first access of
		/// LstLib and kept for this instance, and it words the "none" fallback of the CarNCode and
		/// CarNLib columns.
		/// </summary>
		private CaracteristiquesLibellePdt _lstLib;
		/// <summary>
		/// These nine lists hold the possible values of characteristics 1 to 9. Each is filled by
		/// its own property on first use and then searched by code whenever a CarNLib column
		/// prints.
		/// </summary>
		private List<ProduitCarac> _lstElementsCar1;
		private List<ProduitCarac> _lstElementsCar2;
		private List<ProduitCarac> _lstElementsCar3;
		private List<ProduitCarac> _lstElementsCar4;
		private List<ProduitCarac> _lstElementsCar5;
		private List<ProduitCarac> _lstElementsCar6;
		private List<ProduitCarac> _lstElementsCar7;
		private List<ProduitCarac> _lstElementsCar8;
		private List<ProduitCarac> _lstElementsCar9;

		public List<ImpressionStockAvanceColonneARegrouper> lstChampsARegrouper;
		#endregion

		#region bibliothèques de fonction métier

		/// <summary>
		/// The provider accessors resolve their provider through InstanceFor on every access
		/// instead of storing it. This one serves the vintage lookup in RechercheMillesime.
		/// </summary>
		private ParametreComptaMatDataProvider parametreComptaMatProvider
		{
			get
			{
				return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
			}
		}

		/// <summary>
		/// Serves the cuvée lookup and the movement-nature label lookups.
		/// </summary>
		private StockDataProvider stockProvider
		{
			get
			{
				return this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
			}
		}

		/// <summary>
		/// Serves the lookup of a characteristic by code and notion in
		/// RechercheLibelleCaracteristique.
		/// </summary>
		private ProduitDataProvider produitProvider
		{
			get
			{
				return this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);
			}
		}

		/// <summary>
		/// Used here only by the long article label column, which fetches the article for each
		/// request.
		/// </summary>
		private InteropDataProvider interopProvider
		{
			get
			{
				return this.InstanceFor<InteropDataProvider>(InteropDataProvider.DefaultDescription);
			}
		}
		#endregion

		#region Services

		/// <summary>
		/// Accès au service de Notions de cuvée
		/// </summary>
		public NotionCuveeUIService NotionCuveeUIService { get { return this.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription); } }
		#endregion

		#region Propriétés
		/// <summary>
		/// Retourne le terme de Cuvée à afficher dans l'impression (à partir du fichier des paramètres de langue)
		/// </summary>
		private string TermeCuvee
		{
			// The term is looked up again on every read, through the cuvée notion service and with
			// the cuvée notion of the default file context. The business result is discarded, so
			// the caller always gets the string the service returns.
			get
			{
				BusinessResult br;
				return NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out br);
			}
		}

		//liste des libellés liés aux carac de la compo code
		private CaracteristiquesLibellePdt LstLib
		{
			get
			{
				// The list is fetched once and then reused. If the service returns null, the next
				// read tries again because the null check repeats, and the business result of the
				// load is ignored.
				if (this._lstLib == null)
				{
					BusinessResult br;
					this._lstLib = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeCaracLib(out br);
				}
				return this._lstLib;
			}
		}

		//liste caractéristiques
		public List<ProduitCarac> LstElementsCar1
		{
			// Follows the same lazy pattern as LstLib, keyed on the first characteristic notion.
			// The nine properties differ only in the notion they pass, CARAC1 through CARAC9, and
			// each list is reused for every article row of the print.
			get
			{
				if (this._lstElementsCar1 == null)
				{
					BusinessResult br;
					this._lstElementsCar1 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.CARAC1, out br);
				}
				return this._lstElementsCar1;

			}
		}

		/// <summary>
		/// Loaded on the first Car2Lib lookup; a null result is fetched again on the next access.
		/// </summary>
		public List<ProduitCarac> LstElementsCar2
		{
			get
			{
				if (this._lstElementsCar2 == null)
				{
					BusinessResult br;
					this._lstElementsCar2 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.CARAC2, out br);
				}
				return this._lstElementsCar2;
			}

		}

		public List<ProduitCarac> LstElementsCar3
		{
			get
			{
				if (this._lstElementsCar3 == null)
				{
					BusinessResult br;
					this._lstElementsCar3 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.CARAC3, out br);
				}
				return this._lstElementsCar3;
			}

		}

		public List<ProduitCarac> LstElementsCar4
		{
			get
			{
				if (this._lstElementsCar4 == null)
				{
					BusinessResult br;
					this._lstElementsCar4 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.CARAC4, out br);
				}
				return this._lstElementsCar4;
			}
		}


		public List<ProduitCarac> LstElementsCar5
		{
			get
			{
				if (this._lstElementsCar5 == null)
				{
					BusinessResult br;
					this._lstElementsCar5 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.CARAC5, out br);
				}
				return this._lstElementsCar5;
			}
		}

		public List<ProduitCarac> LstElementsCar6
		{
			get
			{
				if (this._lstElementsCar6 == null)
				{
					BusinessResult br;
					this._lstElementsCar6 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.CARAC6, out br);
				}
				return this._lstElementsCar6;
			}
		}


		public List<ProduitCarac> LstElementsCar7
		{
			get
			{
				if (this._lstElementsCar7 == null)
				{
					BusinessResult br;
					this._lstElementsCar7 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.CARAC7, out br);
				}
				return this._lstElementsCar7;
			}
		}

		public List<ProduitCarac> LstElementsCar8
		{
			get
			{
				if (this._lstElementsCar8 == null)
				{
					BusinessResult br;
					this._lstElementsCar8 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.CARAC8, out br);
				}
				return this._lstElementsCar8;
			}
		}

		public List<ProduitCarac> LstElementsCar9
		{
			get
			{
				if (this._lstElementsCar9 == null)
				{
					BusinessResult br;
					this._lstElementsCar9 = CompositionCodePdtInteropServiceProxy.Instance.ChargerListeProduitCaracSuivantNotion(ProduitCst.CompoCodeNotion.CARAC9, out br);
				}
				return this._lstElementsCar9;
			}
		}

		/// <summary>
		/// Accéder au cache des champs uniques
		/// </summary>
		public Cache<int, ImpressionStockChampUnique> ImpressionStockChampUniqueCache
		{
			get
			{
				// Resolved again through InstanceFor on each access. The field methods call this
				// property for each header field or criterion they print and always take
				// Values.ElementAt(0).
				return this.InstanceFor<Cache<int, ImpressionStockChampUnique>>(ImpressionStockChampUniqueCacheDescription);
			}
		}

		/// <summary>
		/// Accéder au cache des champs à rompre
		/// </summary>
		public Cache<int, ImpressionStockAvanceColonneARegrouper> ImpressionStockRuptureCache
		{
			get
			{
				return this.InstanceFor<Cache<int, ImpressionStockAvanceColonneARegrouper>>(ImpressionStockRuptureCacheDescription);
			}
		}

		/// <summary>
		/// Accéder au cache des ARTICLES
		/// </summary>
		public Cache<int, ImpressionStockIterationARTICLE> ImpressionStockIterationARTICLECache
		{
			get
			{
				// NeedIteration counts this cache's values and indexes into them on every ARTICLE
				// occurrence request.
				return this.InstanceFor<Cache<int, ImpressionStockIterationARTICLE>>(ImpressionStockIterationARTICLECacheDescription);
			}
		}
		#endregion

		#region Propriétés privées

		/// <summary>
		/// This is the article row the ARTICLE iteration currently points at. Every iterating field
		/// except the lot columns reads from it, so NeedIteration must set it before those fields
		/// are requested. It becomes null once the iteration runs past the last article.
		/// </summary>
		private ImpressionStockIterationARTICLE detailAImprimer { get; set; }
		/// <summary>
		/// The lot row chosen by the LOT iteration inside the current article. NRLOT, DATEMVT,
		/// ORIGINE and the LOT-prefixed columns read it.
		/// </summary>
		private ImpressionStockDonneesDetailParLot lotAImprimer { get; set; }
		#endregion

		#region Méthodes

		/// <summary>
		/// The engine numbers occurrences from 1, and the article case maps occurrence n to
		/// position n minus 1 in the cache values. Example: with three cached articles, occurrences
		/// 1 to 3 select positions 0 to 2, while occurrence 4 reports that no occurrence exists and
		/// clears detailAImprimer, which ends the iteration.
		/// </summary>
		protected override bool NeedIteration(Interop.NeedIterationCommandArgs args)
		{
			if (args.Iteration.Name == "ARTICLE")
			{
				if (args.OccurrenceNumber > this.ImpressionStockIterationARTICLECache.Values.Count())
				{
					this.detailAImprimer = null;
					args.IsOccurrenceExist = false;
				}
				else
				{
					// The row stored here is what every later iterating-field request reads until
					// the next ARTICLE occurrence.
					this.detailAImprimer = this.ImpressionStockIterationARTICLECache.Values.ElementAt(args.OccurrenceNumber - 1);
					args.IsOccurrenceExist = true;
				}
			}
			else if (args.Iteration.Name == "LOT")
			{
				// LOT is nested in ARTICLE and indexes the lot list of the article chosen last,
				// with the same 1-based mapping. Example: with two lots, occurrence 3 clears
				// lotAImprimer and reports no occurrence.
				if (detailAImprimer.LstDetailParLot != null)
				{
					if (args.OccurrenceNumber > detailAImprimer.LstDetailParLot.Count)
					{
						this.lotAImprimer = null;
						args.IsOccurrenceExist = false;
					}
					else
					{
						this.lotAImprimer = detailAImprimer.LstDetailParLot[args.OccurrenceNumber - 1];
						args.IsOccurrenceExist = true;
					}
				}

			}
			// Every iteration name, including unknown ones, returns true. Whether a row exists is
			// carried only by IsOccurrenceExist.
			return true;
		}

		/// <summary>
		/// Traiter une demande de champ pour l'impression des détails Stocks
		/// </summary>
		/// <param name="args"></param>
		protected override bool NeedFieldData(Interop.NeedFieldDataCommandArgs args)
		{
			// treated is never set to false, so every request is reported as handled. A field name
			// that no branch matches gets the incoming DataValue back unchanged.
			bool treated = true;
			var impjournalUnique = new ImpressionGestionComChampUniqueRG();

			// Fields shared by the commercial prints are tried first through the base class, with
			// a fresh unique-field rule object. When that call assigns the field, none of the
			// stock-specific branches run.
			if (this.AssignedUniqueField(impjournalUnique, args))
			{
				//Le champ a bien été assigné
				return true;
			}

			Interop.DataValue da = args.DataValue;

			// Simple fields are header values and all come from the first value of the
			// unique-field cache. That cache must hold an entry or ElementAt(0) throws. The two
			// date fields also need their values set, because reading .Value on an empty nullable
			// throws.
			if (args.Field.Kind == Interop.FieldKind.SimpleField)
			{
				switch (args.Field.Name)
				{
					case "ZZDATEDEBUT":
						da.DateTimeData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZDATEDEBUT.Value;
						break;
					case "ZZDATEFIN":
						da.DateTimeData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZDATEFIN.Value;
						break;
					case "ZZPOSSEDEMODULEACHATACTIF":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZPOSSEDEMODULEACHATACTIF;
						break;
					case "ZZPOSSEDEMODULEBCReserPrimActif":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZPOSSEDEMODULEBCReserPrimActif;
						break;
					case "ZZTITREFORME":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZTITREFORME;
						break;
					case "ZZTITRECOLONNEVOLENUNITECHOISIE":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZTITRECOLONNEVOLENUNITECHOISIE;
						break;
					case "ZZUNITEVOLUME":
						// The chosen volume unit becomes the localized wording for totals.
						// Example: hL gives the MentionTotalHl resource text, and any unit without
						// a branch prints an empty string.
						switch (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZUNITEVOLUME)
						{
							case VolAExprimerEnum.hL:
								da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalHl");
								break;
							case VolAExprimerEnum.EqBout75cl:
								da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalEq75");
								break;
							case VolAExprimerEnum.VolAP:
								da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalVolAP");
								break;
							case VolAExprimerEnum.Quantite:
								da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalQte");
								break;
							case VolAExprimerEnum.Litre:
								da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.MentionTotalLitre");
								break;
							default:
								da.AlphanumericData = "";
								break;
						}
						break;
					case "ZZPERIODE":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZPERIODE;
						break;
					case "ZZCODESOCIETE":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCODESOCIETE;
						break;
					case "ZZLIB_SOCIETE":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZLIB_SOCIETE;
						break;
					case "ZZDATEEDITION":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZDATEEDITION;
						break;
					// Both spellings of the print-date field return the same cached value, so
					// templates using either name print alike.
					case "ZZDATE_EDITION":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZDATEEDITION;
						break;
					case "ZZLIBCHAMPDETAIL":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZLIBCHAMPDETAIL;
						break;
					// Each sort-level flag prints as the yes or no code according to whether a
					// criterion is chosen for that level, not according to which criterion it is.
					case "ZZCRITERETRI1":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1.HasValue)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					case "ZZCRITERETRI2":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2.HasValue)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					case "ZZCRITERETRI3":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3.HasValue)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					case "ZZCRITERETRI4":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4.HasValue)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;

					// These four flags and the detail flag below turn the cached boolean for each
					// level into the yes or no code the template tests.
					case "ZZCRITERETRI1_ENVOLCONVERTI":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERE1_ENVOLCONVERTI)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					case "ZZCRITERETRI2_ENVOLCONVERTI":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERE2_ENVOLCONVERTI)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					case "ZZCRITERETRI3_ENVOLCONVERTI":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERE3_ENVOLCONVERTI)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					case "ZZCRITERETRI4_ENVOLCONVERTI":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERE4_ENVOLCONVERTI)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;

					case "ZZDETAIL_ENVOLCONVERTI":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZDETAIL_ENVOLCONVERTI)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					//choix des type de zones qui s'affichent dans l'impression
					case "ZZVISIBILITEZONESVA":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZTYPEARTICLE == TypeArticleEditionSimplifieeStockEnum.VA)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					case "ZZVISIBILITEZONESAUTRESARTICLES":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZTYPEARTICLE == TypeArticleEditionSimplifieeStockEnum.AUTRE)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					case "ZZDETAILARTICLE":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZDETAILARTICLE;
						break;
					case "ZZDETAILLOT":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZDETAILLOT;
						break;
					//mentions
					case "ZZAPPOSITION_CAPSULE":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZAPPOSITION_CAPSULE)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;
					case "ZZCOMMERCIALISATION_CAPSULE":
						if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCOMMERCIALISATION_CAPSULE)
							da.AlphanumericData = CommonCst.CODE_OUI;
						else
							da.AlphanumericData = CommonCst.CODE_NON;
						break;

					case "ZZCOMMENTAIRE":
						da.AlphanumericData = this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCOMMENTAIRE;
						break;
					default:
						break;
				}
			}

			// Iterating fields are answered from the row that NeedIteration selected last.
			if (args.Field.Kind == Interop.FieldKind.IteratingField)
			{
				string typeColonne;
				da = this.NeedFieldDataIterationLocal(args, args.Field.Name, out typeColonne);
			}
			// Whatever value the branches placed in da is handed back through args.DataValue.
			args.DataValue = da;
			return treated;
		}


		/// <summary>
		/// Traiter une demande de champ pour l'impression des détails Stocks
		/// </summary>
		/// <param name="args"></param>
		/// <param name="NomColonne">Nom de la colonne rencontrée par le service</param>
		/// <param name="typeColonne">Type de la colonne rencontrée par le service. L'alimentation par ce service de la donnée NE FONCTIONNE QUE sur les types A et N.</param>
		private Interop.DataValue NeedFieldDataIterationLocal(Interop.NeedFieldDataCommandArgs args, string NomColonne, out string typeColonne)
		{
			// typeColonne starts as "A" and only some branches change it. da starts from the
			// incoming value, so a name with no branch, or a branch that sets nothing, returns the
			// value as it came.
			typeColonne = "A";
			Interop.DataValue da = args.DataValue;

			switch (NomColonne)
			{
				// The short label columns, with and without the movement suffix, all print the
				// article's short label.
				case "LIBCOURT"://pas de case ArrivageLibCourt car champ vide dans ce cas de toute façon
				case "ArtLibCourtMvt":
				case "ArtLibCourt":
					da.AlphanumericData = this.detailAImprimer.LibCourt;
					typeColonne = "A";
					break;
				// Yields the number of the sort level whose criterion id equals the row's
				// conditioning id. The checks run in order and a later match overwrites an earlier
				// one. Example: an id equal to the ids of levels 2 and 4 gives 4, and an id equal
				// to none leaves NumericData as it came. The static Equals also treats two nulls
				// as equal.
				case "LigneConditionnement":
					if (Equals(this.detailAImprimer.CondiProduitId, this.detailAImprimer.IdCritereTri1))
					{
						da.NumericData = 1;
					}
					if (Equals(this.detailAImprimer.CondiProduitId, this.detailAImprimer.IdCritereTri2))
					{
						da.NumericData = 2;
					}
					if (Equals(this.detailAImprimer.CondiProduitId, this.detailAImprimer.IdCritereTri3))
					{
						da.NumericData = 3;
					}
					if (Equals(this.detailAImprimer.CondiProduitId, this.detailAImprimer.IdCritereTri4))
					{
						da.NumericData = 4;
					}

					break;

				// The detail label goes through the same characteristic lookup as the criteria. It
				// uses the cached detail flag and chosen detail field, with the row's detail label
				// as the code.
				case "LIBCHAMPADETAILLER":
					da.AlphanumericData = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZDETAILCAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZChampAAfficherEnLigneDetail, this.detailAImprimer.LibDetailAImprimer);
					typeColonne = "A";
					break;
				// A missing price prints as zero.
				case "PRIX":
					da.NumericData = this.detailAImprimer.PrixProduit ?? 0;
					break;
				case "LIBDEPOT":
					da.AlphanumericData = this.detailAImprimer.LibDepot;
					break;
				// The cuvée and vintage lookups query their services with the current article's
				// ids; their business results are discarded.
				case "CUVEE":
					da.AlphanumericData = this.RechercheCuvee(out BusinessResult cuveeBr);
					break;
				// The conditioning column prints the identifier itself, converted with the current
				// UI culture, not a label.
				case "CONDITIONNEMENT":
					da.AlphanumericData = Convert.ToString(this.detailAImprimer.CondiProduitId, CultureInfo.CurrentUICulture);
					break;
				case "MILLESIME":
					da.AlphanumericData = this.RechercheMillesime(out BusinessResult millesimeBr);
					break;
				case "STOCKDEBUT":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockDebut);
					break;
				case "STOCKDEBUTLAP":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockDebutLAP);
					break;
				case "STOCKDEBUTENHL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockDebutEnVol);
					break;
				case "STOCKFIN":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockFin);
					break;
				case "STOCKFINLAP":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockFinLAP);
					break;
				case "STOCKFINENHL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockFinEnVol);
					break;
				case "ENTREES":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtEntreeQt);
					break;
				case "ENTREESLAP":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtEntreeLAP);
					break;
				case "ENTREESENHL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtEntreeEnVol);
					break;
				case "SORTIES":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtStockSortieQt);
					break;
				case "SORTIESLAP":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtSortieLAP);
					break;
				case "SORTIESENHL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtSortieEnVol);
					break;
				case "QTCACH":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteCommandeeAchat);
					break;
				case "QTCACHENHL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteCommandeeAchatEnVol);
					break;
				case "QTRESER":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteReservee);
					break;
				case "QTRESERENHL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteReserveeEnVol);
					break;
				case "QTCOMMA":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteCommandee);
					break;
				case "QTCOMMAENHL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteCommandeeEnVol);
					break;
				case "QTDISPO":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteDispo);
					break;
				case "QTDISPOENHL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteDispoEnVol);
					break;
				case "VOLDISPO":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.VolDispo);
					break;
				// Prints the article's family label, or a resource text with a trailing space when
				// the article has none.
				case "FAMILLE":
					da.AlphanumericData = RechercheLibelleFamille(this.detailAImprimer);
					break;
				// A row with a piece number prints the movement nature label followed by " n°" and
				// the number. Example: nature label L with piece 42 gives "L n°42". A zero piece
				// number prints the row's Origine text instead.
				case "ORIGINEMVTSTOCK":
					if (this.detailAImprimer.NrPiece != 0)
					{
						da.AlphanumericData = this.RechercheNatureMvtStock(this.detailAImprimer.MvtStockNatureId, out BusinessResult natureBr) + " n°" + this.detailAImprimer.NrPiece;
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.Origine;
					}
					break;
				case "DATEMVTSTOCK":
					da.DateTimeData = this.detailAImprimer.DateMvtStock;
					break;
				// The label is looked up through RechercheLibelleCaracteristique using the level's
				// characteristic flag, the chosen notion and the row's criterion label. When the
				// chosen notion is the vintage, an empty result prints the "no vintage" resource.
				// A non-empty result gets the vintage resource and a space in front, so value V
				// prints as that text, a space and V.
				case "CRITERETRI1":
					string libCritTri1 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1, this.detailAImprimer.LibCritereTri1);
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1 == ImpressionStockTriNotionEnum.Millesime)
					{
						if (string.IsNullOrEmpty(libCritTri1))
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeMillesime");
						}
						else
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Millesime") + " " + libCritTri1;
						}
					}
					else
					{
						da.AlphanumericData = libCritTri1;
					}
					break;
				// The value column prints the row's criterion value, looked up as in CRITERETRI1,
				// also for a characteristic criterion. The vintage wording is applied as in
				// CRITERETRI1.
				case "VALEURCRITERETRI1":
					string valeurCritTri1;
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1 == ImpressionStockTriNotionEnum.Caracteristique)
					{
						valeurCritTri1 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1, this.detailAImprimer.LibCritereTri1);
					}
                    else
					{
						valeurCritTri1 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1, this.detailAImprimer.LibCritereTri1);
					}
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI1 == ImpressionStockTriNotionEnum.Millesime)
					{
						if (string.IsNullOrEmpty(valeurCritTri1))
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeMillesime");
						}
						else
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Millesime") + " " + valeurCritTri1;
						}
					}
					else
					{
						da.AlphanumericData = valeurCritTri1;
					}
					break;
				// Levels 2 to 4, and their value columns, repeat the level 1 logic, each with its
				// own cached flag, notion and row label.
				case "CRITERETRI2":
					string libCritTri2 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2, this.detailAImprimer.LibCritereTri2);
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2 == ImpressionStockTriNotionEnum.Millesime)
					{
						if (string.IsNullOrEmpty(libCritTri2))
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeMillesime");
						}
						else
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Millesime") + " " + libCritTri2;
						}
					}
					else
					{
						da.AlphanumericData = libCritTri2;
					}
					break;
				case "VALEURCRITERETRI2":
					string valeurCritTri2;
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2 == ImpressionStockTriNotionEnum.Caracteristique)
					{
						valeurCritTri2 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2, this.detailAImprimer.LibCritereTri2);
					}
					else
					{
						valeurCritTri2 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2, this.detailAImprimer.LibCritereTri2);
					}
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI2 == ImpressionStockTriNotionEnum.Millesime)
					{
						if (string.IsNullOrEmpty(valeurCritTri2))
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeMillesime");
						}
						else
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Millesime") + " " + valeurCritTri2;
						}
					}
					else
					{
						da.AlphanumericData = valeurCritTri2;
					}
					break;
				case "CRITERETRI3":
					string libCritTri3 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3, this.detailAImprimer.LibCritereTri3);
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3 == ImpressionStockTriNotionEnum.Millesime)
					{
						if (string.IsNullOrEmpty(libCritTri3))
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeMillesime");
						}
						else
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Millesime") + " " + libCritTri3;
						}
					}
					else
					{
						da.AlphanumericData = libCritTri3;
					}
					break;
				case "VALEURCRITERETRI3":
					string valeurCritTri3;
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3 == ImpressionStockTriNotionEnum.Caracteristique)
					{
						valeurCritTri3 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3, this.detailAImprimer.LibCritereTri3);
					}
					else
					{
						valeurCritTri3 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3, this.detailAImprimer.LibCritereTri3);
					}
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI3 == ImpressionStockTriNotionEnum.Millesime)
					{
						if (string.IsNullOrEmpty(valeurCritTri3))
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeMillesime");
						}
						else
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Millesime") + " " + valeurCritTri3;
						}
					}
					else
					{
						da.AlphanumericData = valeurCritTri3;
					}
					break;
				case "CRITERETRI4":
					string libCritTri4 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4, this.detailAImprimer.LibCritereTri4);
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4 == ImpressionStockTriNotionEnum.Millesime)
					{
						if (string.IsNullOrEmpty(libCritTri4))
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeMillesime");
						}
						else
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Millesime") + " " + libCritTri4;
						}
					}
					else
					{
						da.AlphanumericData = libCritTri4;
					}
					break;
				case "VALEURCRITERETRI4":
					string valeurCritTri4;
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4 == ImpressionStockTriNotionEnum.Caracteristique)
					{
						valeurCritTri4 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4, this.detailAImprimer.LibCritereTri4);
					}
					else
					{
						valeurCritTri4 = this.RechercheLibelleCaracteristique(this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4CAR, this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4, this.detailAImprimer.LibCritereTri4);
					}
					if (this.ImpressionStockChampUniqueCache.Values.ElementAt(0).ZZCRITERETRI4 == ImpressionStockTriNotionEnum.Millesime)
					{
						if (string.IsNullOrEmpty(valeurCritTri4))
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeMillesime");
						}
						else
						{
							da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.Millesime") + " " + valeurCritTri4;
						}
					}
					else
					{
						da.AlphanumericData = valeurCritTri4;
					}
					break;

				//etatComptable
				case "QTSTOCKDEBUTETATCPT":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.StockDebut;
					break;
				case "QTSTOCKDEBUTETATCPTENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.StockDebutEnVol);
					break;
				case "QTSTOCKFINETATCPT":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.StockFin;
					break;
				case "QTSTOCKFINETATCPTENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.StockFinEnVol);
					break;
				case "QTRECOLTE":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteRecolte;
					break;
				case "QTRECOLTEENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteRecolteEnVol);
					break;
				case "QTMISESENTREES":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteEntreesMises;
					break;
				case "QTMISESENTREESENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteEntreesMisesEnVol);
					break;
				case "QTMISESSORTIES":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteSortiesMises;
					break;
				case "QTMISESSORTIESENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteSortiesMisesEnVol);
					break;
				case "QTAUTRESENTREES":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteAutresEntrees;
					break;
				case "QTAUTRESSORTIES":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteAutresSorties;
					break;
				case "QTAUTRESENTREESENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteAutresEntreesEnVol);
					break;
				case "QTAUTRESSORTIESENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteAutresSortiesEnVol);
					break;
				case "QTDEGUST":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteDegustConso;
					break;
				case "QTDEGUSTENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteDegustConsoEnVol);
					break;
				case "QTPERTES":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QtePertesAnnuelles;
					break;
				case "QTPERTESENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QtePertesAnnuellesEnVol);
					break;
				case "QTVENTESFRANCE":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteVentesFrance;
					break;
				case "QTVENTESFRANCEENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteVentesFranceEnVol);
					break;
				case "QTVENTESUE":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteVentesUE;
					break;
				case "QTVENTESUEENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteVentesUEEnVol);
					break;
				case "QTVENTESHORSUE":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteVentesHorsUE;
					break;
				case "QTVENTESHORSUEENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteVentesHorsUEEnVol);
					break;
				case "QTTRANSFDPO":
					da.NumericData = this.detailAImprimer.DonneesEtatComptable.QteTransfertDepot;
					break;
				case "QTTRANSFDPOENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.QteTransfertDepotEnVol);
					break;
				//pour l'edition des cumuls
				case "STOCKDEBUTCPT":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.StockDebut);
					break;
				case "STOCKFINCPT":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatComptable.StockFin);
					break;
				//DonneesEtatCapsule
				case "TYPECAPSULE":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatCapsule.TypeCapsule;
					break;
				case "COULEURCAPSULE":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatCapsule.CouleurCapsule;
					break;
				case "VOLUMECAPSULE":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatCapsule.VolumeCapsule;
					break;
				case "LIBCAPSULE":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatCapsule.LibCapsule;
					break;
				case "STOCKDEBUTCAPS":
					da.NumericData = this.detailAImprimer.DonneesEtatCapsule.StockDebutCapsule;
					break;
				case "STOCKFINCAPS":
					da.NumericData = this.detailAImprimer.DonneesEtatCapsule.StockFinCapsule;
					break;
				case "ENTREESCAPS":
					da.NumericData = this.detailAImprimer.DonneesEtatCapsule.EntreesCapsule;
					break;
				case "SORTIESCAPS":
					da.NumericData = this.detailAImprimer.DonneesEtatCapsule.SortiesCapsule;
					break;
				//DonneesEtatFiscalise
				case "STOCKNU":
					da.NumericData = this.detailAImprimer.DonneesEtatFiscalise.StockNu;
					break;
				case "STOCKNUENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatFiscalise.StockNuEnVol);
					break;
				case "STOCKNEUTRE":
					da.NumericData = this.detailAImprimer.DonneesEtatFiscalise.StockNeutre;
					break;
				case "STOCKNEUTREENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatFiscalise.StockNeutreEnVol);
					break;
				case "STOCKCRD":
					da.NumericData = this.detailAImprimer.DonneesEtatFiscalise.StockCRD;
					break;
				case "STOCKCRDENVOL":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.DonneesEtatFiscalise.StockCRDEnVol);
					break;
				//DonneesEtatAvance
				case "SocieteCode":
				case "SocieteCodeMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.CodeSociete;
					typeColonne = "A";
					break;
				case "SocieteLib":
				case "SocieteLibMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.LibSociete;
					typeColonne = "A";
					break;
				case "DepotCode":
				case "DepotCodeMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.CodeDepot;
					typeColonne = "A";
					break;
				case "DepotLib":
				case "DepotLibMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.LibDepot;
					typeColonne = "A";
					break;
				// An empty family code or label prints the "no family" resource text instead of a
				// blank; all four family columns behave alike.
				case "FamArtCode":
				case "FamArtCodeMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.FamArtCode))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeFamille");
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.FamArtCode;
					}
					typeColonne = "A";
					break;
				case "FamArtLib":
				case "FamArtLibMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.FamArtLib))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeFamille");
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.FamArtLib;
					}
					typeColonne = "A";
					break;
				case "FamVACode":
				case "FamVACodeMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.FamVACode))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeFamille");
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.FamVACode;
					}
					typeColonne = "A";
					break;
				case "FamVALib":
				case "FamVALibMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.FamVALib))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeFamille");
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.FamVALib;
					}
					typeColonne = "A";
					break;
				case "FamVACouleur":
				case "FamVACouleurMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.FamVACouleur;
					typeColonne = "A";
					break;
				case "INAOAppel":
				case "INAOAppelMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.INAOAppel;
					typeColonne = "A";
					break;
				case "INAODenom":
				case "INAODenomMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.INAODenom;
					typeColonne = "A";
					break;
				case "ArtCode":
				case "ArtCodeMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.ArtCode;
					typeColonne = "A";
					break;
				// The long label is not carried on the row. It is fetched by product id through
				// the article service for each request, and when no article comes back the field
				// keeps its incoming value.
				case "ArtLibLong":
				case "ArtLibLongMvt":
					BusinessResult articleBr;
					var article = this.interopProvider.ArticleUIService.DonnerElement(this.detailAImprimer.ProduitId, out articleBr);
					if (article != null)
					{
						da.AlphanumericData = article.LibLong;
					}
					typeColonne = "A";
					break;
				// An empty code for a characteristic prints the PasDe resource, with that
				// characteristic's configured label from LstLib as its argument. The nine Car code
				// branches differ only in the characteristic number.
				case "Car1Code":
				case "Car1CodeMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.Car1Code))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac1.Libelle);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Car1Code;
					}
					typeColonne = "A";
					break;
				case "Car2Code":
				case "Car2CodeMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.Car2Code))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac2.Libelle);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Car2Code;
					}
					typeColonne = "A";
					break;
				case "Car3Code":
				case "Car3CodeMvt":

					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.Car3Code))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac3.Libelle);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Car3Code;
					}
					typeColonne = "A";
					break;
				case "Car4Code":
				case "Car4CodeMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.Car4Code))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac4.Libelle);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Car4Code;
					}
					typeColonne = "A";
					break;
				case "Car5Code":
				case "Car5CodeMvt":

					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.Car5Code))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac5.Libelle);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Car5Code;
					}
					typeColonne = "A";
					break;
				case "Car6Code":
				case "Car6CodeMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.Car6Code))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac6.Libelle);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Car6Code;
					}
					typeColonne = "A";
					break;
				case "Car7Code":
				case "Car7CodeMvt":

					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.Car7Code))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac7.Libelle);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Car7Code;
					}
					typeColonne = "A";
					break;
				case "Car8Code":
				case "Car8CodeMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.Car8Code))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac8.Libelle);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Car8Code;
					}
					typeColonne = "A";
					break;
				case "Car9Code":
				case "Car9CodeMvt":

					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.Car9Code))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac9.Libelle);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Car9Code;
					}
					typeColonne = "A";
					break;

				// Prints the label of the first element in the characteristic's value list whose
				// code equals the row's code. When none matches, it prints the same PasDe fallback
				// as the code columns. The list is loaded on its first use.
				case "Car1Lib":
				case "Car1LibMvt":
					var resCarac1 = this.LstElementsCar1.Find(lst => lst.Code == this.detailAImprimer.DonneesEtatAvance.Car1Code);
					if (resCarac1 != null)
					{
						da.AlphanumericData = resCarac1.Libelle;
					}
					else
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac1.Libelle);
					}
					typeColonne = "A";
					break;
				case "Car2Lib":
				case "Car2LibMvt":
					var resCarac2 = this.LstElementsCar2.Find(lst => lst.Code == this.detailAImprimer.DonneesEtatAvance.Car2Code);
					if (resCarac2 != null)
					{
						da.AlphanumericData = resCarac2.Libelle;
					}
					else
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac2.Libelle);
					}
					typeColonne = "A";
					break;
				case "Car3Lib":
				case "Car3LibMvt":
					var resCarac3 = this.LstElementsCar3.Find(lst => lst.Code == this.detailAImprimer.DonneesEtatAvance.Car3Code);
					if (resCarac3 != null)
					{
						da.AlphanumericData = resCarac3.Libelle;
					}
					else
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac3.Libelle);
					}
					typeColonne = "A";
					break;
				case "Car4Lib":
				case "Car4LibMvt":
					var resCarac4 = this.LstElementsCar4.Find(lst => lst.Code == this.detailAImprimer.DonneesEtatAvance.Car4Code);
					if (resCarac4 != null)
					{
						da.AlphanumericData = resCarac4.Libelle;
					}
					else
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac4.Libelle);
					}
					typeColonne = "A";
					break;
				case "Car5Lib":
				case "Car5LibMvt":
					var resCarac5 = this.LstElementsCar5.Find(lst => lst.Code == this.detailAImprimer.DonneesEtatAvance.Car5Code);
					if (resCarac5 != null)
					{
						da.AlphanumericData = resCarac5.Libelle;
					}
					else
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac5.Libelle);
					}
					typeColonne = "A";
					break;
				case "Car6Lib":
				case "Car6LibMvt":
					var resCarac6 = this.LstElementsCar6.Find(lst => lst.Code == this.detailAImprimer.DonneesEtatAvance.Car6Code);
					if (resCarac6 != null)
					{
						da.AlphanumericData = resCarac6.Libelle;
					}
					else
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac6.Libelle);
					}
					typeColonne = "A";
					break;
				case "Car7Lib":
				case "Car7LibMvt":
					var resCarac7 = this.LstElementsCar7.Find(lst => lst.Code == this.detailAImprimer.DonneesEtatAvance.Car7Code);
					if (resCarac7 != null)
					{
						da.AlphanumericData = resCarac7.Libelle;
					}
					else
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac7.Libelle);
					}
					typeColonne = "A";
					break;
				case "Car8Lib":
				case "Car8LibMvt":
					var resCarac8 = this.LstElementsCar8.Find(lst => lst.Code == this.detailAImprimer.DonneesEtatAvance.Car8Code);
					if (resCarac8 != null)
					{
						da.AlphanumericData = resCarac8.Libelle;
					}
					else
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac8.Libelle);
					}
					typeColonne = "A";
					break;
				case "Car9Lib":
				case "Car9LibMvt":
					var resCarac9 = this.LstElementsCar9.Find(lst => lst.Code == this.detailAImprimer.DonneesEtatAvance.Car9Code);
					if (resCarac9 != null)
					{
						da.AlphanumericData = resCarac9.Libelle;
					}
					else
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.LstLib.Carac9.Libelle);
					}
					typeColonne = "A";
					break;
				case "CondiCode":
				case "CondiCodeMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.CondiCode;
					typeColonne = "A";
					break;
				case "CondiLib":
				case "CondiLibMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.CondiLib;
					typeColonne = "A";
					break;
				// This vintage column takes the row's own vintage code, unlike MILLESIME, which
				// asks the vintage service. An empty code prints the "no vintage" resource.
				case "Millesime":
				case "MillesimeMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.MillesimeCode))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDeMillesime");
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.MillesimeCode;
					}

					typeColonne = "A";
					break;

				// An empty cuvée label or composite code prints the PasDe resource with the cuvée
				// term from TermeCuvee, which is looked up again for each such request.
				case "CuveeLib":
				case "CuveeLibMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.CuveeLib))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.TermeCuvee);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.CuveeLib;
					}
					typeColonne = "A";
					break;
				case "CuveeCodeCompo":
				case "CuveeCodeCompoMvt":
					if (string.IsNullOrEmpty(this.detailAImprimer.DonneesEtatAvance.CuveeCodeCompo))
					{
						da.AlphanumericData = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.PasDe", this.TermeCuvee);
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.CuveeCodeCompo;
					}
					typeColonne = "A";
					break;
				case "LotCode":
				case "LotCodeMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.LotCode;
					typeColonne = "A";
					break;
				// Dates print with ToShortDateString, which follows the current culture; a null
				// LotDtTirage prints an empty string.
				case "LotDtTirage":
				case "LotDtTirageMvt":
					if (this.detailAImprimer.DonneesEtatAvance.LotDtTirage != null)
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.LotDtTirage.Value.ToShortDateString();
					}
					else
					{
						da.AlphanumericData = string.Empty;
					}
					typeColonne = "A";
					break;
				// The commercialisation type id is turned into its enum resource text; a null id
				// prints empty.
				case "LotTypeCommercialisationLib":
				case "LotTypeCommercialisationLibMvt":
					if (this.detailAImprimer.DonneesEtatAvance.LotTypeCommercialisationId != null)
					{
						da.AlphanumericData = EnumHelper.GetResourceString<TypeCommercialisation>(this.detailAImprimer.DonneesEtatAvance.LotTypeCommercialisationId.Value);
					}
					else
					{
						da.AlphanumericData = string.Empty;
					}
					typeColonne = "A";
					break;
				// Degre and ArtDegreMvt read the article degree, and DegreMvt reads the movement
				// degree. Both use .Value, so the row must carry a value.
				case "Degre":
				case "ArtDegreMvt":
					da.NumericData = this.detailAImprimer.Degre.Value;
					typeColonne = "N";
					break;
				case "DegreMvt":
					da.NumericData = this.detailAImprimer.DegreMvt.Value;
					typeColonne = "N";
					break;
				case "EtatFiscLib":
				case "EtatFiscLibMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.EtatFiscLib;
					typeColonne = "A";
					break;
				case "DetDroitLib":
				case "DetDroitLibMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.DetDroitLib;
					typeColonne = "A";
					break;
				// When the row has no advanced-state data, the unit label falls back to the row's
				// own LigneUniteStockLib.
				case "UniteStockMvt":
				case "UniteStock":
					if (this.detailAImprimer.DonneesEtatAvance == null)
					{
						da.AlphanumericData = this.detailAImprimer.LigneUniteStockLib;
					}
					else
					{
						da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.UniteStockLib;
					}

					typeColonne = "A";
					break;
				case "NatureMvtLibMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.NatureMvtLibMvt;
					typeColonne = "A";
					break;
				case "CommentaireMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.CommentaireMvt;
					typeColonne = "A";
					break;
				case "Emplacement":
				case "EmplacementMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.Emplacement;
					typeColonne = "A";
					break;
				case "DateMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.DateMvt.ToShortDateString();
					typeColonne = "A";
					break;
				// The reference starts empty, and for any nature other than sale invoice, sale
				// credit note and purchase invoice, the nature label and a space come first.
				// Example: nature label L with reference R prints "L R", while a sale invoice
				// prints just R. The reference is converted with the invariant culture.
				case "RefPieceMvt":
					da.AlphanumericData = string.Empty;
					if (!(this.detailAImprimer.MvtStockNatureId == EnumHelper.GetDataValue(MvtComptaMatNature.FactureVente)
						|| this.detailAImprimer.MvtStockNatureId == EnumHelper.GetDataValue(MvtComptaMatNature.AvoirVente)
						|| this.detailAImprimer.MvtStockNatureId == EnumHelper.GetDataValue(MvtComptaMatNature.FactureAchat)))
					{
						da.AlphanumericData = da.AlphanumericData + this.RechercheNatureMvtStock(this.detailAImprimer.MvtStockNatureId, out BusinessResult lignevenBr) + " ";
					}

					da.AlphanumericData += Convert.ToString(this.detailAImprimer.DonneesEtatAvance.RefPieceMvt, CultureInfo.InvariantCulture);
					typeColonne = "A";
					break;
				case "DtSystemeMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.DtSystemeMvt.ToShortDateString();
					typeColonne = "A";
					break;
				//INFO MVT STOCK
				case "CodeClientMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.CodeClientMvt;
					typeColonne = "A";
					break;
				case "NomClientMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.NomClientMvt;
					typeColonne = "A";
					break;
				case "CodeFournisseurMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.CodeFournisseurMvt;
					typeColonne = "A";
					break;
				case "NomFournisseurMvt":
					da.AlphanumericData = this.detailAImprimer.DonneesEtatAvance.NomFournisseurMvt;
					typeColonne = "A";
					break;

				// Without the UniteTotal prefix, the stock and movement columns print the row's
				// volume figure; with the prefix they print the total volume figure. The LAP
				// variants print the same LAP value with or without the prefix.
				case "StockFin":
				case "StockFinMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockFinEnVol);
					typeColonne = "N";
					break;
				case "StockFinLAP":
				case "StockFinMvtLAP":
				case "UniteTotal_StockFinLAP":
				case "UniteTotal_StockFinMvtLAP":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockFinLAP);
					typeColonne = "N";
					break;
				case "UniteTotal_StockFin":
				case "UniteTotal_StockFinMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockFinTotalEnVol);
					break;
				case "StockDebut":
				case "StockDebutMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockDebutEnVol);
					typeColonne = "N";
					break;
				case "UniteTotal_StockDebut":
				case "UniteTotal_StockDebutMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockDebutTotalEnVol);
					break;
				case "StockDebutLAP":
				case "StockDebutMvtLAP":
				case "UniteTotal_StockDebutLAP":
				case "UniteTotal_StockDebutMvtLAP":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.StockDebutLAP);
					typeColonne = "N";
					break;
				case "TotEntrees":
				case "TotEntreesMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtEntreeEnVol);
					typeColonne = "N";
					break;
				case "UniteTotal_TotEntrees":
				case "UniteTotal_TotEntreesMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtEntreeTotalEnVol);
					break;
				case "TotEntreesLAP":
				case "TotEntreesMvtLAP":
				case "UniteTotal_TotEntreesLAP":
				case "UniteTotal_TotEntreesMvtLAP":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtEntreeLAP);
					typeColonne = "N";
					break;
				case "TotSorties":
				case "TotSortiesMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtSortieEnVol);
					typeColonne = "N";
					break;
				case "UniteTotal_TotSorties":
				case "UniteTotal_TotSortiesMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtSortieTotalEnVol);
					break;
				case "TotSortiesLAP":
				case "TotSortiesMvtLAP":
				case "UniteTotal_TotSortiesLAP":
				case "UniteTotal_TotSortiesMvtLAP":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.MvtSortieLAP);
					typeColonne = "N";
					break;
				// Reserved, purchase-ordered and sale-ordered quantities print in volume here.
				case "QteReserv":
				case "QteReservMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteReserveeEnVol);
					typeColonne = "N";
					break;
				case "QteCommAch":
				case "QteCommAchMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteCommandeeAchatEnVol);
					typeColonne = "N";
					break;
				case "QteCommVente":
				case "QteCommVenteMvt":
					da.NumericData = Convert.ToDouble(this.detailAImprimer.QteCommandeeEnVol);
					typeColonne = "N";
					break;

				// The lot columns read lotAImprimer, the row chosen by the LOT iteration, so they
				// only have a current row while that iteration runs.
				case "NRLOT":
					da.AlphanumericData = this.lotAImprimer.NrLot;
					break;
				case "DATEMVT":
					da.DateTimeData = this.lotAImprimer.DateMvt;
					break;
				case "ORIGINE":
					// Uses the same origin wording as ORIGINEMVTSTOCK, applied to the lot's nature
					// and piece number.
					if (this.lotAImprimer.NrPiece != 0)
					{
						da.AlphanumericData = this.RechercheNatureMvtStock(this.lotAImprimer.MvtStockNatureId, out BusinessResult natureMvtBr) + " n°" + this.lotAImprimer.NrPiece;
					}
					else
					{
						da.AlphanumericData = this.lotAImprimer.Origine;
					}
					break;
				case "LOTSTOCKDEBUT":
					da.NumericData = this.lotAImprimer.LotStockDebut;
					break;
				case "LOTSTOCKDEBUTLAP":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotStockDebutLAP);
					break;
				case "LOTSTOCKDEBUTENVOL":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotStockDebutEnVol);
					break;
				case "LOTSTOCKFIN":
					da.NumericData = this.lotAImprimer.LotStockFin;
					break;
				case "LOTSTOCKFINLAP":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotStockFinLAP);
					break;
				case "LOTSTOCKFINENVOL":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotStockFinEnVol);
					break;
				case "LOTNBMVTENTREE":
					da.NumericData = this.lotAImprimer.LotMvtEntreeQt;
					break;
				case "LOTNBMVTENTREEENVOL":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotNbMvtEntreeEnVol);
					break;
				case "LOTMVTENTREELAP":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotMvtEntreeLAP);
					break;
				case "LOTNBMVTSORTIE":
					da.NumericData = this.lotAImprimer.LotMvtSortieQt;
					break;
				case "LOTNBMVTSORTIEENVOL":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotNbMvtSortieEnVol);
					break;
				case "LOTMVTSORTIELAP":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotMvtSortieLAP);
					break;
				case "LOTQTECOMMANDEE":
					da.NumericData = this.lotAImprimer.LotQteCommandee;
					break;
				case "LOTQTECOMMANDEEENVOL":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotQteCommandeeEnVol);
					break;
				case "LOTQTECOMMANDEEACHAT":
					da.NumericData = this.lotAImprimer.LotQteCommandeeAchat;
					break;
				case "LOTQTECOMMANDEEACHATENVOL":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotQteCommandeeAchatEnVol);
					break;
				case "LOTQTEDISPO":
					da.NumericData = this.lotAImprimer.LotQteDispo;
					break;
				case "LOTQTEDISPOENVOL":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotQteDispoEnVol);
					break;
				case "LOTVOLDISPO":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotVolDispo);
					break;
				case "LOTQTERESERVEE":
					da.NumericData = this.lotAImprimer.LotQteReservee;
					break;
				case "LOTQTERESERVEEENVOL":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotQteReserveeEnVol);
					break;
				case "LOTSTOCKNU":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotStockNu);
					break;
				case "LOTSTOCKNEUTRE":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotStockNeutre);
					break;
				case "LOTSTOCKCRD":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotStockCRD);
					break;
				case "LOTRECOLTE":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotRecolte);
					break;
				case "LOTENTREESMISES":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotEntreesMises);
					break;
				case "LOTAUTRESENTREES":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotAutresEntrees);
					break;
				case "LOTVENTESFRANCE":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotVentesFrance);
					break;
				case "LOTVENTESUE":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotVentesUE);
					break;
				case "LOTVENTESHORSUE":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotVentesHorsUE);
					break;
				case "LOTTRANSFDPO":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotTransfDpo);
					break;
				case "LOTSORTIESMISES":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotSortiesMises);
					break;
				case "LOTDEGUSTCONSO":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotDegustConso);
					break;
				case "LOTPERTES":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotPertes);
					break;
				case "LOTAUTRESSORTIES":
					da.NumericData = Convert.ToDouble(this.lotAImprimer.LotAutresSorties);
					break;
			}
			return da;
		}


		/// <summary>
		/// Méthode permettant de remplir le champ libellé de la caractéristique 
		/// en fonction du code de la caractéristique enregistré dans la table Colonne
		/// </summary>
		/// <param name="carac">true si on veut afficher le libellé de la caractéristique au lieu de la valeur dans la colonne générée </param>
		/// <param name="critereTriChoisi">nom de la caractéristique stockée dans la table ColonneChoix</param>
		/// <param name="libCrit">libellé de la caractéristique du produit à retourner</param>
		/// <returns>le libellé du produit ou libCrit si n'existe pas</returns>
		private string RechercheLibelleCaracteristique(bool carac, ImpressionStockTriNotionEnum? critereTriChoisi, string libCrit)
		{
			// Returns libCrit unchanged unless carac is true and the notion is one of the nine
			// composition characteristics; libCrit is then read as a code under that notion and
			// replaced by the found label. Example: carac true, Compo_Code_Carac3 and code X look
			// up X under CARAC3 and return its Libelle, while a failed or empty lookup returns X.
			// A null notion matches no case and leaves NONUTILISE.
			string libCarac = "";
			if (carac == true)//ON AFFICHE LA CARAC
			{
				var numCarac = ProduitCst.CompoCodeNotion.NONUTILISE;
				//l'utilisateur a choisi une des 9 caracs pour des colonnes paramétrables
				switch (critereTriChoisi)
				{
					case ImpressionStockTriNotionEnum.Compo_Code_Carac1:
						numCarac = ProduitCst.CompoCodeNotion.CARAC1;
						break;
					case ImpressionStockTriNotionEnum.Compo_Code_Carac2:
						numCarac = ProduitCst.CompoCodeNotion.CARAC2;
						break;
					case ImpressionStockTriNotionEnum.Compo_Code_Carac3:
						numCarac = ProduitCst.CompoCodeNotion.CARAC3;
						break;
					case ImpressionStockTriNotionEnum.Compo_Code_Carac4:
						numCarac = ProduitCst.CompoCodeNotion.CARAC4;
						break;
					case ImpressionStockTriNotionEnum.Compo_Code_Carac5:
						numCarac = ProduitCst.CompoCodeNotion.CARAC5;
						break;
					case ImpressionStockTriNotionEnum.Compo_Code_Carac6:
						numCarac = ProduitCst.CompoCodeNotion.CARAC6;
						break;
					case ImpressionStockTriNotionEnum.Compo_Code_Carac7:
						numCarac = ProduitCst.CompoCodeNotion.CARAC7;
						break;
					case ImpressionStockTriNotionEnum.Compo_Code_Carac8:
						numCarac = ProduitCst.CompoCodeNotion.CARAC8;
						break;
					case ImpressionStockTriNotionEnum.Compo_Code_Carac9:
						numCarac = ProduitCst.CompoCodeNotion.CARAC9;
						break;
				}

				if (numCarac != ProduitCst.CompoCodeNotion.NONUTILISE)//si l'utilisateur a choisi une des 9 caracs
				{
					// The lookup result must report success and carry a value before its label is
					// used.
					var recherchecarac = this.produitProvider.ProduitCaracUIService.DonnerElementSuivantNotion(libCrit, numCarac);

					if (recherchecarac.IsSuccess && recherchecarac.Value != null)//si la caractéristique existe
					{
						libCarac = recherchecarac.Value.Libelle;
					}
					else
					{
						libCarac = libCrit;
					}
				}
				else
				{
					libCarac = libCrit;
				}
			}
			else
			{
				libCarac = libCrit;
			}

			return libCarac;
		}

		/// <summary>
		/// Méthode permettant de récupérer le code du millésime
		/// </summary>
		/// <param name="br">business result</param>
		/// <returns>code du millésime, chaine vide si aucun millésime</returns>
		private string RechercheMillesime(out BusinessResult br)
		{
			// A null or empty vintage id yields the "without vintage" resource with a trailing
			// space and a fresh business result. Otherwise the vintage code is fetched, and a
			// vintage that is not found gives an empty string along with the service's business
			// result.
			if (!GuidHelper.IsNullOrEmpty(detailAImprimer.MillesimeId))
			{
				var idunique = this.parametreComptaMatProvider.MillesimeUIService.DonnerElement(detailAImprimer.MillesimeId.Value, out br);
				if (idunique != null)
				{
					return idunique.Code;
				}
				else
				{
					return "";
				}
			}
			else
			{
				br = new BusinessResult();
				return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.SansMillesime") + " ";
			}
		}

		/// <summary>
		/// Méthode permettant de récupérer la libellé de la cuvée
		/// </summary>
		/// <param name="br">business result</param>
		/// <returns>libellé de la cuvée, chaine vide si pas de cuvée</returns>
		private string RechercheCuvee(out BusinessResult br)
		{
			// Follows the same pattern for the cuvée. No id gives the "without cuvée" resource
			// with a trailing space, a found cuvée gives its label, and one not found gives an
			// empty string.
			if (!GuidHelper.IsNullOrEmpty(detailAImprimer.CuveeId))
			{
				var cuvee = this.stockProvider.CuveeUIService.DonnerElement(detailAImprimer.CuveeId.Value, out br);
				if (cuvee != null)
				{
					return cuvee.Libelle;
				}
				else
				{
					return "";
				}
			}
			else
			{
				br = new BusinessResult();
				return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.SansCuvee") + " ";
			}
		}

		/// <summary>
		/// Méthode permettant de récupérer le libellé de la nature de mouvement
		/// </summary>
		/// <param name="natureMvt">nature du mouvement</param>
		/// <param name="br">business result</param>
		/// <returns>libellé de la nature de mouvement</returns>
		private string RechercheNatureMvtStock(string natureMvt, out BusinessResult br)
		{
			// A null or empty nature code gives an empty string without calling the service.
			// Otherwise the result is the nature's label, or empty when it is not found.
			if (!string.IsNullOrEmpty(natureMvt))
			{
				var mvtstocknature = this.stockProvider.MvtStockNatureUIService.DonnerElement(natureMvt, out br);

				if (mvtstocknature != null)
				{
					return mvtstocknature.Libelle;
				}
				else
				{
					return "";
				}
			}
			else
			{
				br = new BusinessResult();
				return "";
			}
		}

		/// <summary>
		/// Récupérer le libellé de la Famille
		/// </summary>
		/// <returns></returns>
		private static string RechercheLibelleFamille(ImpressionStockIterationARTICLE article)
		{
			// Returns the article's own family label when it is non-empty, otherwise the "without
			// family" resource with a trailing space.
			if (!string.IsNullOrEmpty(article.LibFamille))
			{
				return article.LibFamille;
			}

			return ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionSimplifieeStockForm.SansFamille") + " ";
		}

		#endregion
	}
	#endregion
}
