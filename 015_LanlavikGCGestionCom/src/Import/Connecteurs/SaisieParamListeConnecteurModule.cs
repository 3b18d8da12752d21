/*
 * Drives the connector list screen. The constructor subscribes to the manager's LoadExecuted
 * event, and OnInitialized raises it. The handler asks IConnecteurService for the connectors,
 * wraps each in a ConnecteurUIListe and loads them sorted into the grid. Print, clipboard and
 * Excel commands go through IParamListeConnecteur, which must be attached from outside; while it
 * is null they do nothing. Add, duplicate and modify open the connector edit form and then close
 * this list. Delete first asks the service whether reception error history exists, and either
 * changes the connector's visibility or deletes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common; 
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.UI.Library;
using static Lanlavik.GC.GestionCom.BusinessErrorResGestionCom;
using Lanlavik.Windows.Documents;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur;


namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    public class SaisieParamListeConnecteurModule : Lanlavik.GC.Common.UIListModuleGC<ConnecteurUIListe, ConnecteurUIListeView>
    {
        /// <summary>
        /// This is the grid-side interface used by the print, clipboard and Excel commands. While
        /// it is null, print and clipboard do nothing and the Excel command stays disabled.
        /// </summary>
        public IParamListeConnecteur IParamListeConnecteur { get; set; }

        /// <summary>
        /// PCS-169000002-162 Paramétrage CONNECTEUR : colonne R Importer Documents Commerciaux : proposée seulement si un module BC/ RESA/ PRIM OU BL est actif sur le dossier
        /// </summary>
        public System.Windows.Visibility VisibiliteColonneReceptionDocuments
        {
            get
            {
                // The column is Visible only when the connector import/export module is present
                // and at least one of the two other module flags is active. Otherwise it is
                // Collapsed, so the import/export flag alone is not enough.
                return (Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleConnecteurImportExport &&
                        (Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif ||
                        Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleBLActif))
                    ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            }
        }

        public SaisieParamListeConnecteurModule()
            : base(Lanlavik.Windows.Data.UIModuleBaseOptions.NotNotifyEditing)
        {
            // This is subscribed in the constructor so that the load raised in OnInitialized
            // already reaches ChargerConnecteur.
            Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
        }

        public override void OnInitialized()
        {
            base.OnInitialized();
            // This must follow base.OnInitialized; it raises LoadExecuted, which fills the grid
            // through ChargerConnecteur.
            this.Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// Implémentation de l'événement LoadExecuted sur le manager
        /// </summary>
        /// <param name="sender">L'objet qui a lancé l'événement</param>
        /// <param name="e">Les arguments associés à l'événement</param>
        void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            ChargerConnecteur();
        }

        private void ChargerConnecteur()
        {
            BusinessResult<List<ConnecteurListe>> br = ServiceProviderHelper<IConnecteurService>.Instance.ChargerConnecteurListes();
            List<ConnecteurUIListe> connecteurs = new List<ConnecteurUIListe>();
            // When CheckBusinessResult returns false or the value is null, nothing is loaded,
            // sorted or selected, so the grid keeps whatever it held before.
            if (CheckBusinessResult(br) && br.Value != null)
            {
                foreach (var connecteur in br.Value)
                {
                    var connecteurUI = new ConnecteurUIListe() { ConnecteurListe = connecteur };
                    connecteurs.Add(connecteurUI);
                }
                this.CurrentEntities.LoadFrom(connecteurs);
                // The sort is added after the rows are loaded, and MoveCurrentToFirst then selects
                // the first row in sorted order. That row is the current item used by the
                // duplicate, modify and delete commands.
                CurrentItems.SortDescriptions.Add(new SortDescription("Connecteur.Code", ListSortDirection.Ascending));
                CurrentItems.MoveCurrentToFirst();
            }
        }

        private static void MessagePasDeSelection()
        {
            // Duplicate, modify and delete call this when the grid has no current row.
            Lanlavik.Windows.DialogBox.Warning(Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Connecteur.ActionSansConnecteurSelectionne));
        }

        public ViewCommand ImprimerCommand
        {
            get { return GetValue<Lanlavik.Windows.Input.ViewCommand>(ImprimerCommandProperty); }
        }

        /// <summary>
        /// The command property is static, so the handler reaches the module instance through
        /// e.EntityView.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamListeConnecteurModule> ImprimerCommandProperty =
            new ViewCommandProperty<SaisieParamListeConnecteurModule>("ImprimerCommand", ImprimerCommandProperty_Execute);

        private static void ImprimerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamListeConnecteurModule> e)
        {
            // Without an attached grid interface, printing silently does nothing.
            if (e.EntityView.IParamListeConnecteur != null)
            {
                e.EntityView.IParamListeConnecteur.ImprimerGrilleListeConnecteur();
            }
        }

        public ViewCommand ExporterPressePapierCommand
        {
            get { return GetValue<Lanlavik.Windows.Input.ViewCommand>(ExporterPressePapierCommandProperty); }
        }

        public static readonly ViewCommandProperty<SaisieParamListeConnecteurModule> ExporterPressePapierCommandProperty =
             new ViewCommandProperty<SaisieParamListeConnecteurModule>("ExporterPressePapierCommand", ExporterPressePapierCommandProperty_Execute);

        private static void ExporterPressePapierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamListeConnecteurModule> e)
        {
            if (e.EntityView.IParamListeConnecteur != null)
            {
                // This copies only the grid's selection, not the whole list.
                e.EntityView.IParamListeConnecteur.CopierSelectionGrilleListeConnecteurDansPressePapiers();
            }
        }

        public ViewCommand ExporterExcelCommand
        {
            get { return GetValue<Lanlavik.Windows.Input.ViewCommand>(ExporterExcelCommandProperty); }
        }

        public static readonly ViewCommandProperty<SaisieParamListeConnecteurModule> ExporterExcelCommandProperty =
            new ViewCommandProperty<SaisieParamListeConnecteurModule>("ExporterExcelCommand", ExporterExcelCommandProperty_Execute, ExporterExcelCommandProperty_CanExecute, CanExecuteTrigger.PropertyOrCollectionsChanged);

        private static void ExporterExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieParamListeConnecteurModule> e)
        {
            e.CanExecute = e.EntityView.ExporterContenuGrilleDansExcelCanExecuteCommande();
        }

        private bool ExporterContenuGrilleDansExcelCanExecuteCommande()
        {
            // Both conditions must hold; the null check comes first so the flag is never read from
            // a null interface.
            return (this.IParamListeConnecteur != null && this.IParamListeConnecteur.ExporterContenuGrilleDansExcelCanExecute);
        }

        private static void ExporterExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamListeConnecteurModule> e)
        {
            if (e.EntityView.IParamListeConnecteur != null)
            {
                e.EntityView.IParamListeConnecteur.ExporterContenuGrilleListeConnecteurDansExcel();
            }
        }

        public ViewCommand SynchroConnecteurCommand
        {
            get { return GetValue<Lanlavik.Windows.Input.ViewCommand>(SynchroConnecteurCommandProperty); }
        }

        /// <summary>
        /// PCS-169000002-159 Engagement de création du batch de synchronisation -> Cela ouvre maintenant la fenêtre permettant de lancer la synchro
        /// </summary>
        public static readonly ViewCommandProperty<SaisieParamListeConnecteurModule> SynchroConnecteurCommandProperty =
            new ViewCommandProperty<SaisieParamListeConnecteurModule>("SynchroConnecteurCommand", SynchroConnecteurCommandProperty_Execute);

        private static void SynchroConnecteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamListeConnecteurModule> e)
        {
            // Unlike the add, duplicate and modify commands, this opens the synchronisation form
            // and leaves the list window open.
            Lanlavik.Windows.UIFormProxy<SaisieSynchroListeConnecteurFormProxy>.Instance.Show();
        }

        public ViewCommand AjouterNouveauConnecteurCommand
        {
            get { return GetValue<Lanlavik.Windows.Input.ViewCommand>(AjouterNouveauConnecteurCommandProperty); }
        }

        public static readonly ViewCommandProperty<SaisieParamListeConnecteurModule> AjouterNouveauConnecteurCommandProperty =
            new ViewCommandProperty<SaisieParamListeConnecteurModule>("AjouterNouveauConnecteurCommand", AjouterNouveauConnecteurCommandProperty_Execute);

        private static void AjouterNouveauConnecteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamListeConnecteurModule> e)
        {
            // The edit form is shown without any InfoFenetreConnecteur, unlike duplicate and
            // modify, which pass the selected connector's Id. The list form is closed only after
            // the edit form has been shown.
            Lanlavik.Windows.UIFormProxy<SaisieParamConnecteurFormProxy>.Instance.Show();
            Lanlavik.Windows.UIFormProxy<SaisieParamListeConnecteurFormProxy>.Instance.FermerFenetre();
        }

        public ViewCommand DupliquerModifierConnecteurCommand
        {
            get { return GetValue<Lanlavik.Windows.Input.ViewCommand>(DupliquerModifierConnecteurCommandProperty); }
        }

        public static readonly ViewCommandProperty<SaisieParamListeConnecteurModule> DupliquerModifierConnecteurCommandProperty =
            new ViewCommandProperty<SaisieParamListeConnecteurModule>("DupliquerModifierConnecteurCommand", DupliquerModifierConnecteurCommandProperty_Execute);

        private static void DupliquerModifierConnecteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamListeConnecteurModule> e)
        {
            bool estDupliquer = false;
            // Duplication is chosen only when the parameter's string form equals
            // Boolean.TrueString exactly. A bool true gives "True" and duplicates. A null
            // parameter or the text "true" in lower case gives false and opens the connector for
            // modification.
            if (e.Parameter != null && string.Equals(e.Parameter.ToString(), Boolean.TrueString, StringComparison.Ordinal))
            {
                estDupliquer = true;
            }

            if (e.EntityView.CurrentItems.CurrentItem == null)
            {
                MessagePasDeSelection();
            }
            else
            {
                // When the selected row has an empty Id, nothing happens and no message is shown.
                if (!GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItems.CurrentItem.ConnecteurListe.Id))
                {
                    e.EntityView.DupliquerModifierConnecteur(estDupliquer);
                }
            }

        }

        /// <summary>
        /// The caller must ensure that CurrentItems.CurrentItem is not null, because its
        /// ConnecteurListe.Id is read directly.
        /// </summary>
        public void DupliquerModifierConnecteur(bool estDupliquer)
        {
            InfoFenetreConnecteur infosConnecteur = new InfoFenetreConnecteur();
            infosConnecteur.ConnecteurId = this.CurrentItems.CurrentItem.ConnecteurListe.Id;

            // Duplicate and modify pass the same ConnecteurId; the Dupliquer flag is the only
            // difference the edit form receives.
            if (estDupliquer)
            {
                infosConnecteur.Dupliquer = true;
            }
            else
            {
                infosConnecteur.Dupliquer = false;
            }

            Lanlavik.Windows.UIFormProxy<SaisieParamConnecteurFormProxy>.Instance.Show(infosConnecteur);
            // Closing the list after opening the edit form means the list is rebuilt from the
            // service the next time it is opened.
            Lanlavik.Windows.UIFormProxy<SaisieParamListeConnecteurFormProxy>.Instance.FermerFenetre();

        }

        public ViewCommand SupprimerConnecteurCommand
        {
            get { return GetValue<Lanlavik.Windows.Input.ViewCommand>(SupprimerConnecteurCommandProperty); }
        }

        public static readonly ViewCommandProperty<SaisieParamListeConnecteurModule> SupprimerConnecteurCommandProperty =
            new ViewCommandProperty<SaisieParamListeConnecteurModule>("SupprimerConnecteurCommand", SupprimerConnecteurCommandProperty_Execute);

        private static void SupprimerConnecteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieParamListeConnecteurModule> e)
        {
            if (e.EntityView.CurrentItems.CurrentItem == null)
            {
                MessagePasDeSelection();
            }
            else
            {
                // When ConnecteurListe is null or its Id is empty, the command does nothing and
                // shows no message.
                if (e.EntityView.CurrentItems.CurrentItem.ConnecteurListe != null && !GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItems.CurrentItem.ConnecteurListe.Id))
                {
                    Guid idConnecteur = e.EntityView.CurrentItems.CurrentItem.ConnecteurListe.Id;
                    // The history check decides the branch: a connector with reception error
                    // history is hidden rather than deleted.
                    BusinessResult<bool> rbExisterReceptionErreurConnecteur = ServiceProviderHelper<IConnecteurService>.Instance.ExisterHistoriqueReceptionErreurConnecteur(idConnecteur);
                    // A null result ends the command with no message and no change.
                    if (rbExisterReceptionErreurConnecteur != null)
                    {
                        if (e.EntityView.CheckBusinessResult(rbExisterReceptionErreurConnecteur))
                        {
                            if (rbExisterReceptionErreurConnecteur.Value == true)
                            {
                                // Answering No leaves everything unchanged. On Yes the service
                                // changes the connector's visibility and any failure is reported
                                // through CheckBusinessResult. The row is not removed from the
                                // grid here.
                                if (Lanlavik.Windows.DialogBox.ShowMessage(Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Connecteur.ActionAvecReceptionConnecteur), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                                {
                                    BusinessResult rslt = ServiceProviderHelper<IConnecteurService>.Instance.ModifierVisibiliteListeConnecteur(idConnecteur);
                                    e.EntityView.CheckBusinessResult(rslt);
                                }

                            }
                            else
                            {
                                // Connectors without reception error history are deleted only
                                // after this Yes/No confirmation.
                                if (Lanlavik.Windows.DialogBox.ShowMessage(Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieParamListeConnecteurForm.MessageConfirmationSuppression"), System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                                {
                                    BusinessResult rslt = ServiceProviderHelper<IConnecteurService>.Instance.SupprimerConnecteur(idConnecteur);
                                    // The row is removed locally only when the service call
                                    // succeeded; on failure the grid keeps it.
                                    if (e.EntityView.CheckBusinessResult(rslt))
                                    {
                                        // This removes CurrentItem, the connector that was just
                                        // deleted by the service.
                                        e.EntityView.CurrentItems.Remove(e.EntityView.CurrentItems.CurrentItem);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #region Droits d'accès

        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.General.ParametreConnecteurModification; }
        }

        public Rights.RightType? DroitsModification
        {
            // The right type is looked up for the modification functionality code on each read,
            // and the result is nullable.
            get { return FunctionManagerHelper.GetFunctionRightType(CodeFonctionnaliteModification); }
        }

        public override string CodeFonctionnaliteCreation
        {
            // Creation, modification and deletion each map to their own functionality identifier
            // for access rights.
            get { return IdentifiantsFonctionnalites.General.ParametreConnecteurCreation; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.General.ParametreConnecteurSuppression; }
        }

        #endregion
    }
}
