/*
 * Checks a fabrication for consistency and gathers every problem into one BusinessResult instead
 * of stopping at the first one. ControlerFabrication runs the field checks in order and merges the
 * results of three private helpers, which cover locations, the fiscal warehouses of the depots and
 * lot compatibility. Each value read from the data provider is itself a BusinessResult. It is
 * merged first, so a failed lookup is reported too, and its Value is used only when that lookup
 * succeeded. EstSaisieEnVolume is a separate helper that decides whether a volume can be entered
 * for the fabricated product.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Livre;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe contenant les méthodes statiques permettant de valider les règles métiers sur une fabrication.
    /// </summary>
    public static class FabricationRules
    {
        /// <summary>
        /// Contrôle la cohérence des informations contenues dans une fabrication
        /// </summary>
        /// <param name="fabricationAControler">La fabrication à contrôler</param>
        /// <param name="fabricationControleDataProvider">Fournisseur de données nécessaire aux contrôles métiers de la fabrication</param>
        /// <returns>Instance de BusinessResult qui contient les erreurs et avertissements</returns>
        public static BusinessResult ControlerFabrication(Fabrication fabricationAControler, IFabricationControleDataProvider fabricationControleDataProvider)
        {
            Requires.NotNull(fabricationControleDataProvider, "fabricationControleDataProvider");
            BusinessResult v_oResultat = new BusinessResult();

            if (GuidHelper.IsNullOrEmpty(fabricationAControler.DepotId))
            {
                v_oResultat.AddError(() => fabricationAControler.DepotId, BusinessErrorKindsGestionCom.Depot.DepotObligatoire, BusinessErrorResGestionCom.Depot.DepotObligatoire);
            }

            if (GuidHelper.IsNullOrEmpty(fabricationAControler.SocieteId))
            {
                v_oResultat.AddError(() => fabricationAControler.SocieteId, BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessErrorResCommon.Societe.SocieteObligatoire);
            }

            // Controle sur la gestion des emplacements
            v_oResultat.Merge(ControlerEmplacement(fabricationAControler, fabricationControleDataProvider));

            // Controle sur la date
            if (fabricationAControler.Dt == default(DateTime))
            {
                // The missing date is recorded as an Error-level violation on the "Dt" property of
                // this fabrication entity, using the entity and property path instead of AddError.
                v_oResultat.EntitiesRef[fabricationAControler].PropertiesRef["Dt"]
                    .Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.DateObligatoire, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.DateObligatoire);
            }

            // Controle si accès quantité cohérente
            var v_oResultAccesQte = fabricationControleDataProvider.AccesQte;
            // AccesQte chooses which amount is mandatory. When it is true, QtFabriquee must be
            // non-zero; when it is false, VolFabrique must be. Only exactly zero is rejected, so a
            // value such as -2 passes this check.
            v_oResultat.Merge(v_oResultAccesQte);
            if (v_oResultAccesQte.IsSuccess)
            {
                if (v_oResultAccesQte.Value)
                {
                    if (fabricationAControler.QtFabriquee == 0d)
                    {
                        v_oResultat.AddError(() => fabricationAControler.QtFabriquee, BusinessErrorKindsCommon.ErreursCommunes.QuantiteObligatoire, BusinessErrorResCommon.ErreursCommunes.QuantiteObligatoire);
                    }
                }
                else
                {
                    if (fabricationAControler.VolFabrique == decimal.Zero)
                    {
                        v_oResultat.AddError(() => fabricationAControler.VolFabrique, BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
                    }
                }
            }

            // Controle EntrepotFiscalId
            v_oResultat.Merge(ControlerDepotsSociete(fabricationAControler, fabricationControleDataProvider));

            // Controle degré produit fabriqué
            var v_oResultatFabriqueEstAlcoolFort = fabricationControleDataProvider.ProduitFabriqueEstAlcoolFort;
            // The degree is required only when the provider reports strong alcohol and a
            // fabricated product is present. A missing or zero Degre fails, while 40 passes.
            v_oResultat.Merge(v_oResultatFabriqueEstAlcoolFort);
            if (v_oResultatFabriqueEstAlcoolFort.IsSuccess)
            {
                if (v_oResultatFabriqueEstAlcoolFort.Value)
                {
                    if (fabricationAControler.ProduitFabrique != null)
                    {
                        if (!fabricationAControler.ProduitFabrique.Degre.HasValue || fabricationAControler.ProduitFabrique.Degre.Value == 0)
                        {
                            v_oResultat.AddError(() => fabricationAControler.ProduitFabrique.Degre, BusinessErrorKindsCommon.ErreursCommunes.DegreObligatoire, BusinessErrorResCommon.ErreursCommunes.DegreObligatoire);
                        }
                    }
                }
            }

            // Controle avancé sur les lots
            v_oResultat.Merge(ControlerLots(fabricationAControler, fabricationControleDataProvider));



            return v_oResultat;
        }

        /// <summary>
        /// The location rule applies only when the provider reports that the depot manages
        /// locations. Then the fabricated product's GestionEmplacement flag decides. If it is set,
        /// an EmplacementId is required. If it is not set, an EmplacementId is refused and the
        /// error names the product by LibCourt. A null product skips both checks.
        /// </summary>
        private static BusinessResult ControlerEmplacement(Fabrication fabricationAControler, IFabricationControleDataProvider fabricationControleDataProvider)
        {
            BusinessResult resultat = new BusinessResult();
            var resultatDepotGestionEmplacement = fabricationControleDataProvider.DepotGestionEmplacement;

            resultat.Merge(resultatDepotGestionEmplacement);

            if (resultatDepotGestionEmplacement.IsSuccess && resultatDepotGestionEmplacement.Value)
            {
                var resultatProduitFabrique = fabricationControleDataProvider.ProduitFabrique;
                resultat.Merge(resultatProduitFabrique);
                if (resultatProduitFabrique.IsSuccess)
                {
                    if (resultatProduitFabrique.Value != null)
                    {
                        if (resultatProduitFabrique.Value.GestionEmplacement)
                        {
                            if (GuidHelper.IsNullOrEmpty(fabricationAControler.EmplacementId))
                            {
                                resultat.AddError(() => fabricationAControler.EmplacementId, BusinessErrorKindsGestionCom.Emplacement.EmplacementObligatoire, BusinessErrorResGestionCom.Emplacement.EmplacementObligatoire);
                            }
                        }
                        else if (!GuidHelper.IsNullOrEmpty(fabricationAControler.EmplacementId))
                        {
                            resultat.AddError(() => fabricationAControler, BusinessErrorKindsGestionCom.Emplacement.EmplacementArticleNonGere, BusinessErrorResGestionCom.Emplacement.EmplacementArticleNonGere, resultatProduitFabrique.Value.LibCourt);
                        }
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// All entries of DicoDepotSocieteComptaMat must share the same EntrFiscId. An empty
        /// dictionary or a single entry never produces an error.
        /// </summary>
        private static BusinessResult ControlerDepotsSociete(Fabrication fabrication, IFabricationControleDataProvider fabricationControleDataProvider)
        {
            BusinessResult resultat = new BusinessResult();
            List<DepotSociete> listeDepotSocVendeur = new List<DepotSociete>(fabricationControleDataProvider.DicoDepotSocieteComptaMat.Values);
            foreach (DepotSociete depotSociete in listeDepotSocVendeur)
            {
                // For each entry, Any looks for another entry with a different warehouse id. With
                // ids A, A, B, the first entry already finds B, so the error is added and the loop
                // breaks, which gives at most one error.
                bool entrFiscIdDifferentsExistant = listeDepotSocVendeur.Any(dp => !GuidHelper.IsEqual(dp.EntrFiscId, depotSociete.EntrFiscId));
                if (entrFiscIdDifferentsExistant)
                {
                    resultat.AddError(() => fabrication.DepotId, BusinessErrorKindsGestionCom.Fabrication.EntrFiscDifferents, BusinessErrorResGestionCom.Fabrication.EntrFiscDifferents);
                    break;
                }
            }

            return resultat;
        }

        /// <summary>
        /// Lot compatibility is checked only when the fabricated product exists and its lot can be
        /// loaded. The lot of that product is the reference for every wine or alcohol supply.
        /// </summary>
        private static BusinessResult ControlerLots(Fabrication fabricationAControler, IFabricationControleDataProvider fabricationControleDataProvider)
        {
            BusinessResult resultat = new BusinessResult();

            if (fabricationAControler.ProduitFabrique == null)
            {
                return resultat;
            }
            // The lookup result is merged before its Value is read, so a failed lookup shows up as
            // an error and blocks the supply checks below.
            BusinessResult<Lot> resultLot = fabricationControleDataProvider.DonnerLotParId(fabricationAControler.ProduitFabrique.LotId);
            resultat.Merge(resultLot);
            Lot lotOfFabricationAControler = resultLot.Value;
            if (resultat.IsSuccess && lotOfFabricationAControler != null)
            {
                foreach (FabricationFourniture fabricationFourniture in fabricationAControler.Fourniture)
                {
                    BusinessResult<bool> resultEstVinAlc = fabricationControleDataProvider.ProduitEstVinAlc(fabricationFourniture.ProduitId);
                    resultat.Merge(resultEstVinAlc);

                    // Only supplies the provider reports as wine or alcohol have their lot
                    // compared. Other supplies are ignored here.
                    if (resultEstVinAlc.Value)
                    {
                        resultLot = fabricationControleDataProvider.DonnerLotParId(fabricationFourniture.LotId);
                        resultat.Merge(resultLot);

                        // The test uses the accumulated result, not only this lookup. After any
                        // error has been merged or added, including an incompatibility found for
                        // an earlier supply, the later supplies are no longer compared.
                        if (resultat.IsSuccess && resultLot.Value != null)
                        {
                            // The commercialisation type check and the bottling date check run
                            // independently, so one supply can add two errors. Both errors are
                            // attached to ProduitFabrique.LotId.
                            if (!LotRules.VerifierTypeCommercialisationCompatible(resultLot.Value, lotOfFabricationAControler))
                            {
                                resultat.AddError(() => fabricationAControler.ProduitFabrique.LotId, BusinessErrorKindsGestionCom.Lot.TypeCommercialisationLotsDifferent, BusinessErrorResGestionCom.Lot.TypeCommercialisationLotsDifferent);
                            }

                            if (!LotRules.VerifierDateTirageCompatible(resultLot.Value, lotOfFabricationAControler))
                            {
                                resultat.AddError(() => fabricationAControler.ProduitFabrique.LotId, BusinessErrorKindsGestionCom.Lot.DateTirageLotsDifferente, BusinessErrorResGestionCom.Lot.DateTirageLotsDifferente);
                            }
                        }
                    }
                }
            }

            return resultat;
        }

        /// <summary>
        /// Retourne vrai si le produit à fabriquer est un produit alcoolique et que le conditionnement choisi est en VRAC
        /// </summary>
        /// <param name="estProduitFabriqueVinAlc">Vrai si le produit à fabriquer est alcoolisé</param>
        /// <param name="condiProduitFabrique">Conditionnement choisi pour le produit à fabriquer</param>
        /// <returns>Vrai si le volume peut être saisi</returns>
        public static bool EstSaisieEnVolume(bool estProduitFabriqueVinAlc, Conditionnement condiProduitFabrique)
        {
            // Volume entry applies only to an alcoholic product whose conditioning is not Loge.
            // For example, (true, Loge false) gives true, and (false, anything) gives false.
            // Because && short-circuits, condiProduitFabrique is read only when the first argument
            // is true.
            if (estProduitFabriqueVinAlc && !condiProduitFabrique.Loge)
            {
                return true;
            }
            return false;
        }
    }
}
