/*
 * Backs the warehouse ("dépôt") entry screen: it keeps each warehouse's links to invoicing
 * companies and fiscal warehouses, loads its comment, and saves or deletes it. The constructor
 * subscribes to save, load, current-item, add/delete-preview and comment-tab events. Changing the
 * current item fills the company-link rows and the comment once per view. The rows are cloned from
 * a template list that is built once and cached. A save writes the warehouse, its selected company
 * links and its comment, syncs the warehouse through the interop proxy, invalidates the warehouse
 * caches and raises visibility notifications. The Visibility properties derive the screen layout
 * from the software type and from whether several invoicing companies exist.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.UI;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Constantes;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Aide.Lien;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Common.Constantes;
using Lanlavik.GC.GestionCom.GestionTaxeParafiscale.Helpers;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Stock.SaisieDepot;
using Lanlavik.GC.GestionCom.Stock.Service;
using Lanlavik.GC.GestionCom.Tiers;
using static Lanlavik.GC.GestionCom.VisibiliteGestionCom;
using Lanlavik.ServiceModel;
using Lanlavik.Templating.Rendering;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.UIContextParameter;

#endregion

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de Saisie depot.
    /// </summary>
    public partial class SaisieDepotModule : SaisieTiersListModuleBase<Depot, DepotUI, DepotUIView>
    {
        /// <summary>
        /// Template rows cached by ModeleDepotSocieteUI: per company, one row without a fiscal
        /// warehouse, followed by one row per matching fiscal warehouse. They are deep-copied for
        /// each warehouse and never edited in place.
        /// </summary>
        private List<DepotSocieteUI> _modeleDepotSocieteUI;

        /// <summary>
        /// Stays null until the company list has been read successfully, so a failed read is
        /// retried on the next access.
        /// </summary>
        private bool? _estMultiSociete;

        /// <summary>
        /// The handlers hook into the shared manager and list properties, so the order of these
        /// subscriptions matters less than their being in place before the first load or save.
        /// </summary>
        public SaisieDepotModule(ISaisieTiersList formSaisie)
        {
            SaisieTiersList = formSaisie;
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.LoadExecuted += Manager_LoadExecuted;
            Manager.LoadExecutedDefault(this);
            OngletCommentaireSelectionneProperty.Changed += OngletCommentaireSelectionneProperty_Changed;
            CurrentItemsProperty.CurrentItemChange += CurrentItemsProperty_CurrentItemChange;
            CurrentItemsProperty.PreviewAddItem += CurrentItemsProperty_PreviewAddItem;
            CurrentItemsProperty.PreviewDeleteItems += CurrentItemsProperty_PreviewDeleteItems;
        }

        /// <summary>
        /// Marks the delete preview as handled, keeping the base list from deleting on its own,
        /// when the software is not tank-only and the dossier has no active stock module. It runs
        /// under the same condition as the add preview.
        /// </summary>
        private void CurrentItemsProperty_PreviewDeleteItems(object sender, PreviewDeleteItemsEventArgs<DepotUIView> e)
        {
            if (!ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                && !InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Applies the same rule as the delete preview, so adding and deleting are allowed or
        /// blocked together.
        /// </summary>
        private void CurrentItemsProperty_PreviewAddItem(object sender, PreviewAddItemEventArgs<DepotUIView> e)
        {
            if (!ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                && !InfosDossierUIContext.DefaultContext.PossedeModuleStocksActif)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Wraps a warehouse that already exists as a third party in a new UI entity and opens it
        /// for editing. BeginEdit applies to whatever is the current item after AddEntity.
        /// </summary>
        public void CreerDepotDepuisTiers(Depot unDepot)
        {
            DepotUI nouveauDepot = new DepotUI { Tiers = unDepot };
            CurrentItems.AddEntity(nouveauDepot);
            CurrentItems.CurrentItem.BeginEdit();
        }

        #region Interface BOs

        /// <summary>
        /// Modèle dépôt société UI
        /// </summary>
        private List<DepotSocieteUI> ModeleDepotSocieteUI
        {
            // Example: if the fiscal-warehouse read fails, the rows are still returned but not
            // stored, so the next access rebuilds them and retries the read.
            get
            {
                // Built on first use and kept for the module's lifetime, unless the fiscal
                // warehouses could not be read. Companies or fiscal warehouses added later are not
                // seen until a new module is created.
                if (_modeleDepotSocieteUI == null)
                {
                    bool entrFiscEnEchec;
                    List<DepotSocieteUI> modele = ConstruireLstDepotSocieteUI(out entrFiscEnEchec);
                    if (entrFiscEnEchec)
                    {
                        // The list returned here may hold only the "no fiscal warehouse" rows
                        // because the read failed. Caching it would hide the fiscal warehouses for
                        // the whole life of the module.
                        return modele;
                    }
                    _modeleDepotSocieteUI = modele;
                }
                return _modeleDepotSocieteUI;
            }
        }

        private static bool EstComptaMat
        {
            get
            {
                // True for both tank ("cuve") and wine-growing software, so these two share the
                // material accounting layout.
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosAppliUIContext.DefaultContext.EstLogicielViticole;
            }
        }

        /// <summary>
        /// Appel au UIService de Entrepreneur
        /// </summary>
        private bool EstMultiSociete
        {
            get
            {
                // The cached value is computed once per module. Every Visibility property below
                // reads it, so the company service is queried only until one read succeeds.
                if (!_estMultiSociete.HasValue)
                {
                    BusinessResult resultat;

                    IEnumerable<EntrepriseFacturante> lstSociete = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out resultat);

                    CheckBusinessResult(resultat);

                    // A failed read answers "single company" without caching, so a later access
                    // calls the service again.
                    if (!resultat.IsSuccess)
                    {
                        return false;
                    }

                    // Example: 2 invoicing companies give true; 1 or 0 give false.
                    _estMultiSociete = lstSociete.ToList().Count > 1;
                }

                return _estMultiSociete.Value;
            }
        }

        #endregion

        private void OngletCommentaireSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<DepotUI>, SaisieDepotModule, bool> e)
        {
            // Reacts to the comment tab being toggled. ChargerCommentaire does nothing unless the
            // tab is selected and the comment is not yet loaded.
            CheckBusinessResult(ChargerCommentaire(e.EntityView.CurrentItems.CurrentItem));
        }

        #region Gestion du cycle de vie

        /// <summary>
        /// Traite la sauvegarde
        /// </summary>
        /// <param name="sender">L'objet qui a déclenché l'événement</param>
        /// <param name="e">Les informations sur l'évènement déclenché</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // A save that already failed is left alone, so no warehouse write or cache
            // invalidation follows it.
            if (!e.Success) { return; }
            DepotUI unDepot = null;
            // Only the first added or modified entity is processed. When both lists have entries,
            // the modified one overrides the added one.
            if (AddedEntities.Count > 0)
            {
                unDepot = AddedEntities.First();
            }

            if (ModifiedEntities.Count > 0)
            {
                unDepot = ModifiedEntities.First();
            }

            if (unDepot != null)
            {
                // Saves through the depot service first. Its messages are merged onto the current
                // item's entity under "Tiers", so violations can be shown on the edited fields.
                BusinessResult resultEnregistreDepot = EnregistrerDepot(unDepot);
                BusinessResult resultMerge = new BusinessResult();

                GCBusinessResultHelper.Merge(resultEnregistreDepot, unDepot.Tiers,
                    resultMerge, CurrentItems.CurrentItem.Entity,
                    "Tiers");

                CheckBusinessResult(resultMerge);

                // A merge failure stops the save path before the raw service result is checked, so
                // the interop sync and the cache resets are skipped.
                if (!resultMerge.IsSuccess)
                {
                    return;
                }

                if (!resultEnregistreDepot.IsSuccess)
                {
                    CheckBusinessResult(resultEnregistreDepot);
                    return;
                }

                // Runs only after the depot service succeeded, so the interop side never receives
                // a warehouse that failed to save.
                TiersInteropServiceProxy.Instance.SauverDepot(unDepot.Tiers.Id);

                // Invalidation du cache
                InstanceFor<DepotUIService>().InvaliderListe();

                // Invalidation du cache
                InstanceFor<StockDataProvider>().DepotUIService.InvaliderListe();

                // Invalidation du cache
                InstanceFor<StockDataProvider>().EmplacementDepotDefautUIService.InvaliderListe();
                // The company-link cache is cleared as well, because EnregistrerDepot rewrites the
                // warehouse's company links.
                InstanceFor<StockDataProvider>().DepotSocieteUIService.InvaliderListe();

                // Both the empty and the loaded warehouse states are notified, because a save can
                // move the dossier from having no warehouse to having one.
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.DepotÉtatVide);
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.DepotÉtatChargé);
            }

            // A deletion is processed only when exactly one entity was deleted. A failure or any
            // violation sets e.Success to false so the caller sees the save as failed.
            if (DeletedEntities.Count == 1)
            {
                unDepot = DeletedEntities.First();
                BusinessResult suppressionResult = SupprimerDepot(unDepot);

                if (!CheckBusinessResult(suppressionResult) || suppressionResult.HasViolations())
                {
                    e.Success = false;
                    return;
                }

                // After a deletion the same caches are cleared as after a save, but only the empty
                // state is notified, since the last warehouse may be gone.
                InstanceFor<DepotUIService>().InvaliderListe();
                InstanceFor<StockDataProvider>().DepotUIService.InvaliderListe();
                InstanceFor<StockDataProvider>().EmplacementDepotDefautUIService.InvaliderListe();
                InstanceFor<StockDataProvider>().DepotSocieteUIService.InvaliderListe();
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.DepotÉtatVide);
            }
        }

        /// <summary>
        /// Runs each time the selection moves. Both loaders keep per-view flags, so going back to a
        /// warehouse already visited does not reload it.
        /// </summary>
        private void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<DepotUIView> e)
        {
            if (e.NewCurrentItem != null)
            {
                if (OngletCommentaireSelectionne)
                {
                    CheckBusinessResult(ChargerCommentaire(e.NewCurrentItem));
                }
                // The company links load whether or not their tab is selected, unlike the comment,
                // which waits for its tab.
                CheckBusinessResult(ChargerDepotSociete(e.NewCurrentItem));
            }
        }

        /// <summary>
        /// Builds the template rows. entrFiscEnEchec reports whether the fiscal-warehouse read
        /// failed, so the caller can avoid caching a partial list.
        /// </summary>
        private List<DepotSocieteUI> ConstruireLstDepotSocieteUI(out bool entrFiscEnEchec)
        {
            BusinessResult resultat;
            BusinessResult resultatEntrFisc;

            // Fiscal warehouses are ordered by postal city, then CVI number, then excise number,
            // which fixes their row order within each company.
            var établissementFacturants = InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService
                .DonnerListe(out resultatEntrFisc)
                .ToList()
                .OrderBy(unEntrFisc => unEntrFisc.AdressePostale.Ville)
                .ThenBy(unEntrFisc => unEntrFisc.NrCVI)
                .ThenBy(unEntrFisc => unEntrFisc.NrAccise);

            // The fiscal-warehouse and company-list results are checked separately.
            var sociétéFacturantes = InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out resultat).ToList();

            // Only the fiscal-warehouse result sets the failure flag. A failed company read is
            // checked but still yields whatever list was returned.
            entrFiscEnEchec = !CheckBusinessResult(resultatEntrFisc);
            CheckBusinessResult(resultat);
            List<EntrFisc> lstEntrFisc = new List<EntrFisc>();
            // Fiscal warehouses are added only when the Companies tab is hidden. Otherwise each
            // company gets only its row without a fiscal warehouse.
            if (VisibiliteOngletEntreprises != Visibility.Visible)
            {
                foreach (var etablissement in établissementFacturants)
                {
                    lstEntrFisc.Add(etablissement);
                }
            }
            List<DepotSocieteUI> newList = new List<DepotSocieteUI>();
            // Example: companies A and B, with warehouses W1 and W2 for A and W3 for B, give
            // A-none, A-W1, A-W2, B-none, B-W3.
            foreach (var entrepriseFacturante in sociétéFacturantes)
            {
                // The row without a fiscal warehouse carries the resource label for "none". Its
                // DepotSociete holds only the company id.
                DepotSocieteUI depotSocieteNull = new DepotSocieteUI
                {
                    LibelleSociete = entrepriseFacturante.Dossier.Code + " - " + entrepriseFacturante.DonnerRaisonSociale(),
                    LibelleEntrepotFiscal = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDepotForm.AucunEntrFisc"),
                    DepotSociete = new DepotSociete { SocieteId = entrepriseFacturante.Id }
                };
                newList.Add(depotSocieteNull);

                // A fiscal warehouse is matched to the company by SocieteId, so a warehouse whose
                // company is absent from the list produces no row.
                foreach (var entrFisc in lstEntrFisc)
                {
                    if (entrFisc.SocieteId.IsEqual(entrepriseFacturante.Id))
                    {
                        depotSocieteNull = new DepotSocieteUI
                        {
                            LibelleSociete = entrepriseFacturante.Dossier.Code + " - " + entrepriseFacturante.DonnerRaisonSociale(),
                            LibelleEntrepotFiscal = entrFisc.EntrFiscLibelle(),
                            DepotSociete = new DepotSociete { SocieteId = entrepriseFacturante.Id, EntrFiscId = entrFisc.Id }
                        };
                        newList.Add(depotSocieteNull);
                    }
                }
            }

            return newList;
        }

        /// <summary>
        /// Charge les dépôts sociétés du tiers.
        /// </summary>
        private BusinessResult ChargerDepotSociete(DepotUIView leDepotUIView)
        {
            // The result always stays empty here, so callers see success. The flag on the view
            // makes the loading happen once per view.
            BusinessResult result = new BusinessResult();
            // DepotsSocietesUI is appended to, not replaced. Without this flag, each return to the
            // item would add the rows again.
            if (!leDepotUIView.DepotSocieteCharge)
            {
                List<DepotSocieteUI> newList = new List<DepotSocieteUI>();

                List<DepotSociete> newListDepotSocietes = leDepotUIView.Entity.Tiers.DepotsSocietes;

                // Each template row is deep-copied, so selecting or editing a row on one warehouse
                // leaves the shared template and the other warehouses unchanged.
                foreach (DepotSocieteUI item in ModeleDepotSocieteUI)
                {
                    DepotSocieteUI depotSocieteUIClone = CloneableManager.DeepCopy(item);
                    DepotSociete depotSociete;
                    // A template row without a fiscal warehouse matches only a saved link with no
                    // fiscal warehouse for that company. A row with one needs both ids to be
                    // equal.
                    if (item.DepotSociete.EntrFiscId.IsNullOrEmpty())
                    {
                        depotSociete = newListDepotSocietes.Find(depot => depot.SocieteId.IsEqual(item.DepotSociete.SocieteId)
                                                                          && depot.EntrFiscId.IsNullOrEmpty());
                    }
                    else
                    {
                        depotSociete = newListDepotSocietes.Find(depot => depot.SocieteId.IsEqual(item.DepotSociete.SocieteId)
                                                                          && depot.EntrFiscId.IsEqual(item.DepotSociete.EntrFiscId));
                    }
                    // A matched row is selected and points to the saved link object. An unmatched
                    // row keeps its template link, stamped with this warehouse's id so it can be
                    // saved if it is ticked later.
                    if (depotSociete != null)
                    {
                        depotSocieteUIClone.Selection = true;
                        depotSocieteUIClone.DepotSociete = depotSociete;
                    }
                    else
                    {
                        depotSocieteUIClone.DepotSociete.DepotId = leDepotUIView.Tiers.Id;
                    }
                    // In single-company material accounting, only rows already linked to the
                    // warehouse are shown. In every other mode, all template rows are shown.
                    if (VisibleParLogicielVitiMonoSoc != Visibility.Visible || depotSociete != null)
                    {
                        newList.Add(depotSocieteUIClone);
                    }
                }
                // When no row is linked in single-company material accounting, a copy of the first
                // template row is selected and tied to the company the application was entered
                // with, so the warehouse always shows one link.
                if (VisibleParLogicielVitiMonoSoc == Visibility.Visible && newList.Count == 0)
                {
                    DepotSocieteUI depotSocieteUIClone = CloneableManager.DeepCopy(ModeleDepotSocieteUI.ElementAt(0));
                    depotSocieteUIClone.Selection = true;
                    depotSocieteUIClone.DepotSociete.DepotId = leDepotUIView.Entity.Tiers.Id;
                    depotSocieteUIClone.DepotSociete.SocieteId = InfosDossierUIContext.DefaultContext.SocieteEntreeAppliId;
                    newList.Add(depotSocieteUIClone);
                }
                leDepotUIView.Entity.DepotsSocietesUI.AddRange(newList);
                leDepotUIView.DepotsSocietesUI.Refresh();
                leDepotUIView.DepotSocieteCharge = true;
            }
            return result;
        }

        /// <summary>
        /// Charge le commentaire du dépôt
        /// </summary>
        private BusinessResult ChargerCommentaire(DepotUIView leDepotUIView)
        {
            BusinessResult result = new BusinessResult();
            // Loads only when a view is given, the comment tab is selected and this view's comment
            // has not been loaded yet.
            if (leDepotUIView != null && OngletCommentaireSelectionne && !leDepotUIView.CommentaireCharge)
            {
                BusinessResult<string> resultat = ModuleTiersCommun.ChargerCommentaire(leDepotUIView.Tiers.Id);
                result.Merge(resultat);
                // On failure the view is not flagged, so selecting the tab again retries the load.
                if (!CheckBusinessResult(result))
                {
                    return result;
                }
                // The comment is set without starting an edit, so loading it leaves the user's
                // changes alone.
                leDepotUIView.SetValueWithoutEdit(DepotUIView.CommentaireProperty, resultat.Value);

                leDepotUIView.CommentaireCharge = true;
            }
            return result;
        }

        #endregion

        #region GESTION DEPOTS

        private BusinessResult EnregistrerDepot(DepotUI leDepotUI)
        {
            // Places are used unless the application runs in demo mode and as long as at least one
            // of the five listed options is active. Example: TPV active outside demo gives true.
            bool estUtilisationPlaces =
                InfosAppliUIContext.DefaultContext.ApplicationGC != CommonCst.LogicielGC.GestionCommercialeModeDemo &&
                (
                    InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionPocketETAActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionMultiCompteursActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionIsasiteActive
                );
            // The saved links are rebuilt from scratch from the ticked UI rows, so unticking a row
            // removes that link on save.
            leDepotUI.Tiers.DepotsSocietes.Clear();
            leDepotUI.Tiers.DepotsSocietes.AddRange(ConstruitListDepotSocieteSelectionnes(leDepotUI.DepotsSocietesUI));
            // The boolean arguments pass the material accounting flag, the places flag and the TPV
            // option. The last two are fixed constants at this call.
            BusinessResult<string> retourServiceResult =
                ServiceProviderHelper<IDepotService>.Instance.SauverDepot(leDepotUI.Tiers, EstComptaMat, estUtilisationPlaces,
                    InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive, false, true);

            if (!retourServiceResult.IsSuccess)
            {
                return retourServiceResult;
            }

            // Si le code du dépôt a été modifié
            if (!string.IsNullOrWhiteSpace(retourServiceResult.Value))
            {
                // A non-empty return value is a warehouse code set by the service. It is written
                // back to the current item, not to leDepotUI.
                CurrentItems.CurrentItem.Tiers.SetValueWithoutEdit(DepotView.CodeProperty, retourServiceResult.Value);
            }

            // The comment is saved only if it changed, and its result is merged, so a failed
            // comment save shows up in the returned result.
            if (CurrentItems.CurrentItem.CommentaireModifie)
            {
                retourServiceResult.Merge(ModuleTiersCommun.SauverCommentaire(leDepotUI.Commentaire, leDepotUI.Tiers.Id));
            }

            return retourServiceResult;
        }

        /// <summary>
        /// Static: the deletion relies only on the application context and the entity passed in,
        /// not on module state.
        /// </summary>
        private static BusinessResult SupprimerDepot(DepotUI leDepot)
        {
            BusinessResult businessResult = new BusinessResult();
            // Computed the same way as in EnregistrerDepot, so saving and deleting pass the same
            // places flag to the service.
            bool estUtilisationPlaces =
                InfosAppliUIContext.DefaultContext.ApplicationGC != CommonCst.LogicielGC.GestionCommercialeModeDemo &&
                (
                    InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionPocketETAActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionMultiCompteursActive ||
                    InfosDossierUIContext.DefaultContext.PossedeOptionIsasiteActive
                );
            // The interop side is asked by code whether deletion is allowed before anything is
            // deleted.
            BusinessResult<bool> verifResult = TiersInteropServiceProxy.Instance.EstSuppressionDepotAutorise(leDepot.Tiers.Code);
            businessResult.Merge(verifResult);

            // A refusal, or any violation, returns before the service call, so the warehouse stays
            // in both systems.
            if (verifResult.HasViolations() || !verifResult.Value)
            {
                return businessResult;
            }

            BusinessResult depotResult = ServiceProviderHelper<IDepotService>.Instance.SupprimerDepot(leDepot.Tiers.Id,
                EstComptaMat, estUtilisationPlaces,
                InfosDossierUIContext.DefaultContext.PossedeOptionTPVActive);

            businessResult.Merge(depotResult);

            // The interop copy is removed only after the service deletion succeeded, so a failed
            // deletion leaves both sides as they were.
            if (depotResult.IsSuccess)
            {
                TiersInteropServiceProxy.Instance.SupprimerDepotParCode(leDepot.Tiers.Code);
            }

            return businessResult;
        }

        /// <summary>
        /// Construit la liste des depotSociétés à partir des sociétés séléctionnées.
        /// </summary>
        private static List<DepotSociete> ConstruitListDepotSocieteSelectionnes(List<DepotSocieteUI> lesDepotsSocietesVisuels)
        {
            // Copies only ticked rows into new DepotSociete objects, so the UI rows and the
            // entity's list share no instances.
            List<DepotSociete> lesDepotsSocietesSelectionnes = new List<DepotSociete>();
            foreach (DepotSocieteUI item in lesDepotsSocietesVisuels)
            {
                if (item.Selection == true)
                {
                    DepotSociete unDepotSociete = new DepotSociete
                    {
                        DepotId = item.DepotSociete.DepotId,
                        SocieteId = item.DepotSociete.SocieteId,
                        EntrFiscId = item.DepotSociete.EntrFiscId,
                        NrAcciseDifferent = item.DepotSociete.NrAcciseDifferent,
                        NrAcciseLieuExpe = item.DepotSociete.NrAcciseLieuExpe
                    };
                    lesDepotsSocietesSelectionnes.Add(unDepotSociete);
                }
            }
            return lesDepotsSocietesSelectionnes;
        }
        #endregion

        #region Gestion de l'affichage de l'interface

        public Visibility VisibleParLogicielVitiMultiSoc
        {
            get
            {
                if (EstComptaMat && EstMultiSociete)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public Visibility VisibleParLogicielVitiMonoSoc
        {
            get
            {
                if (EstComptaMat && !EstMultiSociete)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public Visibility VisibleParLogicielNonVitiMultiSoc
        {
            get
            {
                if (!EstComptaMat && EstMultiSociete)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public static Visibility VisibleParLogicielERPOuCuverie
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve || InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public static Visibility CachePourLogicielCuveSeul
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve && !InfosDossierUIContext.DefaultContext.PossedeModuleERPActif)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public Visibility VisibiliteTableauEntrepotsFiscaux
        {
            get
            {
                // Shown for multi-company material accounting, or for multi-company software that
                // is not tank-only.
                if (VisibleParLogicielVitiMultiSoc == Visibility.Visible || (CachePourLogicielCuveSeul == Visibility.Visible && EstMultiSociete))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public Visibility VisibiliteOngletEntreprises
        {
            get
            {
                // The Companies tab shows only for multi-company software that is neither material
                // accounting nor tank-only. This same value decides whether fiscal warehouses
                // enter the template rows.
                if (VisibleParLogicielNonVitiMultiSoc == Visibility.Visible && CachePourLogicielCuveSeul == Visibility.Visible)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public static Visibility VisibiliteOngletInfosViti
        {
            get
            {
                if (EstComptaMat)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        public Visibility VisibiliteNumeroAccise
        {
            get
            {
                // The excise number field replaces the per-company table when only one company
                // exists and the software is not tank-only.
                if (!EstMultiSociete && CachePourLogicielCuveSeul == Visibility.Visible)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region Gestion de la securité

        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // Tank software checks one general parameters right for creating, deleting and
                // modifying. Other software checks a separate warehouse right for each.
                return !InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.General.ParametresStocksDepotsCreation : IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
            }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return !InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.General.ParametresStocksDepotsSuppression : IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
            }
        }

        public override string CodeFonctionnaliteModification
        {
            get
            {
                return !InfosAppliUIContext.DefaultContext.EstLogicielCuve ? IdentifiantsFonctionnalites.General.ParametresStocksDepotsModification : IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
            }
        }

        #endregion

        #region Implementation des classes de base SaisieTiersListModuleBase

        public override TypeTiersEnum ObtenirTypeTiers()
        {
            return TypeTiersEnum.Depot;
        }

        /// <summary>
        /// Détermine le type de l'enregistrement en cours afin de déterminer le niveau de cumul pour la dénomination.
        /// </summary>
        public override TypeDenomination ObtenirTypeDenominationTiersCourant()
        {
            // Si le dépôt est de type : entreprise facturante
            if (ServiceProviderHelper<IDepotService>.Instance.DepotEstDepotEntrepriseFacturante(_depotViewCourant.Code).Value)
            {
                // The invoicing-company warehouse check comes first, so a warehouse that is also a
                // carrier still gets the invoicing-company denomination.
                return TypeDenomination.TiersDepotEntFact;
            }
            else if (CurrentItems.CurrentItem.Tiers.GestionRolesTiers.EstTransporteur.Value)
            {
                // Reached only when the warehouse does not belong to an invoicing company. The
                // carrier role then sets the cumul level.
                return TypeDenomination.TiersTransporteurDepot;
            }
            else
            {
                return TypeDenomination.TiersDepot;
            }
        }

        /// <summary>
        /// This accessor and the ones below read the current item through _depotViewCourant, so
        /// they follow the selected warehouse.
        /// </summary>
        public override ListView<TelephoneView> ObtenirTelephoneViews()
        {
            return _depotViewCourant.Telephones;
        }

        public override ListView<EmailView> ObtenirEmailsViews()
        {
            return _depotViewCourant.Emails;
        }

        public override CoordonneesView ObtenirCoordonneesView()
        {
            return _depotViewCourant.Coordonnees;
        }

        public override string ObtenirSiteWeb()
        {
            return _depotViewCourant.Coordonnees.SiteWeb;
        }

        /// <summary>
        /// Points the shared comment machinery at the warehouse comment table, keyed by DepotId
        /// with its text in Contenu.
        /// </summary>
        public override CommentaireContexteUI InitialiserCommentaireContexte()
        {
            return new CommentaireContexteUI
            {
                NomChampCle = "DepotId",
                NomChampCommentaire = "Contenu",
                NomTable = TablesGC.GCGestCom.DepotCommentaire,
                SchemaBDD = SchemaBDDGC.GCGestCom
            };
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// Raccourci sur l'entité courante du navigateur.
        /// </summary>
        private DepotView _depotViewCourant
        {
            // Reads the current item on every access and caches nothing, so it always reflects the
            // present selection.
            get { return CurrentItems.CurrentItem.Tiers; }
        }

        /// <summary>
        /// Changing this value raises the Changed event that loads the comment for the current
        /// warehouse.
        /// </summary>
        public bool OngletCommentaireSelectionne
        {
            get { return GetValue(OngletCommentaireSelectionneProperty); }
            set { SetValue(OngletCommentaireSelectionneProperty, value); }
        }

        public bool OngletDepotSocieteSelectionne
        {
            get { return GetValue(OngletDepotSocieteSelectionneProperty); }
            set { SetValue(OngletDepotSocieteSelectionneProperty, value); }
        }

        /// <summary>
        /// Identifies the window whose state is stored.
        /// </summary>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get { return new EtatFenetre { FenetreId = CommonCst.Fenetre.DepotLoc }; }
        }

        #endregion

        /// <summary>
        /// Both are static, so the property definitions are shared by every module instance, while
        /// the values are stored per instance through GetValue and SetValue.
        /// </summary>
        public static readonly ViewValueProperty<SaisieDepotModule, bool> OngletCommentaireSelectionneProperty = new ViewValueProperty<SaisieDepotModule, bool>("OngletCommentaireSelectionne");
        public static readonly ViewValueProperty<SaisieDepotModule, bool> OngletDepotSocieteSelectionneProperty = new ViewValueProperty<SaisieDepotModule, bool>("OngletDepotSocieteSelectionne");
    }
}
