using System;
using System.Collections.Generic;
using System.Text;
using Lanlavik;
using Lanlavik.Client;
using Lanlavik.Data;
using Lanlavik.Data.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Balance.Exports;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Client;
using Lanlavik.ServiceModel.ServiceContracts;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Globalization;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.Windows.InputBox;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.Windows.Controls;
using System.Windows;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteur;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Module de la fenêtre de l'historique de synchronisation des connecteurs
    /// </summary>
    public class SaisieHistoriqueSynchroConnecteurModule : UIItemModule<HistoriqueSynchroConnecteurUI, SaisieHistoriqueSynchroConnecteur.HistoriqueSynchroConnecteurUIView>
    {
        /// <summary>
        /// Obtient ou définit l'interface de la vue
        /// </summary>
        public IHistoriqueSynchroConnecteur IHistoriqueSynchroConnecteur { get; set; }

        /// <summary>
        /// Obtient le titre de la fenêtre de la fiche de connecteur
        /// </summary>
        [DependOn("CurrentItem.CodeConnecteur")]
        public string TitreFenetre
        {
            get
            {
                string titre = string.Empty;
                // The title stays empty until a connector code is known, avoiding a formatted
                // title with a blank code.
                if (CurrentItem != null && !CurrentItem.CodeConnecteur.IsNullOrEmpty())
                {
                    titre = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.FormTitle", CurrentItem.CodeConnecteur);
                }
                return titre;
            }
        }



        /// <summary>
        /// Obtient ou affecte la valeurs du filtre ayant été modifié
        /// </summary>
        public bool ModificationFiltre
        {
            get { return GetValue(ModificationFiltreProperty); }
            set { SetValue(ModificationFiltreProperty, value); }
        }

        /// <summary>
        /// Obtient le mode d'affichage de l'information de modification du filtre
        /// </summary>
        [DependOn("CurrentItem.Filtres.IsEditing")]
        [DependOn("ModificationFiltre")]
        public DataInformationBlockDisplayMode InformationFiltre
        {
            get
            {
                // The warning appears while the filter is being edited or after it was cleared
                // without being reapplied. It is hidden once AppliquerFiltreCommand resets
                // ModificationFiltre.
                if (CurrentItem != null && CurrentItem.Filtres != null)
                {
                    if (CurrentItem.Filtres.IsEditing || this.ModificationFiltre)
                    {
                        return DataInformationBlockDisplayMode.Warning;
                    }
                }
                return DataInformationBlockDisplayMode.None;
            }
        }

        /// <summary>
        /// Obtient ou définit si l'ongletde réception des connecteurs à été déjà recupéré
        /// </summary>
        private bool EstReceptionDejaCharge { get; set; }

        /// <summary>
        /// Obtient ou définit si l'onglet d'envoi des connecteurs à été déjà recupéré
        /// </summary>
        private bool EstEnvoiDejaCharge { get; set; }

        /// <summary>
        /// Obtient ou définit si l'ongletde erreur des connecteurs à été déjà recupéré
        /// </summary>
        private bool EstErreurDejaCharge { get; set; }

        /// <summary>
        /// Obtient ou définit si l'utilisateur vient de demander la recherche de donnée
        /// </summary>
        private bool EstDemandeParUtilisateur { get; set; }

        //propriétés concernant les onglets

        /// <summary>
        /// Obtient ou affecte la valeurs de la propriété indiquant si l'onglet Réception est sélectionné
        /// </summary>
        public bool OngletReceptionSelectionne
        {
            get { return GetValue(OngletReceptionSelectionneProperty); }
            set { SetValue(OngletReceptionSelectionneProperty, value); }
        }

        /// <summary>
        /// Obtient ou affecte la valeurs de la propriété indiquant si l'onglet Envoi est sélectionné
        /// </summary>
        public bool OngletEnvoiSelectionne
        {
            get { return GetValue(OngletEnvoiSelectionneProperty); }
            set { SetValue(OngletEnvoiSelectionneProperty, value); }
        }

        /// <summary>
        /// Obtient ou affecte la valeurs de la propriété indiquant si l'onglet Erreur est sélectionné
        /// </summary>
        public bool OngletErreurSelectionne
        {
            get { return GetValue(OngletErreurSelectionneProperty); }
            set { SetValue(OngletErreurSelectionneProperty, value); }
        }

        /// <summary>
        /// Obtient la visibilité de la case à cocher Erreur traitées
        /// </summary>
        [DependOn("OngletErreurSelectionne")]
        [DependOn("OngletEnvoiSelectionne")]
        [DependOn("OngletReceptionSelectionne")]
        public Visibility VisibiliteCaseACocherErreurTraitee
        {
            get
            {
                Visibility visibiliteCaseACocherErreurTraitee = Visibility.Collapsed;
                // The checkbox for handled errors is shown only on the error tab; every other
                // combination leaves it collapsed.
                if (OngletErreurSelectionne)
                {
                    visibiliteCaseACocherErreurTraitee = Visibility.Visible;
                }
                else if (OngletEnvoiSelectionne || OngletReceptionSelectionne)
                {
                    visibiliteCaseACocherErreurTraitee = Visibility.Collapsed;
                }

                return visibiliteCaseACocherErreurTraitee;
            }
        }

        /// <summary>
        /// Obtient ou définit si une erreur non traitée existe
        /// </summary>
        public bool ErreurNonTraiteeExiste { get; set; }

        /// <summary>
        /// Obtient la visibilité de l'indicateur d'erreur non traitée
        /// </summary>
        [DependOn("ErreurNonTraiteeExiste")]
        [DependOn("CurrentItem.ListeHistoriqueErreurConnecteur[AnyItems].TypeErreurSynchroConnecteur")]
        public Visibility VisibiliteErreurNonTraitee
        {
            get
            {
                Visibility visibiliteErreurNonTraitee = Visibility.Collapsed;

                // Any single row still Active is enough to show the indicator; handled rows are
                // ignored.
                if (CurrentItem != null && CurrentItem.ListeHistoriqueErreurConnecteur.Count != 0)
                {
                    for (int i = 0; i < CurrentItem.ListeHistoriqueErreurConnecteur.Count; i++)
                    {
                        if ((CurrentItem.ListeHistoriqueErreurConnecteur[i].TypeErreurSynchroConnecteur == TypeErreurSynchroConnecteurEnum.Active))
                        {
                            visibiliteErreurNonTraitee = Visibility.Visible;
                            break;
                        }
                    }
                }
                // Dans le cas ou on à aucune ligne en réponse à une demande utilisateur, on teste si une erreur non traiten externe existe dans les autres historiques
                else if (ErreurNonTraiteeExiste)
                {
                    visibiliteErreurNonTraitee = Visibility.Visible;
                }

                return visibiliteErreurNonTraitee;
            }
        }


        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SaisieHistoriqueSynchroConnecteurModule()
            : base(UIModuleBaseOptions.ReadOnly)
        {
            // These handlers are attached to static view properties, so the subscription is made
            // for each module instance that is created. Each handler fires when its list first
            // becomes visible, which gives lazy, per-tab loading.
            SaisieHistoriqueSynchroConnecteur.HistoriqueSynchroConnecteurUIView.ListeHistoriqueEnvoiConnecteurProperty.LoadingValueOnVisible += ListeHistoriqueEnvoiConnecteurProperty_LoadingValueOnVisible;
            SaisieHistoriqueSynchroConnecteur.HistoriqueSynchroConnecteurUIView.ListeHistoriqueReceptionConnecteurProperty.LoadingValueOnVisible += ListeHistoriqueReceptionConnecteurProperty_LoadingValueOnVisible;
            SaisieHistoriqueSynchroConnecteur.HistoriqueSynchroConnecteurUIView.ListeHistoriqueErreurConnecteurProperty.LoadingValueOnVisible += ListeHistoriqueErreurConnecteurProperty_LoadingValueOnVisible;
        }

        /// <summary>
        /// Méthode permettant d'initialiser l'historique de synchronisation du connecteur
        /// </summary>
        public void InitialiserHistoriqueSynchroConnecteur(InfoFenetreHistoriqueSynchroConnecteur infoFenetreHistoriqueSynchroConnecteur)
        {
            // A fresh entity is created on every call, so the lists, filters and connector
            // identity of any previously shown connector are discarded before the new one is set
            // up.
            CurrentEntity = new HistoriqueSynchroConnecteurUI();
            this.EstReceptionDejaCharge = false;
            this.EstEnvoiDejaCharge = false;
            this.EstErreurDejaCharge = false;
            if (!infoFenetreHistoriqueSynchroConnecteur.ConnecteurId.IsNullOrEmpty())
            {
                this.CurrentEntity.ConnecteurId = infoFenetreHistoriqueSynchroConnecteur.ConnecteurId;
            }
            if (!infoFenetreHistoriqueSynchroConnecteur.CodeConnecteur.IsNullOrEmpty())
            {
                this.CurrentEntity.CodeConnecteur = infoFenetreHistoriqueSynchroConnecteur.CodeConnecteur;
            }

            //On teste si une erreur non traitée existe
            DefinirSiErreurNonTraiteeExiste();
            DefinirOuvertureOnglet();

            //On renseigne le filtre pour la recherche de l'historique
            FiltreHistoriqueSynchroConnecteur filtreHistoriqueSynchroConnecteur = new FiltreHistoriqueSynchroConnecteur();
            if (!this.CurrentItem.ConnecteurId.IsNullOrEmpty())
            {
                ConnecteurRules.InitialiserFiltre(filtreHistoriqueSynchroConnecteur, this.CurrentItem.ConnecteurId);
            }
            CurrentEntity.Filtres = filtreHistoriqueSynchroConnecteur;
        }

        /// <summary>
        /// Méthode privé permettant de définir quel onglet sera ouvert à l'ouverture de la fenêtre
        /// </summary>
        private void DefinirOuvertureOnglet()
        {
            // Exactly one of the three tab flags ends up true. The error tab wins whenever an
            // unhandled error exists; otherwise the reception tab opens.
            if (ErreurNonTraiteeExiste)
            {
                OngletErreurSelectionne = true;
                OngletReceptionSelectionne = false;
                OngletEnvoiSelectionne = false;
            }
            else
            {
                OngletErreurSelectionne = false;
                OngletReceptionSelectionne = true;
                OngletEnvoiSelectionne = false;

            }
        }

        /// <summary>
        /// Méthode privée permettant de définir si il existe des erreurs non traitée
        /// </summary>
        private void DefinirSiErreurNonTraiteeExiste()
        {
            //On va chercher l'historique de l'erreur lié au connecteur 
            BusinessResult<bool> existeErreurNonTraitee = ServiceProviderHelper<IConnecteurService>.Instance.ExisterErreurNonTraiteeHistoriqueErreurSynchroConnecteur(CurrentItem.ConnecteurId);
            // The flag is only ever raised here, never lowered. A failed call or a false answer
            // leaves ErreurNonTraiteeExiste at whatever value it already had.
            if (CheckBusinessResult(existeErreurNonTraitee))
            {
                if (existeErreurNonTraitee.Value)
                {
                    ErreurNonTraiteeExiste = true;
                }
            }
        }


        /// <summary>
        /// Méthode permettant d'executer actions qui doivent être faites avant que la collection soit lancé à la première utilisation (c electionné manuellement, onglet ouvert ou chagement de connecteur sélectionné)
        /// </summary>
        private void ListeHistoriqueErreurConnecteurProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<SaisieHistoriqueSynchroConnecteur.HistoriqueSynchroConnecteurUIView> e)
        {
            // The already-loaded flag is set only after a successful, non-null load. A failed or
            // empty-result call therefore leaves it false, and the load is retried the next time
            // the tab becomes visible.
            if (!this.EstErreurDejaCharge)
            {
                // The filter passed is the committed UpdatingEntity, not the values still being
                // edited in the filter block.
                AppliquerFiltre(this.CurrentItem.Filtres.UpdatingEntity);
            }
        }

        /// <summary>
        /// Méthode permettant d'executer actions qui doivent être faites avant que la collection soit lancé à la première utilisation (c electionné manuellement, onglet ouvert ou chagement de connecteur sélectionné)
        /// </summary>
        private void ListeHistoriqueReceptionConnecteurProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<SaisieHistoriqueSynchroConnecteur.HistoriqueSynchroConnecteurUIView> e)
        {
            if (!this.EstReceptionDejaCharge)
            {
                AppliquerFiltre(this.CurrentItem.Filtres.UpdatingEntity);
            }
        }

        /// <summary>
        /// Méthode permettant d'executer actions qui doivent être faites avant que la collection soit lancé à la première utilisation (c electionné manuellement, onglet ouvert ou chagement de connecteur sélectionné)
        /// </summary>
        private void ListeHistoriqueEnvoiConnecteurProperty_LoadingValueOnVisible(object sender, LoadingOnVisibleEventArgs<SaisieHistoriqueSynchroConnecteur.HistoriqueSynchroConnecteurUIView> e)
        {
            if (!this.EstEnvoiDejaCharge)
            {
                AppliquerFiltre(this.CurrentItem.Filtres.UpdatingEntity);
            }
        }

        /// <summary>
        /// Méthode permettant d'appliquer le filtre sur les donnés de l'historique
        /// </summary>
        private void AppliquerFiltre(FiltreHistoriqueSynchroConnecteur filtre)
        {
            // Each list is reloaded when its tab is selected. Once EstDemandeParUtilisateur is
            // true, all three lists are reloaded on every call, whichever tab is showing.
            if (this.OngletReceptionSelectionne || this.EstDemandeParUtilisateur)
            {
                ChargerHistoriqueReception(filtre);
            }
            if (this.OngletEnvoiSelectionne || this.EstDemandeParUtilisateur)
            {
                ChargerHistoriqueEnvoi(filtre);
            }
            if (this.OngletErreurSelectionne || this.EstDemandeParUtilisateur)
            {
                ChargerHistoriqueErreur(filtre);
            }
        }

        /// <summary>
        /// Méthode privée permettant de charger l'historique des erreurs d'un connecteur
        /// </summary>
        private void ChargerHistoriqueErreur(FiltreHistoriqueSynchroConnecteur filtre)
        {
            // The list is cleared before the service call, so if the call fails or returns null
            // the grid stays empty and EstErreurDejaCharge stays false.
            this.CurrentEntity.ListeHistoriqueErreurConnecteur.Clear();
            BusinessResult<List<HistoriqueErreurConnecteur>> listeHistoriqueErreurConnecteur = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeHistoriqueErreurConnecteur(filtre);

            if (CheckBusinessResult(listeHistoriqueErreurConnecteur))
            {
                if (listeHistoriqueErreurConnecteur.Value != null)
                {
                    this.CurrentEntity.ListeHistoriqueErreurConnecteur.AddRange(listeHistoriqueErreurConnecteur.Value);
                    // Setting the flag here stops the visibility handler from reloading this tab.
                    // MoveCurrentToFirst selects the first row, which is what
                    // TraiterErreurCommand's CanExecute inspects.
                    this.EstErreurDejaCharge = true;
                    this.CurrentItem.ListeHistoriqueErreurConnecteur.Refresh();
                    this.CurrentItem.ListeHistoriqueErreurConnecteur.EndEdit();
                    this.CurrentItem.ListeHistoriqueErreurConnecteur.MoveCurrentToFirst();
                }
            }
        }

        /// <summary>
        /// Méthode privée permettant de charger l'historique des envois d'un connecteur
        /// </summary>
        private void ChargerHistoriqueEnvoi(FiltreHistoriqueSynchroConnecteur filtre)
        {
            // The list is cleared first; on a failed or null result the grid stays empty and the
            // tab is reloaded on its next display.
            this.CurrentEntity.ListeHistoriqueEnvoiConnecteur.Clear();
            BusinessResult<List<HistoriqueEnvoiConnecteur>> listeHistoriqueEnvoiConnecteur = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeHistoriqueEnvoiConnecteur(filtre);

            if (CheckBusinessResult(listeHistoriqueEnvoiConnecteur))
            {
                if (listeHistoriqueEnvoiConnecteur.Value != null)
                {
                    this.EstEnvoiDejaCharge = true;
                    this.CurrentEntity.ListeHistoriqueEnvoiConnecteur.AddRange(listeHistoriqueEnvoiConnecteur.Value);
                    this.CurrentItem.ListeHistoriqueEnvoiConnecteur.Refresh();
                    this.CurrentItem.ListeHistoriqueEnvoiConnecteur.MoveCurrentToFirst();
                }
            }
        }

        /// <summary>
        /// Méthode privée permettant d'charger l'historique des receptions d'un connecteur
        /// </summary>
        private void ChargerHistoriqueReception(FiltreHistoriqueSynchroConnecteur filtre)
        {
            this.CurrentEntity.ListeHistoriqueReceptionConnecteur.Clear();
            // The module flag is passed to the service and also decides below whether amounts are
            // refreshed from the documents.
            BusinessResult<List<HistoriqueReceptionConnecteur>> listeHistoriqueReceptionConnecteur = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeHistoriqueReceptionConnecteur(filtre, InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurImportExport);

            if (CheckBusinessResult(listeHistoriqueReceptionConnecteur))
            {
                if (listeHistoriqueReceptionConnecteur.Value != null)
                {
                    // The flag is set before the amount refresh loop, so the tab counts as loaded
                    // even if some document lookups fail.
                    this.EstReceptionDejaCharge = true;

                    // Dans le cas ou le module connecteur est installé, on met à jour directement le montant en cas de changement
                    if (InfosDossierUIContext.DefaultContext.PossedeModuleConnecteurImportExport)
                    {
                        foreach (HistoriqueReceptionConnecteur ligneHisto in listeHistoriqueReceptionConnecteur.Value)
                        {
                            if (ligneHisto.DocumentId.HasValue)
                            {
                                BusinessResult result;
                                Document document = DocumentInteropServiceProxy.Instance.ChargerDocument(ligneHisto.DocumentId.Value, out result);
                                if (CheckBusinessResult(result) && document !=  null)
                                {
                                    // The document's current incl.-tax amount overwrites the
                                    // stored one, so the grid shows the document's present total
                                    // rather than the amount at reception. For example, a stored
                                    // 120 becomes 150 if the document now totals 150.
                                    ligneHisto.MontantTTC = (double)document.MontantTTC;
                                }
                            }
                        }
                    }

                    // Lines are added only after the amounts are updated, so the grid never shows
                    // the pre-refresh values.
                    this.CurrentEntity.ListeHistoriqueReceptionConnecteur.AddRange(listeHistoriqueReceptionConnecteur.Value);
                    this.CurrentItem.ListeHistoriqueReceptionConnecteur.Refresh();
                    this.EndEdit();
                    this.CurrentItem.ListeHistoriqueReceptionConnecteur.MoveCurrentToFirst();
                }
            }
        }



        /// <summary>
        /// Obtient la commande d'action de l'impression de la grille
        /// </summary>
        public ViewCommand ImprimerCommand
        {
            get { return GetValue(ImprimerCommandProperty); }
        }

        /// <summary>
        /// Méthode permettant d'exécuter la commande d'impression de la grille
        /// </summary>
        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            // The grid actions go through the view interface; they do nothing until the view has
            // set IHistoriqueSynchroConnecteur.
            if (e.EntityView.IHistoriqueSynchroConnecteur != null)
            {
                e.EntityView.IHistoriqueSynchroConnecteur.ImprimerGrilleListeRelation();
            }
        }

        /// <summary>
        /// Obtient la commande d'action permettant de copier le contenu de la grille dans le presse papier
        /// </summary>
        public ViewCommand ExporterPressePapierCommand
        {
            get { return GetValue(ExporterPressePapierCommandProperty); }
        }

        /// <summary>
        /// Méthode permettant d'exécuter la commande copier le contenu de la grille dans le presse papier
        /// </summary>
        private static void ExporterPressePapierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            if (e.EntityView.IHistoriqueSynchroConnecteur != null)
            {
                e.EntityView.IHistoriqueSynchroConnecteur.CopierSelectionGrilleListeRelationDansPressePapiers();
            }
        }

        /// <summary>
        /// Obtient la commande d'action de l'exportation de la grille dans Exel
        /// </summary>
        public ViewCommand ExporterExelCommand
        {
            get { return GetValue(ExporterExelCommandProperty); }
        }

        /// <summary>
        /// Méthode permettant d'autoriser l'exécution de la commande
        /// </summary>
        private static void ExporterExelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            // The view decides whether export is possible. Without a view interface attached, the
            // command stays disabled.
            e.CanExecute = e.EntityView.ExporterContenuGrilleDansExcelCanExecuteCommande();
        }

        /// <summary>
        /// Méthode permettant de savoir si l'exportation du contenu de la grille dans Excel est possible
        /// </summary>
        private bool ExporterContenuGrilleDansExcelCanExecuteCommande()
        {
            return this.IHistoriqueSynchroConnecteur != null && this.IHistoriqueSynchroConnecteur.ExporterContenuGrilleDansExcelCanExecute;
        }

        /// <summary>
        /// Méthode permettant d'exécuter la commande d'exportation du contenu de la grille dans Exel
        /// </summary>
        private static void ExporterExelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            if (e.EntityView.IHistoriqueSynchroConnecteur != null)
            {
                e.EntityView.IHistoriqueSynchroConnecteur.ExporterContenuGrilleListeRelationDansExcel();
            }
        }

        /// <summary>
        /// Obtient la commande d'action de l'application du filtre
        /// </summary>
        public ViewCommand AppliquerFiltreCommand
        {
            get { return GetValue(AppliquerFiltreCommandProperty); }
        }

        /// <summary>
        /// Méthode permettant d'appliquer le filtre, après avoir validé la saisie
        /// </summary>
        private static void AppliquerFiltreCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            //On valide l'édition de la saisie des filtres
            e.EntityView.CurrentItem.Filtres.EndEdit();

            // The flag is set before the call, so this load and every later load refresh all
            // three tabs.
            e.EntityView.EstDemandeParUtilisateur = true;
            //On applique le filtre 
            e.EntityView.AppliquerFiltre(e.EntityView.CurrentItem.Filtres.UpdatingEntity);
            e.EntityView.ModificationFiltre = false;
        }


        /// <summary>
        /// Obtient la commande d'action de la suppression du filtre
        /// </summary>
        public ViewCommand ViderFiltreCommand
        {
            get { return GetValue(ViderFiltreCommandProperty); }
        }

        /// <summary>
        /// Méthode permettant d'exécuter la vider les filtres
        /// </summary>
        private static void ViderFiltreCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            // Pending edits are discarded first, so the fields reset below are not overwritten by
            // a later commit of the old input.
            e.EntityView.CurrentItem.Filtres.CancelEdit();

            e.EntityView.CurrentEntity.Filtres.DateDebut = null;
            e.EntityView.CurrentEntity.Filtres.DateFin = null;
            e.EntityView.CurrentEntity.Filtres.EstErreursTraiteesAffichees = false;
            e.EntityView.CurrentItem.Filtres.Refresh();

            // Only the list of the selected tab is emptied. The other tabs keep their rows and
            // their already-loaded flags, so they are not reloaded on display.
            if (e.EntityView.OngletReceptionSelectionne)
            {
                e.EntityView.CurrentEntity.ListeHistoriqueReceptionConnecteur.Clear();
                e.EntityView.CurrentItem.ListeHistoriqueReceptionConnecteur.Refresh();
            }
            else if (e.EntityView.OngletEnvoiSelectionne)
            {
                e.EntityView.CurrentEntity.ListeHistoriqueEnvoiConnecteur.Clear();
                e.EntityView.CurrentItem.ListeHistoriqueEnvoiConnecteur.Refresh();
            }
            else if (e.EntityView.OngletErreurSelectionne)
            {
                e.EntityView.CurrentEntity.ListeHistoriqueErreurConnecteur.Clear();
                e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.Refresh();
            }
            e.EntityView.EndEdit();

            e.EntityView.RaisePropertiesChanged();
            // The data now no longer matches the filter until it is reapplied, so the warning
            // block is shown.
            e.EntityView.ModificationFiltre = true;
        }

        /// <summary>
        /// Obtient la commande d'action du traitement d'une erreur
        /// </summary>
        public ViewCommand TraiterErreurCommand
        {
            get { return GetValue(TraiterErreurCommandProperty); }
        }

        /// <summary>
        /// Méthode permettant de définir si la commande peut ou non être exécuté
        /// </summary>
        private static void TraiterErreurCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            // Only a selected error that is still Active can be handled. Handled rows, or an empty
            // grid, disable the command.
            if (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem != null && e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.TypeErreurSynchroConnecteur == TypeErreurSynchroConnecteurEnum.Active)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Méthode permettant d'exécuter la commande permettant de traîter une erreur
        /// </summary>
        private static void TraiterErreurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            //On ouvre la fenêtre de justification de la fenêtre
            string justification = (new InputBoxService()).ShowInputBox(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.TraitementErreur"), ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.MessageTraiterErreur"), e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.Justification, MessageBoxResult.OK, CommonCst.TailleDonnees.LibelleJustificationHistoriqueErreurSynchroConnecteurTaille, RightType.Write, DialogHostButton.Ok);

            //si la justification a bien été saisie, on met à jour la ligne 
            if (justification != null && !justification.Equals(e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.Justification, StringComparison.OrdinalIgnoreCase))
            {
                e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.BeginEdit();
                e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.Justification = justification;
                // Only the date is kept (the time is midnight), so two handlings on the same day
                // carry the same treatment date.
                e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.DtTraitementManuel = DateTime.Today;
                e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.TypeErreurSynchroConnecteur = TypeErreurSynchroConnecteurEnum.Traitee;
                e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.EndEdit();

                //On sauvegarde ne BDD
                BusinessResult result = ServiceProviderHelper<IConnecteurService>.Instance.SauverHistoriqueErreurConnecteur(e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.UpdatingEntity);

                // en cas de succès et que les erreurs traitées ne sont pas affichées dans la saisie, on supprime la ligne de la grille
                if (e.EntityView.CheckBusinessResult(result) && !e.EntityView.CurrentEntity.Filtres.EstErreursTraiteesAffichees)
                {
                    e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.Remove(e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem);
                }
                else
                {
                    e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.Refresh();
                }
            }
        }

        /// <summary>
        /// Obtient la commande d'action permettant d'ouvrir les données envoyées dans une popup
        /// </summary>
        public ViewCommand OuvrirDonneesEnvoyeesCommand
        {
            get { return GetValue(OuvrirDonneesEnvoyeesCommandProperty); }
        }

        /// <summary>
        /// Méthode permettant d'exécuter la commande d'ouverture des données envoyées
        /// </summary>
        private static void OuvrirDonneesEnvoyeesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            (new InputBoxService()).ShowInputBox(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.DetailEnvoi"), string.Empty, e.EntityView.CurrentItem.ListeHistoriqueEnvoiConnecteur.CurrentItem.DetailEnvoi, MessageBoxResult.OK, RightType.Read, DialogHostButton.Ok);
        }

        /// <summary>
        /// Obtient la commande d'action permettant d'ouvrir le rapport d'erreur dans une popup
        /// </summary>
        public ViewCommand OuvrirRapportErreurCommand
        {
            get { return GetValue(OuvrirRapportErreurCommandProperty); }
        }

        /// <summary>
        /// Méthode permettant d'exécuter la commande d'ouverture du rapport d'erreur
        /// </summary>
        private static void OuvrirRapportErreurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieHistoriqueSynchroConnecteurModule> e)
        {
            (new InputBoxService()).ShowInputBox(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieHistoriqueSynchroConnecteurForm.RapportErreur"), string.Empty, e.EntityView.CurrentItem.ListeHistoriqueErreurConnecteur.CurrentItem.DetailErreur, MessageBoxResult.OK, RightType.Read, DialogHostButton.Ok);
        }


        /// <summary>
        /// Propriété indiquant si le filtre est modifié
        /// </summary>
        public static readonly ViewValueProperty<SaisieHistoriqueSynchroConnecteurModule, bool> ModificationFiltreProperty = new ViewValueProperty<SaisieHistoriqueSynchroConnecteurModule, bool>("ModificationFiltre");

        /// <summary>
        /// Propriété indiquant si l'onglet réception est sélectionné
        /// </summary>
        public static readonly ViewValueProperty<SaisieHistoriqueSynchroConnecteurModule, bool> OngletReceptionSelectionneProperty = new ViewValueProperty<SaisieHistoriqueSynchroConnecteurModule, bool>("OngletReceptionSelectionne");

        /// <summary>
        /// Propriété renvoyant la commande liée à l'impression de la grille
        /// </summary>
        public static readonly ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule> ImprimerCommandProperty = new ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule>("ImprimerCommand", ImprimerCommandProperty_Execute);

        /// <summary>
        /// Propriété indiquant si l'onglet envoi est sélectionné
        /// </summary>
        public static readonly ViewValueProperty<SaisieHistoriqueSynchroConnecteurModule, bool> OngletEnvoiSelectionneProperty = new ViewValueProperty<SaisieHistoriqueSynchroConnecteurModule, bool>("OngletEnvoiSelectionne");

        /// <summary>
        /// Propriété renvoyant la commande liée à la copie du contenu de la grille dans le presse papier
        /// </summary>
        public static readonly ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule> ExporterPressePapierCommandProperty = new ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule>("ExporterPressePapierCommand", ExporterPressePapierCommandProperty_Execute);

        /// <summary>
        /// Propriété indiquant si l'onglet erreur est sélectionné
        /// </summary>
        public static readonly ViewValueProperty<SaisieHistoriqueSynchroConnecteurModule, bool> OngletErreurSelectionneProperty = new ViewValueProperty<SaisieHistoriqueSynchroConnecteurModule, bool>("OngletErreurSelectionne");

        /// <summary>
        /// Propriété renvoyant la commande liée à l'envoi du contenu de la grille vers Excel
        /// </summary>
        public static readonly ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule> ExporterExelCommandProperty = new ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule>("ExporterExelCommand", ExporterExelCommandProperty_Execute, ExporterExelCommandProperty_CanExecute, CanExecuteTrigger.EntityView | CanExecuteTrigger.ExplicitRaise);

        /// <summary>
        /// Propriété renvoyant la commande lié à l'action "Appliquer" du filtre
        /// </summary>
        public static readonly ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule> AppliquerFiltreCommandProperty = new ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule>("AppliquerFiltreCommand", AppliquerFiltreCommandProperty_Execute);

        /// <summary>
        /// Propriété renvoyant la commande lié à l'action "Vider" du filtre
        /// </summary>
        public static readonly ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule> ViderFiltreCommandProperty = new ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule>("ViderFiltreCommand", ViderFiltreCommandProperty_Execute);


        /// <summary>
        /// Propriété renvoyant la commande liée au traitement d'une erreur
        /// </summary>
        public static readonly ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule> TraiterErreurCommandProperty = new ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule>("TraiterErreurCommand", TraiterErreurCommandProperty_Execute, TraiterErreurCommandProperty_CanExecute, CanExecuteTrigger.EntityView | CanExecuteTrigger.ExplicitRaise);

        /// <summary>
        /// Propriété renvoyant la commande liée à l'ouverture des données envoyées
        /// </summary>
        public static readonly ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule> OuvrirDonneesEnvoyeesCommandProperty = new ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule>("OuvrirDonneesEnvoyeesCommand", OuvrirDonneesEnvoyeesCommandProperty_Execute);

        /// <summary>
        /// Propriété renvoyant la commande liée à l'ouverture du rapport d'erreur
        /// </summary>
        public static readonly ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule> OuvrirRapportErreurCommandProperty = new ViewCommandProperty<SaisieHistoriqueSynchroConnecteurModule>("OuvrirRapportErreurCommand", OuvrirRapportErreurCommandProperty_Execute);

    }
}
