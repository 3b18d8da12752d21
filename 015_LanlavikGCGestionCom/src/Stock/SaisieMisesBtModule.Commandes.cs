/*
 * Holds the command handlers that open secondary dialogs from the current MisesBtUI item: an
 * addition dialog for effervescent wines, a simplified container maintenance dialog and a
 * habillage form. The addition handler first validates the wine. With write rights it also checks
 * that products exist, shows the dialog, and copies either the additional products or the liqueurs
 * back into the current MiseBt along with their total volume. The maintenance handler loads the
 * intervention linked to the movement and keeps only destination contents held in a container
 * whose code matches the current detail line. The habillage handler saves first, then opens the
 * form or starts a new record.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    using Lanlavik;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Totalization;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Cuverie;
    using Lanlavik.GC.Cuverie.Entretiens;
    using Lanlavik.GC.Cuverie.Inventaire;
    using Lanlavik.GC.Cuverie.Interventions;
    using Lanlavik.GC.Cuverie.Parametres;
    using Lanlavik.GC.Common.SaisiesMetier;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.UIEntities;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.GC.GestionCom.Stock.SaisieMisesBt;
    using Lanlavik.GC.GestionCom.Stock.Mvt;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;

    using CuverieCst = Lanlavik.GC.Cuverie.CuverieCst;
    public partial class SaisieMisesBtModule : SaisieMetierUIItemModule<MisesBtUI, MisesBtUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, INomencConsoView
    {
        public ViewCommand OuvrirSaisieMisesBtAdditionCommand
        {
            get { return GetValue<ViewCommand>(OuvrirSaisieMisesBtAdditionCommandProperty); }
        }

        /// <summary>
        /// Validation stops at the first failure. A missing wine and a non-effervescent wine are
        /// mutually exclusive errors, so the result carries at most one of them.
        /// </summary>
        private static void OuvrirSaisieMisesBtAdditionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieMisesBtModule> e)
        {
            BusinessResult result = new BusinessResult();

            if (e.EntityView.CurrentItem.VinAlc == null)
            {
                result.AddError(BusinessErrorKindsGestionCom.MiseBt.AdditionRequiertVin, BusinessErrorResGestionCom.MiseBt.AdditionRequiertVin);
            }
            else if (!e.EntityView.CurrentItem.VinAlc.TypeVinAlcId.HasValue || !VinAlcRules.EstVinEffervescent(e.EntityView.CurrentItem.VinAlc.TypeVinAlcId.Value))
            {
                result.AddError(BusinessErrorKindsGestionCom.MiseBt.AdditionRequiertEffervescent, BusinessErrorResGestionCom.MiseBt.AdditionRequiertEffervescent);
            }

            if (!e.EntityView.CheckBusinessResult(result))
            {
                return;
            }

            // The dialog shares the submodule, so after it closes the handler reads the entered
            // additions from e.EntityView.Submodule.
            ParamMisesBtAdditionUI paramAddition = new ParamMisesBtAdditionUI
            {
                Module = e.EntityView.Submodule,
                RightType = e.EntityView.ModificationContenantsEtQuantitesRightType,
                Dt = e.EntityView.CurrentItem.MiseBt.Dt,
                SocieteId = e.EntityView.CurrentItem.MiseBt.SocieteId,
            };

            if (e.EntityView.ModificationContenantsEtQuantitesRightType == Lanlavik.Rights.RightType.Write)
            {
                // On contrôle qu'il y ait un produit Additionnel Liquide ou MCR, ou un produit liquide dans le logiciel Chai et CHR.
                BusinessResult<IEnumerable<PdtAdditionnel>> lisePdtAdd = e.EntityView.InstanceFor<ProduitAdditionnelUIService>(ProduitAdditionnelUIService.DefaultDescription).DonnerListeFiltre(new PdtAdditionnelLookupFilter
                {
                    TypeProduitAdditionnel = TypePdtAdditionnelEnum.MCR_AdditionLiquide,
                });

                // Each lookup failure aborts before any dialog is shown, even when the software is
                // not a cuve one and the lists are not inspected.
                if (!e.EntityView.CheckBusinessResult(lisePdtAdd))
                    return;

                BusinessResult<IEnumerable<Produit>> lisePdt = e.EntityView.InstanceFor<ProduitUIService>(ProduitUIService.DefaultDescription).DonnerListe();

                if (!e.EntityView.CheckBusinessResult(lisePdt))
                    return;

                // Si Chai ou CHR
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    // The error is raised only when both lists lack a usable product: there is no
                    // MCR or liquid addition product, and no product of type LIQTI. Having either
                    // one is enough to go on.
                    if (lisePdtAdd.Value == null ||
                        !lisePdtAdd.Value.Any())
                    {
                        if (lisePdt.Value == null || (!lisePdt.Value.Any(p => Equals(p.TypeProduitId, CuverieCst.TypeProduit.LIQTI))))
                        {
                            e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.MiseBt.NiLiqueurNiMCR, BusinessErrorResGestionCom.MiseBt.NiLiqueurNiMCR);
                            return;
                        }
                    }
                }

                if (SaisieMisesBtAdditionEffervescentFormProxy.Instance.ShowDialog(paramAddition) == DialogResult.OK)
                {
                    var module = e.EntityView.Submodule;
                    decimal? vol = null;
                    // Each case empties the other collection, so the MiseBt keeps only one kind of
                    // addition. For example, choosing AdditionLiqueur clears ProduitsAdditionnels,
                    // copies the liqueurs and takes their TotalVolume total. Any other
                    // TypeAddition leaves vol null.
                    switch (module.CurrentItem.TypeAddition)
                    {
                        case TypeAdditionEnum.AdditionProduitAdditionnel:
                            e.EntityView.CurrentItem.MiseBt.Liqueurs.Clear();
                            e.EntityView.CurrentItem.MiseBt.ProduitsAdditionnels.SetValues(module.CurrentEntity.ProduitsAdditionnels, true);
                            vol = module.CurrentItem.ProduitsAdditionnels.DataTotal.GetTotal("TotalVolume");
                            break;
                        case TypeAdditionEnum.AdditionLiqueur:
                            e.EntityView.CurrentItem.MiseBt.ProduitsAdditionnels.Clear();
                            e.EntityView.CurrentItem.MiseBt.Liqueurs.SetValues(module.CurrentEntity.Liqueurs, true);
                            vol = module.CurrentItem.Liqueurs.DataTotal.GetTotal("TotalVolume");
                            break;
                    }
                    // A null total leaves the existing VolAddition unchanged.
                    if (vol != null)
                        e.EntityView.CurrentItem.MiseBt.VolAddition = vol.Value;
                }
            }
            else
            {
                SaisieMisesBtAdditionEffervescentFormProxy.Instance.ShowDialog(paramAddition);
            }
        }

        public ViewCommand OuvrirSaisieEntretiensCommand
        {
            get { return GetValue<ViewCommand>(OuvrirSaisieEntretiensCommandProperty); }
        }

        private static void OuvrirSaisieEntretiensCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieMisesBtModule> e)
        {
            // The handler does nothing while EstEnregistrementPossible() is true or when there is
            // no current MiseBt.
            if (e.EntityView.EstEnregistrementPossible() || e.EntityView.CurrentItem == null || e.EntityView.CurrentItem.MiseBt == null)
            {
                return;
            }

            BusinessResult result = new BusinessResult();
            ParamSaisieEntretienUI param = new ParamSaisieEntretienUI();
            // A mise with no date is dated today for the maintenance entry.
            param.Dt = e.EntityView.CurrentItem.MiseBt.Dt.GetValueOrDefault(DateTime.Today);

            BusinessResult contenuResult;
            List<ContenuListe> contenus;
            // Destinations and origins are both requested. The matching content rows come back
            // through the contenus out parameter, and their load status comes through
            // contenuResult.
            Intervention infMvt = ServiceProviderHelper<IInterventionService>.Instance.ChargerInterventionParMouvementId(e.EntityView.CurrentItem.MiseBt.Id, InterventionInfosAChargerEnum.Destinations | InterventionInfosAChargerEnum.Origines, out contenus, out contenuResult);

            // Merging lets a single CheckBusinessResult call report content loading errors before
            // the intervention checks.
            result.Merge(contenuResult);
            if (!e.EntityView.CheckBusinessResult(result) ||
                infMvt == null ||
                infMvt.MiseBt == null ||
                infMvt.MiseBt.Destinations.IsNullOrEmpty())
            {
                return;
            }

            // A destination without a content-after-movement id is skipped. A content id that has
            // no row in contenus is ignored as well.
            foreach (var destination in infMvt.MiseBt.Destinations)
            {
                if (!destination.ContenuApresMvtId.IsNullOrEmpty())
                {
                    ContenuListe contenu = contenus.FirstOrDefault(lc => lc.Id.IsEqual(destination.ContenuApresMvtId));
                    if (contenu != null && contenu.ContenantListe != null
                        && contenu.ContenantListe.TypeContenant == TypeContenantEnum.Container)
                    {
                        // Only the container whose code equals the selected detail line's
                        // CodeContenant is kept, so other containers of the same mise are not
                        // offered for maintenance.
                        if (Equals(contenu.ContenantListe.Code, e.EntityView.CurrentItem.MiseBt.Details.CurrentItem.CodeContenant))
                        {
                            param.ContenuListeAEntretenir.Add(contenu);
                        }
                    }
                }
            }

            // The dialog opens only when at least one matching container was found.
            if (!param.ContenuListeAEntretenir.IsNullOrEmpty())
            {
                SaisieEntretienContenantsSimplifieeFormProxy.Instance.ShowDialog(param);
            }
        }

        private void HabillageMiseBt(object sender, ExecutedRoutedEventArgs e)
        {
            // Nothing happens unless EnregistrerAvantNavigation succeeds, so the form always works
            // on saved data.
            if (EnregistrerAvantNavigation())
            {
                // The habillage form needs a product used by the mise. Without one, the else
                // branch abandons the current entry instead.
                if (CurrentItem != null
                    && CurrentItem.MiseBt != null
                    && !CurrentItem.MiseBt.ProduitUtiliseId.IsNullOrEmpty())
                {
                    SaisieHabillageForm form = new SaisieHabillageForm();
                    form.ShowDialog(CurrentItem.MiseBt.Id);
                }
                else
                {
                    // The item edit is cancelled before the module edit, and both before
                    // Manager.Add, so that pending changes are not carried into the new record.
                    if (CurrentItem != null && CurrentItem.IsEditing)
                    {
                        CurrentItem.CancelEdit();
                    }
                    if (this.IsEditing)
                    {
                        CancelEdit();
                    }

                    Manager.Add();
                }
            }
        }

        private void HabillageMiseBtCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The command stays disabled until the mise has a non-zero obtained volume.
            e.CanExecute = this.CurrentItem != null
                && this.CurrentItem.MiseBt != null
                && this.CurrentItem.MiseBt.VolObtenu != 0;
        }
    }
}
