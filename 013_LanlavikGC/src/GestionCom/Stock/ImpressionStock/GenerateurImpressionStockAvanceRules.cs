/*
 * Decides which columns of an advanced stock print are visible and builds the text of one column
 * for one article row. Each visibility method turns its flags (France application, wine software
 * with material accounting, cellar register) into Visible or NonVisible.
 * DonnerValeurColonneIterationArticle maps a column name to a field of the article row and
 * converts it to a string with the given format provider; most names work with or without a Mvt
 * suffix and give the same field. Characteristic labels are looked up by notion through
 * DonnerLibelleProduitCarac. The long article label comes from a lazily loaded article, and any
 * errors from that load are merged into the result.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
	public static class GenerateurImpressionStockAvanceRules
	{
		/// <summary>
		/// Returns the characteristic's own label when it is not empty, otherwise the default. For
		/// example, an empty Libelle with the default "Couleur" gives "Couleur".
		/// </summary>
		public static string DonnerLibelleCaracteristiquePdt(CaracLibellePdt caracteristique, string libelleDefaut)
		{
			Requires.NotNull(caracteristique, "caracteristique");
			if (!string.IsNullOrEmpty(caracteristique?.Libelle))
			{
				return caracteristique.Libelle;
			}
			return libelleDefaut;
		}

		/// <summary>
		/// Hands the decision to VinAlcRules.EstINAOVisible and maps true to Visible and false to
		/// NonVisible.
		/// </summary>
		public static StockCst.TypeColonneEditionAvanceeVisibiliteEnum DonnerINAOVisible(bool estAppliFrance)
		{
			if (!VinAlcRules.EstINAOVisible(estAppliFrance))
			{
				return StockCst.TypeColonneEditionAvanceeVisibiliteEnum.NonVisible;
			}
			return StockCst.TypeColonneEditionAvanceeVisibiliteEnum.Visible;
		}

		public static StockCst.TypeColonneEditionAvanceeVisibiliteEnum DonnerAppliFranceVisible(bool estAppliFrance)
		{
			if (!estAppliFrance)
			{
				return StockCst.TypeColonneEditionAvanceeVisibiliteEnum.NonVisible;
			}
			return StockCst.TypeColonneEditionAvanceeVisibiliteEnum.Visible;
		}

		/// <summary>
		/// Visible only when both flags are true. Wine software whose material accounting is not
		/// visible gives NonVisible.
		/// </summary>
		public static StockCst.TypeColonneEditionAvanceeVisibiliteEnum DonnerVisibiliteLAP(bool estLogicielViticole, bool estVisibleComptaMat)
		{
			if (!(estLogicielViticole && estVisibleComptaMat))
			{
				return StockCst.TypeColonneEditionAvanceeVisibiliteEnum.NonVisible;
			}
			return StockCst.TypeColonneEditionAvanceeVisibiliteEnum.Visible;
		}

		public static StockCst.TypeColonneEditionAvanceeVisibiliteEnum DonnerVisibiliteNotionsRegistreCave(InfoDossier infoDossier)
		{
			Requires.NotNull(infoDossier, "infoDossier");
			// Visibility is exactly the dossier's EstRegistreDeCave flag.
			if (!infoDossier.EstRegistreDeCave)
			{
				return StockCst.TypeColonneEditionAvanceeVisibiliteEnum.NonVisible;
			}
			return StockCst.TypeColonneEditionAvanceeVisibiliteEnum.Visible;
		}

		/// <summary>
		/// lazyBrArticle and format are not checked and may be null. An unknown column name leaves
		/// obj null, and Convert.ToString then gives an empty string.
		/// </summary>
		public static BusinessResult<string> DonnerValeurColonneIterationArticle(Dictionary<ProduitCst.CompoCodeNotion, List<ProduitCarac>> dicoListElement, ImpressionStockIterationARTICLE iterationArticle, ImpressionStockAvanceColonneAEditer colAEditer, Lazy<BusinessResult<Article>> lazyBrArticle, IFormatProvider format)
		{
			Requires.NotNull(dicoListElement, "dicoListElement");
			Requires.NotNull(iterationArticle, "iterationArticle");
			Requires.NotNull(colAEditer, "colAEditer");
			// Only the long-label branch can add errors to this result. Every other column only
			// reads fields of the row.
			BusinessResult<string> businessResult = new BusinessResult<string>();
			object obj = null;
			// Names are matched exactly and with case. Most cases take a plain name and its Mvt
			// form, and both read the same field.
			switch (colAEditer.NomColonne)
			{
			case "DepotCode":
			case "DepotCodeMvt":
				obj = iterationArticle.DonneesEtatAvance.CodeDepot;
				break;
			case "DepotLib":
			case "DepotLibMvt":
				obj = iterationArticle.DonneesEtatAvance.LibDepot;
				break;
			case "SocieteCode":
			case "SocieteCodeMvt":
				obj = iterationArticle.DonneesEtatAvance.CodeSociete;
				break;
			case "SocieteLib":
			case "SocieteLibMvt":
				obj = iterationArticle.DonneesEtatAvance.LibSociete;
				break;
			case "FamArtCode":
			case "FamArtCodeMvt":
				obj = iterationArticle.DonneesEtatAvance.FamArtCode;
				break;
			case "FamArtLib":
			case "FamArtLibMvt":
				obj = iterationArticle.DonneesEtatAvance.FamArtLib;
				break;
			case "FamVACode":
			case "FamVACodeMvt":
				obj = iterationArticle.DonneesEtatAvance.FamVACode;
				break;
			case "FamVALib":
			case "FamVALibMvt":
				obj = iterationArticle.DonneesEtatAvance.FamVALib;
				break;
			case "FamVACouleur":
			case "FamVACouleurMvt":
				obj = iterationArticle.DonneesEtatAvance.FamVACouleur;
				break;
			case "INAOAppel":
			case "INAOAppelMvt":
				obj = iterationArticle.DonneesEtatAvance.INAOAppel;
				break;
			case "INAODenom":
			case "INAODenomMvt":
				obj = iterationArticle.DonneesEtatAvance.INAODenom;
				break;
			case "ArtCode":
			case "ArtCodeMvt":
				obj = iterationArticle.DonneesEtatAvance.ArtCode;
				break;
			case "ArtLibCourt":
			case "ArtLibCourtMvt":
				// The short label is read from the row itself, not from DonneesEtatAvance.
				obj = iterationArticle.LibCourt;
				break;
			case "ArtLibLong":
			case "ArtLibLongMvt":
			{
				// With no lazy loader, obj stays null and the column text is empty.
				if (lazyBrArticle == null)
				{
					break;
				}
				// Reading Value loads the article the first time only, so later columns of the
				// same row reuse that load. The errors are merged here so that a failed load also
				// fails this result.
				BusinessResult<Article> value = lazyBrArticle.Value;
				businessResult.Merge(value);
				if (businessResult.IsSuccess && value.Value != null)
				{
					// Windows line breaks become spaces so the label stays on one line. For
					// example, "Rouge\r\nFruité" becomes "Rouge Fruité". A lone \n is kept.
					obj = value.Value.LibLong.Replace("\r\n", " ");
					break;
				}
				break;
			}
			case "CondiCode":
			case "CondiCodeMvt":
				obj = iterationArticle.DonneesEtatAvance.CondiCode;
				break;
			case "CondiLib":
			case "CondiLibMvt":
				obj = iterationArticle.DonneesEtatAvance.CondiLib;
				break;
			case "Millesime":
			case "MillesimeMvt":
				obj = iterationArticle.MillesimeCode;
				break;
			case "CuveeLib":
			case "CuveeLibMvt":
				obj = iterationArticle.DonneesEtatAvance.CuveeLib;
				break;
			case "CuveeCodeCompo":
			case "CuveeCodeCompoMvt":
				obj = iterationArticle.DonneesEtatAvance.CuveeCodeCompo;
				break;
			case "LotCode":
			case "LotCodeMvt":
				obj = iterationArticle.DonneesEtatAvance.LotCode;
				break;
			// Degre and ArtDegreMvt both give the article degree, while DegreMvt gives the
			// movement degree. This pair does not follow the usual name pattern.
			case "Degre":
			case "ArtDegreMvt":
				obj = iterationArticle.Degre;
				break;
			case "DegreMvt":
				obj = iterationArticle.DegreMvt;
				break;
			case "EtatFiscLib":
			case "EtatFiscLibMvt":
				obj = iterationArticle.DonneesEtatAvance.EtatFiscLib;
				break;
			case "DetDroitLib":
			case "DetDroitLibMvt":
				obj = iterationArticle.DonneesEtatAvance.DetDroitLib;
				break;
			case "UniteStock":
			case "UniteStockMvt":
				obj = iterationArticle.DonneesEtatAvance.UniteStockLib;
				break;
			case "Emplacement":
			case "EmplacementMvt":
				obj = iterationArticle.DonneesEtatAvance.Emplacement;
				break;
			case "StockFin":
			case "StockFinMvt":
				// The four quantity columns give volumes. The LAP columns further down read
				// separate LAP fields.
				obj = iterationArticle.StockFinEnVol;
				break;
			case "StockDebut":
			case "StockDebutMvt":
				obj = iterationArticle.StockDebutEnVol;
				break;
			case "TotEntrees":
			case "TotEntreesMvt":
				obj = iterationArticle.MvtEntreeEnVol;
				break;
			case "TotSorties":
			case "TotSortiesMvt":
				obj = iterationArticle.MvtSortieEnVol;
				break;
			case "StockFinLAP":
			// Here the Mvt sits before the LAP suffix: StockFinMvtLAP, not StockFinLAPMvt.
			case "StockFinMvtLAP":
				obj = iterationArticle.StockFinLAP;
				break;
			case "StockDebutLAP":
			case "StockDebutMvtLAP":
				obj = iterationArticle.StockDebutLAP;
				break;
			case "TotEntreesLAP":
			case "TotEntreesMvtLAP":
				obj = iterationArticle.MvtEntreeLAP;
				break;
			case "TotSortiesLAP":
			case "TotSortiesMvtLAP":
				obj = iterationArticle.MvtSortieLAP;
				break;
			case "QteReserv":
			case "QteReservMvt":
				obj = iterationArticle.QteReserveeEnVol;
				break;
			case "QteCommAch":
			case "QteCommAchMvt":
				obj = iterationArticle.QteCommandeeAchatEnVol;
				break;
			case "QteCommVente":
			case "QteCommVenteMvt":
				obj = iterationArticle.QteCommandeeEnVol;
				break;
			case "Car1Code":
			case "Car1CodeMvt":
				obj = iterationArticle.DonneesEtatAvance.Car1Code;
				break;
			case "Car2Code":
			case "Car2CodeMvt":
				obj = iterationArticle.DonneesEtatAvance.Car2Code;
				break;
			case "Car3Code":
			case "Car3CodeMvt":
				obj = iterationArticle.DonneesEtatAvance.Car3Code;
				break;
			case "Car4Code":
			case "Car4CodeMvt":
				obj = iterationArticle.DonneesEtatAvance.Car4Code;
				break;
			case "Car5Code":
			case "Car5CodeMvt":
				obj = iterationArticle.DonneesEtatAvance.Car5Code;
				break;
			case "Car6Code":
			case "Car6CodeMvt":
				obj = iterationArticle.DonneesEtatAvance.Car6Code;
				break;
			case "Car7Code":
			case "Car7CodeMvt":
				obj = iterationArticle.DonneesEtatAvance.Car7Code;
				break;
			case "Car8Code":
			case "Car8CodeMvt":
				obj = iterationArticle.DonneesEtatAvance.Car8Code;
				break;
			case "Car9Code":
			case "Car9CodeMvt":
				obj = iterationArticle.DonneesEtatAvance.Car9Code;
				break;
			// Label columns take the code of the same characteristic and look up its label in that
			// notion's list.
			case "Car1Lib":
			case "Car1LibMvt":
				obj = DonnerLibelleProduitCarac(dicoListElement, ProduitCst.CompoCodeNotion.Caracteristique1, iterationArticle.DonneesEtatAvance.Car1Code);
				break;
			case "Car2Lib":
			case "Car2LibMvt":
				obj = DonnerLibelleProduitCarac(dicoListElement, ProduitCst.CompoCodeNotion.Caracteristique2, iterationArticle.DonneesEtatAvance.Car2Code);
				break;
			case "Car3Lib":
			case "Car3LibMvt":
				obj = DonnerLibelleProduitCarac(dicoListElement, ProduitCst.CompoCodeNotion.Caracteristique3, iterationArticle.DonneesEtatAvance.Car3Code);
				break;
			case "Car4Lib":
			case "Car4LibMvt":
				obj = DonnerLibelleProduitCarac(dicoListElement, ProduitCst.CompoCodeNotion.Caracteristique4, iterationArticle.DonneesEtatAvance.Car4Code);
				break;
			case "Car5Lib":
			case "Car5LibMvt":
				obj = DonnerLibelleProduitCarac(dicoListElement, ProduitCst.CompoCodeNotion.Caracteristique5, iterationArticle.DonneesEtatAvance.Car5Code);
				break;
			case "Car6Lib":
			case "Car6LibMvt":
				obj = DonnerLibelleProduitCarac(dicoListElement, ProduitCst.CompoCodeNotion.Caracteristique6, iterationArticle.DonneesEtatAvance.Car6Code);
				break;
			case "Car7Lib":
			case "Car7LibMvt":
				obj = DonnerLibelleProduitCarac(dicoListElement, ProduitCst.CompoCodeNotion.Caracteristique7, iterationArticle.DonneesEtatAvance.Car7Code);
				break;
			case "Car8Lib":
			case "Car8LibMvt":
				obj = DonnerLibelleProduitCarac(dicoListElement, ProduitCst.CompoCodeNotion.Caracteristique8, iterationArticle.DonneesEtatAvance.Car8Code);
				break;
			case "Car9Lib":
			case "Car9LibMvt":
				obj = DonnerLibelleProduitCarac(dicoListElement, ProduitCst.CompoCodeNotion.Caracteristique9, iterationArticle.DonneesEtatAvance.Car9Code);
				break;
			// From here on, names exist only in their Mvt form and read movement-level data.
			case "NatureMvtLibMvt":
				obj = iterationArticle.DonneesEtatAvance.NatureMvtLibMvt;
				break;
			case "CommentaireMvt":
				obj = iterationArticle.DonneesEtatAvance.CommentaireMvt;
				break;
			case "DateMvt":
				// Dates are formatted with the current culture's short or long date pattern, not
				// with format. The resulting string passes through Convert.ToString unchanged.
				obj = iterationArticle.DonneesEtatAvance.DateMvt.ToShortDateString();
				break;
			case "DtSystemeMvt":
				obj = iterationArticle.DonneesEtatAvance.DtSystemeMvt.ToLongDateString();
				break;
			case "RefPieceMvt":
				obj = iterationArticle.DonneesEtatAvance.RefPieceMvt;
				break;
			case "CodeClientMvt":
				obj = iterationArticle.DonneesEtatAvance.CodeClientMvt;
				break;
			case "NomClientMvt":
				obj = iterationArticle.DonneesEtatAvance.NomClientMvt;
				break;
			case "CodeFournisseurMvt":
				obj = iterationArticle.DonneesEtatAvance.CodeFournisseurMvt;
				break;
			case "NomFournisseurMvt":
				obj = iterationArticle.DonneesEtatAvance.NomFournisseurMvt;
				break;
			}
			// On failure Value is never assigned, so callers must check success before using the
			// text.
			if (businessResult.IsSuccess)
			{
				businessResult.Value = Convert.ToString(obj, format);
			}
			return businessResult;
		}

		private static string DonnerLibelleProduitCarac(Dictionary<ProduitCst.CompoCodeNotion, List<ProduitCarac>> dicoListElement, ProduitCst.CompoCodeNotion notion, string carCode)
		{
			string result = string.Empty;
			// The dictionary must have an entry for the notion, or indexing throws
			// KeyNotFoundException. The code match is ordinal, so "a" does not match "A". A code
			// that is not found gives an empty string.
			ProduitCarac produitCarac = dicoListElement[notion].Find((ProduitCarac lst) => string.Equals(lst.Code, carCode, StringComparison.Ordinal));
			if (produitCarac != null)
			{
				result = produitCarac.Libelle;
			}
			return result;
		}
	}
}
