/*
 * Sets up the filters for the capsule, lot and packaging lookups of a HabillageDetail row, and
 * fills default values on a new row. Each filter handler copies the row's current fields into the
 * lookup parameters before the lookup runs, along with the depot, company and date of the parent
 * HabillageView. SetValeurParDefaut gives the row an Id, the module's default apposition mode and
 * a detention duty code, then attaches a MvtStockInstruction. The duty code comes from a chain of
 * lookups: product, then article family, then VinAlc.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.LocalisationSites;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Data;
using System.Windows;
using Lanlavik.Windows.Lookups;


namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    public partial class HabillageDetailView : EntityViewBase<HabillageDetail>
    {
        #region Internal interface

        /// <summary>
        /// Picks the capsule type from the apposition mode: Neutre gives Neutre, CRD gives CRD, and
        /// any other mode gives AppositionSurProduit.
        /// </summary>
        private void FiltrerCapsule(object sender, InitializeLookupModuleEventArgs<CapsuleListeFilter> e)
        {
            if(AppositionModeId == StockCst.AppositionModeCode.Neutre)
            {
                e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.Neutre;
            }
            else if(AppositionModeId == StockCst.AppositionModeCode.CRD)
            {
                e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.CRD;
            }
            else
            {
                e.Params.TypeCapsule = CapsuleListeCst.TypeCapsuleListeEnum.AppositionSurProduit;
            }
            // Colours are only filtered for non-neutral capsules. They come from the used wine
            // type and quality when a type is known. Otherwise an existing colour list is emptied.
            // For Neutre the list is left as it is.
            if(VinAlcUtilise != null && VinAlcUtilise.TypeVinAlcId.HasValue && e.Params.TypeCapsule != CapsuleListeCst.TypeCapsuleListeEnum.Neutre)
            {
                e.Params.ListeCouleurCapsule = CapsuleRules.RenvoyerCouleurCapsule(VinAlcUtilise.TypeVinAlcId.Value, VinAlcUtilise.QualiteAlcId);
            }
            else if(e.Params.TypeCapsule != CapsuleListeCst.TypeCapsuleListeEnum.Neutre && e.Params.ListeCouleurCapsule != null)
            {
                e.Params.ListeCouleurCapsule.Clear();
            }
            // A packaging volume of 0 counts as no centilisation, so the filter gets null rather
            // than 0. With no packaging, EstBib is false.
            e.Params.Centilisation = CondiUtilise != null && CondiUtilise.Volume != 0 ? CondiUtilise.Volume : (decimal?) null;
            e.Params.EstBib = CondiUtilise != null && CondiUtilise.EstBib;
        }

        /// <summary>
        /// Restricts capsule lots to the parent's depot and company, the dressed location, and the
        /// chosen capsule and lot, counted in the quantity unit.
        /// </summary>
        private void FiltrerCapsuleLot(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.DepotId = (ParentView as HabillageView).DepotId;
            e.Params.SocieteId = (ParentView as HabillageView).SocieteId;
            e.Params.EmplacementId = EmplacementHabilleId;
            e.Params.ProduitId = CapsuleId;
            e.Params.LotId = CapsuleLotId;
            e.Params.UniteStockId = StockCst.UniteStockCode.Quantite;
        }

        /// <summary>
        /// The null-conditional access means a missing parent view passes null depot, company and
        /// date to the localisation rules.
        /// </summary>
        private void FiltrerLotUtilise(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            HabillageView view = ParentView as HabillageView;
            LotListeFilterRules.InitialiserInformationDeLocalisation(e.Params, view?.DepotId, view?.SocieteId,
                EmplacementUtiliseId, view?.Dt);
            LotListeFilterRules.InitialiserInformationProduit(e.Params, ProduitUtiliseId, LotUtiliseId, UniteStockUtiliseId, MillesimeUtiliseId,
                CondiUtiliseId, CuveeUtiliseId, ProduitUtilise?.TypeProduitId);
        }

        /// <summary>
        /// Millesime, packaging and cuvee are read from the ProduitHabille entity rather than from
        /// fields of the view. The product type still comes from ProduitUtilise.
        /// </summary>
        private void FiltrerLotHabille(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            HabillageView view = ParentView as HabillageView;
            LotListeFilterRules.InitialiserInformationDeLocalisation(e.Params, view?.DepotId, view?.SocieteId,
                EmplacementHabilleId, view?.Dt);
            Produit prodHabille = ProduitHabille;
            LotListeFilterRules.InitialiserInformationProduit(e.Params, ProduitHabilleId, LotHabilleId, UniteStockHabilleId, prodHabille?.MillesimeId,
                prodHabille?.CondiProduitId, prodHabille?.CuveeId, ProduitUtilise?.TypeProduitId);
        }

        /// <summary>
        /// Restricts the packaging lookup to EstLoge packagings only.
        /// </summary>
        private void HabillageDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<ConditionnementLookupFilter> e)
        {
            e.Params.EstLoge = true;
            e.Params.EstNonLoge = false;
        }

        /// <summary>
        /// Static handler that forwards the new entity and the owning module to SetValeurParDefaut.
        /// </summary>
        private static void HabillageDetailViewInstance_SetDefaultValues(object sender,
            EntityInstancePropertySetDefaultValuesEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView> e)
        {
            SetValeurParDefaut(e.NewEntity, e.EntityView.Module as SaisieHabillageModule);
        }

        public static void SetValeurParDefaut(HabillageDetail detail, SaisieHabillageModule module)
        {
            // An Id that is already set is kept. Only a null or empty Id is replaced.
            if(GuidHelper.IsNullOrEmpty(detail.Id))
            {
                detail.Id = Guid.NewGuid();
            }
            detail.AppositionModeId = module.AppositionModeParDefaut;
            // The duty code depends on the ProduitUtiliseId the row holds at this point. An empty
            // Id gives Suspendu.
            detail.PdtUtiliseDetentionDroitId = DeterminerPdtUtiliseDroitDetentionId(detail.ProduitUtiliseId, module);
            if(detail.MvtStockInstruction == null)
            {
                detail.MvtStockInstruction = new MvtStockInstruction();
            }
        }

        /// <summary>
        /// Starts at Suspendu and switches to Acquitte only after the product, its family and the
        /// family's VinAlc are all found. Any failed result, missing value or empty id along the
        /// way leaves Suspendu. Example: EstDepuisMiseBt false with UniquementAcquittes true gives
        /// Acquitte. EstDepuisMiseBt true with EstPaiementMiseBt true also gives Acquitte.
        /// </summary>
        private static string DeterminerPdtUtiliseDroitDetentionId(Guid produitUtiliseId, SaisieHabillageModule module)
        {
            string droitDTDetentionId = ParametreCst.DetentionDroitCode.Suspendu;
            if(!GuidHelper.IsNullOrEmpty(produitUtiliseId))
            {
                BusinessResult result = new BusinessResult();
                //Recuperation du produit utilise
                BusinessResult<Produit> prod = module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(produitUtiliseId);
                // Results are merged into one BusinessResult, so each later CheckBusinessResult
                // also sees errors from the earlier steps.
                result.Merge(prod);
                if(module.CheckBusinessResult(result) && prod.Value != null)
                {
                    //Recuperation de la famille article du produit utilise
                    if(prod.Value.FamPdtId.HasValue)
                    {
                        BusinessResult<FamArt> famArt = module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(prod.Value.FamPdtId.Value);
                        result.Merge(famArt);
                        if(module.CheckBusinessResult(result) && famArt.Value != null && !GuidHelper.IsNullOrEmpty(famArt.Value.VinAlcId))
                        {
                            //Recuperation de type de vin du produit utilise
                            BusinessResult<VinAlc> vinAlc = module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(famArt.Value.VinAlcId);
                            result.Merge(vinAlc);
                            if(module.CheckBusinessResult(result) && vinAlc.Value != null)
                            {
                                if((module.EstDepuisMiseBt && vinAlc.Value.EstPaiementMiseBt) || vinAlc.Value.UniquementAcquittes)
                                {
                                    droitDTDetentionId = ParametreCst.DetentionDroitCode.Acquitte;
                                }
                            }
                        }
                    }
                }
            }
            return droitDTDetentionId;
        }
        #endregion
    }
}
