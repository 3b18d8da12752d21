namespace Lanlavik.GC.GestionCom.Stock
{
	using GC.Common;
	using GC.Common.SaisiesMetier;
	using Lanlavik.Data;
	using Lanlavik.GC.ComptaMat.Parametre;
	using Lanlavik.GC.GestionCom.Produits;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;

	/// <summary>
	/// Contient les fonctions portant sur la racine de l'agrégat Degorgement
	/// </summary>
	public static class DegorgementRules
	{
		#region Méthodes
		#region Public

		/// <summary>
		/// Initialiser le degorgement
		/// </summary>
		/// <param name="degorgement">Le degorgement.</param>
		public static void Initialiser(Degorgement degorgement)
		{
			if (degorgement is not null)
			{
				degorgement.Id = Guid.NewGuid();
				degorgement.Dose = decimal.Zero;
				degorgement.DtSysteme = DateTime.Now;
				// Fresh ids for the accounting and stock movements tie this record to new
				// movements, never to existing ones.
				degorgement.MvtComptaMatId = Guid.NewGuid();
				degorgement.MvtStockId = Guid.NewGuid();
				degorgement.Dt = DateTime.Now;
				degorgement.NbBouteilles = 0;
			}
		}

		/// <summary>
		/// Initialises the nomenc conso ligne.
		/// </summary>
		/// <param name="degorgementId">The degorgement id.</param>
		/// <returns></returns>
		public static NomencConsoLigne InitialiserNomencConsoLigne(Guid degorgementId)
		{
			// The consumption line reuses the disgorgement id as its own id.
			return new NomencConsoLigne { Id = degorgementId };
		}

		/// <summary>
		/// Initialiser la destination d'un degorgement
		/// </summary>
		/// <param name="destination">La destination.</param>
		public static void InitialiserDestination(DegorgementDestination destination)
		{
			if (destination is not null)
			{
				destination.NbBouteilles = 0;
				// Each new destination starts with one empty supply line.
				destination.ListeDegorgementFourniture.Add(new DegorgementFourniture());
			}
		}

		/// <summary>
		/// Initialiser l'entité de consommation d'un degorgement
		/// </summary>
		/// <param name="societeId">La société.</param>
		/// <param name="depotId">Le dépôt.</param>
		/// <returns></returns>
		public static NomencConso InitialiserEntiteConsommation(Guid societeId, Guid depotId)
		{
			NomencConso nomencConso = new NomencConso();
			// Consumption entities for disgorgement use the correction-type multi-nomenclature
			// change.
			NomencConsoRules.InitialiserEntite(NomencConsoEnum.SaisieMetier.Degorgement, societeId, depotId, NomencConsoEnum.TypeChgtMultiNomenclatures.SaisieMetierCorrection, false, false, false, false, nomencConso);
			return nomencConso;
		}

		/// <summary>
		/// Initialiser le volume d'un DegorgementBVDLies.
		/// </summary>
		/// <param name="bvdLies">Bons de vidange lies à intégrer au degorgement.</param>
		public static void InitialiserBVDLies(DegorgementBVDLies bvdLies)
		{
			if (bvdLies is not null)
			{
				bvdLies.Volume = decimal.Zero;
			}
		}

		/// <summary>
		/// Initialiser le volume d'un DegorgementRetourDoseuse.
		/// </summary>
		/// <param name="retourDoseuse">La nouvelle destination de retour doseuse.</param>
		public static void InitialiserRetourDoseuse(DegorgementRetourDoseuse retourDoseuse)
		{
			if (retourDoseuse is not null)
			{
				retourDoseuse.Volume = decimal.Zero;
			}
		}

		/// <summary>
		/// Renvoyer le filtre produit pour les produits utilisés d'un dégorgement
		/// </summary>
		/// <param name="paramFiltre">Filtre sur les produits.</param>
		/// <param name="degorgement">Degorgement.</param>
		public static void InitialiserProduitUtiliseListeFilter(ProduitListeFilter paramFiltre, Degorgement degorgement)
		{
			Requires.NotNull(degorgement, nameof(degorgement));
			Requires.NotNull(paramFiltre, nameof(paramFiltre));

			paramFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitFini;
			paramFiltre.CategPdtImposableId = ParametreCst.CategPdtImposableCode.Mousseux;
			paramFiltre.DepotId = degorgement.DepotId;
			paramFiltre.SocieteId = degorgement.SocieteId;
			// Clearing the packaging lets products of any packaging be listed.
			paramFiltre.ConditionnementId = default;
		}

		/// <summary>
		/// Renvoyer le filtre produit pour les produits destination d'un dégorgement
		/// </summary>
		/// <param name="paramFiltre">Représente le filtre article.</param>
		public static void InitialiserProduitDestinationListeFilter(ProduitListeFilter paramFiltre, Degorgement degorgement)
		{
			Requires.NotNull(degorgement, nameof(degorgement));
			Requires.NotNull(paramFiltre, nameof(paramFiltre));

			paramFiltre.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitFiniHorsPdtUtilises;
			paramFiltre.CategPdtImposableId = ParametreCst.CategPdtImposableCode.Mousseux;
			// Destinations are restricted to the used product's packaging; a null Produit here
			// throws.
			paramFiltre.ConditionnementId = degorgement.Produit.CondiId;
		}

		/// <summary>
		/// Renvoyer le filtre produit pour les produits additionnels d'un degorgement
		/// </summary>
		/// <param name="produitListeFilter">Représente le filtre article.</param>
		/// <param name="typeAddition">Représente le type d'addition.</param>
		public static void InitialiserProduitAdditionnelListeFilter(ProduitListeFilter produitListeFilter, TypeAdditionEnum typeAddition)
		{
			// Only weight/volume and volume additions change the filter; other types leave it
			// untouched, even when it is null.
			if (typeAddition is not TypeAdditionEnum.PoidsVolume && typeAddition is not TypeAdditionEnum.Volume)
			{
				return;
			}

			Requires.NotNull(produitListeFilter, nameof(produitListeFilter));

			ProduitListeRules.InitialiserProduitListeFilterParDefaut(produitListeFilter);
			//la sélection des commandes ne doit pas être filtré car un champagne de vin de base peut être, dans certains cas, dans une commande
			produitListeFilter.ConditionnementId = default;
			produitListeFilter.FiltreFamille = ProduitListeCst.FiltreFamille.Avec;
			// Weight/volume additions list non-MCR products, and volume additions list liqueurs.
			produitListeFilter.TypeProduitListe = typeAddition is TypeAdditionEnum.PoidsVolume
				? ProduitListeCst.TypeProduitListeEnum.ProduitNonMCR
				: ProduitListeCst.TypeProduitListeEnum.Liqueur;
		}

		/// <summary>
		/// Cherche les produits potentiellement retournés par la doseuse où la propriété LiqueurMCR vaut false.
		/// Les produits échangés filtrés sont ceux qui ont la même couleur que le produit utilisé dans le dégorgement champagne.
		/// </summary>
		/// <param name="produitListeFilter">Le produit liste filtre.</param>
		/// <param name="couleurId">La couleur (rouge, blanc ou rose).</param>
		public static void InitialiserProduitRetourDoseuseFilter(ProduitListeFilter produitListeFilter, string couleurId)
		{
			Requires.NotNull(produitListeFilter, nameof(produitListeFilter));

			ProduitListeRules.InitialiserProduitListeFilterParDefaut(produitListeFilter);
			produitListeFilter.FiltreFamille = ProduitListeCst.FiltreFamille.SansProduitsUtilises;
			produitListeFilter.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.SansProduitsUtilisesNiLiqueurs;

			// Filtrer par couleur
			produitListeFilter.CouleurId = couleurId;
		}

		/// <summary>
		/// Contrôler le dégorgement
		/// </summary>
		/// <param name="degorgement">Le degorgement</param>
		/// <param name="produit">Le produit associé au degorgement.</param>
		/// <param name="nbBouteillesDispo">Nombre de bouteilles disponibles du produit.</param>
		/// <param name="estProduitContexteChampagneRCA">True si produit champagne contexte RCA, sinon false.</param>
		/// <param name="lotOrigine">Lot d'origine.</param>
		/// <returns>Retourne le résultat du contrôle.</returns>
		public static BusinessResult Controler(Degorgement degorgement, Produit produit, int? nbBouteillesDispo, bool estProduitContexteChampagneRCA, Lot lotOrigine, Func<BusinessResult<FamArt>> donnerFamArtPourProduitId, Func<BusinessResult<Conditionnement>> donnerConditionnementPourProduitId)
		{
			Requires.NotNull(degorgement, nameof(degorgement));

			var result = new BusinessResult();
			if (produit is not null)
			{
				var lotObligatoireResult = LotRules.EstLotObligatoire(produit, donnerFamArtPourProduitId, donnerConditionnementPourProduitId);
				result.Merge(lotObligatoireResult);
				// The lot is required only when LotRules says so for this product. Errors from
				// that lookup are merged into the result first.
				if (lotObligatoireResult.Value && GuidHelper.IsNullOrEmpty(degorgement.Produit.LotId))
				{
					result.AddError(() => degorgement.Produit.LotId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Degorgement.LotObligatoire);
				}
			}

			// Negative and zero counts raise distinct errors; the two tests exclude each other, so
			// at most one fires.
			if (degorgement.NbBouteilles < 0)
			{
				result.AddError(() => degorgement.NbBouteilles, BusinessErrorKindsGestionCom.Degorgement.NbBouteillesADegorgerInferieurZero, BusinessErrorResGestionCom.Degorgement.NbBouteillesADegorgerInferieurZero);
			}

			if (degorgement.NbBouteilles == 0)
			{
				result.AddError(() => degorgement.NbBouteilles, BusinessErrorKindsGestionCom.Degorgement.NbBouteillesADegorgerEgalZero, BusinessErrorResGestionCom.Degorgement.NbBouteillesADegorgerEgalZero);
			}

			// With no known availability (null), this check is skipped. GetValueOrDefault alone
			// would compare against 0 and flag every positive count.
			if (degorgement.NbBouteilles > nbBouteillesDispo.GetValueOrDefault() && nbBouteillesDispo.HasValue)
			{
				result.AddError(() => degorgement.NbBouteilles, BusinessErrorKindsGestionCom.Degorgement.NbBouteillesDepasse, BusinessErrorResGestionCom.Degorgement.NbBouteillesDepasse);
			}

			// Dose is per 100 bottles: 600 bottles at dose 1.5 give 600 * 1.5 / 100 = 9 for the
			// MCR details to match. The cast keeps the product in decimal before the division.
			decimal? volumeDoseUC = (decimal)degorgement.NbBouteilles * degorgement.Dose / 100;
			// The check runs if either MCR details exist or the computed dose volume is positive.
			// A dose of zero with details present still has to match their sum, which must then be
			// zero.
			if (!degorgement.ListeDegorgementLiqueurMCRDetail.IsNullOrEmpty() || volumeDoseUC > decimal.Zero)
			{
				//Si on a des détails MCR ou une dose définie, il faut contrôler que la dose correspond à la somme des volumes MCR
				var volumeTotalDetailsMCR = decimal.Zero;
				foreach (var detailMCR in degorgement.ListeDegorgementLiqueurMCRDetail)
				{
					volumeTotalDetailsMCR += detailMCR.Volume;
				}

				// Both sides are rounded to 4 decimals, away from zero, before comparing, so gaps
				// below that precision never raise the error.
				if (Lanlavik.Math.Round(Lanlavik.Math.RoundKind.AwayFromZero, volumeDoseUC.Value, 4) != Lanlavik.Math.Round(Lanlavik.Math.RoundKind.AwayFromZero, volumeTotalDetailsMCR, 4))
				{
					//Le volume "Dose " et la somme des volumes des produits MCR ne sont pas égaux.
					result.AddError(BusinessErrorKindsGestionCom.Degorgement.VolumeDoseLiqueurMCRIncorrect, BusinessErrorResGestionCom.Degorgement.VolumeDoseLiqueurMCRIncorrect, volumeDoseUC, StockCst.UnitesVolEnum.HL);
				}
			}

			// The ageing delay is only checked for champagne RCA products whose origin lot is
			// known and has a draw date. Otherwise no date error is raised.
			if (estProduitContexteChampagneRCA && degorgement.Produit is not null && lotOrigine is not null)
			{
				if (lotOrigine.DtTirage.HasValue)
				{
					var dtMinimaleDegorgementChampagne = DonnerDateMinimaleDegorgementChampagne(lotOrigine.DtTirage.Value, ParametreCst.ParametreRegistreCave.Delai12MoisAvantDegorgementChampagne);
					// A disgorge date strictly before draw date plus the delay is rejected; the
					// exact minimum date is accepted.
					if (DateTime.Compare(degorgement.Dt, dtMinimaleDegorgementChampagne) < 0)
					{
						//Le lot produit ne peut pas être dégorgé car le lot d'origine ne respecte pas le délai minimum de de 12 mois entre la date de dégorgement et la date de tirage.								
						result.AddError(
							() => degorgement.Produit.LotId,
							BusinessErrorKindsGestionCom.Degorgement.DateTirageLotInferieureDouzeMois,
							BusinessErrorResGestionCom.Degorgement.DateTirageLotInferieureDouzeMois);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Contrôler la destination du dégorgement
		/// </summary>
		/// <param name="degorgement">Le dégorgement.</param>
		/// <param name="degorgementDestination">Les éléments de la destination.</param>
		/// <param name="typeAddition">Type d'addition</param>
		/// <param name="produit">Produit associé à la destination.</param>
		/// <param name="lotOrigine">Lot d'origine.</param>
		/// <param name="lotDestination">Lot de destination.</param>
		/// <returns>Le résultat du contrôle.</returns>
		public static BusinessResult ControlerDestination(Degorgement degorgement, DegorgementDestination degorgementDestination, TypeAdditionEnum typeAddition, Produit produit, Lot lotOrigine, Lot lotDestination, System.Func<BusinessResult<FamArt>> donnerFamArt, System.Func<BusinessResult<Conditionnement>> donnerConditionnement)
		{
			Requires.NotNull(degorgementDestination, nameof(degorgementDestination));
			Requires.NotNull(degorgement, nameof(degorgement));

			var result = new BusinessResult();

			if (GuidHelper.IsNullOrEmpty(degorgementDestination.DepotId))
			{
				result.AddError(() => degorgementDestination.DepotId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Degorgement.DepotObligatoire);
			}

			if (produit is not null)
			{
				var lotObligatoireResult = LotRules.EstLotObligatoire(produit, donnerFamArt, donnerConditionnement);
				result.Merge(lotObligatoireResult);
				if (lotObligatoireResult.Value && GuidHelper.IsNullOrEmpty(degorgementDestination.Produit.LotId))
				{
					result.AddError(() => degorgementDestination.Produit.LotId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Degorgement.LotObligatoire);
				}
			}

			// A destination cannot hold more bottles than the disgorgement takes from the origin.
			if (degorgement.NbBouteilles < degorgementDestination.NbBouteilles)
			{
				result.AddError(() => degorgementDestination.NbBouteilles, BusinessErrorKindsGestionCom.Degorgement.NbBouteillesDestSuperieurANbBouteillesOrigine, BusinessErrorResGestionCom.Degorgement.NbBouteillesADegorgerInferieurANbBouteillesDegorgees);
			}

			if (degorgementDestination.NbBouteilles <= 0)
			{
				result.AddError(() => degorgementDestination.NbBouteilles, BusinessErrorKindsGestionCom.Degorgement.NbBouteillesDestInferieurZero, BusinessErrorResGestionCom.Degorgement.NbBouteillesDestInferieurZero);
			}

			// A positive dose in weight/volume addition requires at least one MCR liqueur detail.
			if (degorgement.Dose > decimal.Zero && typeAddition == TypeAdditionEnum.PoidsVolume && degorgement.ListeDegorgementLiqueurMCRDetail.Count == 0)
			{
				result.AddError(() => degorgement.ListeDegorgementLiqueurMCRDetail, BusinessErrorKindsGestionCom.Degorgement.ProduitMCRObligatoire, BusinessErrorResGestionCom.Degorgement.ProduitMCRObligatoire);
			}

			// Lot compatibility is only checked when both products and both lots are known.
			if (degorgement.Produit is not null && degorgementDestination.Produit is not null && lotOrigine is not null && lotDestination is not null)
			{
				if (!LotRules.VerifierTypeCommercialisationCompatible(lotOrigine, lotDestination))
				{
					//Les lots d'origine et de destination ont des types de commercialisation différents.
					result.AddError(() => degorgementDestination.Produit.LotId, BusinessErrorKindsGestionCom.Lot.TypeCommercialisationLotsDifferent, BusinessErrorResGestionCom.Lot.TypeCommercialisationLotsDifferent);
				}

				if (!LotRules.VerifierDateTirageCompatible(lotOrigine, lotDestination))
				{
					//Les lots d'origine et de destination ont des dates de tirage différentes.
					result.AddError(() => degorgementDestination.Produit.LotId, BusinessErrorKindsGestionCom.Lot.DateTirageLotsDifferente, BusinessErrorResGestionCom.Lot.DateTirageLotsDifferente);
				}
			}

			// Origin and destination must share the same packaging; this matches the destination
			// filter, which is limited to the origin's packaging.
			if (degorgement.Produit is not null && degorgementDestination.Produit is not null && !GuidHelper.IsEqual(degorgementDestination.Produit.CondiId, degorgement.Produit.CondiId))
			{
				result.AddError(() => degorgementDestination.Produit, BusinessErrorKindsGestionCom.Degorgement.ConditionnementDifferent, BusinessErrorResGestionCom.Degorgement.ConditionnementDifferent);
			}

			return result;
		}

		/// <summary>
		/// Contrôler les éléments du bon de vidange liés.
		/// </summary>
		/// <param name="degorgementBVDLies">Les éléments du bon de vidange liés à contrôler.</param>
		/// <returns>Résultat de contrôle.</returns>
		public static BusinessResult ControlerBVDLies(DegorgementBVDLies degorgementBVDLies, TypeAdditionEnum typeAddition)
		{
			Requires.NotNull(degorgementBVDLies, nameof(degorgementBVDLies));

			var controleResult = new BusinessResult();

			// Depot, product and tank are only required once a nonzero volume is entered; a zero
			// line passes unchecked.
			if (degorgementBVDLies.Volume != decimal.Zero)
			{
				if (GuidHelper.IsNullOrEmpty(degorgementBVDLies.DepotId))
				{
					controleResult.AddError(() => degorgementBVDLies.DepotId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Degorgement.DepotObligatoire);
				}
				if (GuidHelper.IsNullOrEmpty(degorgementBVDLies.ProduitId))
				{
					controleResult.EntitiesRef[degorgementBVDLies].PropertiesRef["ProduitKey"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Degorgement.ArticleBVDLiesObligatoire);
				}

				// The tank is only required in weight/volume addition mode.
				if (typeAddition == TypeAdditionEnum.PoidsVolume && GuidHelper.IsNullOrEmpty(degorgementBVDLies.ContenantId))
				{
					controleResult.AddError(() => degorgementBVDLies.ContenantId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Degorgement.CuveObligatoire);
				}
			}

			return controleResult;
		}

		/// <summary>
		/// Contrôler les éléments du nouveau contenfant retur doseuse.
		/// </summary>
		/// <param name="degorgementRetourDoseuse">Retour de la doseuse/.</param>
		/// <returns>Résultat du contrôle.</returns>
		public static BusinessResult ControlerRetourDoseuse(DegorgementRetourDoseuse degorgementRetourDoseuse)
		{
			Requires.NotNull(degorgementRetourDoseuse, nameof(degorgementRetourDoseuse));
			var controleResult = new BusinessResult();

			// A zero volume needs neither depot nor product.
			if (degorgementRetourDoseuse.Volume != decimal.Zero)
			{
				if (GuidHelper.IsNullOrEmpty(degorgementRetourDoseuse.DepotId))
				{
					controleResult.AddError(() => degorgementRetourDoseuse.DepotId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Degorgement.DepotObligatoire);
				}
				if (GuidHelper.IsNullOrEmpty(degorgementRetourDoseuse.ProduitId))
				{
					controleResult.EntitiesRef[degorgementRetourDoseuse].PropertiesRef["ProduitKey"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Degorgement.ArticleRetourDoseuseObligatoire);
				}
			}

			return controleResult;
		}

		/// <summary>
		/// Contrôler la liqueur MCR associée au dégorgement.
		/// </summary>
		/// <param name="degorgementDetail">L'entité à contrôler.</param>
		/// <param name="produitAdditionnel">Produit liqueur additionnel.</param>
		/// <returns><see cref="BusinessResult"/>.</returns>
		public static BusinessResult ControlerLiqueurMCRDetail(DegorgementLiqueurMCRDetail degorgementDetail, Produit produitAdditionnel)
		{
			Requires.NotNull(degorgementDetail, nameof(degorgementDetail));

			var controleResult = new BusinessResult();

			if (GuidHelper.IsNullOrEmpty(degorgementDetail.ProduitId))
			{
				controleResult.EntitiesRef[degorgementDetail].PropertiesRef["ProduitKey"].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Degorgement.ArticleLiqueurMCRObligatoire);
			}

			if (GuidHelper.IsNullOrEmpty(degorgementDetail.DepotId))
			{
				//Le dépôt des composants d'addition MCR est obligatoire.
				controleResult.AddError(() => degorgementDetail.DepotId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Degorgement.DepotObligatoire);
			}

			// The lot is required only when the additional product is known and flagged for lot
			// tracking.
			if (produitAdditionnel is not null && produitAdditionnel.IndicationLot && GuidHelper.IsNullOrEmpty(degorgementDetail.LotId))
			{
				controleResult.AddError(() => degorgementDetail.LotId, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Degorgement.LotObligatoire);
			}

			if (degorgementDetail.Volume == decimal.Zero)
			{
				controleResult.AddError(() => degorgementDetail.Volume, BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.Degorgement.VolumeObligatoire);
			}

			return controleResult;
		}

		/// <summary>
		/// Calculer le nouveau prix de revient du produit utilisé.
		/// </summary>
		/// <param name="pmpaProduit">Le pmpa du produit utilisé.</param>
		/// <param name="quantiteProduit">La quantité de produit utilisé.</param>
		/// <param name="details">Les détails de dégorgement liqueur MCR.</param>
		/// <param name="lignes">Les lignes de dégorgement du produit utilisé liqueur de tirage.</param>
		public static decimal CalculerPrixDeRevient(double pmpaProduit, decimal quantiteProduit, List<DegorgementLiqueurMCRDetail> details, List<NomencConsoLigne> lignes)
		{
#pragma warning disable S3220 // Method calls should not resolve ambiguously to overloads with "params"
			var montantLignes = decimal.Zero;
#pragma warning restore S3220 // Method calls should not resolve ambiguously to overloads with "params"
			var montantDetails = decimal.Zero;
			var quantitepourcentageDosages = decimal.Zero;
			if (lignes is not null)
			{
				foreach (var ligne in lignes)
				{
					foreach (var fourniture in ligne.Fourniture)
					{
						// The Qt * Pmpa product is converted to decimal once per supply before it
						// is added.
						montantLignes += Convert.ToDecimal(fourniture.Qt * fourniture.Pmpa);
					}
				}
			}

			if (details is not null)
			{
				foreach (var detail in details)
				{
					// A detail with no PMPA adds its volume to the divisor at zero cost, which
					// lowers the average.
					montantDetails += detail.Volume * Convert.ToDecimal(detail.PMPADetail.GetValueOrDefault());
					quantitepourcentageDosages += detail.Volume;
				}
			}

			// Weighted average cost: (quantity * pmpa + supply amounts + MCR amounts) / (quantity
			// + MCR volumes). For example 100 at 10, supplies 50, MCR 2 at 20 give (1000 + 50 +
			// 40) / 102 ≈ 10.69. Supply quantities add cost but not volume. If the quantity and
			// the MCR volumes sum to zero, the division throws.
			return ((quantiteProduit * Convert.ToDecimal(pmpaProduit)) + montantLignes + montantDetails) /
				   (quantiteProduit + quantitepourcentageDosages);
		}

		/// <summary>
		/// Mettre à jour le nombre de bouteille de perte.
		/// </summary>
		/// <param name="volumePerte">Volume perte.</param>
		/// <param name="conditionnementVolume">Condi volume.</param>
		/// <returns>Nbbouteille determinées.</returns>
		public static int MettreAJourNombreBouteillesPertes(decimal? volumePerte, decimal conditionnementVolume)
		{
			// With no loss volume, or a zero bottle volume, this returns 0 rather than dividing by
			// zero.
			if (!volumePerte.HasValue || conditionnementVolume == decimal.Zero)
			{
				return 0;
			}

			decimal? nbBouteillesPertes = volumePerte / conditionnementVolume;

			// The cast truncates toward zero: a loss of 2.9 bottle volumes counts as 2 bottles.
			return (int)nbBouteillesPertes.Value;
		}

		/// <summary>
		/// Contrôler volume origine et destination soit si la perte du dégorgement n'est pas cohérente.
		/// </summary>
		/// <param name="volumeTotalOrigine">Volume total à dégorger origine</param>
		/// <param name="volumeTotalDestination">Volume total à dégorger destination</param>
		/// <param name="condiVolume">Condi volume</param>
		public static BusinessResult<decimal?> ControlerVolumeOrigineEtDestination(decimal? volumeTotalOrigine, decimal? volumeTotalDestination, decimal condiVolume)
		{
			var result = new BusinessResult<decimal?>();
			decimal? volumePerte = volumeTotalOrigine - volumeTotalDestination;
			if (volumePerte.HasValue)
			{
				// Rounding to 4 decimals first keeps tiny decimal residues from failing the modulo
				// test below.
				volumePerte = decimal.Round(volumePerte.Value, 4);
			}

			// Only a positive loss must be a whole number of bottles: 2250 with bottle volume 75
			// passes, and 2260 fails. A zero or negative loss, or a missing volume, is returned as
			// is.
			if (volumePerte.HasValue && volumePerte.Value > decimal.Zero)
			{
				// A zero condiVolume with a positive loss makes this modulo throw.
				var valeurReste = volumePerte.Value % condiVolume;
				if (valeurReste != 0)
				{
					// The loss is shown divided by 100 with the HL unit label, and the bottle
					// volume is shown to 3 decimals.
					result.AddError(BusinessErrorKindsGestionCom.Degorgement.QuantitePerteIncorrecte, BusinessErrorResGestionCom.Degorgement.QuantitePerteIncorrecte, decimal.Round(volumePerte.Value / 100, 6), Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDegorgementForm.UniteHL"), decimal.Round(condiVolume, 3), Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDegorgementForm.UniteVolume"));
					// On error no value is set, so callers get the default (null) together with
					// the error.
					return result;
				}
			}

			result.Value = volumePerte;

			return result;
		}

		/// <summary>
		/// Mettre à jour le pourcentage BVDLies,fonction du volume à dégorger et du volume bons de vidange lies.
		/// </summary>
		/// <param name="volumeBVDLies">Volume BVD lie.</param>
		/// <param name="volumeADegorger">Volume à degorger.</param>
		/// <param name="tauxReferentielBVDLies">Taux référentiel BVD lie.</param>
		/// <returns>Pourcentage BVD.</returns>
		public static decimal MettreAJourPourcentageBVDLies(decimal? volumeBVDLies, decimal? volumeADegorger, decimal tauxReferentielBVDLies)
		{
			// A BVD volume of 30 on 600 to disgorge gives 30 / 600 * 100 = 5 (percent). If either
			// volume is missing or there is nothing to disgorge, the reference rate is returned
			// instead.
			if (volumeBVDLies.HasValue && volumeADegorger.HasValue && volumeADegorger != 0)
			{
				decimal? pourcentage = volumeBVDLies / volumeADegorger;

				return pourcentage.Value * 100;
			}

			return tauxReferentielBVDLies;
		}

		/// <summary>
		/// Mettre à jour le volume à dégorger selon le conditionnement et le nombre de bouteilles,
		/// </summary>
		/// <param name="produit">Produit à déterminer.</param>
		/// <param name="conditionnement">Conditionnement associé.</param>
		/// <param name="nbBouteilles">Nombre de bouteilles.</param>
		/// <returns>Volume à dégorger retourné.</returns>
		public static decimal? MettreAJourVolumeADegorge(Produit produit, Conditionnement conditionnement, int nbBouteilles)
		{
			if (produit is not null)
			{
				// The product's own Volume only gates the computation; the bottle count is
				// multiplied by the packaging's volume. 750 bottles of 75 give 56250.
				if (produit.Volume is not null && conditionnement is not null)
				{
					return conditionnement.Volume * nbBouteilles;
				}
			}

			decimal volumeADegorger = decimal.Zero;

			return volumeADegorger;
		}

		/// <summary>
		/// Mettre à jour le volume BVD fonction du volume à degorger et ou du pourcentage BVD.
		/// </summary>
		/// <param name="volumeADegorge">Volume BVD à dégorger.</param>
		/// <param name="pourcentageBVDLies">Pourcentage BVD associé.</param>
		/// <returns>La valeur du volume BVD calculée.</returns>
		public static decimal? MettreAJourVolumeBVD(decimal? volumeADegorge, decimal pourcentageBVDLies)
		{
			if (pourcentageBVDLies != 0 && volumeADegorge.HasValue)
			{
				// The rate is a percentage: 5 on a volume of 600 gives 0.05 * 600 = 30. A zero
				// rate or missing volume yields 0, not null.
				decimal pourcentage = pourcentageBVDLies / 100;

				return pourcentage * volumeADegorge;
			}

			decimal volumeRetourBVD = decimal.Zero;

			return volumeRetourBVD;
		}

		/// <summary>
		/// Mettre à jour le volume retour doseuse.
		/// </summary>
		/// <param name="volumeLiqueurMCR">Le volume liqueur MCR.</param>
		/// <param name="volumeBVDLies">Volume BVD retour source.</param>
		/// <returns>Retourne la valeur du volume retour doseuse.</returns>
		public static decimal? MettreAJourVolumeRetourDoseuse(decimal? volumeLiqueurMCR, decimal? volumeBVDLies)
		{
			if (volumeLiqueurMCR.HasValue && volumeBVDLies.HasValue)
			{
				// The return volume is the MCR liqueur volume minus the linked BVD volume and can
				// be negative. If either input is missing, the result is null.
				return volumeLiqueurMCR.Value - volumeBVDLies.Value;
			}

			return default;
		}

		/// <summary>
		/// Mettre à jour le volume de liqueur MCR.
		/// </summary>
		/// <param name="dose">Dosage.</param>
		/// <param name="nbBouteilles">Nombres de bouteilles à déterminer.</param>
		/// <returns>Renvoi la valeur du volume Liqueur MCR.</returns>
		public static decimal? MettreAJourVolumeLiqueurMCR(decimal? dose, int nbBouteilles)
		{
			// This is the inverse of MettreAJourDose: dose 1.5 on 600 bottles gives 9. A null dose
			// gives null.
			decimal? volumeLiqueurMcr = (dose * nbBouteilles) / 100;

			return volumeLiqueurMcr;
		}

		/// <summary>
		/// Mettre à jour la dose selon le volume liqueur MCR et le nombre de bouteilles.
		/// </summary>
		/// <param name="volumeLiqueurMcr">Volume liqueur Mcr.</param>
		/// <param name="nbBouteilles">Nombre de bouteilles associé.</param>
		/// <returns>Retourne la valeur de la Dose.</returns>
		public static decimal? MettreAJourDose(decimal? volumeLiqueurMcr, int nbBouteilles)
		{
			// Dose per 100 bottles: 9 on 600 bottles gives 1.5. A bottle count of zero throws
			// unless the volume is null.
			decimal? dose = (volumeLiqueurMcr * 100) / nbBouteilles;

			return dose;
		}

		/// <summary>
		/// Renseigner la liste des détails de la liqueur MCR.
		/// </summary>
		/// <param name="listeDetails">Liste détail liqueur mcr.</param>
		/// <param name="volumeLiqueurMCR">Volume liqueur MCR.</param>
		/// <returns>Retourne le volume du nouveau DetailLiqueurMCR.</returns>
		public static decimal? RenseignerVolumeNouveauDetail(List<DegorgementLiqueurMCRDetail> listeDetails, decimal? volumeLiqueurMCR)
		{
			// A single detail takes the whole MCR volume, or 0 when that volume is null.
			if (listeDetails is not null && listeDetails.Count == 1)
			{
				return volumeLiqueurMCR.GetValueOrDefault();
			}

			decimal? volumeLiqueurEnCoursUtilisation;
#pragma warning disable S3220 // Method calls should not resolve ambiguously to overloads with "params"
			volumeLiqueurEnCoursUtilisation = decimal.Zero;
#pragma warning restore S3220 // Method calls should not resolve ambiguously to overloads with "params"
			if (listeDetails is not null)
			{
				foreach (var detail in listeDetails)
				{
					var volume = detail.Volume;

					volumeLiqueurEnCoursUtilisation += volume;
				}

				// Otherwise the new detail gets the volume not yet used by the details: 9 with 6
				// in use gives 3. If nothing is left, or the volume is null, it gets 0.
				var reste = volumeLiqueurMCR - volumeLiqueurEnCoursUtilisation;
				if (reste > decimal.Zero)
				{
					var volumeLiqueurDisponible = volumeLiqueurMCR - volumeLiqueurEnCoursUtilisation;
					return volumeLiqueurDisponible.GetValueOrDefault();
				}
			}

#pragma warning disable S3220 // Method calls should not resolve ambiguously to overloads with "params"
			return decimal.Zero;
#pragma warning restore S3220 // Method calls should not resolve ambiguously to overloads with "params"
		}

		/// <summary>
		/// Déterminer la date minimale du dégorgement en fonction de la date de tirage
		/// </summary>
		/// <param name="dateTirage">La date de tirage</param>
		/// <param name="nbMoisDelaiDegorgementChampagne">Le délai en mois avant dégorgement</param>
		/// <returns>La date minimale d'utilisation</returns>
		public static DateTime DonnerDateMinimaleDegorgementChampagne(DateTime dateTirage, int nbMoisDelaiDegorgementChampagne)
		{
			// AddMonths clamps to the month end: a draw on 31 January with 12 months gives 31
			// January next year, and 29 February gives 28 February.
			return dateTirage.AddMonths(nbMoisDelaiDegorgementChampagne);
		}

		/// <summary>
		/// Donner le cercle d'un vin alc uniquement si un seul vin alc répond aux critères suivants : modèle interne base champagne et couleur identique au produit utilisé champagne.
		/// </summary>
		/// <param name="listeVinAlc"></param>
		/// <param name="produitUtiliseCouleurId"></param>
		/// <returns>Cercle du vin alc de base</returns>
		public static Guid DonnerVinAlcIdCercleMemeCouleurProduitUtiliseSiUnique(IEnumerable<VinAlc> listeVinAlc, string produitUtiliseCouleurId)
		{
			// A match needs the champagne base-wine appellation, must be neither reserve nor
			// vintage, and must have the same colour ignoring case.
			var listeVinAlcCorrespondants = listeVinAlc.Where(x => x.InaoAppelationId == ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE && !x.EstReserve && !x.Millesime && string.Equals(x.CouleurId, produitUtiliseCouleurId, StringComparison.OrdinalIgnoreCase)).ToList();
			// Zero or several matches return Guid.Empty so no wine is chosen arbitrarily.
			if (listeVinAlcCorrespondants.Count == 1)
			{
				return listeVinAlcCorrespondants.ToList()[0].Id;
			}

			return Guid.Empty;
		}

		/// <summary>
		/// Donner le taux de referentiel BVDLies.
		/// </summary>
		/// <param name="listeTaux">Liste référentielle des taux bvd lies associés à la 'date'.</param>
		/// <param name="date">Date associée.</param>
		/// <returns>Taux retourné.</returns>
		public static decimal DonnerTauxReferentielBVDLies(List<DegorgementTauxBVDLiesReferentiel> listeTaux, DateTime date)
		{
			decimal taux = default;
			if (listeTaux.Any())
			{
				// The most recent rate whose start date is on or before the date, compared by day,
				// wins. If no rate qualifies or the list is empty, 0 is returned. A null list
				// throws.
				foreach (var referentielBVDLies in listeTaux.OrderByDescending(x => x.DateDebut))
				{
					if (referentielBVDLies.DateDebut.IsLessThanOrEqualTo(date, DateComparisonType.Day))
					{
						taux = referentielBVDLies.Taux;
						break;
					}
				}
			}

			return taux;
		}
		#endregion
		#endregion
	}
}
