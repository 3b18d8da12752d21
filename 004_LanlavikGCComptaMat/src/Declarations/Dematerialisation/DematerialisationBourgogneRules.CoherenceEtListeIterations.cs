/*
 * Checks the coherence of a built Bourgogne declaration and gathers the input iteration lists into
 * one container. VerifierCoherenceDemat runs the wine check on each detention block (suspended,
 * acquitted) that is present, then always runs the capsule stock check. Findings go into
 * rapportErreur rather than into the returned results.
 */
namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
	using System;
	using System.Collections.Generic;
	using Lanlavik.Data;
	using Lanlavik.GC.BaseMen;
	using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.Bourgogne;
	using Lanlavik.GC.ComptaMat.Parametre;
	using Lanlavik.GC.ComptaMat.Registres;

	public static partial class DematerialisationBourgogneRules
	{
		/// <summary>
		/// The returned result is always empty; problems are only written to rapportErreur. Each
		/// capsule line gets at most one entry: a negative opening stock is reported and its
		/// closing stock is then not examined.
		/// </summary>
		private static BusinessResult VerifierCoherenceDematVinCapsule(DRMDematVinDRM drmDemat, RapportErreurDematerialisation rapportErreur)
		{
			BusinessResult resultat = new BusinessResult();
			string fonctionble;

			foreach (DRMDematVinDRMStockCrdDetail detailStockCRD in drmDemat.StockCrd)
			{
				foreach (CentilisationCompteCrdType ligneCapsule in detailStockCRD.Centilisations)
				{
					// The label joins category, capsule type and bottle volume, with the volume
					// formatted in the current culture, so it reads differently by locale.
					fonctionble = detailStockCRD.CategorieFiscale.ToString() + " " + detailStockCRD.TypeCapsule.ToString() + " " + ligneCapsule.VolumeCentilisation.ToString(System.Globalization.CultureInfo.CurrentCulture);

					if (ligneCapsule.StockDebut < 0)
					{
						DematerialisationRules.CompleterRapportErreur(rapportErreur, false, fonctionble, null, ObtenirRessourceErreur("CapsuleCRD"), ObtenirRessourceErreur("StockDebutNegatif"), ligneCapsule.StockDebut, null, null);
					}
					else if (ligneCapsule.StockFin < 0)
					{
						DematerialisationRules.CompleterRapportErreur(rapportErreur, false, fonctionble, null, ObtenirRessourceErreur("CapsuleCRD"), ObtenirRessourceErreur("StockFinNegatif"), ligneCapsule.StockFin, null, null);
					}
				}
			}

			return resultat;
		}

		/// <summary>
		/// A null block means that detention type was not requested for the declaration and is
		/// skipped; capsule stocks are checked in every case.
		/// </summary>
		private static BusinessResult VerifierCoherenceDemat(DRMDematVin dematAControler, DateTime dtFinDeclaration, bool estControleParametres, RapportErreurDematerialisation rapportErreur, IDematerialisationManagerDataProvider fournisseurDonnees)
		{
			BusinessResult resultat = new BusinessResult();

			////Gestion du cas où on a demandé la génération d'une déclaration uniquement en suspension
			if (dematAControler.DRMDematVinDRM.DetentionEnSuspension != null)
			{
				resultat.Merge(VerifierCoherenceDematVin(dematAControler.DRMDematVinDRM.DetentionEnSuspension, dtFinDeclaration, estControleParametres, rapportErreur, fournisseurDonnees));
			}

			////Gestion du cas où on a demandé la génération d'une déclaration uniquement en acquitté
			if (dematAControler.DRMDematVinDRM.DetentionEnAcquitte != null)
			{
				resultat.Merge(VerifierCoherenceDematVin(dematAControler.DRMDematVinDRM.DetentionEnAcquitte, dtFinDeclaration, estControleParametres, rapportErreur, fournisseurDonnees));
			}

			////Gestion des capsules
			resultat.Merge(VerifierCoherenceDematVinCapsule(dematAControler.DRMDematVinDRM, rapportErreur));

			return resultat;
		}

		/// <summary>
		/// AddRange copies the element references into the container's own lists, so later changes
		/// to the caller's lists do not affect it. Null and empty inputs are skipped.
		/// </summary>
		public static DRMDematBourgogneListeIterations InitialiserDRMDematBourgogneListeIterations(List<DRMBalanceIterationBALAN> iterationsBALAN, List<DRMBalanceIterationCAPSUDemat> iterationsCAPSUDemat, List<DRMBalanceIterationNAPUR> iterationsNAPUR, List<DRMListeTitreIterationTITREMVT> iterationsTITREMVT)
		{
			DRMDematBourgogneListeIterations resultat = new DRMDematBourgogneListeIterations();

			if (!iterationsBALAN.IsNullOrEmpty())
			{
				resultat.ListeIterationBalan.AddRange(iterationsBALAN);
			}

			if (!iterationsCAPSUDemat.IsNullOrEmpty())
			{
				resultat.ListeIterationCapsuDemat.AddRange(iterationsCAPSUDemat);
			}

			if (!iterationsNAPUR.IsNullOrEmpty())
			{
				resultat.ListeIterationNAPUR.AddRange(iterationsNAPUR);
			}

			if (!iterationsTITREMVT.IsNullOrEmpty())
			{
				resultat.ListeIterationTitreMvt.AddRange(iterationsTITREMVT);
			}

			return resultat;
		}
	}
}
