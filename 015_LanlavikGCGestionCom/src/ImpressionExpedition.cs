/*
 * Fills the single-value fields of an expedition report and helps derived reports fill product
 * columns in each result row. AssignedUniqueField first lets the base class try a field. If the
 * base declines, it routes the field by type (text, date or number) to a private switch keyed on
 * the field's data column name. Those switches read the expedition and the expedition summary,
 * which are loaded once and cached. The company, domain and fiscal data are fetched again on every
 * read. Every service call merges its BusinessResult into one shared GlobalBr, so errors pile up
 * instead of stopping the print. Derived classes supply the expedition id and the document sort
 * order, and call the row helpers for each DataRow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common.JobTransverse;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Interop;
using ComptaGC = Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom
{
	public abstract class ImpressionExpedition : ImpressionGestionComRGBase
	{
		protected Lanlavik.GC.Common.ReportGInfoRetour InfoRetour { get; set; }

		/// <summary>
		/// Cache for the expedition summary values such as weights, counts and instructions. It is
		/// null until the first read, or after the setter is given null.
		/// </summary>
		private Lanlavik.GC.GestionCom.Expeditions.ChampsUniquesExpedition _champsUniques = null;
		/// <summary>
		/// Lazy: the first read calls the interop service with DonnerExpeditionId and
		/// DonnerOrdreTriDocumentId, so both must already return usable values. If the service
		/// returns null, the next read tries again.
		/// </summary>
		protected Lanlavik.GC.GestionCom.Expeditions.ChampsUniquesExpedition ChampsUniques
		{
			get
			{
				if (_champsUniques == null)
				{
					BusinessResult br;
					_champsUniques = Lanlavik.GC.GestionCom.Interop.ImpressionExpeditionInteropServiceProxy.Instance.ChargerInfosChampsUnique(DonnerExpeditionId(), DonnerOrdreTriDocumentId(), out br);
					GlobalBr.Merge(br);
				}

				return _champsUniques;
			}
			set { _champsUniques = value; }
		}

		/// <summary>
		/// One accumulator per instance. Every loader below merges into it, so a failure in any
		/// earlier lookup stays visible to later IsSuccess checks.
		/// </summary>
		private Lanlavik.Data.BusinessResult globalBr = new BusinessResult();
		protected BusinessResult GlobalBr { get { return globalBr; } }

		protected abstract Guid DonnerExpeditionId();
		protected abstract System.Collections.Generic.List<Guid> DonnerOrdreTriDocumentId();

		/// <summary>
		/// Not cached: each read calls the service and merges another result. Societe and EntrFisc
		/// read this property, so each of their reads costs an extra call.
		/// </summary>
		protected Lanlavik.GC.Common.InfosDomaine InfosDomaine { get { BusinessResult br; Lanlavik.GC.Common.InfosDomaine infosDomaine = InstanceFor<Lanlavik.GC.Common.InfosDomaineUIService>().DonnerElement(out br); GlobalBr.Merge(br); return infosDomaine; } }

		/// <summary>
		/// Re-fetched on every access. A text field such as ZZNRTVASOCIE therefore makes two
		/// service calls, one for the domain and one for the company.
		/// </summary>
		protected Lanlavik.GC.Common.Tiers.EntrepriseFacturante Societe { get { BusinessResult br; Lanlavik.GC.Common.Tiers.EntrepriseFacturante societe = InstanceFor<Lanlavik.GC.Common.Tiers.EntrepriseFacturanteUIService>().DonnerElement(InfosDomaine.SocieteId, out br); GlobalBr.Merge(br); return societe; } }

		/// <summary>
		/// Requires InfosDomaine.EntrFiscId to have a value. Reading Nullable.Value on an empty id
		/// throws InvalidOperationException before any service call is made.
		/// </summary>
		protected Lanlavik.GC.ComptaMat.Parametre.EntrFisc EntrFisc { get { BusinessResult<Lanlavik.GC.ComptaMat.Parametre.EntrFisc> entrFiscRes = InstanceFor<Lanlavik.GC.ComptaMat.Parametre.EntrFiscUIService>().DonnerElement(InfosDomaine.EntrFiscId.Value); this.globalBr.Merge(entrFiscRes); return entrFiscRes.Value; } }

		private Expeditions.Expedition _expedition;
		/// <summary>
		/// Loaded once through the expedition service and then reused by every date, number and
		/// text field that reads the expedition.
		/// </summary>
		protected Expeditions.Expedition Expedition
		{
			get
			{
				if (_expedition == null)
				{
					BusinessResult br;
					_expedition = ServiceModel.ServiceProviderHelper<IExpeditionService>.Instance.ChargerParId(DonnerExpeditionId(), out br);
					GlobalBr.Merge(br);
				}

				return _expedition;
			}
		}

		/// <summary>
		/// Returns true for every name it knows, even when the text ends up null. It returns false
		/// only for unknown names, which lets the caller leave the field untouched.
		/// </summary>
		private bool AssignedUniqueFieldString(string nomChamp, out string texte)
		{
			bool isOk = false;
			texte = null;

			switch (nomChamp)
			{
				case "ZZCODESOCIE":
					texte = Societe.Dossier.Code;
					isOk = true;
					break;
				case "ZZNRTVASOCIE":
					texte = Societe.Dossier.Entreprise.NrTvaIntracommunautaire;
					isOk = true;
					break;
				case "ZZDOSSIERMULTISOCIETE":
					texte = GC.Common.VisibiliteCommunUIService.EstVisibleConcept(Lanlavik.GC.Common.VisibiliteCommunEnum.MultiSociete) ? GC.Common.CommonCst.CODE_OUI : GC.Common.CommonCst.CODE_NON;
					isOk = true;
					break;
				// Only the first packing entry is read. Conditionnement gives "C" and Volume gives
				// "V". Any other grouping, or no packing entries, gives null but still counts as
				// handled.
				case "ZZCODEVOLUME":
					texte = null;
					if (Expedition.Colisages != null && Expedition.Colisages.Count > 0)
					{
						if (Expedition.Colisages[0].RegrpCondi == RegrpCondi.Conditionnement)
							texte = "C";
						else if (Expedition.Colisages[0].RegrpCondi == RegrpCondi.Volume)
							texte = "V";
					}
					isOk = true;
					break;
				// Same rule as the volume code, applied to RegrpEmballage: Colis gives "C" and
				// Quantite gives "Q".
				case "ZZCODEQTCOLIS":
					texte = null;
					if (Expedition.Colisages != null && Expedition.Colisages.Count > 0)
					{
						if (Expedition.Colisages[0].RegrpEmballage == RegrpEmballage.Colis)
							texte = "C";
						else if (Expedition.Colisages[0].RegrpEmballage == RegrpEmballage.Quantite)
							texte = "Q";
					}
					isOk = true;
					break;
				case "ZZNRSIRETSOCIE":
					texte = EntrepriseFacturanteRules.DonnerSiret(Societe);
					isOk = true;
					break;
				case "ZZCOPYRIGHTCLIENT":
					texte = Windows.UIContextBase<GC.Common.InfosAppliUIContext>.DefaultContext.CopyRightClient;
					isOk = true;
					break;
				case "ZZNRACCISESOCIE":
					texte = EntrFisc.NrAccise;
					isOk = true;
					break;
				case "ZZNRAPESOCIE":
					texte = Societe.Dossier.Entreprise.Description.CodeApe2;
					isOk = true;
					break;
				// The EDI settings are looked up by company id. If that lookup fails, the text is
				// an empty string and the failure is not merged into GlobalBr.
				case "ZZCNUF":
					{
						BusinessResult br;
						ParamEDISociete paramEDISociete = InstanceFor<Expeditions.ParamEDISocieteUIService>().DonnerElementParSocieteId(Societe.Id, out br);
						texte = br.IsSuccess ? paramEDISociete.CNUF : String.Empty;
					}
					isOk = true;
					break;
				case "ZZCONSIGNEPREPA":
					texte = ChampsUniques.ConsignesPreparation;
					isOk = true;
					break;
				case "ZZCONSIGNEEXPE":
					texte = ChampsUniques.ConsignesExpedition;
					isOk = true;
					break;
				// Both column-title fields share one lookup. They load every document setting and
				// take the first one whose SocieteId matches the current company. ZlListe1 reads
				// the first free-list label and ZlListe2 reads the second.
				case "Gen_ColName_ZlListe1":
				case "Gen_ColName_ZlListe2":
					{
						texte = null;
						BusinessResult br;
						IEnumerable<ParamDocument> listeParamDocument = InstanceFor<Lanlavik.GC.GestionCom.Documents.ParamDocumentUIService>().DonnerListe(out br);
						this.GlobalBr.Merge(br);
						// This tests the whole accumulator, not just this lookup. Any earlier
						// failure skips the search and leaves the text null. Societe is re-read on
						// each loop pass.
						if (GlobalBr.IsSuccess)
						{
							foreach (ParamDocument paramDocument in listeParamDocument)
							{
								if (GuidHelper.IsEqual(paramDocument.SocieteId, Societe.Id))
								{
									if (nomChamp == "Gen_ColName_ZlListe1")
										texte = paramDocument.ZLibreListe1LigneDoc;
									else
										texte = paramDocument.ZLibreListe2LigneDoc;
									break;
								}
							}
						}
					}
					isOk = true;
					break;
			}
			return isOk;
		}

		/// <summary>
		/// Handles date fields the same way: true means the name was known, even if the date is
		/// null.
		/// </summary>
		private bool AssignedUniqueFieldDate(string nomChamp, out DateTime? date)
		{
			bool isOk = false;
			date = null;
			switch (nomChamp)
			{
				case "ZZDATEEXPEDITION":
					date = Expedition.DtExpedition;
					isOk = true;
					break;
				case "ZZDATEDUJOUR":
					// Uses the dossier's working date from the UI context rather than the system
					// clock.
					date = Lanlavik.Windows.UIContextBase<GC.Common.InfosDossierUIContext>.DefaultContext.DateTravail;
					isOk = true;
					break;
			}

			return isOk;
		}

		/// <summary>
		/// Numeric fields come mostly from the cached expedition summary, so the first of them to
		/// be read triggers the summary load.
		/// </summary>
		private bool AssignedUniqueFieldDecimal(string nomChamp, out decimal? valeur)
		{
			bool isOk = false;
			valeur = null;
			switch (nomChamp)
			{
				case "ZZNREXPEDITION":
					// An expedition with no number prints 0 instead of leaving the field blank.
					valeur = Expedition.Nr ?? (decimal?)0;
					isOk = true;
					break;
				case "ZZCAPITALSOCIE":
					valeur = Societe.Dossier.Entreprise.Description.MontantCapital;
					isOk = true;
					break;
				case "ZZPOIDSNETEXPE":
					valeur = Convert.ToDecimal(ChampsUniques.PoidsNet);
					isOk = true;
					break;
				case "ZZPOIDSBRUTEXPE":
					valeur = Convert.ToDecimal(ChampsUniques.PoidsBrut);
					isOk = true;
					break;
				case "ZZNBPALETTEEXPE":
					// The pallet count is cast directly, while the weights and volumes go through
					// Convert.ToDecimal.
					valeur = (decimal)ChampsUniques.NbPalette;
					isOk = true;
					break;
				case "ZZNBCOLISEXPE":
					valeur = ChampsUniques.NbColis;
					isOk = true;
					break;
				case "ZZVOLUMEEXPE":
					valeur = Convert.ToDecimal(ChampsUniques.Volume);
					isOk = true;
					break;
				case "ZZEQUI75EXPE":
					valeur = Convert.ToDecimal(ChampsUniques.Equivalent75);
					isOk = true;
					break;
			}

			return isOk;
		}

		/// <summary>
		/// The base class has priority: a name it handles never reaches the local switches. Field
		/// types other than text, date and number are not handled here and return false.
		/// </summary>
		public override bool AssignedUniqueField(Lanlavik.Reporting.Data.Behaviors.Request.FieldData fieldData)
		{
			bool isOk = base.AssignedUniqueField(fieldData);
			if (!isOk)
			{
				string texte;
				DateTime? date;
				decimal? valeur;
				switch (fieldData.Field.FieldType)
				{
					case Lanlavik.Reporting.ReportDescription.FieldType.Alpha:
						isOk = this.AssignedUniqueFieldString(fieldData.Field.DataColumnName, out texte);
						if (isOk)
							fieldData.Value = texte;
						break;

					case Lanlavik.Reporting.ReportDescription.FieldType.Date:
						date = null;
						isOk = this.AssignedUniqueFieldDate(fieldData.Field.DataColumnName, out date);
						// A known date field with a null value returns true but leaves
						// fieldData.Value as it was.
						if (isOk && date != null)
							fieldData.Value = date.Value;
						break;
					case Lanlavik.Reporting.ReportDescription.FieldType.Numeric:
						valeur = null;
						isOk = AssignedUniqueFieldDecimal(fieldData.Field.DataColumnName, out valeur);
						// Same rule for numbers: a recognized name with a null value is reported
						// as handled without writing a value.
						if (isOk && valeur != null)
							fieldData.Value = valeur.Value;
						break;
				}
			}

			return isOk;
		}

#pragma warning disable 672

		/// <summary>
		/// Construire le résultat de mes articles Zllist
		/// </summary>
		protected void ConstruireTableResultatArticleZllist(int numeroZoneLibre, List<Lanlavik.GC.Common.RGChampBase> listeChampArticleZllist, out Dictionary<string, string> listeZoneList)
		{
			// The free-list values are loaded only when at least one report field asks for them.
			// Otherwise the output is null, which RenseignerZoneLibreListe then passes on
			// unchanged.
			if (listeChampArticleZllist != null && listeChampArticleZllist.Count > 0)
			{
				BusinessResult br;
				listeZoneList = Lanlavik.GC.GestionCom.Interop.ArticleInteropServiceProxy.Instance.ChargerListeZoneLibreListe(numeroZoneLibre, out br);
				GlobalBr.Merge(br);
			}
			else
				listeZoneList = null;
		}

		/// <summary>
		/// Construire la liste de mes champProduitCarac
		/// </summary>
		protected List<Lanlavik.GC.Common.RGChampBase> ConstruireArticleCaracLibre(int numeroCaracLibre, List<Lanlavik.GC.Common.RGChampBase> listeChampProduitCarac)
		{
			// Maps 1 to 9 onto the matching characteristic notion. It returns the given field list
			// only if that notion has at least one characteristic defined. For example, 10 maps to
			// Aucun, so the method returns null; 3 with no Caracteristique3 entries also returns
			// null.
			if (listeChampProduitCarac != null && listeChampProduitCarac.Count > 0)
			{
				ProduitCst.CompoCodeNotion compoCodeNotion;

				switch (numeroCaracLibre)
				{
					case 1:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique1;
						break;
					case 2:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique2;
						break;
					case 3:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique3;
						break;
					case 4:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique4;
						break;
					case 5:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique5;
						break;
					case 6:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique6;
						break;
					case 7:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique7;
						break;
					case 8:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique8;
						break;
					case 9:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique9;
						break;
					default:
						compoCodeNotion = ProduitCst.CompoCodeNotion.Aucun;
						break;
				}

				// Voir si le Suivi Cara articles est utilisé
				if (compoCodeNotion != ProduitCst.CompoCodeNotion.Aucun)
				{
					BusinessResult<IEnumerable<ProduitCarac>> resultat = InstanceFor<ProduitCaracUIService>().DonnerListeSuivantNotion(compoCodeNotion);
					GlobalBr.Merge(resultat);
					// A failed lookup is merged into GlobalBr and treated the same as an empty
					// list, giving null.
					if (resultat.IsSuccess && resultat.Value.Any())
					{
						return listeChampProduitCarac;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Renseigner les zoneLibreListeX des lignes du tableau résultats d'expéditions (ArticleZllist)
		/// </summary>
		protected static void RenseignerZoneLibreListe(int numeroZoneLibre, List<Lanlavik.GC.Common.RGChampBase> listeChampArticleZllist, ProduitBase produit, Dictionary<string, string> listeZoneList, DataRow ligne)
		{
			// The product must have been loaded with its free zones, which happens when
			// DonnerProduitChargementEnum added ZonesLibres.
			if (listeChampArticleZllist != null && listeChampArticleZllist.Count > 0 && produit != null && produit.ProduitZonesLibres != null)
				ArticleZoneLibreListeBaseRGTransformation.RenseignerColonnesInterop(ligne, listeChampArticleZllist, numeroZoneLibre, produit.ProduitZonesLibres, listeZoneList);
		}
		/// <summary>
		/// Renseigner les caracLibreX des lignes du tableau résultats d'expéditions (ArticleLstCaraclib)
		/// </summary>
		protected void RenseignerArticCaracLibre(int numeroCaracLibre, List<Lanlavik.GC.Common.RGChampBase> listeChampProduitCarac, ProduitBase produit, DataRow ligne)
		{
			// Picks the product's code for characteristic N. An empty code, or a number outside 1
			// to 9, leaves the notion at Aucun, so no lookup is made and the row is left
			// unchanged.
			if (listeChampProduitCarac != null && listeChampProduitCarac.Count > 0 && produit != null && produit.ProduitCaracteristique != null)
			{
				string codeCarac = string.Empty;
				ProduitCst.CompoCodeNotion compoCodeNotion = ProduitCst.CompoCodeNotion.Aucun;

				switch (numeroCaracLibre)
				{
					case 1:
						if (!string.IsNullOrEmpty(produit.ProduitCaracteristique.Car1))
						{
							codeCarac = produit.ProduitCaracteristique.Car1;
							compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique1;
						}
						break;
					case 2:
						if (!string.IsNullOrEmpty(produit.ProduitCaracteristique.Car2))
						{
							codeCarac = produit.ProduitCaracteristique.Car2;
							compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique2;
						}
						break;
					case 3:
						if (!string.IsNullOrEmpty(produit.ProduitCaracteristique.Car3))
						{
							codeCarac = produit.ProduitCaracteristique.Car3;
							compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique3;
						}
						break;
					case 4:
						if (!string.IsNullOrEmpty(produit.ProduitCaracteristique.Car4))
						{
							codeCarac = produit.ProduitCaracteristique.Car4;
							compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique4;
						}
						break;
					case 5:
						if (!string.IsNullOrEmpty(produit.ProduitCaracteristique.Car5))
						{
							codeCarac = produit.ProduitCaracteristique.Car5;
							compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique5;
						}
						break;
					case 6:
						if (!string.IsNullOrEmpty(produit.ProduitCaracteristique.Car6))
						{
							codeCarac = produit.ProduitCaracteristique.Car6;
							compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique6;
						}
						break;
					case 7:
						if (!string.IsNullOrEmpty(produit.ProduitCaracteristique.Car7))
						{
							codeCarac = produit.ProduitCaracteristique.Car7;
							compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique7;
						}
						break;
					case 8:
						if (!string.IsNullOrEmpty(produit.ProduitCaracteristique.Car8))
						{
							codeCarac = produit.ProduitCaracteristique.Car8;
							compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique8;
						}
						break;
					case 9:
						if (!string.IsNullOrEmpty(produit.ProduitCaracteristique.Car9))
						{
							codeCarac = produit.ProduitCaracteristique.Car9;
							compoCodeNotion = ProduitCst.CompoCodeNotion.Caracteristique9;
						}
						break;
				}

				// Both conditions are needed: a non-empty code and a notion that is not Aucun. For
				// example, product Car4 = "X" with number 4 looks up "X" under Caracteristique4.
				if (!string.IsNullOrEmpty(codeCarac) && compoCodeNotion != ProduitCst.CompoCodeNotion.Aucun)
				{
					BusinessResult<ProduitCarac> resultProduitCarac = InstanceFor<ProduitCaracUIService>().DonnerElementSuivantNotion(codeCarac, compoCodeNotion);
					GlobalBr.Merge(resultProduitCarac);
					ProduitCaracteristiqueBaseRGTransformation.RenseignerColonnesInterop(ligne, listeChampProduitCarac, resultProduitCarac.Value);
				}
			}
		}

		/// <summary>
		/// Tests exactly the first four slots. The array must have at least four elements, or
		/// indexing throws.
		/// </summary>
		protected static bool ExisterChampZoneLibreListe(List<Lanlavik.GC.Common.RGChampBase>[] tableauDesZoneLibres)
		{
			if ((tableauDesZoneLibres[0] != null && tableauDesZoneLibres[0].Count > 0) ||
					(tableauDesZoneLibres[1] != null && tableauDesZoneLibres[1].Count > 0) ||
					(tableauDesZoneLibres[2] != null && tableauDesZoneLibres[2].Count > 0) ||
					(tableauDesZoneLibres[3] != null && tableauDesZoneLibres[3].Count > 0))
				return true;
			return false;
		}

		/// <summary>
		/// Tests the first nine slots, one per characteristic number. A shorter array makes
		/// indexing throw.
		/// </summary>
		protected static bool ExisterChampProduitCarac(List<Lanlavik.GC.Common.RGChampBase>[] tableauListeChampProduitCarac)
		{
			if ((tableauListeChampProduitCarac[0] != null && tableauListeChampProduitCarac[0].Count > 0) ||
					(tableauListeChampProduitCarac[1] != null && tableauListeChampProduitCarac[1].Count > 0) ||
					(tableauListeChampProduitCarac[2] != null && tableauListeChampProduitCarac[2].Count > 0) ||
					(tableauListeChampProduitCarac[3] != null && tableauListeChampProduitCarac[3].Count > 0) ||
					(tableauListeChampProduitCarac[4] != null && tableauListeChampProduitCarac[4].Count > 0) ||
					(tableauListeChampProduitCarac[5] != null && tableauListeChampProduitCarac[5].Count > 0) ||
					(tableauListeChampProduitCarac[6] != null && tableauListeChampProduitCarac[6].Count > 0) ||
					(tableauListeChampProduitCarac[7] != null && tableauListeChampProduitCarac[7].Count > 0) ||
					(tableauListeChampProduitCarac[8] != null && tableauListeChampProduitCarac[8].Count > 0))
				return true;

			return false;
		}

		/// <summary>
		/// Combines load flags: the article columns contribute their own flags, and free zones and
		/// characteristics add theirs. For example, article fields plus free-list fields give the
		/// article flags OR ZonesLibres.
		/// </summary>
		protected static ProduitBaseChargementEnum DonnerProduitChargementEnum(List<Lanlavik.GC.Common.RGChampBase> listeChampArtic, bool existeChampZoneLibreListe, bool existeChampProduitCarac)
		{
			ProduitBaseChargementEnum chargementProduit = ProduitBaseChargementEnum.Aucun;
			if (listeChampArtic != null)
			{
				chargementProduit |= ArticleBaseRGTransformation.ChargementEnum(listeChampArtic);
			}
			if (existeChampZoneLibreListe)
			{
				chargementProduit |= ProduitBaseChargementEnum.ZonesLibres;
			}
			if (existeChampProduitCarac)
			{
				chargementProduit |= ProduitBaseChargementEnum.Caracteristiques;
			}
			return chargementProduit;
		}

		/// <summary>
		/// The product is loaded only when some column needs it and the row's id cell is not empty.
		/// DBNull converts to an empty string, so it skips the load. A non-empty cell must hold a
		/// Guid for the cast to work. In every other case the output is null.
		/// </summary>
		protected void ChargerProduit(List<Lanlavik.GC.Common.RGChampBase> listeChampArtic, bool existeChampZoneLibreListe, bool existeChampProduitCarac, ProduitBaseChargementEnum chargementProduit, DataRow ligne, string nomChampProduitId, out ProduitBase produit)
		{
			if (((listeChampArtic != null && listeChampArtic.Count > 0) || existeChampZoneLibreListe || existeChampProduitCarac) && !string.IsNullOrEmpty(ligne[nomChampProduitId].ToString()))
			{
				BusinessResult br;
				Guid produitId = (Guid)ligne[nomChampProduitId];
				produit = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(produitId, chargementProduit, out br);
				GlobalBr.Merge(br);
			}
			else
				produit = null;
		}

		/// <summary>
		/// Like ChargerProduit, but only the packaging article's own field list triggers the load,
		/// using its own id column and load flags.
		/// </summary>
		protected void ChargerArticCondi(List<Lanlavik.GC.Common.RGChampBase> listeChampArticleCondi, ProduitBaseChargementEnum chargementArticleCondi, DataRow ligne, string nomChampCondiProduitId, out ProduitBase produit)
		{
			if (listeChampArticleCondi != null && listeChampArticleCondi.Count > 0 && !string.IsNullOrEmpty(ligne[nomChampCondiProduitId].ToString()))
			{
				BusinessResult br;
				Guid produitId = (Guid)ligne[nomChampCondiProduitId];
				produit = InstanceFor<ProduitBaseUIService>().DonnerProduitBaseInfosParId(produitId, chargementArticleCondi, out br);
				GlobalBr.Merge(br);
			}
			else
				produit = null;
		}
#pragma warning restore 672
	}
}
