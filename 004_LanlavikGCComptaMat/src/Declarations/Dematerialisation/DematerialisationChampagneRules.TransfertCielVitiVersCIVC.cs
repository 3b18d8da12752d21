/*
 * Copies a CIEL Viti movement declaration (MouvementsBalances) into the AutresProduits section of
 * a CIVC import DRM (IMPORTDRM), with one target product for each source product.
 * TransfererCielVitiVersCIVC is the entry point. It makes sure AutresProduits exists, then fills
 * suspended-duty products, then acquitted-duty products, then capsules, and returns as soon as a
 * step leaves the merged result failed. Each product pass resolves a fiscal label through
 * DonnerLibelleFiscalCivc, which may query the data provider, and copies stocks, entries and exits
 * through the smaller per-section methods. Optional values follow the Specified-flag pattern: a
 * value is copied, and its target flag raised, only when the source flag is set, so unset source
 * values stay absent in the output.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.CIELViti;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Champagne;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	public static partial class DematerialisationChampagneRules
	{
		/// <summary>
		/// Copies the internal-movement exits of one suspended-duty balance. Both balances must
		/// already have SortiesPeriode.SortiesSansPaiementDroits, which is why
		/// TransfererCielVitiVersCIVCSuspenduSortie calls this only after creating the target one.
		/// Only the four flagged quantities are transferred, and the returned result gains no error
		/// here.
		/// </summary>
		private static BusinessResult TransfererCielVitiVersCIVCSuspenduSortieSortiesMouvementsInternes(DroitsSuspendus balanceStockCielViti, DRMAutresProduitsSuspendusBalanceStocks balanceStockCivc)
		{
			var result = new BusinessResult();

			Requires.NotNull(balanceStockCielViti, "balanceStockCielViti");
			Requires.NotNull(balanceStockCielViti.SortiesPeriode, "SortiesPeriode");
			Requires.NotNull(balanceStockCielViti?.SortiesPeriode?.SortiesSansPaiementDroits, "SortiesSansPaiementDroits");
			Requires.NotNull(balanceStockCivc, "balanceStockCivc");
			Requires.NotNull(balanceStockCivc.SortiesPeriode, "SortiesPeriode");
			Requires.NotNull(balanceStockCivc?.SortiesPeriode?.SortiesSansPaiementDroits, "SortiesSansPaiementDroits");

			// When the source has no MouvementsInternes, the target one is left untouched, which
			// for a freshly created parent means it stays null.
			if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes != null)
			{
				// A new target object is created before copying, so all target flags start false
				// and only flags set in the source become true; e.g. a source with only
				// FabricationAutreProduitSpecified gives a target holding that single value.
				balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes = new DRMAutresProduitsSuspendusBalanceStocksSortiesSansPaiementDroitsMouvementsInternes();
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.FabricationAutreProduitSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.FabricationAutreProduitSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.FabricationAutreProduit = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.FabricationAutreProduit;
				}
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.AutresMouvementsInternesSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.AutresMouvementsInternesSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.AutresMouvementsInternes = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.AutresMouvementsInternes;
				}
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.ReplisDeclassementTransfertChangementAppellationSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.ReplisDeclassementTransfertChangementAppellationSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation
						= balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.ReplisDeclassementTransfertChangementAppellation;
				}
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.RevendicationVCISpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.RevendicationVciSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.RevendicationVci = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsInternes.RevendicationVCI;
				}
			}

			return result;
		}
		/// <summary>
		/// Same scheme as the internal-movement copy, applied to the four temporary-movement
		/// quantities, with the same preconditions on both balances; it adds no errors to its
		/// result.
		/// </summary>
		private static BusinessResult TransfererCielVitiVersCIVCSuspenduSortieSortiesMouvementsTemporaires(DroitsSuspendus balanceStockCielViti, DRMAutresProduitsSuspendusBalanceStocks balanceStockCivc)
		{
			var result = new BusinessResult();

			Requires.NotNull(balanceStockCielViti, "balanceStockCielViti");
			Requires.NotNull(balanceStockCielViti?.SortiesPeriode, "SortiesPeriode");
			Requires.NotNull(balanceStockCielViti?.SortiesPeriode?.SortiesSansPaiementDroits, "SortiesSansPaiementDroits");
			Requires.NotNull(balanceStockCivc, "balanceStockCivc");
			Requires.NotNull(balanceStockCivc?.SortiesPeriode, "SortiesPeriode");
			Requires.NotNull(balanceStockCivc?.SortiesPeriode?.SortiesSansPaiementDroits, "SortiesSansPaiementDroits");

			if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires != null)
			{
				balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires = new Champagne.MouvementsTemporaires();
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.DistillationAFaconSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.DistillationAFaconSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.DistillationAFacon = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.DistillationAFacon;
				}
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.EmbouteillageSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.EmbouteillageSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Embouteillage = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Embouteillage;
				}
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.RelogementSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.RelogementSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Relogement = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.Relogement;
				}
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.TravailAFaconSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.TravailAFaconSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.TravailAFacon = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.MouvementsTemporaires.TravailAFacon;
				}
			}

			return result;
		}

		/// <summary>
		/// Builds the target exit section from the source one: French CRD sales first, then the
		/// exits without duty payment along with their internal and temporary movements. The target
		/// SortiesPeriode is replaced by a new object, so earlier target exits are discarded. When
		/// the source has no exit section, nothing is created and the target is left as it was.
		/// </summary>
		private static BusinessResult TransfererCielVitiVersCIVCSuspenduSortie(DroitsSuspendus balanceStockCielViti, DRMAutresProduitsSuspendusBalanceStocks balanceStockCivc)
		{
			var result = new BusinessResult();

			if (balanceStockCielViti.SortiesPeriode == null)
			{
				return result;
			}

			balanceStockCivc.SortiesPeriode = new DRMAutresProduitsSuspendusBalanceStocksSorties();
			if (balanceStockCielViti.SortiesPeriode.VentesFranceCRDAcquittesSpecified)
			{
				balanceStockCivc.SortiesPeriode.VentesFranceCrdAcquittesSpecified = true;
				balanceStockCivc.SortiesPeriode.VentesFranceCrdAcquittes = balanceStockCielViti.SortiesPeriode.VentesFranceCRDAcquittes;
			}
			// Suspended CRD sales are read from the current-year figure, and a zero is treated as
			// no value. For example, AnneeCourante = 0 leaves VentesFranceCrdSuspendusSpecified
			// false and the quantity absent, while AnneeCourante = 12 sets the flag and copies 12.
			if (balanceStockCielViti.SortiesPeriode.VentesFranceCRDSuspendus != null
				&& balanceStockCielViti.SortiesPeriode.VentesFranceCRDSuspendus.AnneeCourante != 0)
			{
				balanceStockCivc.SortiesPeriode.VentesFranceCrdSuspendusSpecified = true;
				balanceStockCivc.SortiesPeriode.VentesFranceCrdSuspendus = balanceStockCielViti.SortiesPeriode.VentesFranceCRDSuspendus.AnneeCourante;
			}

			if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits != null)
			{
				balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits = new DRMAutresProduitsSuspendusBalanceStocksSortiesSansPaiementDroits();
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitivesSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitivesSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives;
				}
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.AutresSortiesSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.AutresSorties;
				}
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.ConsommationFamilialeDegustationSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.ConsommationFamilialeDegustationSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.ConsommationFamilialeDegustation = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.ConsommationFamilialeDegustation;
				}

				// These two calls rely on SortiesSansPaiementDroits having been created just above
				// on the target; their precondition checks require it on both balances.
				result.Merge(TransfererCielVitiVersCIVCSuspenduSortieSortiesMouvementsInternes(balanceStockCielViti, balanceStockCivc));
				result.Merge(TransfererCielVitiVersCIVCSuspenduSortieSortiesMouvementsTemporaires(balanceStockCielViti, balanceStockCivc));
				if (balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitivesSpecified)
				{
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitivesSpecified = true;
					balanceStockCivc.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives = balanceStockCielViti.SortiesPeriode.SortiesSansPaiementDroits.SortiesDefinitives;
				}
			}
			return result;
		}

		/// <summary>
		/// Resolves the CIVC fiscal label for one product. When the CIEL Viti label is empty and an
		/// INAO code is given, the label is first filled from the first VinAlc entry whose
		/// DematCodeINAO matches the trimmed code exactly (ordinal comparison). The label is then
		/// parsed with Enum.TryParse, which is case-sensitive. If no value results, a
		/// LibelleFiscalNonRenseigne error is added and the returned Value stays null.
		/// </summary>
		private static BusinessResult<LibelleFiscalEnum?> DonnerLibelleFiscalCivc(string libelleFiscalCielViti, string codeInaoCielViti, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			var result = new BusinessResult<LibelleFiscalEnum?>();
			BusinessResult<IEnumerable<VinAlc>> operation;
			VinAlc vinAlc;

			if (string.IsNullOrEmpty(libelleFiscalCielViti) && !string.IsNullOrEmpty(codeInaoCielViti))
			{
				operation = fournisseurDonnees.DonnerListeVinAlc();
				result.Merge(operation);
				// Only the searched code is trimmed; e.g. " C1 " is looked up as "C1", while
				// stored DematCodeINAO values are compared as they are.
				vinAlc = operation.Value.FirstOrDefault(va => string.Equals(va.DematCodeINAO, codeInaoCielViti.Trim(), StringComparison.Ordinal));
				if (vinAlc != null)
				{
					libelleFiscalCielViti = vinAlc.DematLibelleFiscal;
				}
			}

			LibelleFiscalEnum libelleFiscalCivc;
			if (!string.IsNullOrEmpty(libelleFiscalCielViti) && Enum.TryParse(libelleFiscalCielViti, out libelleFiscalCivc))
			{
				result.Value = libelleFiscalCivc;
			}

			// The error argument joins the label and the code when a label exists, e.g. label L
			// with code C1 gives "L / C1", and gives only the code otherwise. The label here may
			// be the one taken from the VinAlc list.
			if (!result.Value.HasValue)
			{
				result.AddError(
					BusinessErrorKindsComptaMat.DRMDematerialiseeChampagne.LibelleFiscalNonRenseigne,
					BusinessErrorResComptaMat.DRMDematerialiseeChampagne.LibelleFiscalNonRenseigneFmt,
					(!string.IsNullOrEmpty(libelleFiscalCielViti) ? libelleFiscalCielViti + " / " : string.Empty) + codeInaoCielViti);
			}

			return result;
		}

		/// <summary>
		/// Appends one DRMAutresProduitsSuspendus for each source suspended-duty product. Each
		/// target is added to the list before it is filled, so a product that fails still remains
		/// in the list, partly filled. Processing stops after the first product whose label
		/// resolution or entry copy leaves the result failed, and that product's exits are not
		/// copied.
		/// </summary>
		private static BusinessResult TransfererCielVitiVersCIVCSuspendu(MouvementsBalances cielViti, IMPORTDRM drmCivc, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			var result = new BusinessResult();

			if (cielViti.DroitsSuspendus.IsNullOrEmpty())
			{
				return result;
			}

			// An existing suspended list is kept and appended to, unlike the acquitted list, which
			// is replaced.
			if (drmCivc.DRM.AutresProduits.DroitsSuspendus == null)
			{
				drmCivc.DRM.AutresProduits.DroitsSuspendus = new List<DRMAutresProduitsSuspendus>();
			}

			DRMAutresProduitsSuspendus autreProduit;
			BusinessResult<LibelleFiscalEnum?> opLibelleFiscal;
			foreach (var droitSuspendu in cielViti.DroitsSuspendus)
			{
				autreProduit = new DRMAutresProduitsSuspendus();
				drmCivc.DRM.AutresProduits.DroitsSuspendus.Add(autreProduit);

				if (droitSuspendu.CodeINAOSpecified)
				{
					autreProduit.CodeInaoSpecified = true;
					autreProduit.CodeInao = droitSuspendu.CodeINAO;
				}

				// Any earlier failure has already returned, so result.IsSuccess at this point
				// reflects this product's label resolution; a failed label leaves
				// LibelleFiscalSpecified false.
				opLibelleFiscal = DonnerLibelleFiscalCivc(droitSuspendu.LibelleFiscal, droitSuspendu.CodeINAO, fournisseurDonnees);
				result.Merge(opLibelleFiscal);
				if (result.IsSuccess && opLibelleFiscal.Value.HasValue)
				{
					autreProduit.LibelleFiscalSpecified = true;
					autreProduit.LibelleFiscal = opLibelleFiscal.Value.Value;
					// Premix is tested on the source label as received, using a case-sensitive
					// substring search. When the label came from the VinAlc lookup, the source
					// label was empty, so Premix stays false.
					autreProduit.Premix = droitSuspendu.LibelleFiscal != null && droitSuspendu.LibelleFiscal.Contains("PREMIX");
				}

				// The custom label and observations pass through RemplacerCaracteresSpeciauxXML
				// before being stored; they have no Specified flag.
				autreProduit.LibellePersonnalise = RemplacerCaracteresSpeciauxXML(droitSuspendu.LibellePersonnalise);
				autreProduit.Observations = RemplacerCaracteresSpeciauxXML(droitSuspendu.Observations);
				if (droitSuspendu.TavSpecified)
				{
					autreProduit.TavSpecified = true;
					autreProduit.Tav = droitSuspendu.Tav;
				}

				// Start and end stocks are copied without a Specified check, and BalanceStock is
				// read without a null test, so every source product needs one.
				autreProduit.BalanceStocks = new DRMAutresProduitsSuspendusBalanceStocks();
				autreProduit.BalanceStocks.StockDebutPeriode = droitSuspendu.BalanceStock.StockDebutPeriode;
				autreProduit.BalanceStocks.StockFinPeriode = droitSuspendu.BalanceStock.StockFinPeriode;

				// The entry copy runs first, and a failed result ends the whole pass; the exit
				// copy for the same product runs only while the result is still successful.
				result.Merge(TransfererCielVitiVersCIVCSuspenduEntree(droitSuspendu.BalanceStock, autreProduit.BalanceStocks));
				if (!result.IsSuccess)
				{
					return result;
				}
				result.Merge(TransfererCielVitiVersCIVCSuspenduSortie(droitSuspendu.BalanceStock, autreProduit.BalanceStocks));
			}

			return result;
		}

		/// <summary>
		/// Acquitted-duty counterpart of the suspended pass, with the same steps for each product
		/// and the same stop after the first failing product.
		/// </summary>
		private static BusinessResult TransfererCielVitiVersCIVCAcquitte(MouvementsBalances cielViti, IMPORTDRM drmCivc, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			var result = new BusinessResult();

			if (cielViti.DroitsAcquittes.IsNullOrEmpty())
			{
				return result;
			}
			// The acquitted list is replaced, so any entries already present in the target are
			// dropped.
			drmCivc.DRM.AutresProduits.DroitsAcquittes = new List<DRMAutresProduitsAcquittes>();

			DRMAutresProduitsAcquittes autreProduit;
			BusinessResult<LibelleFiscalEnum?> opLibelleFiscal;
			foreach (var droitARevendiquer in cielViti.DroitsAcquittes)
			{
				autreProduit = new DRMAutresProduitsAcquittes();
				drmCivc.DRM.AutresProduits.DroitsAcquittes.Add(autreProduit);

				if (droitARevendiquer.CodeINAOSpecified)
				{
					autreProduit.CodeInaoSpecified = true;
					autreProduit.CodeInao = droitARevendiquer.CodeINAO;
				}

				opLibelleFiscal = DonnerLibelleFiscalCivc(droitARevendiquer.LibelleFiscal, droitARevendiquer.CodeINAO, fournisseurDonnees);
				result.Merge(opLibelleFiscal);
				// Unlike the suspended pass, this check uses the label operation's own success
				// rather than the running result.
				if (opLibelleFiscal.IsSuccess && opLibelleFiscal.Value.HasValue)
				{
					autreProduit.LibelleFiscalSpecified = true;
					autreProduit.LibelleFiscal = opLibelleFiscal.Value.Value;
					autreProduit.Premix = droitARevendiquer.LibelleFiscal != null && droitARevendiquer.LibelleFiscal.Contains("PREMIX");
				}

				autreProduit.LibellePersonnalise = RemplacerCaracteresSpeciauxXML(droitARevendiquer.LibellePersonnalise);
				autreProduit.Observations = RemplacerCaracteresSpeciauxXML(droitARevendiquer.Observations);
				if (droitARevendiquer.TavSpecified)
				{
					autreProduit.TavSpecified = true;
					autreProduit.Tav = droitARevendiquer.Tav;
				}

				autreProduit.BalanceStocks = new DRMAutresProduitsAcquittesBalanceStocks();
				autreProduit.BalanceStocks.StockDebutPeriode = droitARevendiquer.BalanceStock.StockDebutPeriode;
				autreProduit.BalanceStocks.StockFinPeriode = droitARevendiquer.BalanceStock.StockFinPeriode;

				result.Merge(TransfererCielVitiVersCIVCAcquitteEntree(droitARevendiquer.BalanceStock, autreProduit.BalanceStocks));
				if (!result.IsSuccess)
				{
					return result;
				}
				result.Merge(TransfererCielVitiVersCIVCAcquitteSortie(droitARevendiquer.BalanceStock, autreProduit.BalanceStocks));
			}

			return result;
		}

		/// <summary>
		/// Copies the three flagged acquitted exit quantities into a new target SortiesPeriode; a
		/// null source section leaves the target untouched. This method adds no error to its
		/// result.
		/// </summary>
		private static BusinessResult TransfererCielVitiVersCIVCAcquitteSortie(DroitsAcquittes balanceStockCielViti, DRMAutresProduitsAcquittesBalanceStocks balanceStocksCivc)
		{
			var result = new BusinessResult();

			if (balanceStockCielViti.SortiesPeriode == null)
			{
				return result;
			}

			balanceStocksCivc.SortiesPeriode = new DRMAutresProduitsAcquittesBalanceStocksSorties();
			if (balanceStockCielViti.SortiesPeriode.AutresSortiesSpecified)
			{
				balanceStocksCivc.SortiesPeriode.AutresSortiesSpecified = true;
				balanceStocksCivc.SortiesPeriode.AutresSorties = balanceStockCielViti.SortiesPeriode.AutresSorties;
			}
			if (balanceStockCielViti.SortiesPeriode.ReplacementSuspensionSpecified)
			{
				balanceStocksCivc.SortiesPeriode.ReplacementSuspensionSpecified = true;
				balanceStocksCivc.SortiesPeriode.ReplacementSuspension = balanceStockCielViti.SortiesPeriode.ReplacementSuspension;
			}
			if (balanceStockCielViti.SortiesPeriode.VentesSpecified)
			{
				balanceStocksCivc.SortiesPeriode.VentesSpecified = true;
				balanceStocksCivc.SortiesPeriode.Ventes = balanceStockCielViti.SortiesPeriode.Ventes;
			}

			return result;
		}

		/// <summary>
		/// Entry counterpart: copies purchases and other entries when flagged, and creates the
		/// target EntreesPeriode only when the source has one.
		/// </summary>
		private static BusinessResult TransfererCielVitiVersCIVCAcquitteEntree(DroitsAcquittes balanceStockCielViti, DRMAutresProduitsAcquittesBalanceStocks balanceStocksCivc)
		{
			var result = new BusinessResult();

			if (balanceStockCielViti.EntreesPeriode == null)
			{
				return result;
			}

			balanceStocksCivc.EntreesPeriode = new DRMAutresProduitsAcquittesBalanceStocksEntrees();
			if (balanceStockCielViti.EntreesPeriode.AchatsSpecified)
			{
				balanceStocksCivc.EntreesPeriode.AchatsSpecified = true;
				balanceStocksCivc.EntreesPeriode.Achats = balanceStockCielViti.EntreesPeriode.Achats;
			}
			if (balanceStockCielViti.EntreesPeriode.AutresEntreesSpecified)
			{
				balanceStocksCivc.EntreesPeriode.AutresEntreesSpecified = true;
				balanceStocksCivc.EntreesPeriode.AutresEntrees = balanceStockCielViti.EntreesPeriode.AutresEntrees;
			}

			return result;
		}

		/// <summary>
		/// Called with a CIEL Viti declaration and a CIVC DRM whose DRM member must be set, since
		/// it is read without a check. Errors from each pass are merged into one returned result.
		/// </summary>
		internal static BusinessResult TransfererCielVitiVersCIVC(MouvementsBalances cielViti, IMPORTDRM drmCivc, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			Requires.NotNull(cielViti, "cielViti");
			Requires.NotNull(drmCivc, "drmCivc");

			var result = new BusinessResult();
			// Created on demand so that the suspended and acquitted passes can attach their lists
			// to it.
			if (drmCivc.DRM.AutresProduits == null)
			{
				drmCivc.DRM.AutresProduits = new DRMAutresProduits();
			}

			// The order matters for stopping: a failure in the suspended pass skips the acquitted
			// and capsule passes, and a failure in the acquitted pass skips the capsules.
			result.Merge(TransfererCielVitiVersCIVCSuspendu(cielViti, drmCivc, fournisseurDonnees));
			if (!result.IsSuccess)
			{
				return result;
			}
			result.Merge(TransfererCielVitiVersCIVCAcquitte(cielViti, drmCivc, fournisseurDonnees));
			if (!result.IsSuccess)
			{
				return result;
			}
			result.Merge(TransfererCielVitiVersCIVCCapsule(cielViti, drmCivc));

			return result;
		}
	}
}
