/*
 * Validates a blocked-wine entry and adds each violation to the supplied BusinessResult instead of
 * returning or throwing. ControlerVinBloque checks the volume, the vintage, the due date against
 * the date and action, the product or linked entry, and the reference for dematerialised DRM on
 * SIV. ControlerVinBloquePourDRM works only when situationDt is Avant and compares the entry field
 * by field with its state before modification. Neither method stops at the first failure, so one
 * call can record several violations.
 */
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
	public static class VinBloqueRules
	{
		public static void ControlerVinBloque(VinBloque entiteAValider, bool estProduitVracEtMillesime, ParamEntrFisc paramEntrFisc, BusinessResult gestionErreur)
		{
			// Only an exact zero is rejected. A negative volume passes this check.
			if (entiteAValider.Volume == 0m)
			{
				gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["Volume"].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.VolumeZero, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.VolumeZero);
			}
			// The vintage is required only when the caller says the product is bulk with vintage.
			if (estProduitVracEtMillesime && Lanlavik.GuidHelper.IsNullOrEmpty(entiteAValider.MillesimeId))
			{
				gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["MillesimeId"].Violations.Add(BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire, BusinessViolationLevel.Error, BusinessErrorResComptaMat.Millesime.MillesimeObligatoire);
			}
			// A due date is mandatory for an accounting block, whatever the action.
			if (entiteAValider.TypeDeBlocageId == ParametreCst.TypeDeBlocageEnum.BlocageCompta && !entiteAValider.DtEcheance.HasValue)
			{
				gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["DtEcheance"].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.DtEcheanceObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.DtEcheanceObligatoire);
			}
			// When blocking, a due date before Dt is rejected and an equal date passes. For
			// example, Dt on day 10 with a due date on day 9 fails, while a due date on day 10
			// passes.
			if (entiteAValider.TypeActionId == ParametreCst.TypeActionEnum.Blocage && entiteAValider.DtEcheance.HasValue && entiteAValider.DtEcheance.Value < entiteAValider.Dt)
			{
				gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["DtEcheance"].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.DtEcheanceSupDt, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.DtEchanceSupDt);
			}
			// When unblocking the rule is reversed: a due date after Dt is rejected, and the
			// violation is put on Dt rather than on DtEcheance.
			if (entiteAValider.TypeActionId == ParametreCst.TypeActionEnum.Deblocage && entiteAValider.DtEcheance.HasValue && entiteAValider.DtEcheance.Value > entiteAValider.Dt)
			{
				gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["Dt"].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.DtEcheanceInfDt, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.DtEchanceInfDt);
			}
			// Blocking needs a product. Any other action needs the referenced VinBloqueGestComId.
			// Both cases report the same product-required error.
			if (entiteAValider.TypeActionId == ParametreCst.TypeActionEnum.Blocage)
			{
				if (Lanlavik.GuidHelper.IsNullOrEmpty(entiteAValider.ProduitId))
				{
					gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["ProduitId"].Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.ProduitObligatoire);
				}
			}
			else if (Lanlavik.GuidHelper.IsNullOrEmpty(entiteAValider.VinBloqueGestComId))
			{
				gestionErreur.EntitiesRef[entiteAValider].PropertiesRef["VinBloqueGestComId"].Violations.Add(BusinessErrorKindsGestionCom.Produit.ProduitObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Produit.ProduitObligatoire);
			}
			// Runs only for a DRM block with dematerialised DRM on the SIV portal. A null
			// paramEntrFisc skips the check.
			if (entiteAValider.TypeDeBlocageId == ParametreCst.TypeDeBlocageEnum.BlocageDRM && paramEntrFisc != null && paramEntrFisc.EstDematDRM && paramEntrFisc.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.SIV)
			{
				// Reference goes through RTFToText before the empty test, so content that yields
				// no text counts as missing.
				bool flag = string.IsNullOrEmpty(RTFHelper.RTFToText(entiteAValider.Reference));
				if (flag)
				{
					// This violation is added with AddError and a property expression, not through
					// EntitiesRef like the others.
					gestionErreur.AddError(() => entiteAValider.Reference, BusinessErrorKindsGestionCom.VinBloque.ReferenceObligatoire, BusinessErrorResGestionCom.VinBloque.ReferenceObligatoire);
				}
			}
		}

		public static void ControlerVinBloquePourDRM(VinBloque entiteAValider, VinBloque entiteAvantModification, ParametreCst.TypeActionEnum typeActionId, ParametreCst.SituationDt situationDt, BusinessResult gestionErreur)
		{
			// Any other situation adds no violation.
			if (situationDt == ParametreCst.SituationDt.Avant)
			{
				// A change to any of these nine fields fails the save, and the message depends on
				// the new action. DtEcheance is not among these fields.
				if (entiteAValider.DepotId != entiteAvantModification.DepotId || entiteAValider.SocieteId != entiteAvantModification.SocieteId || entiteAValider.Dt != entiteAvantModification.Dt || entiteAValider.MillesimeId != entiteAvantModification.MillesimeId || entiteAValider.ProduitId != entiteAvantModification.ProduitId || entiteAValider.Reference != entiteAvantModification.Reference || entiteAValider.TypeActionId != entiteAvantModification.TypeActionId || entiteAValider.TypeDeBlocageId != entiteAvantModification.TypeDeBlocageId || entiteAValider.Volume != entiteAvantModification.Volume)
				{
					if (entiteAValider.TypeActionId == ParametreCst.TypeActionEnum.Blocage)
					{
						gestionErreur.EntitiesRef[entiteAValider].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.MoisDRMClotureBlocage, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.MoisDRMClotureBlocage);
					}
					else
					{
						gestionErreur.EntitiesRef[entiteAValider].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.MoisDRMClotureDeblocage, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.MoisDRMClotureDeblocage);
					}
				}
				else if (entiteAValider.TypeActionId == ParametreCst.TypeActionEnum.Deblocage && entiteAValider.DtEcheance != entiteAvantModification.DtEcheance)
				{
					// With no other change, an unblocking entry still fails if only its due date
					// changed. A blocking entry may change its due date here.
					gestionErreur.EntitiesRef[entiteAValider].Violations.Add(BusinessErrorKindsGestionCom.VinBloque.MoisDRMClotureDeblocage, BusinessViolationLevel.Error, BusinessErrorResGestionCom.VinBloque.MoisDRMClotureDeblocage);
				}
			}
		}
	}
}
