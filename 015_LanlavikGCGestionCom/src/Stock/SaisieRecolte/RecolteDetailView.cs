/*
 * Edits one detail line of a harvest entry under a parent RecolteView and keeps the volume fields
 * of its RecolteDetail consistent with each other. Changing handlers reject negative or
 * contradictory proposals and record in OrigineCalculRecolte and OrigineCalculVolumeRecolte which
 * field started the edit. Changed handlers then recompute dependent values through RecolteRules,
 * namely VolRecolte, VolEnCave, VolDPLC, VolLies and NbKgRecoltes, and read those flags so a
 * recomputation does not rewrite the field the user typed. Product data comes from the chained
 * DetailProduit, DetailFamArt, DetailVinAlc and DetailQualiteAlcool getters, which drive
 * visibility, rights, labels and resets. Unit, coefficients, vintage, depot, company, date and the
 * lees total are read from or written to the parent view, so each line needs a RecolteView as
 * ParentView.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Data;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Produits.Lookup;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRecolte
{
    /// <summary>
    /// Defines the RecolteDetailView type.    
    /// </summary>
    public class RecolteDetailView : EntityViewBase<RecolteDetail>
    {
        #region Catégorie des constructeurs

        /// <summary>
        /// Initializes static members of the RecolteDetailView class.
        /// </summary>
        static RecolteDetailView()
        {
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVCIProperty).MinValue = 0;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVCIComplementRecolteProperty).MinValue = 0;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVCIDestructionProperty).MinValue = 0;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVCIProperty).MinValue = 0;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVCIRemplacementProperty).MinValue = 0;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVCISubstitutionQualProperty).MinValue = 0;
            
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, Guid?>)LotIdProperty).MaxLength = ProduitCst.TailleDonnees.CodeLotTaille;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolEnCaveProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolEnCaveProperty).MaxLength = CommonCst.TailleDonnees.VOLUMES;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolDPLCProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolDPLCProperty).MaxLength = CommonCst.TailleDonnees.VOLUMES;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolLiesProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolLiesProperty).MaxLength = CommonCst.TailleDonnees.VOLUMES;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolRecolteProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolRecolteProperty).MaxLength = CommonCst.TailleDonnees.VOLUMES;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolReserveProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolReserveProperty).MaxLength = CommonCst.TailleDonnees.VOLUMES;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVCIProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVCIProperty).MaxLength = CommonCst.TailleDonnees.VOLUMES;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVendMoutVenduProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVendMoutVenduProperty).MaxLength = CommonCst.TailleDonnees.VOLUMES;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVSIProperty).FixedDecimal = true;
            ((ValuePropertyDescriptor<RecolteDetail, RecolteDetailView, decimal?>)VolVSIProperty).MaxLength = CommonCst.TailleDonnees.VOLUMES;
        }
        /// <summary>
        /// Initializes a new instance of the RecolteDetailView class.
        /// </summary>
        public RecolteDetailView()
        {
            // The descriptors are static, so each constructed view adds one more handler to the
            // same shared events. RecolteDetailViewInstance_Validating compares e.EntityView with
            // this for that reason. The other handlers recompute from e.EntityView.UpdatingEntity
            // but write through this instance's setters.
            RecolteDetailViewInstance.SetDefaultValues += RecolteDetailViewInstance_SetDefaultValues;

            // Runs when the LotId lookup opens and fills its filter from this line and the parent
            // view; see RecolteDetailView_Initialize.
            LotInteropLookupModule.LookupEvents[LotIdProperty].Initialize += RecolteDetailView_Initialize;

            RecolteDetailViewInstance.Validating += RecolteDetailViewInstance_Validating;

            RecolteDetailViewInstance.PreviewDelete += RecolteDetailViewInstance_PreviewDelete;

            RecolteDetailViewInstance.Initialized += RecolteDetailViewInstance_Initialized;

            // The volume Changing handlers run before a value is stored and can add violations to
            // e.BusinessResult. Several of them also set OrigineCalculVolumeRecolte, which
            // VolRecolteProperty_Changing reads later.
            VolRecolteProperty.Changing += VolRecolteProperty_Changing;

            VolLiesProperty.Changing += VolLiesProperty_Changing;

            VolVendMoutVenduProperty.Changing += VolVendMoutVenduProperty_Changing;

            VolEnCaveProperty.Changing += VolEnCaveProperty_Changing;

            VolDPLCProperty.Changing += VolDPLCProperty_Changing;

            VolVSIProperty.Changing += VolVSIProperty_Changing;

            VolVCIProperty.Changing += VolVCIProperty_Changing;

            VolReserveProperty.Changing += VolReserveProperty_Changing;

            // Changes to the VCI substitution and remplacement volumes only feed back into
            // VolRecolte; they are not checked for sign here.
            VolVCISubstitutionQualProperty.Changed += VolVCISubstitutionQualProperty_Changed;

            VolVCIRemplacementProperty.Changed += VolVCIRemplacementProperty_Changed;

            // NbKgRecoltes is a non-nullable decimal, so it binds to the decimal overload of
            // VerifierVolumePositif and not to the nullable one used for the volumes.
            NbKgRecoltesProperty.Changing += VerifierVolumePositif;

            PrixUnitaireProperty.Changing += PrixUnitaireProperty_Changing;

            // Changed handlers run after the value is stored. Most of them set other volumes
            // through their setters, and the handlers of those properties then run as well.
            VolRecolteProperty.Changed += VolRecolteProperty_Changed;

            VolLiesProperty.Changed += VolLiesProperty_Changed;

            // VolVendMoutVendu and VolDPLC share one Changed handler, so both recompute VolEnCave
            // and VolRecolte in the same way.
            VolVendMoutVenduProperty.Changed += VolDPLCVendMoutVenduProperty_Changed;

            VolEnCaveProperty.Changed += VolEnCaveProperty_Changed;

            VolDPLCProperty.Changed += VolDPLCVendMoutVenduProperty_Changed;

            NbKgRecoltesProperty.Changed += NbKgRecoltesProperty_Changed;

            // ProduitId has a Changing handler, which refuses products not allowed in bulk, and a
            // Changed handler, which clears volumes the new product cannot carry and refreshes the
            // unit price.
            ProduitIdProperty.Changed += ProduitIdProperty_Changed;

            ProduitIdProperty.Changing += ProduitIdProperty_Changing;

            VolVCIProperty.Changed += VolVCIProperty_Changed;

            // Attaches FiltrerProduitVrac to the bulk product lookup, so candidate rows are
            // filtered each time that lookup is initialised.
            ProduitVracLookupModule.LookupEvents[ProduitIdProperty].Initialize += ProduitVracLookupModule_Initialize;
        }

        /// <summary>
        /// Only the filter delegate is set; the lookup calls it for each candidate family row.
        /// </summary>
        void ProduitVracLookupModule_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitVracLookupParams> e)
        {
            // A method group is assigned here, so the filter runs with this view's state at the
            // time the lookup evaluates it, not at the time of assignment.
            e.Params.Filtrer = FiltrerProduitVrac;
        }

        /// <summary>
        /// Decides whether a lookup row is offered by resolving four records in order: the product
        /// whose Id equals famArt.Id, its family, that family's VinAlc and the VinAlc's type. Each
        /// result is merged into br. The first failure or null value stops the chain and leaves the
        /// answer false. Only when all four resolve does RecolteRules.EstFamillePresenteSurRecolte
        /// decide, and its value is kept only if br is still successful.
        /// </summary>
        public bool FiltrerProduitVrac(FamArtListe famArt)
        {
            // br accumulates every lookup result, so one CheckBusinessResult call at the end
            // reports whichever step failed.
            var br = new BusinessResult();
            var bResult = false;

            // Rejects a null famArt before any service call.
            Requires.NotNull(famArt, "famArt");

            //Récupération du produit
            var brProduitObtenu = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ProduitUIService.DonnerElement(famArt.Id);
            // The product is looked up with the family row's Id; the following steps depend on a
            // non-null product.
            br.Merge(brProduitObtenu);

            // A successful lookup with a null value also ends the chain, and the method returns
            // false.
            if (br.IsSuccess && brProduitObtenu.Value != null)
            {
                //Récupération de la famille article
                var brFamArtObtenue = Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).FamArtUIService.DonnerElement(brProduitObtenu.Value.FamPdtId ?? Guid.Empty);
                // A null FamPdtId is sent to the service as Guid.Empty, so the chain normally
                // stops at the null-value check that follows.
                br.Merge(brFamArtObtenue);

                if (br.IsSuccess && brFamArtObtenue.Value != null)
                {
                    // Recupération du VinAlc du produit
                    var brVinAlcObtenu = Module.InstanceFor<VinAlcUIService>(VinAlcUIService.DefaultDescription).DonnerElement(brFamArtObtenue.Value.VinAlcId);
                    // The VinAlc is taken from the family, not from the product.
                    br.Merge(brVinAlcObtenu);
                    if (br.IsSuccess && brVinAlcObtenu.Value != null)
                    {
                        // Recupération du type de VinAlc
                        var brTypeVinAlc = Module.InstanceFor<TypeVinAlcUIService>(TypeVinAlcUIService.DefaultDescription).DonnerElement(brVinAlcObtenu.Value.TypeVinAlcId.GetValueOrDefault());
                        // A missing TypeVinAlcId becomes 0 through GetValueOrDefault, and the
                        // lookup is made with 0.
                        br.Merge(brTypeVinAlc);
                        if (br.IsSuccess && brTypeVinAlc.Value != null)
                        {
                            // The three lambdas ignore their parameter and return results that are
                            // already loaded, so the rule works on exactly these records without
                            // querying again. The module flag is true when either cave registry
                            // module is active, the same test as EstContexteRegistreDeCave.
                            var bResultTest = RecolteRules.EstFamillePresenteSurRecolte(famArt, (Guid prod) => brProduitObtenu, (Guid vin) => brVinAlcObtenu.Value, (int type) => brTypeVinAlc, InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif, true);
                           
                            br.Merge(bResultTest);
                            if (br.IsSuccess)
                            {
                                // bResult changes only when the whole chain succeeded and the
                                // rule's own result merged without error.
                                bResult = bResultTest.Value;
                            }
                        }
                    }
                }
            }

            // Called on every path, including early exits, so an error found at any step is handed
            // to CheckBusinessResult before the method returns false.
            CheckBusinessResult(br);
            return bResult;
        }
        #endregion

        /// <summary>
        /// Any change to VolVCIRemplacement, whether typed or set in code, recomputes VolRecolte
        /// from the entity being edited.
        /// </summary>
        private void VolVCIRemplacementProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VolRecolte = RecolteRules.RecalculVolumeRecolte(e.EntityView.UpdatingEntity);
        }

        /// <summary>
        /// Same recomputation as for VolVCIRemplacement; the substitution volume is one of the
        /// inputs of RecalculVolumeRecolte.
        /// </summary>
        void VolVCISubstitutionQualProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VolRecolte = RecolteRules.RecalculVolumeRecolte(e.EntityView.UpdatingEntity);
        }


        /// <summary>
        /// Guards deletion of VCI regularisation lines only; every other line is deleted without a
        /// prompt.
        /// </summary>
        void RecolteDetailViewInstance_PreviewDelete(object sender, EntityInstancePropertyBaseEventArgs<RecolteDetail, RecolteDetailView> e)
        {
            // A null EstRegularisationVCI counts as false.
            if (e.EntityView.EstRegularisationVCI.GetValueOrDefault())
            {
                // The && makes the confirmation appear only when VolVCIARepartir is non-zero (null
                // counts as 0). A line with nothing left to split is not questioned.
                if (e.EntityView.VolVCIARepartir.GetValueOrDefault() != 0
                 && DialogBox.Confirm(ApplicationResources.Instance.GetStringByLanguage(RecolteRules.ObtenirResourceSaisieRecolte("MsgSupprLigneRegulVCI"), CultureInfo.CurrentUICulture)) == MessageBoxResult.Cancel)
                {
                    // Handled is set only when the user answered Cancel; any other answer leaves
                    // the event untouched.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Both origin flags start unclaimed on each initialisation, so the first edit, by weight
        /// or by volume, claims the origin for the recomputations that follow.
        /// </summary>
        private void RecolteDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<RecolteDetail, RecolteDetailView> e)
        {
            OrigineCalculRecolte = OrigineCalculNbKgVolRecolte.NonDefini;
            OrigineCalculVolumeRecolte = OrigineCalculVolRecolte.NonDefini;
        }

        /// <summary>
        /// New lines start with zero volumes and price instead of null. Lifted comparisons on
        /// decimal? are false when either side is null, so checks such as VolReserve &gt;
        /// VolEnCave, and sums such as the one in VolLiesProperty_Changed, need real numbers.
        /// </summary>
        void RecolteDetailViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<RecolteDetail, RecolteDetailView> e)
        {
            e.NewEntity.VolDPLC = 0;
            e.NewEntity.VolEnCave = 0;
            e.NewEntity.VolLies = 0;
            e.NewEntity.VolRecolte = 0;
            e.NewEntity.VolReserve = 0;
            e.NewEntity.VolVendMoutVendu = 0;
            e.NewEntity.VolVSI = 0;
            e.NewEntity.VolVCI = 0;
            e.NewEntity.PrixUnitaire = 0;
            // The Id is generated on the client when the line is created.
            e.NewEntity.Id = Guid.NewGuid();
        }

        void RecolteDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<RecolteDetail, RecolteDetailView> e)
        {
            // The handler is attached to a static event by every instance, so each instance acts
            // only for its own view.
            if (e.EntityView != this)
                return;
            // Full line control runs when a positive harvest volume is present or when
            // RecolteRules.PossedeSaisieVCI reports VCI input. A null VolRecolte fails the > 0
            // test.
            if (VolRecolte > 0 || RecolteRules.PossedeSaisieVCI(e.EntityView.UpdatingEntity))
            {
                // The parent's Dt is read with .Value, so the parent date must be set before a
                // line with volumes is validated.
                RecolteRules.ControlerRecolteDetail(e.EntityView.UpdatingEntity, e.EntityView.DetailProduit, e.EntityView.DetailVinAlc, (ParentView as RecolteView).Dt.Value, e.BusinessResult);
                // On failure the parent's detail expander is opened, so the fields holding the
                // errors become visible.
                if (!e.BusinessResult.IsSuccess)
                {
                    if (ParentView is RecolteView)
                    {
                        (ParentView as RecolteView).DeplierExpanderInfoDetail();
                    }
                }
            }

            // DRA product assignment needs the VinAlc colour, so it is skipped when the product
            // has no VinAlc.
            if (DetailVinAlc != null)
            {
                // A DRA product is needed when DPLC or VCI destruction is positive, or when the
                // quality substitution is non-zero in either direction. With DPLC 0 and
                // substitution -2 the branch is still taken.
                if (e.EntityView.VolDPLC > 0 || e.EntityView.VolVCIDestruction > 0 || e.EntityView.VolVCISubstitutionQual != 0)
                {
                    // The DRA product code is derived only from the VinAlc colour.
                    var codeProduitDra = RecolteRules.DonnerCodeProduitDRACouleur(DetailVinAlc.CouleurId);
                    if (!string.IsNullOrWhiteSpace(codeProduitDra))
                    {
                        // The product found by that code supplies DRAProduitId, which is written
                        // on the line during validation.
                        e.EntityView.DRAProduitId = ProduitProvider.ProduitUIService.DonnerElementParCode(codeProduitDra).Id;
                    }
                    else
                    {
                        // Without a DRA code for the colour, the error is attached to VolDPLC even
                        // when the branch was entered through a VCI volume.
                        CheckBusinessError(() => e.EntityView.VolDPLC, BusinessErrorKindsGestionCom.Recolte.CouleurDRAObligatoire, BusinessErrorResGestionCom.Recolte.CouleurDRAObligatoire);
                    }
                }
            }
        }
        
        /// <summary>
        /// Only a value typed by the user triggers recomputation. Writes made in code, for example
        /// from VolRecolteProperty_Changed or VolDPLCVendMoutVenduProperty_Changed, therefore do
        /// not start VolLies and VolRecolte over again.
        /// </summary>
        void VolEnCaveProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserChange)
            {
                if (DetailProduit != null)
                {
                    // Lees are derived only when the VinAlc has a positive TauxLie; otherwise
                    // VolLies keeps its value.
                    if (DetailVinAlc.TauxLie.HasValue)
                    {
                        if (DetailVinAlc.TauxLie.Value > 0)
                        {
                            // TauxLie is a percentage. VolEnCave 50 with TauxLie 2.5 gives 50 ×
                            // 2.5 / 100 = 1.25, rounded to RecolteView.NombreDecimalesVolume.
                            VolLies = Math.Round((VolEnCave.Value * Convert.ToDecimal(DetailVinAlc.TauxLie.Value)) / 100, RecolteView.NombreDecimalesVolume);
                        }
                    }
                }
                // VolRecolte is recomputed even when no lees rate applies, because VolEnCave is
                // itself an input of that recomputation.
                VolRecolte = RecolteRules.RecalculVolumeRecolte(e.EntityView.UpdatingEntity);
            }
        }

        /// <summary>
        /// Shared by VolDPLC and VolVendMoutVendu.
        /// </summary>
        void VolDPLCVendMoutVenduProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            // VolEnCave is derived here only in the cave registry context and only once a harvest
            // volume exists. Without a harvest volume, VolEnCave keeps its value.
            if (EstContexteRegistreDeCave)
            {
                if (VolRecolte != 0)
                {
                    var calcul = RecolteRules.RecalculVolEnCave(e.EntityView.UpdatingEntity);
                    // A negative result is clamped: if RecalculVolEnCave returns -3, VolEnCave
                    // becomes 0.
                    VolEnCave = calcul > 0 ? calcul : 0;
                }
            }
            // VolRecolte is recomputed in every context, after VolEnCave has possibly been
            // updated.
            VolRecolte = RecolteRules.RecalculVolumeRecolte(e.EntityView.UpdatingEntity);
        }

        /// <summary>
        /// A change to VolVCI, typed or set in code, recomputes VolRecolte.
        /// </summary>
        private void VolVCIProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VolRecolte = RecolteRules.RecalculVolumeRecolte(e.EntityView.UpdatingEntity);
        }

        /// <summary>
        /// Recomputes VolRecolte for typed lees, then rewrites the parent's TotalLies as the sum of
        /// every line's VolLies.
        /// </summary>
        private void VolLiesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            // Lees set in code, such as those derived from VolEnCave or VolRecolte, do not
            // recompute VolRecolte again.
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserChange)
            {
                VolRecolte = RecolteRules.RecalculVolumeRecolte(e.EntityView.UpdatingEntity);
            }

            //On recalcule la colonne total de la récolte
            if ((ParentView as RecolteView).OrigineCalculLies != RecolteView.OrigineCalulLies.TotalLies)
            {
                (ParentView as RecolteView).OrigineCalculLies = RecolteView.OrigineCalulLies.VolLies;
                (ParentView as RecolteView).TotalLies = 0;
                // The origin is switched to VolLies while summing and reset to NonDefini
                // afterwards, so the parent can tell that TotalLies is being written by its lines.
                // Each line's VolLies is read with .Value and so must be non-null. Lines holding
                // 1.25 and 0.5 give TotalLies 1.75.
                for (int i = 0; i < (ParentView as RecolteView).Details.Count; i++)
                {
                    (ParentView as RecolteView).TotalLies = (ParentView as RecolteView).TotalLies + (ParentView as RecolteView).Details[i].VolLies.Value;
                }
                (ParentView as RecolteView).OrigineCalculLies = RecolteView.OrigineCalulLies.NonDefini;
            }
        }

        /// <summary>
        /// Decides which dependent volume follows a new harvest volume, depending on who claimed
        /// OrigineCalculRecolte.
        /// </summary>
        void VolRecolteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            // An unclaimed origin means the harvest volume itself was entered in hl, and the flag
            // records that for the steps below.
            if (OrigineCalculRecolte == OrigineCalculNbKgVolRecolte.NonDefini)
            {
                OrigineCalculRecolte = OrigineCalculNbKgVolRecolte.SaisieHl;
            }

            // When the volume comes from a weight entry, only VolEnCave follows; lees and DPLC are
            // left as they are.
            if (OrigineCalculRecolte == OrigineCalculNbKgVolRecolte.SaisieNrKg)
            {
                VolEnCave = RecolteRules.RecalculVolEnCave(e.EntityView.UpdatingEntity);
            }

            else if (EstContexteRegistreDeCave && e.PropertyChangeTrigger == PropertyChangeTrigger.UserChange)
            {
                if (DetailProduit != null)
                {
                    if (DetailVinAlc.TauxLie.HasValue)
                    {
                        if (DetailVinAlc.TauxLie.Value > 0)
                        {
                            // The new volume is read from e.CurrentValue. With 40 and TauxLie 3,
                            // VolLies = 40 × 3 / 100 = 1.2.
                            VolLies = Math.Round((e.CurrentValue.Value * Convert.ToDecimal(DetailVinAlc.TauxLie.Value)) / 100, RecolteView.NombreDecimalesVolume);
                        }
                    }
                }
                VolEnCave = RecolteRules.RecalculVolEnCave(e.EntityView.UpdatingEntity);
            }
            else
            {
                // Outside the two cases above, a harvest volume change recomputes VolDPLC.
                VolDPLC = RecolteRules.RecalculDPLC(e.EntityView.UpdatingEntity);
            }
            // The test compares the enum with its underlying value 0. NbKgRecoltes is derived from
            // the volume only when the parent manages harvested kilograms.
            if ((ParentView as RecolteView).GestionNbKgRecolt && OrigineCalculRecolte == 0)
            {
                // The origin flag is already claimed at this point, so
                // NbKgRecoltesProperty_Changed, which runs from this write, does not take the
                // origin and does not recompute VolRecolte back. The flag is cleared afterwards.
                NbKgRecoltes = RecolteRules.RecalculNbKgRecoltes(e.EntityView.UpdatingEntity, CalculCoeffVinif);
                OrigineCalculRecolte = OrigineCalculNbKgVolRecolte.NonDefini;
            }
        }
        
        /// <summary>
        /// Rejects a proposed product that RecolteRules.EstProduitVracAutorise does not allow for
        /// bulk.
        /// </summary>
        private void ProduitIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, Guid> e)
        {
            // Vérifier que le produit sélectionné peut être autorisé à la réception en vrac (sauf en affichage, car cela peut être un produit déjà utilisé, entretemps désactivé).
            var brProduit = ProduitProvider.ProduitUIService.DonnerElement(e.ProposedValue);
            // If the product lookup fails, no authorisation error is added; the failed lookup is
            // passed to CheckBusinessResult instead.
            if (brProduit.IsSuccess && !RecolteRules.EstProduitVracAutorise(brProduit.Value))
            {
                e.BusinessResult.AddError(BusinessErrorKindsGestionCom.Produit.ProduitNonAutorise,
                    ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.MsgProduitNonAutorise"));
            }
            CheckBusinessResult(brProduit);
        }

        /// <summary>
        /// Runs after the product is stored, so DetailVinAlc and the other Detail getters already
        /// reflect the new ProduitId.
        /// </summary>
        private void ProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, Guid> e)
        {
            // An empty product id skips the vintage and price updates, but the resets below still
            // run.
            if (!e.CurrentValue.IsNullOrEmpty())
            {
                if (DetailVinAlc != null)
                {
                    // && binds tighter than ||, so AffecterMillesime runs when the VinAlc is
                    // millésimé with no vintage on the parent, or whenever the parent's
                    // MillesimeId is empty.
                    if (DetailVinAlc.Millesime && !(ParentView as RecolteView).MillesimeId.HasValue
                        || (ParentView as RecolteView).MillesimeId.IsNullOrEmpty())
                    {
                        (ParentView as RecolteView).AffecterMillesime();
                    }
                }
                // The unit price is refreshed for every non-empty product, whether or not it has a
                // VinAlc.
                MettreAJourPrixUnitaire();
            }

            // Each reset goes through the property setter, so the Changing and Changed handlers of
            // VolVSI, VolDPLC and VolVCI run, with the recomputations they start.
            decimal nbValue = 0;
            // Yield volumes are cleared when the product has no quality record or its quality is
            // VDT, because GestionRendementAutorise is false in both cases.
            if (!GestionRendementAutorise)
            {
                nbValue = 0;
                VolVSI = nbValue;
                nbValue = 0;
                VolDPLC = nbValue;
                nbValue = 0;
                VolVCI = nbValue;
            }

            // VCI is also cleared when the VinAlc is absent or does not manage VCI.
            if (!GestionVinAlcVci)
            {
                nbValue = 0;
                VolVCI = nbValue;
            }

            // VSI is allowed only for a millésimé VinAlc, matching VinAlcVsiRightType, which makes
            // VSI read-only in the same cases.
            if (DetailVinAlc == null || !DetailVinAlc.Millesime)
            {
                nbValue = 0;
                VolVSI = nbValue;
            }

        }

        /// <summary>
        /// Converts harvested kilograms into a harvest volume when the weight started the edit.
        /// </summary>
        private void NbKgRecoltesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<RecolteDetail, RecolteDetailView, decimal> e)
        {
            // A weight change made while the volume already owns the origin, as in
            // VolRecolteProperty_Changed, finds the flag claimed and does nothing. A typed weight
            // finds it unclaimed and claims SaisieNrKg.
            if (OrigineCalculRecolte == OrigineCalculNbKgVolRecolte.NonDefini)
            {
                OrigineCalculRecolte = OrigineCalculNbKgVolRecolte.SaisieNrKg;
            }

            if (OrigineCalculRecolte == OrigineCalculNbKgVolRecolte.SaisieNrKg)
            {
                // A zero coefficient happens when neither the Champagne colour nor the general
                // coefficient is set. The volume is then left unchanged, so no division by zero
                // occurs. For example, 1600 kg with a coefficient of 160 in litres gives 10. In
                // hectolitres the coefficient becomes 16000, so the result is 0.1.
                if (CalculCoeffVinif() != 0)
                {
                    // Setting VolRecolte runs VolRecolteProperty_Changing and
                    // VolRecolteProperty_Changed while the flag is still SaisieNrKg. Those
                    // handlers then check the volume against the other volumes and recompute only
                    // VolEnCave.
                    VolRecolte = Math.Round(NbKgRecoltes / CalculCoeffVinif(), RecolteView.NombreDecimalesVolume);
                }
                // Cleared after the volume cascade has finished, so the next edit, by weight or by
                // volume, can claim the origin.
                OrigineCalculRecolte = OrigineCalculNbKgVolRecolte.NonDefini;
            }
        }

        /// <summary>
        /// Lees, wine sold as must and cellar volume use the shared helper, which also claims the
        /// volume origin.
        /// </summary>
        private void VolVendMoutVenduProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositifEtAffecterOrigineCalcul(sender, e);
        }

        /// <summary>
        /// Performs the sign check, then marks the volume origin as SaisieAutre unless another edit
        /// already holds it. VolRecolteProperty_Changing reads that mark when the harvest volume is
        /// recomputed from this edit.
        /// </summary>
        private void VerifierVolumePositifEtAffecterOrigineCalcul(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositif(sender, e);
            if (OrigineCalculVolumeRecolte == OrigineCalculVolRecolte.NonDefini)
            {
                OrigineCalculVolumeRecolte = OrigineCalculVolRecolte.SaisieAutre;
            }
        }

        /// <summary>
        /// Same handling as for VolVendMoutVendu.
        /// </summary>
        private void VolLiesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositifEtAffecterOrigineCalcul(sender, e);
        }

        /// <summary>
        /// Reserve must be non-negative and cannot exceed the cellar volume. It does not claim the
        /// volume origin.
        /// </summary>
        private void VolReserveProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositif(sender, e);
            // A null on either side makes the comparison false and adds no violation. A reserve of
            // 12 against VolEnCave 10 adds VolReserveSupVolEnCave on the edited property.
            if (e.ProposedValue > VolEnCave)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.Recolte.VolReserveSupVolEnCave, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Recolte.VolReserveSupVolEnCave);
            }
        }

        /// <summary>
        /// Same handling as for VolVendMoutVendu.
        /// </summary>
        private void VolEnCaveProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositifEtAffecterOrigineCalcul(sender, e);
        }

        /// <summary>
        /// VSI has two upper bounds, both checked and both able to report: the cellar volume and
        /// the DPLC volume.
        /// </summary>
        private void VolVSIProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositif(sender, e);
            // With VSI 5, VolEnCave 20 and VolDPLC 3, only VolVsiSupVolDRA is added; with VolDPLC
            // 6, neither error is added.
            if (e.ProposedValue > VolEnCave)
            {
                e.BusinessResult.AddError(() => e.EntityView.VolVSI, BusinessErrorKindsGestionCom.Recolte.VolVsiSupVolEnCave, BusinessErrorResGestionCom.Recolte.VolVsiSupVolEnCave);
            }
            if (e.ProposedValue > VolDPLC)
            {
                e.BusinessResult.AddError(() => e.EntityView.VolVSI, BusinessErrorKindsGestionCom.Recolte.VolVsiSupVolDRA, BusinessErrorResGestionCom.Recolte.VolVsiSupVolDRA);
            }
        }

        /// <summary>
        /// VCI is only checked for sign here and does not claim the volume origin.
        /// </summary>
        private void VolVCIProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositif(sender, e);
        }

        /// <summary>
        /// Sign check, then origin claim, then the DPLC colour requirement.
        /// </summary>
        private void VolDPLCProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositif(sender, e);
            if (OrigineCalculVolumeRecolte == OrigineCalculVolRecolte.NonDefini)
            {
                OrigineCalculVolumeRecolte = OrigineCalculVolRecolte.SaisieAutre;
            }

            // When VolDPLC is positive, the VinAlc colour must map to a DRA product code; without
            // one, CouleurDRAObligatoire is raised on VolDPLC through CheckBusinessError.
            if (e.EntityView.VolDPLC > 0 && string.IsNullOrWhiteSpace(RecolteRules.DonnerCodeProduitDRACouleur(DetailVinAlc.CouleurId)))
            {
                CheckBusinessError(() => e.EntityView.VolDPLC, BusinessErrorKindsGestionCom.Recolte.CouleurDRAObligatoire, BusinessErrorResGestionCom.Recolte.CouleurDRAObligatoire);
            }
        }

        /// <summary>
        /// Checks a proposed harvest volume against the volumes that must fit inside it. Which set
        /// of volumes is used depends on how the edit started.
        /// </summary>
        private void VolRecolteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            VerifierVolumePositif(sender, e);
            // A typed harvest volume finds the flag unclaimed and marks it SaisieVolRecolte. A
            // volume recomputed after a lees, must, cellar or DPLC edit finds SaisieAutre already
            // set by that edit.
            if (OrigineCalculVolumeRecolte == OrigineCalculVolRecolte.NonDefini)
            {
                OrigineCalculVolumeRecolte = OrigineCalculVolRecolte.SaisieVolRecolte;
            }

            // In the weight case the error is attached to NbKgRecoltes, because the user typed
            // kilograms and not the volume.
            if (OrigineCalculRecolte == OrigineCalculNbKgVolRecolte.SaisieNrKg)
            {
                var volRecoltePropose = e.ProposedValue;
                // Lies 1, VendMoutVendu 2, DPLC 3 and VCI 0 give 6, so a proposed 5 is refused. A
                // null in any term makes the sum null and skips the check.
                var volAutres = ((VolLies + VolVendMoutVendu) + VolDPLC) + VolVCI;
                if (volRecoltePropose < volAutres)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["NbKgRecoltes"].Violations.Add(BusinessErrorKindsGestionCom.Recolte.VolAutreSupVolRecolte, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Recolte.VolAutreCasNbKgSupVolRecolte);
                }
            }
            else
            {
                // The sum check runs only when the origin's underlying value is 0. In this branch
                // the cellar volume takes the place of DPLC in the sum.
                if (OrigineCalculVolumeRecolte == 0)
                {
                    var volRecoltePropose = e.ProposedValue;
                    var volAutres = ((VolLies + VolVendMoutVendu) + VolEnCave) + VolVCI;
                    if (volRecoltePropose < volAutres)
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsGestionCom.Recolte.VolAutreSupVolRecolte, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Recolte.VolAutreSupVolRecolte);
                    }
                }
            }
            // The volume origin lasts for a single VolRecolte proposal and is always cleared here,
            // whatever branch ran.
            OrigineCalculVolumeRecolte = OrigineCalculVolRecolte.NonDefini;
        }

        /// <summary>
        /// A null price passes; only a negative proposal adds PrixNegatif.
        /// </summary>
        private void PrixUnitaireProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, double?> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.PrixNegatif, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.PrixNegatif);
            }
        }

        /// <summary>
        /// Overload for the non-nullable NbKgRecoltes; zero is accepted, and so is any positive
        /// value.
        /// </summary>
        private void VerifierVolumePositif(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
            }
        }

        /// <summary>
        /// Nullable overload used by every volume; a null proposal is accepted without a violation.
        /// </summary>
        private void VerifierVolumePositif(object sender, UpdatablePropertyChangingEventArgs<RecolteDetail, RecolteDetailView, decimal?> e)
        {
            if (e.ProposedValue != null)
            {
                if (e.ProposedValue < 0)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.VolumeSupZero);
                }
            }
        }

        /// <summary>
        /// Calcule du coefficient de vinification.
        /// </summary>
        /// <returns>Le coefficient de vinification.</returns>
        public decimal CalculCoeffVinif()
        {
            // Stays 0 when Champagne mode is on but the VinAlc or its colour is missing.
            // NbKgRecoltesProperty_Changed then leaves VolRecolte unchanged.
            decimal coefficient = 0;
            if ((ParentView as RecolteView).ParamRegioChampagne)
            {
                if (DetailVinAlc != null && DetailVinAlc.CouleurId != null)
                {
                    // Colour codes are compared with an ordinal match. Blanc selects the white
                    // coefficient, and every other colour selects CoeffVinifChampagneRouge.
                    if (string.Equals(DetailVinAlc.CouleurId, ParametreCst.CouleurCode.Blanc, StringComparison.Ordinal))
                    {
                        coefficient = (ParentView as RecolteView).CoeffVinifChampagneBlanc;
                    }
                    else
                    {
                        coefficient = (ParentView as RecolteView).CoeffVinifChampagneRouge;
                    }
                }
            }
            else
            {
                coefficient = (ParentView as RecolteView).CoeffVinification;
            }
            //Si l'unité de volume est l'Hectolitre, on multiplie le coefficient de vinification par 100.
            if ((ParentView as RecolteView).UniteVol == StockCst.UnitesVolEnum.Hectolitre)
            {
                // A Champagne coefficient of 150 becomes 15000 when volumes are kept in
                // hectolitres.
                coefficient = coefficient * 100;
            }
            return coefficient;
        }

        /// <summary>
        /// The list is rebuilt on every read. With no product it is empty. Otherwise the read goes
        /// through ListeManipulationVisuelAAfficher, which also sets ItemSelectionne and toggles
        /// ItemManipulationMAJ.
        /// </summary>
        [DependOn("ProduitId")]
        [DependOn("ListeManipulationMAJ")]
        public List<ManipulationView> ManipulationVisuelDetail
        {
            get
            {
                List<ManipulationView> listeManipulationVisuel = new List<ManipulationView>();
                if (!ProduitId.IsNullOrEmpty())
                {
                    listeManipulationVisuel = ListeManipulationVisuelAAfficher();
                }
                
                return listeManipulationVisuel;
            }
        }

        [DependOn("ProduitId")]
        [DependOn("ItemManipulationMAJ")]
        public int ItemSelectionne
        {
            get { return GetValue(ItemSelectionneProperty); }
            set { SetValue(ItemSelectionneProperty, value); }
        }

        /// <summary>
        /// Index of the summary entry in the list from ListeManipulationVisuelAAfficher; that
        /// method sets it each time the list is built.
        /// </summary>
        public static readonly ViewValueProperty<RecolteDetail, RecolteDetailView, int> ItemSelectionneProperty = new ViewValueProperty<RecolteDetail, RecolteDetailView, int>("ItemSelectionne");

        public bool ListeManipulationMAJ
        {
            get { return GetValue(ListeManipulationMAJProperty); }
            set { SetValue(ListeManipulationMAJProperty, value); }
        }

        public static readonly ViewValueProperty<RecolteDetail, RecolteDetailView, bool> ListeManipulationMAJProperty = new ViewValueProperty<RecolteDetail, RecolteDetailView, bool>("ListeManipulationMAJ");

        /// <summary>
        /// The value of this flag carries no meaning; ListeManipulationVisuelAAfficher flips it so
        /// the labels that declare DependOn on it are refreshed.
        /// </summary>
        public bool ItemManipulationMAJ
        {
            get { return GetValue(ItemManipulationMAJProperty); }
            set { SetValue(ItemManipulationMAJProperty, value); }
        }

        public static readonly ViewValueProperty<RecolteDetail, RecolteDetailView, bool> ItemManipulationMAJProperty = new ViewValueProperty<RecolteDetail, RecolteDetailView, bool>("ItemManipulationMAJ");

        #region Gestion de la visibilité des boutons de saisie
        /// <summary>
        /// Hidden rather than Collapsed, so in WPF the button keeps its layout space when the
        /// product has no VinAlc.
        /// </summary>
        [DependOn("ProduitId")]
        public Visibility BoutonVCIVisibility
        {
            get 
            {
                if (DetailVinAlc != null)
                {
                    return BoolToVisibility(DetailVinAlc.GestionVCI);
                }
                return Visibility.Hidden;
            }
        }

        /// <summary>
        /// The manipulations button shows only when the VinAlc type's taxable category is
        /// Tranquille. A missing type, a failed lookup or a null type leaves it Hidden.
        /// </summary>
        [DependOn("ProduitId")]
        public Visibility BoutonManipulationsVisibility
        {
            get
            {
                Visibility affichage = Visibility.Hidden;
                if (DetailVinAlc != null)
                {
                    if (DetailVinAlc.TypeVinAlcId.HasValue)
                    {
                        BusinessResult<TypeVinAlc> brTypeVinAlc = Module.InstanceFor<TypeVinAlcUIService>(TypeVinAlcUIService.DefaultDescription).DonnerElement(DetailVinAlc.TypeVinAlcId.Value);
                        if (CheckBusinessResult(brTypeVinAlc) && brTypeVinAlc.Value != null)
                        {
                            affichage = BoolToVisibility(string.Equals(brTypeVinAlc.Value.CategPdtImposableId, ParametreCst.CategPdtImposableCode.Tranquille, StringComparison.Ordinal));
                        }
                    }
                }
                return affichage;
            }
        }

        /// <summary>
        /// The reserve becomes read-only when VinAlcRules identifies the VinAlc appellation as
        /// Champagne or for Champagne elaboration. Without an appellation it stays modifiable.
        /// </summary>
        [DependOn("ProduitId")]
        public RightType ReserveRightType
        {
            get
            {
                RightType type = RightType.Modifiable;
                if (DetailVinAlc != null)
                {
                    if (DetailVinAlc.InaoAppelationId != null)
                    {
                        if (VinAlcRules.EstChampagneOuPourElaborationChampagne(DetailVinAlc.InaoAppelationId.Value))
                        {
                            type = RightType.ReadOnly;
                        }
                    }
                }
                return type;
            }
        }
        #endregion

        #region Catégorie des propriétés privées
        /// <summary>
        /// Obtient le DataProvider des produits
        /// </summary>
        private ProduitDataProvider ProduitProvider
        {
            // Resolved through Module.InstanceFor on every access; this view stores no instance.
            get { return Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Obtient le DataProvider des paramètres communs de comptabilite matières
        /// </summary>
        private ParametreComptaMatDataProvider ParametreComptaMatProvider
        {
            get { return Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        /// <summary>
        /// Static and read from the default dossier context, so it does not depend on the line or
        /// the parent view.
        /// </summary>
        public static bool EstContexteRegistreDeCave
        {
            get { return InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif; }
        }
        #endregion

        #region Catégorie des propriétés publiques
        /// <summary>
        /// Queries the product service on every read, and the lookup result goes to
        /// ThrowBusinessResult before the product is returned. The three getters below each build
        /// on this one, so a single DetailVinAlc read repeats the product and family lookups
        /// several times.
        /// </summary>
        [DependOn("ProduitId")]
        public Produit DetailProduit
        {
            get
            {
                if (!ProduitId.IsNullOrEmpty())
                {
                    BusinessResult br;
                    Produit prod = ProduitProvider.ProduitUIService.DonnerElement(ProduitId, out br);
                    ThrowBusinessResult(br);
                    return prod;
                }
                return null;
            }
        }

        /// <summary>
        /// Assure l'intégrité du champs DetailFamArt en contrôlant les multiples appels à l'accesseur
        /// </summary>
        [DependOn("ProduitId")]
        public FamArt DetailFamArt
        {
            get
            {
                FamArt fam = null;
                // DetailProduit is read up to three times here, and each read is a separate
                // service call.
                if (DetailProduit != null)
                {
                    if (DetailProduit.FamPdtId != null)
                    {
                        BusinessResult br;
                        fam = ProduitProvider.FamArtUIService.DonnerElement(DetailProduit.FamPdtId.Value, out br);
                        ThrowBusinessResult(br);
                    }
                }
                return fam;
            }
        }

        /// <summary>
        /// Assure l'intégrité du champs DetailVinAlc en contrôlant les multiples appels à l'accesseur
        /// </summary>
        [DependOn("ProduitId")]
        public VinAlc DetailVinAlc
        {
            get
            {
                VinAlc vinalc = null;
                // The VinAlc is found through the family's VinAlcId; without a product or family
                // the result is null.
                if (DetailFamArt != null)
                {
                    BusinessResult br;
                    vinalc = ParametreComptaMatProvider.VinAlcUIService.DonnerElement(DetailFamArt.VinAlcId, out br);
                    ThrowBusinessResult(br);
                }
                return vinalc;
            }
        }

        /// <summary>
        /// Assure l'intégrité du champs DetailQualiteAlcool en contrôlant les multiples appels à l'accesseur
        /// </summary>
        [DependOn("ProduitId")]
        public QualiteAlc DetailQualiteAlcool
        {
            get
            {
                QualiteAlc qual = null;
                // Quality comes from the VinAlc's QualiteAlcId and is null whenever the chain
                // above yields no VinAlc.
                if (DetailVinAlc != null)
                {
                    BusinessResult br;
                    qual = ParametreComptaMatProvider.QualiteAlcUIService.DonnerElement(DetailVinAlc.QualiteAlcId, out br);
                    ThrowBusinessResult(br);
                }
                return qual;
            }
        }

        /// <summary>
        /// Obtient ou définit la valeur de true lorsque cela est autorisée.
        /// </summary>
        [DependOn("ProduitId")]
        public bool GestionRendementAutorise
        {
            get
            {
                // Yield management needs a quality record whose Id is not VDT. No quality or VDT
                // both give false, and ProduitIdProperty_Changed then clears VSI, DPLC and VCI.
                if (DetailQualiteAlcool != null)
                {
                    if (DetailQualiteAlcool.Id == ParametreCst.QualitesAlcCode.VDT)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Obtient ou définit la valeur true lorsque cela est autorisée
        /// </summary>
        [DependOn("ProduitId")]
        public bool GestionVinAlcVci
        {
            get { return (DetailVinAlc != null ? DetailVinAlc.GestionVCI : false); }
        }

        /// <summary>
        /// Obtient ou définit le righttype du volume de vci a répartir
        /// </summary>
        [DependOn("VolVCIARepartir")]
        public RightType VciUtilisationRighType
        {
            // VolVCIARepartir == 0 is passed to ReadOnlyToRightType. A null value makes that test
            // false.
            get { return RightTypeHelper.ReadOnlyToRightType(VolVCIARepartir == 0); }
        }

        [DependOn("ProduitId")]
        public bool GestionLotFacultative
        {
            // The lot is optional only when the family exists and does not require a lot. Without
            // a family, false is returned.
            get
            {
                if (DetailFamArt != null)
                {
                    if (DetailFamArt.LotObligatoire)
                    {
                        return false;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// These labels declare DependOn on CptChangementDate, so changing that counter refreshes
        /// them even though the counter is not used in their text.
        /// </summary>
        [DependOn("CptChangementDate")]
        public string LibelleVCIARepartir
        {
            get { return RecolteRules.ObtenirResourceSaisieRecolte("UtilisationVCIFmt", MillesimePrecedent); }
        }

        /// <summary>
        /// Finds the parent's MillesimeId in the module's vintage list and parses its Code as an
        /// invariant integer. It returns null when the parent has no id, the id is empty or no
        /// vintage matches. A non-numeric code makes Convert.ToInt32 throw.
        /// </summary>
        public int? MillesimeEnCours
        {
            get
            {
                int? millesimeEnCours = null;
                if ((ParentView as RecolteView).MillesimeId != null)
                {
                    if (!(ParentView as RecolteView).MillesimeId.Value.IsNullOrEmpty())
                    {
                        Millesime millesime = (Module as SaisieRecolteModule).MillesimeListe.Find(m => (ParentView as RecolteView).MillesimeId.Value.Equals(m.Id));
                        if (millesime != null)
                        {
                            millesimeEnCours = Convert.ToInt32(millesime.Code, CultureInfo.InvariantCulture);
                        }
                    }
                }
                return millesimeEnCours;
            }
        }

        /// <summary>
        /// Same lookup as MillesimeEnCours, minus one: a vintage code of 15 gives 14.
        /// </summary>
        public int? MillesimePrecedent
        {
            get
            {
                int? millesimePrecedant = null;
                if ((ParentView as RecolteView).MillesimeId != null)
                {
                    if (!(ParentView as RecolteView).MillesimeId.Value.IsNullOrEmpty())
                    {
                        Millesime millesime = (Module as SaisieRecolteModule).MillesimeListe.Find(m => (ParentView as RecolteView).MillesimeId.Value.Equals(m.Id));
                        if (millesime != null)
                        {
                            millesimePrecedant = Convert.ToInt32(millesime.Code, CultureInfo.InvariantCulture) - 1;
                        }
                    }
                }
                return millesimePrecedant;
            }
        }

        [DependOn("CptChangementDate")]
        public string LibelleLotVCI
        {
            get { return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRecolte.LotVCIFmt",MillesimePrecedent ?? null); }
        }

        [DependOn("CptChangementDate")]
        public string LibelleVCIConstitue
        {
            get { return RecolteRules.ObtenirResourceSaisieRecolte("VolVCIConstitueFmt", MillesimeEnCours); }
        }

        [DependOn("VolVCI")]
        [DependOn("VolVCIARepartir")]
        [DependOn("CptChangementDate")]
        public string LibelleBoutonVCI
        {
            // The modify label, with the VCI volume, is shown as soon as either VCI volume is
            // positive; otherwise the add label is shown.
            get
            {
                if (VolVCI > 0 || VolVCIARepartir > 0)
                {
                    return RecolteRules.ObtenirResourceSaisieRecolte("LibelleBoutonVCIModifier", VolVCI);
                }
                return RecolteRules.ObtenirResourceSaisieRecolte("LibelleBoutonVCIAjouter");
            }
        }

        [DependOn("VolVCI")]
        [DependOn("VolVCIARepartir")]
        [DependOn("CptChangementDate")]
        public string LibelleVolumeEnCave
        {
            get
            {
                // The plain label is used only when both VCI volumes are exactly zero; in any
                // other case the label carries the current vintage.
                if (VolVCI == 0 && VolVCIARepartir == 0)
                {
                    return RecolteRules.ObtenirResourceSaisieRecolte("VolCaveHorsDPLC");
                }
                return RecolteRules.ObtenirResourceSaisieRecolte("VolCaveRevendiqueFmt", MillesimeEnCours);
            }
        }

        [DependOn("NbKgRecoltes")]
        [DependOn("VolRecolte")]
        public decimal ColonneTotal
        {
            // A null VolRecolte counts as 0; with 1600 kg and a volume of 10 the getter returns
            // 1610.
            get { return NbKgRecoltes + VolRecolte.GetValueOrDefault(); }
        }

        /// <summary>
        /// Obtient ou définit l'origine du calcul sur le volume des cuves
        /// </summary>
        OrigineCalculNbKgVolRecolte OrigineCalculRecolte { get; set; }

        /// <summary>
        /// Obtient ou définit l'origine du calcul sur le volume de récolte
        /// </summary>
        private OrigineCalculVolRecolte OrigineCalculVolumeRecolte { get; set; }

        /// <summary>
        /// Obtient ou définit du nombre de kg de récoltes.
        /// </summary>
        public decimal NbKgRecoltes
        {
            get { return GetValue(NbKgRecoltesProperty); }
            set { SetValue(NbKgRecoltesProperty, value); }
        }

        /// <summary>
        /// Description de la propriété du nombre de kg de récoltes.
        /// </summary>
        public static readonly ViewValueProperty<RecolteDetail, RecolteDetailView, decimal> NbKgRecoltesProperty = new ViewValueProperty<RecolteDetail, RecolteDetailView, decimal>("NbKgRecoltes", 0, ViewPropertyOptions.InternalProperty);
        #endregion

        #region Catégorie des variables temporaires
        /// <summary>
        /// Indicateur de passage de colonne date
        /// </summary>
        public int CptChangementDate
        {
            get { return GetValue(CptChangementDateProperty); }
            set { SetValue(CptChangementDateProperty, value); }
        }

        public static readonly ViewValueProperty<RecolteDetailView, int> CptChangementDateProperty = new ViewValueProperty<RecolteDetailView, int>("CptChangementDate");
        #endregion
        #region Local use
        

        [DependOn("ProduitId")]
        public Visibility VinAlcVciVisibilite
        {
            get
            {
                if (DetailVinAlc != null)
                {
                    return BoolToVisibility(GestionVinAlcVci);
                }
                return Visibility.Hidden;

            }
        }

        [DependOn("ProduitId")]
        public Visibility BoutonActualiserMutageVisibilite
        {
            get
            {
                if (RecolteRules.EstBoutonActualiserMutageVisible(DetailVinAlc))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Hidden;
                }
            }
        }

        [DependOn("ProduitId")]
        public RightType VinAlcVsiRightType
        {
            get
            {
                if (DetailVinAlc != null && DetailVinAlc.Millesime)
                {
                    return RightType.Modifiable;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }
        #endregion
        #region Evénements lookup

        /// <summary>
        /// Narrows the lot lookup to lots of this product in the parent's depot and company, at the
        /// parent's date and vintage, with suspended rights, no fiscal state, bulk conditioning, a
        /// volume stock unit and no cuvée distinction.
        /// </summary>
        void RecolteDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<LotListeFilter> e)
        {
            e.Params.ProduitId = ProduitId;
            e.Params.DepotId = (ParentView as RecolteView).DepotId;
            e.Params.SocieteId = (ParentView as RecolteView).SocieteId;
            // The parent's date must be set before the lot lookup opens, because it is read with
            // .Value.
            e.Params.DateCreation = (ParentView as RecolteView).Dt.Value;
            e.Params.LotId = LotId;
            e.Params.MillesimeId = (ParentView as RecolteView).MillesimeId;
            e.Params.DetentionDroitId = ParametreCst.DetentionDroitCode.Suspendu;
            e.Params.EtatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
            BusinessResult br;
            // The bulk conditioning is found by code on each initialisation, and its Id is read
            // before the result goes to ThrowBusinessResult.
            e.Params.CondiId = ProduitProvider.ConditionnementUIService.DonnerElementParCode(ProduitCst.CodeCondiCst.Vrac, out br).Id;
            ThrowBusinessResult(br);
            e.Params.UniteStockId = StockCst.UniteStockCode.Volume;
            e.Params.IgnorerDistingueStockCuvee = true;
        }
        #endregion

        /// <summary>
        /// Fills PrixUnitaire with the bulk cost price of the current product. It resolves the bulk
        /// conditioning, the product, its family and then the family's VinAlc; any lookup failure
        /// or null value ends the method without changing the price.
        /// </summary>
        public void MettreAJourPrixUnitaire()
        {
            BusinessResult br;
            Conditionnement condi = ProduitProvider.ConditionnementUIService.DonnerElementParCode(ProduitCst.CodeCondiCst.Vrac, out br);
            ThrowBusinessResult(br);

            if (condi != null)
            {
                BusinessResult<Produit> brProduit = ProduitProvider.ProduitUIService.DonnerElement(ProduitId);
                if (CheckBusinessResult(brProduit) && brProduit.Value != null)
                {
                    // FamPdtId is cast from a nullable value, so this step needs the product to
                    // have a family.
                    BusinessResult<FamArt> brFamArt = ProduitProvider.FamArtUIService.DonnerElement((Guid)brProduit.Value.FamPdtId);
                    if (CheckBusinessResult(brFamArt) && brFamArt.Value != null)
                    {
                        //Pour éviter les crash IW on test si la famille récupérée est un vincomposé
                        BusinessResult<VinAlc> brVinAlc;
                        if (!brFamArt.Value.VinAlcId.IsNullOrEmpty())
                        {
                            brVinAlc = ParametreComptaMatProvider.VinAlcUIService.DonnerElement(brFamArt.Value.VinAlcId);
                        }
                        else
                        {
                            // A family without VinAlcId gets a new, empty result, so the
                            // cost-price call below still runs and receives that result's Value.
                            brVinAlc = new BusinessResult<VinAlc>();
                        }
                        
                        if (CheckBusinessResult(brVinAlc))
                        {
                            Guid prodId = ProduitId;
                            Guid depotId = (ParentView as RecolteView).DepotId;
                            Guid societeId = (ParentView as RecolteView).SocieteId;
                            Guid? condiId = condi.Id;
                            Guid? millesimeId = (ParentView as RecolteView).MillesimeId;
                            // The cost price is asked with no detention right and the Aucun fiscal
                            // state; depot, company and vintage come from the parent view.
                            Guid? detDroitId = null;
                            string etatFiscalId = ParametreCst.EtatFiscalLogeCode.Aucun;
                            double prixUnitaire = PrixRevientUIService.RecupererPrixRevientPourVrac(prodId, depotId, societeId, condiId, millesimeId, detDroitId, etatFiscalId, brProduit.Value, brFamArt.Value, brVinAlc.Value);
                            // While editing, the price goes through the setter, so
                            // PrixUnitaireProperty_Changing applies its negative-price check.
                            // Outside editing, SetValueWithoutEdit stores the price directly.
                            if (IsEditing)
                            {
                                this.PrixUnitaire = prixUnitaire;
                            }
                            else
                            {
                                SetValueWithoutEdit(PrixUnitaireProperty, prixUnitaire);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts the selected manipulations for this VinAlc and vintage, ignoring
        /// PasDeManipulation. Three selected entries, one of them PasDeManipulation, give
        /// NbManipulations followed by 2.
        /// </summary>
        [DependOn("ProduitId")]
        [DependOn("ItemSelectionne")]
        [DependOn("ListeManipulationMAJ")]
        [DependOn("ItemManipulationMAJ")]
        public string LibelleItemSelectionne
        {
            get
            {
                int compteur = 0;
                foreach (var item in ListeManipVinAlcVisuel())
                {
                    if (item.IsSelected && !string.Equals(item.Id, ParametreCst.ManipulationCode.PasDeManipulation, StringComparison.Ordinal))
                    {
                        compteur++;
                    }
                }
                if (compteur > 0)
                {
                    return RecolteRules.ObtenirResourceSaisieRecolte("NbManipulations")+" "+compteur.ToString(CultureInfo.InvariantCulture);
                }
                return RecolteRules.ObtenirResourceSaisieRecolte("PasDeManipulation");
            }
        }

        /// <summary>
        /// Same count as LibelleItemSelectionne, built with a StringBuilder, but with
        /// AjouterDesManipulations as the text when the count is zero.
        /// </summary>
        [DependOn("ProduitId")]
        [DependOn("ItemSelectionne")]
        [DependOn("ListeManipulationMAJ")]
        [DependOn("ItemManipulationMAJ")]
        public string LibelleBoutonManipulations
        {
            get
            {
                int compteur = 0;
                foreach (var item in ListeManipVinAlcVisuel())
                {
                    if (item.IsSelected && !string.Equals(item.Id, ParametreCst.ManipulationCode.PasDeManipulation, StringComparison.Ordinal))
                    {
                        compteur++;
                    }
                }
                if (compteur > 0)
                {
                    StringBuilder libelleManip = new StringBuilder(RecolteRules.ObtenirResourceSaisieRecolte("NbManipulations"));
                    libelleManip.Append(" ");
                    libelleManip.Append(compteur.ToString(CultureInfo.InvariantCulture));
                    return libelleManip.ToString();
                }
                return RecolteRules.ObtenirResourceSaisieRecolte("AjouterDesManipulations");
            }
        }

        /// <summary>
        /// Builds the list shown in the manipulation selector. When the parent has no vintage, the
        /// filtered list is returned as is.
        /// </summary>
        public List<ManipulationView> ListeManipulationVisuelAAfficher()
        {
            var manipVisuel = ListeManipVinAlcVisuel();
            if (!(ParentView as RecolteView).MillesimeId.IsNullOrEmpty())
            {
                // If the module holds no entries for this VinAlc and vintage, the module is asked
                // to add them and the list is read again. DetailVinAlc must then be non-null.
                if (manipVisuel.Count == 0)
                {
                    (Module as SaisieRecolteModule).AjouterListeManipulation(DetailVinAlc.Id);
                    manipVisuel = ListeManipVinAlcVisuel();
                }

                int nb = 0;
                for (int i = 0; i < manipVisuel.Count; i++)
                {
                    if (manipVisuel[i].IsSelected && !string.Equals(manipVisuel[i].Id, ParametreCst.ManipulationCode.PasDeManipulation, StringComparison.Ordinal))
                    {
                        nb++;
                    }
                }

                // The list must contain an entry whose Id is PasDeManipulation. That entry is
                // selected exactly when nothing else is, inside its own BeginEdit and EndEdit.
                manipVisuel.Find(manipvisuel => string.Equals(manipvisuel.Id, ParametreCst.ManipulationCode.PasDeManipulation, StringComparison.Ordinal)).BeginEdit();
                if (nb == 0)
                {
                    manipVisuel.Find(manipvisuel => string.Equals(manipvisuel.Id, ParametreCst.ManipulationCode.PasDeManipulation, StringComparison.Ordinal)).IsSelected = true;
                }
                else
                {
                    manipVisuel.Find(manipvisuel => string.Equals(manipvisuel.Id, ParametreCst.ManipulationCode.PasDeManipulation, StringComparison.Ordinal)).IsSelected = false;
                }
                manipVisuel.Find(manipvisuel => string.Equals(manipvisuel.Id, ParametreCst.ManipulationCode.PasDeManipulation, StringComparison.Ordinal)).EndEdit();

                // A summary entry, unselected and Hidden, is appended with the count or the
                // no-manipulation text. FindAll returns a new list, so the module's
                // ManipulationViewListe does not receive it.
                ManipulationView manipView = new ManipulationView();
                manipView.BeginEdit();
                manipView.IsSelected = false;
                manipView.AffichageSelectionne = Visibility.Hidden;
                if (nb > 0)
                {
                    manipView.Libelle = RecolteRules.ObtenirResourceSaisieRecolte("NbManipulations") + " " + nb.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    manipView.Libelle = RecolteRules.ObtenirResourceSaisieRecolte("PasDeManipulation");
                }
                manipView.EndEdit();
                manipVisuel.Add(manipView);
                // Points ItemSelectionne at the first Hidden entry. With four listed entries and
                // no other Hidden one, that is the appended summary at index 4.
                ItemSelectionne = manipVisuel.IndexOf(manipVisuel.Find(manipvisuel => manipvisuel.AffichageSelectionne == Visibility.Hidden));
                // Flipping the flag refreshes the labels and ItemSelectionne bindings that declare
                // DependOn on it.
                ItemManipulationMAJ = !ItemManipulationMAJ;
            }

            return manipVisuel;
        }

        /// <summary>
        /// Returns the module's manipulation views for the parent's vintage and this line's VinAlc;
        /// the list is empty when the product has no VinAlc.
        /// </summary>
        private List<ManipulationView> ListeManipVinAlcVisuel()
        {
            List<ManipulationView> manipview = new List<ManipulationView>();
            if (DetailVinAlc != null)
            {
                manipview = (Module as SaisieRecolteModule).ManipulationViewListe.FindAll(
                manipvisuel => (manipvisuel.MillesimeId.IsEqual((ParentView as RecolteView).MillesimeId))
                            && (manipvisuel.VinAlcId.IsEqual(DetailVinAlc.Id)));
            }
            return manipview;
        }

        #region Propriétés de l'entité
        /// <summary>
        /// Carries the line-level events SetDefaultValues, Validating, PreviewDelete and
        /// Initialized that the constructor subscribes to.
        /// </summary>
        public static readonly EntityInstanceProperty<RecolteDetail, RecolteDetailView> RecolteDetailViewInstance = new EntityInstanceProperty<RecolteDetail, RecolteDetailView>();

        /// <summary>
        /// Each descriptor is keyed by the string it is given. The wrappers below and the DependOn
        /// attributes refer to these same names, so a rename must keep all of them matching.
        /// </summary>
        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> DRAProduitIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("DRAProduitId");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, bool?> EstRegularisationVCIProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, bool?>("EstRegularisationVCI");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid> IdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid>("Id");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> LotIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("LotId");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> LotVCIARepartirProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("LotVCIARepartir");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, bool?> MillesimeProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, bool?>("Millesime");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, double?> PrixUnitaireProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, double?>("PrixUnitaire");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid> ProduitIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid>("ProduitId");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> ReserveVinBloqueIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("ReserveVinBloqueId");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> RevendVinBloqueIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("RevendVinBloqueId");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?> VCIProduitIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid?>("VCIProduitId");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, Guid> VinAlcIdProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, Guid>("VinAlcId");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolDPLCProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolDPLC");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolEnCaveProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolEnCave");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolLiesProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolLies");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolRecolteProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolRecolte");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolReserveProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolReserve");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCI");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIARepartirProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCIARepartir");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIComplementRecolteProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCIComplementRecolte");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIDestructionProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCIDestruction");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCIRemplacementProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCIRemplacement");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVCISubstitutionQualProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVCISubstitutionQual");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVendMoutVenduProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVendMoutVendu");

        public static readonly EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?> VolVSIProperty = new EntityValueProperty<RecolteDetail, RecolteDetailView, decimal?>("VolVSI");

        public static readonly EntityListProperty<RecolteDetail, RecolteDetailView, Manipulation, ManipulationView> ManipulationsProperty = new EntityListProperty<RecolteDetail, RecolteDetailView, Manipulation, ManipulationView>("Manipulations");

        /// <summary>
        /// Each wrapper reads and writes only through GetValue and SetValue on its descriptor, so
        /// assignments here run the Changing and Changed handlers attached in the constructor.
        /// </summary>
        public Guid? DRAProduitId
        {
            get { return GetValue(DRAProduitIdProperty); }
            set { SetValue(DRAProduitIdProperty, value); }
        }

        public bool? EstRegularisationVCI
        {
            get { return GetValue(EstRegularisationVCIProperty); }
            set { SetValue(EstRegularisationVCIProperty, value); }
        }

        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public Guid? LotId
        {
            get { return GetValue(LotIdProperty); }
            set { SetValue(LotIdProperty, value); }
        }

        public Guid? LotVCIARepartir
        {
            get { return GetValue(LotVCIARepartirProperty); }
            set { SetValue(LotVCIARepartirProperty, value); }
        }

        public bool? Millesime
        {
            get { return GetValue(MillesimeProperty); }
            set { SetValue(MillesimeProperty, value); }
        }

        public double? PrixUnitaire
        {
            get { return GetValue(PrixUnitaireProperty); }
            set { SetValue(PrixUnitaireProperty, value); }
        }

        public Guid ProduitId
        {
            get { return GetValue(ProduitIdProperty); }
            set { SetValue(ProduitIdProperty, value); }
        }

        public Guid? ReserveVinBloqueId
        {
            get { return GetValue(ReserveVinBloqueIdProperty); }
            set { SetValue(ReserveVinBloqueIdProperty, value); }
        }

        public Guid? RevendVinBloqueId
        {
            get { return GetValue(RevendVinBloqueIdProperty); }
            set { SetValue(RevendVinBloqueIdProperty, value); }
        }

        public Guid? VCIProduitId
        {
            get { return GetValue(VCIProduitIdProperty); }
            set { SetValue(VCIProduitIdProperty, value); }
        }

        public Guid VinAlcId
        {
            get { return GetValue(VinAlcIdProperty); }
            set { SetValue(VinAlcIdProperty, value); }
        }

        public decimal? VolDPLC
        {
            get { return GetValue(VolDPLCProperty); }
            set { SetValue(VolDPLCProperty, value); }
        }

        public decimal? VolEnCave
        {
            get { return GetValue(VolEnCaveProperty); }
            set { SetValue(VolEnCaveProperty, value); }
        }

        public decimal? VolLies
        {
            get { return GetValue(VolLiesProperty); }
            set { SetValue(VolLiesProperty, value); }
        }

        public decimal? VolRecolte
        {
            get { return GetValue(VolRecolteProperty); }
            set { SetValue(VolRecolteProperty, value); }
        }

        public decimal? VolReserve
        {
            get { return GetValue(VolReserveProperty); }
            set { SetValue(VolReserveProperty, value); }
        }

        public decimal? VolVCI
        {
            get { return GetValue(VolVCIProperty); }
            set { SetValue(VolVCIProperty, value); }
        }

        public decimal? VolVCIARepartir
        {
            get { return GetValue(VolVCIARepartirProperty); }
            set { SetValue(VolVCIARepartirProperty, value); }
        }

        public decimal? VolVCIComplementRecolte
        {
            get { return GetValue(VolVCIComplementRecolteProperty); }
            set { SetValue(VolVCIComplementRecolteProperty, value); }
        }

        public decimal? VolVCIDestruction
        {
            get { return GetValue(VolVCIDestructionProperty); }
            set { SetValue(VolVCIDestructionProperty, value); }
        }

        public decimal? VolVCIRemplacement
        {
            get { return GetValue(VolVCIRemplacementProperty); }
            set { SetValue(VolVCIRemplacementProperty, value); }
        }

        public decimal? VolVCISubstitutionQual
        {
            get { return GetValue(VolVCISubstitutionQualProperty); }
            set { SetValue(VolVCISubstitutionQualProperty, value); }
        }

        public decimal? VolVendMoutVendu
        {
            get { return GetValue(VolVendMoutVenduProperty); }
            set { SetValue(VolVendMoutVenduProperty, value); }
        }

        public decimal? VolVSI
        {
            get { return GetValue(VolVSIProperty); }
            set { SetValue(VolVSIProperty, value); }
        }

        /// <summary>
        /// Read-only: the list view is obtained from its descriptor, and the view has no setter for
        /// it.
        /// </summary>
        public ListView<ManipulationView> Manipulations
        {
            get { return GetValue(ManipulationsProperty); }
        }
        #endregion
    }
}
