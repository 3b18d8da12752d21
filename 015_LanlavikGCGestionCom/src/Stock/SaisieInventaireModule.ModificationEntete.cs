/*
 * Handles the header side of the inventory entry task in SaisieInventaireModule. It loads and
 * saves the window layout state under a company id, and it reacts to edits of header properties.
 * For each watched header property, a Changing handler asks the user to confirm when detail lines
 * exist, and the matching Changed handler then clears those lines. A company change also rebuilds
 * default depots except for Tournant inventories, sets EntrFiscId from the first depot, checks the
 * campaign end date for Permanent inventories, and swaps the layout state. Detail handlers guard
 * EstPriseEnCompte, and the flags _cocheEnteteEnCoursTraitement and _estEnRazLignesInventaire
 * suppress their prompts during bulk changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.UIEntities.Parametre;
using Lanlavik.GC.GestionCom.Client.Stock;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Contracts.Services;
using Lanlavik.GC.GestionCom.Rules.Stock;
using Lanlavik.GC.GestionCom.Services.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
using Lanlavik.GC.GestionCom.UIEntities.Stock;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common.Parametre;
using Lanlavik.GC.GestionCom.Rules.Parametre;
using Lanlavik.GC.Common.UIServices.Parametre;
using Lanlavik.GC.GestionCom.Client.DepotCourantUtilisateur;
using Lanlavik.GC.Common.UIServices;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de la tache de saisie d'inventaire
    /// </summary>
    public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, InventaireView, InventaireListe, InventaireNavigationModule>, IDisposable, IInventaireRulesDataProvider
    {
        #region Traitements génériques

        /// <summary>
        /// SetEtatFenetre
        /// </summary>
        private void Manager_LoadFormatState(object sender, FormatStateEventArgs e)
        {
            // The format state manager is captured from the first UIFormBase that raises this
            // event and kept afterwards. TraiterModifSocietePourEtatFenetre needs it to save and
            // refresh the state; until it is set, that method does nothing.
            if (_formatStateManager == null)
            {
                UIFormBase formBase = sender as UIFormBase;
                if (formBase != null)
                {
                    _formatStateManager = formBase.FormatStateManager;
                }
            }

            // Layout state is loaded only when a company is set. The company id is stored so that
            // Manager_SaveFormatState writes under the company the state was loaded for, not under
            // whatever company CurrentItem holds later.
            if (CurrentItem != null && !CurrentItem.SocieteId.IsNullOrEmpty())
            {
                _etatFenetreSocieteId = CurrentItem.SocieteId;
                BusinessResult result;
                e.MainFormatState = EtatFenetreSaisieMetierManager.Charger(this, CommonCst.Fenetre.Inventaire, CurrentItem.SocieteId, out result);
                // The loaded state is assigned to the event before the business result is raised,
                // so a failing load still passes through ThrowBusinessResult.
                ThrowBusinessResult(result);
            }
        }

        /// <summary>
        /// SaveEtatFenetre
        /// </summary>
        private void Manager_SaveFormatState(object sender, FormatStateEventArgs e)
        {
            BusinessResult result;
            // Uses the company recorded at the last load rather than CurrentItem.SocieteId. If no
            // load has happened yet, the field may still be null here.
            EtatFenetreSaisieMetierManager.Sauver(this, e.MainFormatState, CommonCst.Fenetre.Inventaire, _etatFenetreSocieteId, out result);
            ThrowBusinessResult(result);
        }

        /// <summary>
        /// Action à mener au changement de société
        /// </summary>
        protected void TraiterModifSocietePourEtatFenetre(Guid? societeId)
        {
            // All four conditions must hold: a state was loaded for some company, the new company
            // is set and differs, and a manager was captured. Example: the state was loaded for
            // company A and the user picks B. The field still holds A here because only
            // Manager_LoadFormatState updates it, so the save runs before the refresh.
            if (_etatFenetreSocieteId.HasValue && !societeId.IsNullOrEmpty() && !_etatFenetreSocieteId.IsEqual(societeId) && _formatStateManager != null)
            {
                _formatStateManager.SaveFormatState();
                _formatStateManager.RefreshFormatState();
            }
        }

        /// <summary>
        /// Annule la saisie de l'élément courant
        /// </summary>
        protected override void CancelEditInternal()
        {
            // After the base cancel, the header is expanded again. The flag is raised only while
            // EstCocheeEntetePriseEnCompte is reset, and EstPriseEnCompteProperty_Changing and
            // _Changed read it to skip their dialog and family handling during this reset.
            base.CancelEditInternal();
            IsEnteteExpanded = true;
            _cocheEnteteEnCoursTraitement = true;
            this.EstCocheeEntetePriseEnCompte = false;
            _cocheEnteteEnCoursTraitement = false;
        }

        /// <summary>
        /// Initialise le type de saisie d'inventaire
        /// </summary>
        /// <param name="typeInventaire">type d'inventaire choisi</param>
        internal void InitialiserTypeSaisieInventaire(StockCst.TypeInventaireEnum typeInventaire)
        {
            // All three type holders are set before Manager.Add(), so anything Add reads from them
            // already sees the chosen type.
            this.TypeInventaireProxy = typeInventaire;
            this.Manager.ListeNavigation.TypeInventaire = typeInventaire;
            this.TypeInventaireDefaut = typeInventaire;
            this.Manager.Add();
        }
        #endregion
        
        #region Traitements spécifiques SaisieInventaire

        /// <summary>
        /// Permet de confirmer s'il faut tout modifier
        /// </summary>
        private bool ConfirmerModificationDonneeEntete()
        {
            // The result is used as CancelValue, so true means "refuse the change". It is true
            // only when detail lines exist and the user answers No. With no lines, no dialog is
            // shown and the change goes through.
            bool result = false;
            if (CurrentItem.Details.Count > 0)
            {
                if (DialogBox.ShowMessage("GestionCom.Stock.SaisieInventaireForm.MsgConfirmSuppressionLignes", MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Permet de savoir si la société possède des dépôts ayant des entrepôts fiscal non demat DRM ou non
        /// </summary>
        /// <returns>true s'il y a au moins un entrepot fiscal non demat DRM</returns>
        private bool SocietePossedeEntrFiscSansDematDRM(Guid societeId, List<Guid> listDepotId)
        {
            // The DepotSociete list is fetched once, and each depot in listDepotId is mapped to
            // its EntrFiscId for societeId. Each EntrFisc is then fetched, followed by its
            // ParamEntrFisc. Every result passes through ThrowBusinessResult before IsSuccess is
            // checked.
            var listDepotSocieteResult = InstanceFor<DepotSocieteUIService>().DonnerListe();
            ThrowBusinessResult(listDepotSocieteResult);

            List<Guid> listEntrFiscId = new List<Guid>();
            if (listDepotSocieteResult.IsSuccess && listDepotSocieteResult.Value != null && listDepotSocieteResult.Value.Any())
            {
                foreach (var depotId in listDepotId)
                {
                    // Only the first row matching both the depot and the company is used. Depots
                    // with no row, or with an empty EntrFiscId, add nothing.
                    var depotSociete = listDepotSocieteResult.Value.FirstOrDefault(x => x.DepotId.IsEqual(depotId) && x.SocieteId.IsEqual(societeId));
                    if (depotSociete != null && !depotSociete.EntrFiscId.IsNullOrEmpty())
                    {
                        listEntrFiscId.Add((Guid)depotSociete.EntrFiscId);
                    }
                }

                if (listEntrFiscId.Count > 0)
                {
                    // Duplicates are not removed, so an EntrFisc shared by two depots is fetched
                    // once per depot.
                    foreach (var entrFiscId in listEntrFiscId)
                    {
                        var entrFiscResult = InstanceFor<EntrFiscUIService>().DonnerElement(entrFiscId);
                        ThrowBusinessResult(entrFiscResult);
                        if (entrFiscResult.IsSuccess && entrFiscResult.Value != null)
                        {
                            // An EntrFisc without ParamEntrFiscId is skipped, so it counts for
                            // neither this method nor SocietePossedeEntrFiscDematDRM.
                            if (entrFiscResult.Value.ParamEntrFiscId.HasValue)
                            {
                                var paramEntrFiscResult = InstanceFor<ParamEntrFiscUIService>().DonnerElement(entrFiscResult.Value.ParamEntrFiscId.Value);
                                ThrowBusinessResult(paramEntrFiscResult);
                                if (paramEntrFiscResult.IsSuccess && paramEntrFiscResult.Value != null)
                                {
                                    if (!paramEntrFiscResult.Value.EstDematDRM)
                                    {
                                        // Stops at the first non-DRM parameter found. An empty
                                        // listDepotId, or an empty DepotSociete list, gives false.
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            return false;
        }

        /// <summary>
        /// Permet de savoir si la société possède des dépôts ayant des entrepôts fiscal demat DRM ou non
        /// </summary>
        /// <returns>true s'il y a au moins un entrepot fiscal demat DRM</returns>
        private bool SocietePossedeEntrFiscDematDRM(Guid societeId, List<Guid> listDepotId)
        {
            // Mirrors SocietePossedeEntrFiscSansDematDRM step for step, with only the EstDematDRM
            // test inverted. A company whose depots mix both kinds makes both methods return true.
            var listDepotSocieteResult = InstanceFor<DepotSocieteUIService>().DonnerListe();
            ThrowBusinessResult(listDepotSocieteResult);
            List<Guid> listEntrFiscId = new List<Guid>();
            if (listDepotSocieteResult.IsSuccess && listDepotSocieteResult.Value != null && listDepotSocieteResult.Value.Any())
            {
                foreach (var depotId in listDepotId)
                {
                    var depotSociete = listDepotSocieteResult.Value.FirstOrDefault(x => x.DepotId.IsEqual(depotId) && x.SocieteId.IsEqual(societeId));
                    if (depotSociete != null && !depotSociete.EntrFiscId.IsNullOrEmpty())
                    {
                        listEntrFiscId.Add((Guid)depotSociete.EntrFiscId);
                    }
                }
                if (listEntrFiscId.Count > 0)
                {
                    foreach (var entrFiscId in listEntrFiscId)
                    {
                        var entrFiscResult = InstanceFor<EntrFiscUIService>().DonnerElement(entrFiscId);
                        ThrowBusinessResult(entrFiscResult);
                        if (entrFiscResult.IsSuccess && entrFiscResult.Value != null)
                        {
                            if (entrFiscResult.Value.ParamEntrFiscId.HasValue)
                            {
                                var paramEntrFiscResult = InstanceFor<ParamEntrFiscUIService>().DonnerElement(entrFiscResult.Value.ParamEntrFiscId.Value);
                                ThrowBusinessResult(paramEntrFiscResult);
                                if (paramEntrFiscResult.IsSuccess && paramEntrFiscResult.Value != null)
                                {
                                    if (paramEntrFiscResult.Value.EstDematDRM)
                                    {
                                        // Stops at the first parameter with EstDematDRM set.
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Permet de gérer la modification des données de l'entête e supprimer ses enfant s
        /// </summary>
        public void GererModificationDonneeEntete()
        {
            // Clear followed by EndEdit commits the removal of all detail lines. Each header
            // Changed handler calls this after its Changing handler has let the change pass; with
            // no lines, nothing is touched.
            if (CurrentItem.Details.Count > 0)
            {
                CurrentItem.Details.Clear();
                CurrentItem.Details.EndEdit();
            }
        }

        /// <summary>
        /// EntityView : changing : collection de valeurs associées
        /// </summary>
        private void SocieteIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Inventaire, InventaireView, Guid> e)
        {
            // An empty company adds a blocking violation on SocieteId and skips the confirmation
            // dialog. CancelValue is not set in this branch.
            if (e.ProposedValue.IsNullOrEmpty())
            {
                e.BusinessResult.EntitiesRef[CurrentItem.UpdatingEntity].PropertiesRef[nameof(InventaireView.SocieteId)].Violations.Add(BusinessErrorKindsCommon.Societe.SocieteObligatoire, BusinessViolationLevel.Blocking, BusinessErrorResCommon.Societe.SocieteObligatoire);
            }
            else
            {
                // A non-empty company goes through the same confirmation as the other header
                // fields.
                e.CancelValue = ConfirmerModificationDonneeEntete();
            }
        }

        /// <summary>
        /// EntityView : changing : collection de valeurs associées
        /// </summary>
        private void DtProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Inventaire, InventaireView, DateTime?> e)
        {
            // The date, TypeArtInventaireId, DetentionDroitId and EstValorisationPmpa handlers all
            // follow one pattern: the change is cancelled only if lines exist and the user
            // refuses.
            e.CancelValue = ConfirmerModificationDonneeEntete();
        }

        /// <summary>
        /// EntityView : changing : collection de valeurs associées
        /// </summary>
        private void TypeArtInventaireIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Inventaire, InventaireView, StockCst.StockTypeArticleEnum> e)
        {
            e.CancelValue = ConfirmerModificationDonneeEntete();
        }

        /// <summary>
        /// EntityView : changing : collection de valeurs associées
        /// </summary>
        private void DetentionDroitIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Inventaire, InventaireView, string> e)
        {
            e.CancelValue = ConfirmerModificationDonneeEntete();
        }

        /// <summary>
        /// EntityView : changing : collection de valeurs associées
        /// </summary>
        private void EstValorisationPmpaProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Inventaire, InventaireView, bool?> e)
        {
            e.CancelValue = ConfirmerModificationDonneeEntete();
        }

        /// <summary>
        /// EntityView : changed : collection de valeurs associées
        /// </summary>
        private void SocieteIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Inventaire, InventaireView, Guid> e)
        {
            // Lines are cleared first, since they were built for the previous company.
            GererModificationDonneeEntete();

            // On supprime les messages suite à l'erreur utilisateur
            if (e.EntityView.EstSelectionDepotsEnErreur)
            {
                // Business messages are cleared only when the depot selection is flagged in error,
                // so that errors from that selection do not outlive the company change.
                e.EntityView.ClearBusinessResult();
            }

            // For every type except Tournant, the depot list is replaced by the company's
            // defaults. Tournant inventories keep their current depots.
            if (CurrentItem.TypeInventaireId != StockCst.TypeInventaireEnum.Tournant)
            {
                // on force le dépôt sur tous les dépôts visibles de la société choisie (les dépôts visibles ne peuvent pas changer en function de la société)
                BusinessResult response;
                var listDepotSociete = InstanceFor<DepotSocieteUIService>().DonnerListeVisible(out response);
                ThrowBusinessResult(response);

                // The depots are cleared before the lookup below. If that lookup fails, the
                // handler returns with an empty depot list and skips both the Permanent check and
                // the layout swap.
                CurrentItem.DepotsId.Clear();

                DepotSociete depotSociete;
                BusinessResult resultBR;
                depotSociete = InstanceFor<DepotSocieteUIService>().DonnerElementParEntityKey(CurrentItem.SocieteId, CurrentItem.SocieteId, out resultBR);
                if (!e.EntityView.CheckBusinessResult(resultBR))
                {
                    return;
                }
                // InventaireRules picks the defaults from the company, the visible DepotSociete
                // rows, the inventory type, and the EntrFiscId of the DepotSociete fetched above.
                foreach (var depotId in InventaireRules.DonnerDepotsParDefautSociete(CurrentItem.SocieteId, listDepotSociete, CurrentItem.TypeInventaireId, depotSociete.EntrFiscId))
                {
                    // Si les dépôts ont changé, il faut rechercher l'entrepot fiscal
                    CurrentItem.DepotsId.Add(depotId);
                    // Only the first default depot drives EntrFiscId. First requires that depot to
                    // appear in the visible list.
                    if (CurrentItem.DepotsId.Count() == 1)
                    {
                        RecupererEntrFisc(listDepotSociete.First(x => x.DepotId.IsEqual(depotId)));
                    }
                }
            }
            // For Permanent inventories, the campaign end date is checked against the new depots.
            // A fresh BusinessResult collects the violations, and it is raised only when it has
            // some.
            if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.Permanent)
            {
                BusinessResult businessResult = new BusinessResult();
                CurrentItem.ControlerEtActualiserDtInventaireFinCpg(CurrentItem.DepotsId, businessResult);
                if (businessResult.HasViolations())
                {
                    ThrowBusinessResult(businessResult);
                }
            }

            // Runs last, once the depots and EntrFiscId reflect the new company.
            TraiterModifSocietePourEtatFenetre(e.CurrentValue);
        }

        /// <summary>
        /// Recupere L'Entrfisc
        /// </summary>
        /// <param name="depotSociete"></param>
        private void RecupererEntrFisc(DepotSociete depotSociete)
        {
            // An empty EntrFiscId on the depot leaves the current value in place rather than
            // clearing it. The value is also written only when it actually differs.
            if (!depotSociete.EntrFiscId.IsNullOrEmpty() && !depotSociete.EntrFiscId.IsEqual(CurrentItem.EntrFiscId))
            {
                CurrentItem.EntrFiscId = depotSociete.EntrFiscId;
            }
        }


        /// <summary>
        /// EntityView : changed : collection de valeurs associées
        /// </summary>
        private void DtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Inventaire, InventaireView, DateTime?> e)
        {
            // Reached once DtProperty_Changing did not cancel, so the lines are dropped.
            GererModificationDonneeEntete();
        }

        /// <summary>
        /// EntityView : changed : collection de valeurs associées
        /// </summary>
        private void TypeArtInventaireIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Inventaire, InventaireView, StockCst.StockTypeArticleEnum> e)
        {
            GererModificationDonneeEntete();
        }

        /// <summary>
        /// EntityView : changed : collection de valeurs associées
        /// </summary>
        private void DetentionDroitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Inventaire, InventaireView, string> e)
        {
            GererModificationDonneeEntete();
        }

        /// <summary>
        /// EntityView : changed : collection de valeurs associées
        /// </summary>
        private void EstValorisationPmpaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Inventaire, InventaireView, bool?> e)
        {
            GererModificationDonneeEntete();
        }

        #region Inventaire Détail

        /// <summary>
        /// EntityView : changing : collection de valeurs associées
        /// </summary>
        private void EstPriseEnCompteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<InventaireDetail, InventaireDetailView, bool?> e)
        {
            // Unchecking asks for confirmation only when the line has a nonzero Ecart and no
            // header or reset operation is running. Answering No cancels the change and returns.
            if (e.ProposedValue == false && e.EntityView.Ecart != 0 && !_cocheEnteteEnCoursTraitement && !_estEnRazLignesInventaire)
            {
                if (DialogBox.ShowMessage("GestionCom.Stock.SaisieInventaireForm.MsgConfirmDecochePriseEnCompte", MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    e.CancelValue = true;
                    return;
                }
            }
            else if (e.ProposedValue == true)
            {
                // si la ligne est incomplète, on ouvre la saisie de la ligne en modification
                var result = e.EntityView.EstLigneIncomplete();
                // Checking a line that EstLigneIncomplete reports as incomplete opens it for
                // editing, and the outcome of OuvrirSaisieLigneEnModification decides the cancel.
                // A failing check result leaves the change accepted.
                if (CheckBusinessResult(result) && result.Value)
                {
                    e.CancelValue = OuvrirSaisieLigneEnModification(e.EntityView);
                }
            }

        }

        /// <summary>
        /// EntityView : changed : collection de valeurs associées
        /// </summary>
        private void EstPriseEnCompteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<InventaireDetail, InventaireDetailView, bool?> e)
        {
            // An unchecked line with a gap gets its inventory quantity, PMPA value and degree
            // reset from the theoretical ones. Example: QtTheorique 10 with QtInventaire 8 puts
            // QtInventaire back to 10.
            if (e.CurrentValue == false && e.EntityView.Ecart != 0)
            {
                e.EntityView.QtInventaire = e.EntityView.QtTheorique;
                e.EntityView.PmpaInventaire = e.EntityView.PmpaTheorique;
                e.EntityView.DegreInventaire = e.EntityView.DegreTheorique;
                e.EntityView.EstPriseEnCompte = false;
            }
            // Only ChangementCAI and ChangementEmballage inventories pass the new value on to
            // ModifierPriseEnCompteSurFamille for this line.
            if (CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.ChangementCAI || CurrentItem.TypeInventaireId == StockCst.TypeInventaireEnum.ChangementEmballage)
            {
                // Skipped during header-driven or reset changes, so bulk updates do not trigger
                // family handling line by line.
                if (!_cocheEnteteEnCoursTraitement && !_estEnRazLignesInventaire)
                {
                    if (ModifierPriseEnCompteSurFamille(e.CurrentValue.Value, false, e.EntityView))
                    {
                        // Runs only when ModifierPriseEnCompteSurFamille returns true, and it
                        // works on the line's FamPdtId.
                        AnnulerPriseEnCompteSurFamilleIncompletes(e.EntityView.FamPdtId);
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
