#region Bibliotheques

using Lanlavik.Common.MessageManagement;

#endregion

namespace Lanlavik.GC.GestionCom.Expeditions
{
    using Action = System.Action;
	using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;
    using System.Windows.Threading;
    using Lanlavik;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Controls.Data;
    using Lanlavik.Entities.Common;
    using Lanlavik.Client;
    using Lanlavik.Data;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.GestionCom.Client;
    using Lanlavik.GC.GestionCom.Entities;
    using Lanlavik.GC.GestionCom.UIEntities;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
    using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.Utils;
    using Lanlavik.GC.GestionCom.Documents;
    using Lanlavik.GC.GestionCom.Param.Expedition;

    /// <summary>
    /// Module de l'item Saisie d'une expedition
    /// </summary>
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
        #region METHODES
        private void DtExpeditionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ExpeditionUI, ExpeditionUIView, DateTime?> e)
        {
            // Carriage costs are recomputed only when the month or the year changes. A change of
            // day inside the same month leaves them as they are. A cleared date leaves them as they
            // are, and a date set while the old value is empty recomputes them.
            if (e.CurrentValue.HasValue && (!e.OldValue.HasValue || e.CurrentValue.Value.Month != e.OldValue.Value.Month || e.CurrentValue.Value.Year != e.OldValue.Value.Year))
            {
                this.BeginEdit();
                MettreAJourFraisPort(this.UpdatingEntity.CurrentItem.Documents, e.CurrentValue.Value);
            }
        }
        /// <summary>
        /// Renvoi la liste visuelle des documents
        /// </summary>
        private List<Guid> ListeVisuelleDocument(bool seulementDocSelectionne)
        {
            // The selected documents are keyed by view index and then read back in index order, so
            // the result follows the displayed order. With seulementDocSelectionne false, v is
            // dereferenced without a null check.
            Dictionary<int, Guid> indexationDocumentPrecedent = new Dictionary<int, Guid>();
            for (int i = 0; i < CurrentItem.Documents.Count; i++)
            {
                SelectionDocumentIdView v = CurrentItem.Documents.GetItemView(i);
                if (!seulementDocSelectionne || v != null && v.IsSelected)
                {
                    indexationDocumentPrecedent.Add(i, v.DocumentId);
                }
            }

            List<Guid> result = new List<Guid>();
            for (int i = 0; i < CurrentItem.Documents.Count; i++)
            {
                if (indexationDocumentPrecedent.TryGetValue(i, out Guid value))
                {
                    result.Add(value);
                }
            }

            return result;
        }

        /// <summary>
        /// Rénvoi la liste visuelle des colisage
        /// </summary>
        private List<Guid> ListeVisuelleColisage(bool seulementDocSelectionne)
        {
            ColisageUIView colisageView;
            // The HashSet drops duplicate ids, since one package can span several rows. The order
            // of the returned list comes from the HashSet's enumeration.
            HashSet<Guid> result = new HashSet<Guid>();
            for (int i = 0; i < CurrentItem.ColisageUI.Count; i++)
            {
                //Recupération du colisage
                colisageView = CurrentItem.ColisageUI.GetItemView(i);
                //Si c'est seulement un document sélectionné
                if (seulementDocSelectionne)
                {
                    //On vérifie que le document du colisage est un document sélectionné
                    if (!CurrentItem.Documents.Any(doc => GuidHelper.IsEqual(doc.DocumentId, colisageView.DocumentId) && doc.IsSelected))
                    {
                        continue;
                    }
                }
                result.Add(colisageView.ColisageId);
            }
            colisageView = null;
            return result.ToList();

        }

        /// <summary>
        /// Tri le colisage
        /// </summary>
        public void TrierColisage()
        {
            // Boucler sur les documents de l'expedition
            for (int i = 0; i < CurrentItem.Documents.Count; i++)
            {
                SelectionDocumentIdView docOrder = CurrentItem.Documents.GetItemView(i);
                // Boucler sur les colis du document en cours
                foreach (ColisageUIView colis in CurrentItem.ColisageUI.Where(o => o.DocumentId == docOrder.DocumentId))
                {
                    // PoidLigne is overwritten with the document's display index, so the first
                    // sort key groups packages by document in the on-screen document order. For
                    // example, packages of the third visible document get 2. SetValueWithoutEdit
                    // keeps this from marking the entity as edited.
                    colis.SetValueWithoutEdit<ColisageUIView, int?>(ColisageUIView.PoidLigneProperty, i);
                }

            }

            // Fin d'édition
            if (CurrentItem.ColisageUI.IsEditing)
            {
                // An open edit is committed first, because a collection view cannot change its
                // sort while an item is being edited.
                CurrentItem.ColisageUI.EndEdit();
            }

            try
            {
                // ColisageEnCourDeSelection stays true while the sort descriptions are rebuilt,
                // and the finally resets it even if sorting throws. This lets handlers that read
                // the flag ignore the transient changes caused by re-sorting.
                CurrentItem.ColisageEnCourDeSelection = true;

                // Tri
                using (CurrentItem.ColisageUI.DeferRefresh())
                {
                    CurrentItem.ColisageUI.SortDescriptions.Clear();

                    // Tri sur le numéro de l'item
                    CurrentItem.ColisageUI.SortDescriptions.Add(new SortDescription() { PropertyName = nameof(ColisageUIView.PoidLigne), Direction = ListSortDirection.Ascending });
                    // Tri sur le numéro de colis
                    CurrentItem.ColisageUI.SortDescriptions.Add(new SortDescription() { PropertyName = nameof(ColisageUIView.NrDebut), Direction = ListSortDirection.Ascending });

                    // Tri sur l'id du colisage
                    CurrentItem.ColisageUI.SortDescriptions.Add(new SortDescription() { PropertyName = nameof(ColisageUIView.ColisageId), Direction = ListSortDirection.Ascending });

                    // Tri boolean 
                    CurrentItem.ColisageUI.SortDescriptions.Add(new SortDescription() { PropertyName = nameof(ColisageUIView.EstPremiereLigneColisage), Direction = ListSortDirection.Descending });

                    // Tri sur l'ordre d'insertion
                    CurrentItem.ColisageUI.SortDescriptions.Add(new SortDescription() { PropertyName = nameof(ColisageUIView.NrOrdre), Direction = ListSortDirection.Ascending });
                }
            }
            finally
            {
                CurrentItem.ColisageEnCourDeSelection = false;
            }

            // Ligne en alternance de couleur
            MiseAJourCouleursLignesColisage(CurrentItem.ColisageUI);
        }

        /// <summary>
        /// Fixe les lignes de couleur du détail des colis en fonction des ligne de palettes
        /// </summary>
        public static void MiseAJourCouleursLignesColisage(ListView<ColisageUIView> listColisage)
        {
            Guid colisageId = Guid.Empty;
            bool alternance = false;
            var brushConverter = new BrushConverter();
            Brush brushColis1 = (Brush)brushConverter.ConvertFrom(ExpeditionCst.CouleurLigneDataGrid.CouleurAlternanceColis1);
            Brush brushColis2 = (Brush)brushConverter.ConvertFrom(ExpeditionCst.CouleurLigneDataGrid.CouleurAlternanceColis2);

            ColisageUIView itemView = null;
            // Rows are read through GetItemView(i), so colours follow the current sorted and
            // filtered order, not the underlying storage order.
            for (int i = 0; i < listColisage.Count; i++)
            {
                itemView = listColisage.GetItemView(i);
                if (itemView != null)
                {
                    // The colour toggles each time the package id changes between consecutive
                    // rows. All rows of one package share a colour and neighbouring packages
                    // alternate. This relies on the list being sorted so rows of the same package
                    // are adjacent.
                    if (!GuidHelper.IsEqual(itemView.ColisageId, colisageId))
                    {
                        alternance = !alternance;
                        colisageId = itemView.ColisageId;
                    }
                    if (alternance)
                    {
                        itemView.CouleurFondLigne = brushColis1;
                    }
                    else
                    {
                        itemView.CouleurFondLigne = brushColis2;
                    }
                }
            }
        }

        /// <summary>
        /// Tri les colis non palettisés
        /// </summary>
        private void TrierColisNonPal()
        {
            try
            {
                CurrentItem.ColisageEnCourDeSelection = true;
                //Si l'un des colis non palettisés est différent de la première ligne colisage on active le tri par défaut sur la liste
                bool estColisNonPalPanache = EstColisNonPalPanache();

                // The default sort is reapplied when no sort is set yet, when the first key is
                // still PoidLigne (so a user column sort is kept), or when mixed packages are
                // present. Mixed packages always force it, because grouping rows by package only
                // holds under this order.
                if (CurrentItem.ColisNonPalettises.SortDescriptions.Count == 0 || string.Equals(CurrentItem.ColisNonPalettises.SortDescriptions[0].PropertyName, nameof(ColisageUIView.PoidLigne), StringComparison.Ordinal) || estColisNonPalPanache)
                {

                    // Boucle sur les colis non palettisé pour alimenter le tri, afin que l'utilisateur puisse déplacer les colis par rapport aux ordres de documents
                    foreach (ColisageUIView colisAPalettiser in CurrentItem.ColisNonPalettises)
                    {
                        // Recupération du colis dans la list de tous les colis afin de lire le poids ligne qui contient le numéro de document
                        ColisageUIView colisage = CurrentItem.ColisageUI.FirstOrDefault(c => GuidHelper.IsEqual(c.ColisageId, colisAPalettiser.ColisageId));

                        if (colisage != null)
                        {
                            // PoidLigne is copied from the matching row of the full package list,
                            // where TrierColisage stored the document index. A package with no
                            // match keeps its previous value.
                            colisAPalettiser.SetValueWithoutEdit<ColisageUIView, int?>(ColisageUIView.PoidLigneProperty, colisage.PoidLigne);
                        }
                    }

                    // Fin d'édition
                    if (CurrentItem.ColisNonPalettises.IsEditing)
                    {
                        CurrentItem.ColisNonPalettises.EndEdit();
                    }

                    using (CurrentItem.ColisNonPalettises.DeferRefresh())
                    {
                        CurrentItem.ColisNonPalettises.SortDescriptions.Clear();

                        // Tri sur docId afin de regrouper par document
                        CurrentItem.ColisNonPalettises.SortDescriptions.Add(new SortDescription() { PropertyName = nameof(ColisageUIView.PoidLigne), Direction = ListSortDirection.Ascending });

                        // Tri sur le numéro de colis
                        CurrentItem.ColisNonPalettises.SortDescriptions.Add(new SortDescription() { PropertyName = nameof(ColisageUIView.NrDebut), Direction = ListSortDirection.Ascending });

                        // Tri sur l'id du colisage
                        CurrentItem.ColisNonPalettises.SortDescriptions.Add(new SortDescription() { PropertyName = nameof(ColisageUIView.ColisageId), Direction = ListSortDirection.Ascending });

                        // Tri boolean 
                        CurrentItem.ColisNonPalettises.SortDescriptions.Add(new SortDescription() { PropertyName = nameof(ColisageUIView.EstPremiereLigneColisage), Direction = ListSortDirection.Descending });
                    }
                }

                // Ligne en alternance de couleur
                MiseAJourCouleursLignesColisage(CurrentItem.ColisNonPalettises);
                // Manual sorting of unpalletised packages is offered only when every one of them
                // is a first package line.
                EstPossibleTrierColisNonPal = !estColisNonPalPanache;
            }
            finally
            {
                CurrentItem.ColisageEnCourDeSelection = false;
            }
        }

        /// <summary>
        /// Renvoi true si il y a des colis non palettisés panachés
        /// </summary>
        private bool EstColisNonPalPanache()
        {
            if (CurrentItem != null)
            {
                foreach (ColisageUIView item in CurrentItem.ColisNonPalettises)
                {
                    // A null EstPremiereLigneColisage counts as not-a-first-line, so it marks the
                    // list as mixed.
                    if (!item.EstPremiereLigneColisage.GetValueOrDefault(false))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Changement d'onglets
        private void OngletSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ExpeditionUI, ExpeditionUIView, ExpeditionCst.OngletExpeditionSelectionne> e)
        {
            // The tab change is queued at Loaded priority so the newly selected tab's content is
            // laid out before sorting, selection and document loading run. Calling it directly
            // would act on views that are not yet built.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                ChangementOnglet(e.CurrentValue);
            }), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Appelée lors d'un changement d'onglet sur l'écran de l'expedition
        /// </summary>
        public void ChangementOnglet(ExpeditionCst.OngletExpeditionSelectionne onglet)
        {
            // _estChangementOngletEnCours and the wait status are reset in finally, so a load
            // error cannot leave the screen flagged or busy.
            _estChangementOngletEnCours = true;
            

            Wait.EnableWaitStatus();
            try
            {
                //on charge les documents si on a besoin des document si :
                //on est dans l'onglet des colis
                //ou
                //il s'agit du premier changement d'onglet ou le tri d'une colonne a été effectué
                if (onglet == ExpeditionCst.OngletExpeditionSelectionne.PaletteCol)
                {
                    // On first opening, and after a sort was flagged as stale, packages are
                    // re-sorted and the selection restored. Both flags are cleared so the next
                    // visit skips this work.
                    if (EstPremiereOuvertureColisage)
                    {
                        TrierColisage();
                        SelectionnerColisages();
                        EstPremiereOuvertureColisage = false;
                        _doitRafraichirTriColisage = false;
                    }
                    else if (_doitRafraichirTriColisage)
                    {
                        TrierColisage();
                        SelectionnerColisages();
                        _doitRafraichirTriColisage = false;
                    }
                    //quand on ouvre la page colis on verifie que les nombre de colis est bon
                    CalculerNombreColis();

                    //Ajout de chargement des Lignes documents
                    HashSet<Guid> listDoc = new HashSet<Guid>();
                    foreach (SelectionDocumentIdView item in CurrentItem.Documents)
                    {
                        listDoc.Add(item.DocumentId);
                    }

                    // Document lines are loaded only when at least one document is attached. A
                    // failed load is raised through ThrowBusinessResult.
                    if (listDoc.Count > 0)
                    {
                        BusinessResult businessResult;
                        InstanceFor<DocumentUIService>().ChargerListeDocuments(listDoc.ToList<Guid>(), default(DocumentChargementEnum), DocumentDetailChargementEnum.PourPalettisation, out businessResult);
                        ThrowBusinessResult(businessResult); //teste le business result et affiche un message d’erreur dans le SQN si le chargement c’est mal passé
                    }
                }

                if (onglet == ExpeditionCst.OngletExpeditionSelectionne.Palletisation)
                {
                    // Unpalletised packages are re-sorted on every visit to the palletisation tab.
                    // Automatic palletisation below runs only on the first opening.
                    TrierColisNonPal();
                    if (EstPremiereOuverturePalet)
                    {
                        SelectionnerColisNonPal();
                        //On vérifie s'il y a des palettes non std et si on a des colis non palettisés.
                        if (!CurrentItem.PalettisationsUI.ToList().Exists(c => !c.EstPaletteStd.Value))
                        {
                            //Il faut vérifier qu'il y ait bien tous les petites palettes (PetitePalette est null) avant de palettiser
                            bool existePettisPaletts = CurrentItem.PalettisationsUI.ToList().Exists(c => !c.EstPaletteStd.Value);
                            // Automatic palletisation runs only when there are no non-standard
                            // pallets and some packages are still unpalletised.
                            // EstPremiereOuverturePalet is cleared only in that case, so a first
                            // opening with nothing to palletise repeats this block on the next
                            // visit. EstPaletteStd.Value throws when the value is null.
                            if (!existePettisPaletts && CurrentItem.ColisNonPalettises.Count > 0)
                            {
                                //on palettise automatiquement
                                PalettisationAutomatique();
                                EstPremiereOuverturePalet = false;
                            }

                            if (CurrentItem.PalettisationsUI.ToList().Exists(c => c.EstPaletteStd.Value) && CurrentItem.IconePaletteStdRightType == Rights.RightType.Unavailable)
                            {
                                // DEV 25586 : Les droits ne sont plus utilisés mais gérés par une donnée de l'interface sus la palette standard 
                                // La petite roulette de calcul est accessible que la palette soit modifiable ou pas
                                CurrentItem.IconePaletteStdRightType = Rights.RightType.Modify;
                            }
                        }

                        // The commands are refreshed because palletisation has just changed which
                        // of them may execute.
                        ModifierPaletteCommand.Refresh();
                        CreerPaletteCommand.Refresh();
                        PalettisationAutoCommand.Refresh();

                        CalculerNbColisNonPal();
                    }
                }

                if (onglet == ExpeditionCst.OngletExpeditionSelectionne.Expeditions)
                {
                    RaffraichirNbColisEtPalette();
                }
            }
            finally
            {
                _estChangementOngletEnCours = false;
                Wait.DisableWaitStatus();
            }           
        }

        /// <summary>
        /// Recalcule par document le nombre de colis, de palette et la tare
        /// </summary>
        private void RaffraichirNbColisEtPalette()
        {
            foreach (SelectionDocumentIdView doc in CurrentItem.Documents)
            {
                // The automatic-change flags surround each assignment, so the count setters can
                // tell recalculation from user input. The flag is reset right after each
                // assignment.
                doc.EstChangementAutomatiqueNbPalettes = true;
                doc.NbPaletteEdition = ExpeditionUIRules.RenvoyerNbPalettes(doc.DocumentId, CurrentItem.PalettisationsUI);
                doc.EstChangementAutomatiqueNbPalettes = false;

                doc.EstChangementAutomatiqueNbColis = true;
                doc.NbColisEdition = ExpeditionUIRules.RenvoyerNbColis(doc.DocumentId, CurrentItem.ColisageUI);
                doc.EstChangementAutomatiqueNbColis = false;

                doc.PoidsBrut = ExpeditionUIRules.RenvoyerPoidsBrutDocument(doc.DocumentId, CurrentItem.ColisageUI);
                doc.TarePalettes = ExpeditionUIRules.RenvoyerTarePalettes(doc.DocumentId, CurrentItem.PalettisationsUI);
            }
        }

        /// <summary>
        /// Gestion de remplissage de la first grid du DocumentTreeView lors d'un changmemt du boolean
        /// </summary>
        private void VoirDetailDocProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ExpeditionUI, ExpeditionUIView, bool> e)
        {
            // Grouping is applied once, the first time the detail is shown. Later toggles find
            // GroupDescriptions already filled.
            if (e.CurrentValue && CurrentItem.LignesBonTransportDetail.GroupDescriptions.Count == 0)
            {
                AppliquerRegroupementBonTransport();
            }
        }

        #endregion

        #region Gestion des événements
        /// <summary>
        /// Déclenché après la sauvegarde de l'écran expédition
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.ExecutedEventArgs" /> instance containing the event data.</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Post-save work runs only after a successful save. The success of this second Sauver
            // call then replaces e.Success.
            if (e.Success)
            {
                try
                {
                    this._doitRafraichirPourSSCC = false;
                    Wait.EnableWaitStatus();
                    this.Sauver(false, out BusinessResult result);

                    e.Success = result.IsSuccess;

                    this.ListeDocumentSupprime.Clear();

                    //Invalide les caches une fois la sauvegarde effectuée car on prendra de toutes façons le forcer le nextparam puis que modif dns le menu
                    InstanceFor<ParamExpedUIService>().InvaliderElement();
                    InstanceFor<ExpeditionLookupUIService>().InvaliderListe();

                    // Si le document parent est selectionné
                    // Et qu'on modifie les informations du document (nb de palette, de colis, de tare)
                    // Il faut mettre a jour le cache
                    // DEV 16009 :Liste vide sur le rapport des SSCC
                    InstanceFor<DocumentUIService>().InvaliderListeElements(this.ListeVisuelleDocument(false));

                    //on recharge le document parent si on forcer le chargement du client
                    DocumentChargementEnum chargementBase = ExpeditionCst.DocumentChargementDonneesEtendues;
                    DocumentDetailChargementEnum chargementDetail = ExpeditionCst.DocumentChargementDetailMettreAJourDocparentExpedition;

                    // The visible documents are reloaded with extended data after invalidation.
                    // The result of this load is not checked.
                    InstanceFor<DocumentUIService>().ChargerListeDocuments(this.ListeVisuelleDocument(false), chargementBase, chargementDetail, out result);

                }
                finally
                {
                    Wait.DisableWaitStatus();
                }
            }
        }
        #endregion

        private void ExpeditionUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<ExpeditionUI, ExpeditionUIView> e)
        {
            // With no shipment to load, the screen opens on the Expeditions tab.
            if (ExpeditionUIACharger == null)
            {
                e.EntityView.OngletSelectionne = ExpeditionCst.OngletExpeditionSelectionne.Expeditions;
            }

            NrExped = e.EntityView.Nr;

            // Initialisation de l'heure d'expédition au chargement initial de l'entité.
            e.EntityView.HrExped = e.EntityView.Entity.DtExpedition.TimeOfDay.ToString().Substring(0, 5);
            // Both first-opening flags are re-armed for each loaded entity, so the sort and
            // automatic palletisation run again for the new shipment.
            EstPremiereOuverturePalet = true;
            EstPremiereOuvertureColisage = true;
        }
        #region Commandes
        /// <summary>
        /// Commande qui permet d'envoyer le SuppPalette sur la modal avec les typeOp corespondants
        /// </summary>
        public ViewCommand SupprimerPaletteCommand { get { return GetValue(SupprimerPaletteCommandProperty); } }

        /// <summary>
        /// Execution de la commande qui permet d'envoyer le SuppPalette sur la modal avec les typeOp corespondants
        /// </summary>
        private static void SupprimerPaletteCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            // Deletion needs a current shipment, a current pallet and at least one selected
            // pallet. Otherwise a message asks the user to select one.
            if (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.PalettisationsUI.CurrentItem != null && e.EntityView.CurrentItem.PalettisationsUI.SelectedItems.Count > 0)
            {
                // ControlerModificationPalet is checked before the confirmation dialog, so a
                // forbidden change never asks the question.
                if (e.EntityView.ControlerModificationPalet() && DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.ConfirmerSuppression"), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // Suppression de plusieurs grandes palettes
                    List<Guid> palettisationsIdASuppr = new List<Guid>();

                    // Ids are gathered first, so CasserPalettisation does not modify SelectedItems
                    // while it is being enumerated.
                    foreach (PalettisationUIView palettisationView in e.EntityView.CurrentItem.PalettisationsUI.SelectedItems)
                    {
                        palettisationsIdASuppr.Add(palettisationView.Id);
                    }

                    e.EntityView.CasserPalettisation(palettisationsIdASuppr);

                    // Rafraichir l'affichage des colis non palettisés
                    e.EntityView.TrierColisNonPal();
                }
            }
            else
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Expeditions.OngletPalettisationControl.SelectionSuppObligatoire"), MessageBoxButton.OK);
        }

        /// <summary>
        /// Commande qui permet d'envoyer le 2eme type de modal des palettes std sur la modal avec les typeOp corespondants
        /// </summary>		
        [DependOn(nameof(CurrentItem) + "." + nameof(ExpeditionUIView.ColisNonPalettises) + "." + nameof(ListView<ColisageUIView>.IsEmpty))]
        public ViewCommand CreerPaletteCommand { get { return GetValue(CreerPaletteCommandProperty); } }

        /// <summary>
        /// Execution de la commande qui permet d'envoyer le 2eme type de modal des palettes std sur la modal avec les typeOp corespondants
        /// </summary>             
        private static void CreerPaletteCommand_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieExpeditionModule> e)
        {
            // Creation needs at least one unpalletised package. The DependOn attribute
            // re-evaluates this when IsEmpty changes.
            e.CanExecute = e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.ColisNonPalettises.Count > 0;
        }

        /// <summary>
        /// Commande qui permet d'envoyer le 3eme type de modal des palettes std sur la modal avec les typeOp corespondants
        /// </summary>
        [DependOn(nameof(CurrentItem) + "." + nameof(ExpeditionUIView.PalettisationsUI) + "." + nameof(ListView<PalettisationUIView>.IsEmpty))]
        public ViewCommand ModifierPaletteCommand { get { return GetValue(ModifierPaletteCommandProperty); } }

        /// <summary>
        /// Execution de la commande qui permet d'envoyer le 3eme type de modal des palettes std sur la modal avec les typeOp corespondants
        /// </summary>
        /// <param name="sender">The event sender.</param> 
        private static void SaisirPaletteCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<SaisieExpeditionModule> e)
        {
            // A parameter of any other type is ignored and nothing opens.
            if (e.Parameter is ExpeditionCst.ModeSaisiePaletEnum)
            {
                var paletteRentmode = (ExpeditionCst.ModeSaisiePaletEnum)e.Parameter;
                e.EntityView.OuvrirSaisiePalettisationEnModale(paletteRentmode, null, true);
                e.EntityView.TrierColisNonPal();
            }
        }

        /// <summary>
        /// Execution de la commande qui permet d'envoyer le 3eme type de modal des palettes std sur la modal avec les typeOp corespondants
        /// </summary>
        private static void ModifierPaletteCommand_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieExpeditionModule> e)
        {
            // Editing needs at least one pallet. The DependOn attribute re-evaluates this when the
            // pallet list's IsEmpty changes.
            e.CanExecute = e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.PalettisationsUI.Count > 0;
        }
        #endregion
    }
}
