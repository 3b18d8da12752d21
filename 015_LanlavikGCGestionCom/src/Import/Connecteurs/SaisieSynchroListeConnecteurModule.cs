/*
 * Runs a list screen of import and export connectors. It loads the visible connectors whose
 * parameters are complete, works out for each one whether incoming data is waiting, and offers
 * commands that open the dialogs for receiving, sending, parameters, history and mappings. At
 * start-up the list is loaded through the manager, then receptions are refreshed, then the
 * licence's connector document quota is read. That order matters because the refresh is what reads
 * the stored start date, and the quota's yearly reset depends on that date. After each reception,
 * the connector row, the remaining-document count and the waiting-reception flags are refreshed.
 */
namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Lanlavik.Data;
    using Lanlavik.Data.DataEdition;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.Tiers;
    using Lanlavik.GC.GestionCom.TPV;
    using Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.WPF.Adapters;
    using static Lanlavik.Wait;
    using System.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Data.Licence;

    /// <summary>
    ///     This class implements the module for the view "SaisieSynchroListeConnecteur".
    /// </summary>
    public class SaisieSynchroListeConnecteurModule : UIListModule<ConnecteurUI, ConnecteurUIView>
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the SaisieSynchroListeConnecteurModule class.
        /// </summary>
        public SaisieSynchroListeConnecteurModule()
        {
            // ChargerListeConnecteurs runs each time the manager raises LoadExecuted.
            // OnInitialized and the refresh command both call LoadExecutedDefault just before
            // ActualiserReceptions, which loops over CurrentItems.
            this.Manager.LoadExecuted += this.Manager_LoadExecuted;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// On Initialized
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            // This runs first so the connector list can be in place before ActualiserReceptions
            // polls each row.
            this.Manager.LoadExecutedDefault(this);
            // Besides polling the connectors, this loads DtDemarrage from the stored connector
            // parameters on the first pass, while DateActualisation is still null.
            this.ActualiserReceptions();
            // InitialiserVolumetrie must follow ActualiserReceptions.
            // VerifierReinitialisationVolumetrie decides whether to set a first start date or
            // reset the yearly counter from DtDemarrage, which is only loaded by the refresh
            // above.
            this.InitialiserVolumetrie();
        }

        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            // A load rebuilds the rows only. Waiting-reception flags are recomputed separately by
            // ActualiserReceptions.
            this.ChargerListeConnecteurs();                               
        }

        #endregion Methods

        /// <summary>
        ///     Gets the static description of the the ActualiserReceptionsCommand View Command.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieSynchroListeConnecteurModule> ActualiserReceptionsCommandProperty = new ViewCommandProperty<SaisieSynchroListeConnecteurModule>("ActualiserReceptionsCommand", ActualiserReceptionsCommandProperty_Execute);

        /// <summary>
        ///     Gets the value of the ActualiserReceptionsCommand View Command.
        /// </summary>
        public ViewCommand ActualiserReceptionsCommand
        {
            get { return this.GetValue(ActualiserReceptionsCommandProperty); }
        }

        private static void ActualiserReceptionsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSynchroListeConnecteurModule> e)
        {
            // Reloads the connector list and then re-polls every row, which is the same sequence
            // OnInitialized uses, apart from the quota initialisation.
            e.EntityView.Manager.LoadExecutedDefault(sender);
            e.EntityView.ActualiserReceptions();
        }

        /// <summary>
        ///     Gets the static description of the the ReceptionnerDonneesCommand View Command.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieSynchroListeConnecteurModule> ReceptionnerDonneesCommandProperty = new ViewCommandProperty<SaisieSynchroListeConnecteurModule>("ReceptionnerDonneesCommand", ReceptionnerDonneesCommandProperty_Execute);

        /// <summary>
        ///     Gets the value of the ReceptionnerDonneesCommand View Command.
        /// </summary>
        public ViewCommand ReceptionnerDonneesCommand
        {
            get { return this.GetValue(ReceptionnerDonneesCommandProperty); }
        }

        private static void ReceptionnerDonneesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSynchroListeConnecteurModule> e)
        {
            // Works on the connector of the selected row. A row without an entity does nothing.
            var connecteur = e.EntityView.CurrentItems.CurrentItem.Connecteur.Entity;
            if (connecteur != null)
            {
                // This stays false when the import/export module is missing or neither document
                // module is active. In that case the counter check is skipped, and the condition
                // below uses its third branch instead.
                bool verificationCompteurDoc = false;
                // With import/export and a document module active, receiving creates documents, so
                // a document counter must exist for the connector's site and company. A connector
                // that has no reception-document parameters stops the command here without any
                // message.
                if (UIContext.DefaultContext.PossedeModuleConnecteurImportExport && (UIContext.DefaultContext.PossedeModuleBCResaPrimActif || UIContext.DefaultContext.PossedeModuleBLActif))
                {
                    if (connecteur.ParamReceptionDocuments != null)
                    {
                        // Returns false when the site, the billing company or the counter is
                        // missing. In that case the user has already seen a message.
                        verificationCompteurDoc = e.EntityView.VerifierEtAvertirCompteurDocumentRenseigne(connecteur);
                    }
                    else
                    {
                        return;
                    }
                }

                // The dialog opens in three cases. The first is when the client connector module
                // is present. The second is import/export with a document module and a successful
                // counter check. The third is import/export with no document module. For example,
                // with import/export and the BL module active but no counter, nothing opens. With
                // neither connector module, nothing opens.
                if ((UIContext.DefaultContext.PossedeModuleConnecteurClient) ||
                    ((UIContext.DefaultContext.PossedeModuleConnecteurImportExport) && (((UIContext.DefaultContext.PossedeModuleBLActif || UIContext.DefaultContext.PossedeModuleBCResaPrimActif)) && verificationCompteurDoc)) ||
                    (UIContext.DefaultContext.PossedeModuleConnecteurImportExport && !UIContext.DefaultContext.PossedeModuleBLActif && !UIContext.DefaultContext.PossedeModuleBCResaPrimActif))
                {
                    // The reception dialog is modal, so every step below runs only after the user
                    // closes it.
                    SaisieRecapitulatifReceptionConnecteurFormProxy.Instance.ShowDialog(new InfoFenetreConnecteur() { ConnecteurId = connecteur.Id }, Lanlavik.Windows.Host.DialogHostButton.OK);

                    // Reception can use up licensed documents, so the remaining count is read
                    // again before the row is refreshed. Any violations are shown, but the refresh
                    // goes on either way.
                    BusinessResult verif = e.EntityView.ObtenirVolumetrie();
                    e.EntityView.CheckBusinessResult(verif);

                    // Reloads this connector from the service and keeps the row's waiting flag.
                    // ActualiserReceptions then recomputes that flag for all rows.
                    e.EntityView.MettreAJourConnecteur(connecteur.Id);
                    e.EntityView.ActualiserReceptions();
                }
            }
        }

        /// <summary>
        ///     Gets the static description of the the EnvoyerDonneesCommand View Command.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieSynchroListeConnecteurModule> EnvoyerDonneesCommandProperty = new ViewCommandProperty<SaisieSynchroListeConnecteurModule>("EnvoyerDonneesCommand", EnvoyerDonneesCommandProperty_Execute);

        /// <summary>
        ///     Gets the value of the EnvoyerDonneesCommand View Command.
        /// </summary>
        public ViewCommand EnvoyerDonneesCommand
        {
            get { return this.GetValue(EnvoyerDonneesCommandProperty); }
        }

        private static void EnvoyerDonneesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSynchroListeConnecteurModule> e)
        {
            // Sending works on the selected row's connector. With no entity, nothing happens.
            var connecteur = e.EntityView.CurrentItems.CurrentItem.Connecteur.Entity;
            if (connecteur != null)
            {
                // The information message appears only when both the article and client send
                // parameters exist and both are set to Aucun. If either parameter object is null,
                // the condition fails and the send dialog opens anyway.
                if ((connecteur.ParamEnvoiArticles != null && connecteur.ParamEnvoiArticles.SelectionArticles == TypeSelectionEnvoiConnecteurEnum.Aucun) && (connecteur.ParamEnvoiClients != null && connecteur.ParamEnvoiClients.SelectionClient == TypeSelectionEnvoiConnecteurEnum.Aucun))
                {
                    DialogBox.ShowInformation(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieRecapitulatifEnvoiConnecteurForm.AucunParam"));
                    return;
                }
                // The dialog is modal. Once it closes, the row is reloaded, but receptions are not
                // re-polled.
                SaisieRecapitulatifEnvoiConnecteurFormProxy.Instance.ShowDialog(new InfoFenetreConnecteur() { ConnecteurId = connecteur.Id }, Lanlavik.Windows.Host.DialogHostButton.Yes);
                // Picks up any state the send may have changed, and keeps the current
                // AttenteReception value on the row.
                e.EntityView.MettreAJourConnecteur(connecteur.Id);
            }
        }

        /// <summary>
        ///     Gets the static description of the the OuvrirSaisieParamConnecteurCommand View Command.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieSynchroListeConnecteurModule> OuvrirSaisieParamConnecteurCommandProperty = new ViewCommandProperty<SaisieSynchroListeConnecteurModule>("OuvrirSaisieParamConnecteurCommand", OuvrirSaisieParamConnecteurCommandProperty_Execute);

        /// <summary>
        ///     Gets the value of the OuvrirSaisieParamConnecteurCommand View Command.
        /// </summary>
        public ViewCommand OuvrirSaisieParamConnecteurCommand
        {
            get { return this.GetValue(OuvrirSaisieParamConnecteurCommandProperty); }
        }

        private static void OuvrirSaisieParamConnecteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSynchroListeConnecteurModule> e)
        {
            InfoFenetreConnecteur info = new InfoFenetreConnecteur();
            info.ConnecteurId = e.EntityView.CurrentItems.CurrentItem.Connecteur.Id;
            info.Dupliquer = false;

            // Show is used rather than ShowDialog, so this module does not reload the row after
            // the parameters are edited.
            SaisieParamConnecteurFormProxy.Instance.Show(info);
        }

        /// <summary>
        ///     Gets the static description of the the OuvrirSaisieListeHistoriqueSynchrosCommand View Command.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieSynchroListeConnecteurModule> OuvrirSaisieListeHistoriqueSynchrosCommandProperty = new ViewCommandProperty<SaisieSynchroListeConnecteurModule>("OuvrirSaisieListeHistoriqueSynchrosCommand", OuvrirSaisieListeHistoriqueSynchrosCommandProperty_Execute);

        /// <summary>
        ///     Gets the value of the OuvrirSaisieListeHistoriqueSynchrosCommand View Command.
        /// </summary>
        public ViewCommand OuvrirSaisieListeHistoriqueSynchrosCommand
        {
            get { return this.GetValue(OuvrirSaisieListeHistoriqueSynchrosCommandProperty); }
        }

        private static void OuvrirSaisieListeHistoriqueSynchrosCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSynchroListeConnecteurModule> e)
        {
            // The history dialog receives both the identifier and the code of the selected
            // connector.
            InfoFenetreHistoriqueSynchroConnecteur info = new InfoFenetreHistoriqueSynchroConnecteur();
            info.ConnecteurId = e.EntityView.CurrentItems.CurrentItem.Connecteur.Id;
            info.CodeConnecteur = e.EntityView.CurrentItems.CurrentItem.Connecteur.Code;
            // This is a modal dialog with a Cancel button. Nothing on this screen is refreshed
            // after it closes.
            SaisieHistoriqueSynchroConnecteurFormProxy.Instance.ShowDialog(info, Lanlavik.Windows.Host.DialogHostButton.Cancel);
        }

        /// <summary>
        /// Charge la liste des Connecteurs
        /// </summary>
        private void ChargerListeConnecteurs()
        {
            // Only connectors flagged ParamTermine and EstVisible are listed.
            ConnecteurFiltre filtre = new ConnecteurFiltre();
            filtre.ParamTermine = true;
            filtre.EstVisible = true;
            
            // The flags are OR-ed together to ask for the connector along with its article
            // categories, client categories and sync state. EtatSynchro has to be loaded because
            // ActualiserReceptions and MettreAJourConnecteur both write
            // EtatSynchro.AttenteReception.
            ConnecteurEtendueEnum CE = ConnecteurEtendueEnum.Seulement 
                                     | ConnecteurEtendueEnum.CategorieArticle 
                                     | ConnecteurEtendueEnum.CategorieClient
                                     | ConnecteurEtendueEnum.EtatSynchro;

            BusinessResult<IEnumerable<Connecteur>> resultat = ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeConnecteur(CE, filtre);
            List<ConnecteurUI> listeConnecteurs = new List<ConnecteurUI>();

            // If the call fails or returns no connectors, LoadFrom is never called, so the rows
            // already displayed stay as they are.
            if (this.CheckBusinessResult(resultat) && !resultat.Value.IsNullOrEmpty())
            {
                foreach (Connecteur connecteur in resultat.Value)
                {
                    // Each row gets a fresh Guid as its own Id, separate from the connector's Id.
                    // Lookups such as MettreAJourConnecteur therefore match on Connecteur.Id, not
                    // on the row Id.
                    listeConnecteurs.Add(new ConnecteurUI() { Connecteur = connecteur, Id = Guid.NewGuid() });
                }

                this.CurrentEntities.LoadFrom(listeConnecteurs);
            }
        }

        /// <summary>
        /// Mettre à jour le connecteur courant
        /// </summary>
        /// <param name="connecteurId">identifiant connecteur</param>
        private void MettreAJourConnecteur(System.Guid connecteurId)
        {
            // Reloads one connector so that a row can reflect changes made by the reception or
            // send dialogs.
            BusinessResult<Connecteur> resultat = ServiceProviderHelper<IConnecteurService>.Instance.ChargerConnecteur(connecteurId);
            if (this.CheckBusinessResult(resultat) && resultat.Value != null)
            {
                // Finds the row by the connector identifier, because row Ids are random Guids
                // created at load time.
                ConnecteurUI item = this.CurrentEntities.FirstOrDefault(x => GuidHelper.IsEqual(x.Connecteur.Id, connecteurId));

                if (item != null)
                {
                    // The reloaded entity takes the row's current AttenteReception value, so the
                    // reload does not replace the waiting flag computed by ActualiserReceptions.
                    resultat.Value.EtatSynchro.AttenteReception = item.Connecteur.EtatSynchro.AttenteReception;
                    item.Connecteur = resultat.Value;
                }
                // The view is refreshed even when no row matched the identifier.
                this.CurrentItems.Refresh();
            }
        }

        /// <summary>
        /// Actualiser les réceptions
        /// </summary>
        private void ActualiserReceptions()
        {
            Wait.ShowWaitStatus();

            // Collects outcomes from the parameter read, each connector poll and the date save,
            // and shows them all together at the end.
            BusinessResult resultat = new BusinessResult();

            // DateActualisation is null only until the first successful pass, because
            // MettreAJourDateActualisation sets it after polling. So the stored dates are read
            // once in normal use.
            if (this.DateActualisation == null)
            {
                BusinessResult<ParamConnecteur> resultParam = RecupererDerniereDateActualisationEtDemarrage();
                resultat.Merge(resultParam);
            }
            // When reading the stored parameters fails, no connector is polled and the refresh
            // date is not saved.
            if (resultat.IsSuccess)
            {
                string messageAttente = ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.ActualisationConnecteurs");
                // The wait dialog's total is the number of rows, and ProgressOne advances it once
                // per connector, whether the connector is Prestashop or CSV.
                Wait.DefaultWaitService.Start(WaitDialogMode.None, WaitOptions.None, this.CurrentItems.Count<ConnecteurUIView>(), messageAttente, messageAttente);

                try
                {
                    foreach (ConnecteurUIView connecteur in this.CurrentItems)
                    {
                        // Prestashop connectors are asked through the web service. Any other type,
                        // including a null type, is treated as a CSV folder connector.
                        if (connecteur.Connecteur.TypeConnecteur != null && connecteur.Connecteur.TypeConnecteur == TypeConnecteurEnum.Prestashop)
                        {
                            // The service is told whether client data and document data may be
                            // received, using the same module flags that decide whether reception
                            // is allowed.
                            BusinessResult<bool> resultatActualisationStatut = ServiceProviderHelper<IPrestashopService>.Instance.ActualiserStatutReceptionsPrestashop(connecteur.Connecteur.Entity, UIContext.DefaultContext.PossedeModuleConnecteurClient, (UIContext.DefaultContext.PossedeModuleBLActif || UIContext.DefaultContext.PossedeModuleBCResaPrimActif));
                            resultat.Merge(resultatActualisationStatut);
                            // resultat accumulates across connectors, so each connector is judged
                            // on its own status only.
                            if (resultatActualisationStatut.IsSuccess)
                            {
                                // On success, the row's waiting flag takes the value returned by
                                // the service, and the connector is marked synchronisable.
                                connecteur.Connecteur.EtatSynchro.SetValueWithoutEdit(EtatSynchroConnecteurView.AttenteReceptionProperty, resultatActualisationStatut.Value);
                                connecteur.EstSynchronisable = true;
                            }
                            else
                            {
                                // On failure, a warning naming the connector's code and localised
                                // type is added, and the connector is marked not synchronisable.
                                // Polling goes on with the remaining rows.
                                resultat.AddWarning(BusinessErrorKindsGestionCom.Connecteur.ErreurWebService, BusinessErrorResGestionCom.Connecteur.ErreurConnexionConnecteur, connecteur.Connecteur.Code, EnumHelper.GetResourceString<TypeConnecteurEnum?>(connecteur.Connecteur.TypeConnecteur));
                                connecteur.EstSynchronisable = false;
                            }
                        }
                        else
                        {
                            // For CSV connectors, the flag comes from a scan of the import folder.
                            // EstSynchronisable is not changed on this path.
                            connecteur.Connecteur.EtatSynchro.SetValueWithoutEdit(EtatSynchroConnecteurView.AttenteReceptionProperty, ActualiserSynchroConnecteurFichiersCSV(connecteur.Connecteur.Entity));
                        }

                        Wait.DefaultWaitService.ProgressOne();
                    }
                }
                finally
                {
                    // The finally block closes the wait dialog even if a service call throws
                    // partway through the loop.
                    Wait.DefaultWaitService.Stop();
                }

                // The new refresh date is saved even when some connectors returned warnings or
                // errors, so the displayed date records the attempt and not only a full success.
                resultat.Merge(this.MettreAJourDateActualisation());

                // An unexpected web-service error in the combined result is written to the
                // Prestashop web-service log before the result is shown.
                if (resultat.HasViolations(BusinessErrorKindsCommon.WebServices.ErreurInattendue))
                {
                    ConnecteurUIRules.AlimenterFichierLogWebServicePrestashop(resultat);
                }

                this.CheckBusinessResult(resultat);
            }
        }

        /// <summary>
        /// Returns true as soon as a .csv file is found in the connector's import folder whose name
        /// starts, ignoring case, with the tiers import prefix. A file starting with the documents
        /// prefix also counts, but only with import/export and a document module active. For
        /// example, a folder holding one file with the tiers prefix returns true. A blank path, a
        /// missing folder, or a folder with no matching file returns false.
        /// </summary>
        private static bool ActualiserSynchroConnecteurFichiersCSV(Connecteur connecteur)
        {
            bool attenteReception = false;

            if (!string.IsNullOrWhiteSpace(connecteur.CheminImport))
            {
                DirectoryInfo dossier = new DirectoryInfo(connecteur.CheminImport);
                if (dossier.Exists)
                {
                    foreach (FileInfo file in dossier.GetFiles("*.csv"))
                    {
                        if (file.Name.StartsWith(GestionComCst.Connecteur.NomFichierImportTiersConnecteur, StringComparison.OrdinalIgnoreCase) ||
                            ((UIContext.DefaultContext.PossedeModuleConnecteurImportExport) && (file.Name.StartsWith(GestionComCst.Connecteur.NomFichierImportDocumentsConnecteur, StringComparison.OrdinalIgnoreCase)) && (UIContext.DefaultContext.PossedeModuleBCResaPrimActif || UIContext.DefaultContext.PossedeModuleBLActif)))
                        {
                            attenteReception = true;
                            break;
                        }
                    }
                }
            }

            return attenteReception;
        }

        /// <summary>
        /// Récupérer la date d'actualisation et la date de demarrage
        /// </summary>
        /// <returns>le paramètre connecteur</returns>
        private BusinessResult<ParamConnecteur> RecupererDerniereDateActualisationEtDemarrage()
        {
            // Reads the single stored parameter record that holds the last refresh date and the
            // quota start date.
            BusinessResult<ParamConnecteur> resultat = ServiceProviderHelper<IConnecteurService>.Instance.ChargerParamConnecteur();
            
            if(resultat.IsSuccess && resultat.Value != null)
            {
                // A stored date with no value leaves the current property as it is, rather than
                // clearing it.
                if (resultat.Value.DtActualisation.HasValue)
                {
                    this.DateActualisation = resultat.Value.DtActualisation;
                }
            }

            if (resultat.IsSuccess && resultat.Value != null)
            {
                if (resultat.Value.DtDemarrage.HasValue)
                {
                    this.DtDemarrage = resultat.Value.DtDemarrage;
                }
            }

            // The result is returned so ActualiserReceptions can merge it. A failure there stops
            // polling.
            return resultat;
        }

        /// <summary>
        /// Mettre à jour la date d'actualisation
        /// </summary>
        /// <returns>le result</returns>
        private BusinessResult MettreAJourDateActualisation()
        {
            // Uses local time. DtDemarrage is saved together with the new date, so the start date
            // is written back unchanged.
            this.DateActualisation = DateTime.Now;
            return ServiceProviderHelper<IConnecteurService>.Instance.SauverParamConnecteur(new ParamConnecteur() { DtActualisation = this.DateActualisation, DtDemarrage = this.DtDemarrage });
        }

        /// <summary>
        /// Initialiser la volumterie
        /// </summary>
        private void InitialiserVolumetrie()
        {
            // Finds the licence volume whose code matches the connector-documents volume, ignoring
            // case.
            var volumeCodeVolumetrieDocument = ClientContext.Current
                                                   .InstalledLicence
                                                   .Volumes
                                                   .FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.DocumentsConnecteur, StringComparison.OrdinalIgnoreCase));

            if (volumeCodeVolumetrieDocument != null)
            {
                // The licence value is cast to int and becomes the quota shown as the denominator
                // in LibelleNbValeursRestant.
                this.VolumetrieMax = (int)volumeCodeVolumetrieDocument.Value;
                this.PossedeVolumetrieDocuments = true;

                // The unlimited marker value sets PossedeVolumetrieInfini, which hides the counter
                // through VolumetrieDocumentsRightType.
                if (this.VolumetrieMax == GestionComCst.Connecteur.ValeurVolumetrieInfini)
                {
                    this.PossedeVolumetrieInfini = true;
                }
            }
            else
            {
                // Without that volume in the licence, the method returns before any reset or
                // count. NbDocumentsRestants and VolumetrieMax keep their current values.
                this.PossedeVolumetrieDocuments = false;
                return;
            }

            // The document count is read only when the yearly reset check raised no blocking
            // violation, so the count reflects a counter that may just have been reset.
            if (this.CheckBusinessResult(this.VerifierReinitialisationVolumetrie()))
            {
                this.CheckBusinessResult(this.ObtenirVolumetrie());
            }
        }

        /// <summary>
        /// Verifier si la volumétrie doit être réinitialisée
        /// </summary>
        /// <returns>le result</returns>
        private BusinessResult VerifierReinitialisationVolumetrie()
        {
            BusinessResult businessResult = new BusinessResult();

            // With a known start date S, once today reaches S plus one year, S moves forward by
            // one year and the document counter is reset to zero. Only one year is added per call,
            // so after a gap of several years, each start-up moves S forward by one more year.
            if (this.DtDemarrage != null)
            {
                if (DateTime.Today.CompareTo(this.DtDemarrage.Value.AddYears(1)) >= 0)
                {
                    this.DtDemarrage = this.DtDemarrage.Value.AddYears(1);

                    // The new start date is saved along with the current refresh date, because the
                    // parameter record holds both.
                    businessResult.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverParamConnecteur(new ParamConnecteur { DtDemarrage = this.DtDemarrage, DtActualisation = this.DateActualisation }));

                    if (businessResult.IsSuccess)
                    {
                        // The counter is reset only after the new start date has been saved.
                        // Without that, a failed save could clear usage while keeping the old
                        // period.
                        businessResult.Merge(ServiceProviderHelper<IProtectionService>.Instance.SauverVolumetriesConnecteur(0));
                    }
                }
            }
            else
            {
                // With no start date stored, today is saved as the start of the first yearly
                // period.
                businessResult.Merge(ServiceProviderHelper<IConnecteurService>.Instance.SauverParamConnecteur(new ParamConnecteur { DtDemarrage = DateTime.Today, DtActualisation = this.DateActualisation }));
            }

            return businessResult;
        }

        /// <summary>
        /// Obtenir la volumétrie
        /// </summary>
        /// <returns>le result</returns>
        private BusinessResult ObtenirVolumetrie()
        {
            BusinessResult businessResult = new BusinessResult();
            
            // The count only applies with import/export and a document module active. Otherwise
            // the result stays empty and successful, and NbDocumentsRestants does not change.
            if (UIContext.DefaultContext.PossedeModuleConnecteurImportExport)
            {
                if (UIContext.DefaultContext.PossedeModuleBCResaPrimActif || UIContext.DefaultContext.PossedeModuleBLActif)
                {
                    BusinessResult<Dictionary<string, int?>> resultat = ServiceProviderHelper<IProtectionService>.Instance.ObtenirVolumetries();
                    businessResult.Merge(resultat);

                    if (businessResult.IsSuccess)
                    {
                        // The usage entry is read from the dictionary by the connector-documents
                        // code. When it is null or zero, the full quota remains.
                        if (resultat.Value != null && resultat.Value[CommonCst.Protection2013.Volumetries.DocumentsConnecteur] != null && resultat.Value[CommonCst.Protection2013.Volumetries.DocumentsConnecteur] > 0)
                        {
                            // For example, with a quota of 500 and 120 documents used, 500 minus
                            // 120 gives 380 remaining.
                            this.NbDocumentsRestants = this.VolumetrieMax - resultat.Value[CommonCst.Protection2013.Volumetries.DocumentsConnecteur] ?? 0;
                        }
                        else
                        {
                            this.NbDocumentsRestants = this.VolumetrieMax;
                        }
                    }
                    else
                    {
                        // When the usage cannot be read, the screen shows zero documents
                        // remaining.
                        this.NbDocumentsRestants = 0;
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Déterminer si un compteur document est renseigné et le connecteur a un site associé
        /// </summary>
        /// <param name="connecteur">le connecteur</param>
        /// <returns>boolean</returns>
        private BusinessResult<bool> EstCompteurDocumentRenseigne(Connecteur connecteur)
        {
            // Value stays at its default of false unless every step succeeds up to the counter
            // check. A missing site, a site without a code, a missing billing company or a company
            // without a dossier code all give false.
            BusinessResult<bool> businessResult = new BusinessResult<bool>();
            Site site = null;
            // Starts as an empty result so the merge below works when no site identifier is set
            // and no lookup runs.
            BusinessResult resultat = new BusinessResult();
           
            if (connecteur.ParamReceptionDocuments != null && !connecteur.ParamReceptionDocuments.SiteAffecteId.IsNullOrEmpty())
            {
                 // The site lookup reports its violations through the out parameter, which is
                 // merged just after.
                 site = this.InstanceFor<SiteUIService>().DonnerElement(connecteur.ParamReceptionDocuments.SiteAffecteId, out resultat);
            }

            businessResult.Merge(resultat);

            if (businessResult.IsSuccess && site != null && !site.Code.IsNullOrEmpty())
            {
                // An empty result whose Value is null stands in when no company identifier is set,
                // so the later test fails and Value stays false.
                BusinessResult<EntrepriseFacturante> resultatEntreprise = new BusinessResult<EntrepriseFacturante>();

                if (connecteur.ParamReceptionDocuments != null && !connecteur.ParamReceptionDocuments.EntrepriseAffecteeId.IsNullOrEmpty())
                {
                     resultatEntreprise = this.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(connecteur.ParamReceptionDocuments.EntrepriseAffecteeId);
                }

                businessResult.Merge(resultatEntreprise);

                if (businessResult.IsSuccess && resultatEntreprise.Value != null && resultatEntreprise.Value.Dossier != null && !resultatEntreprise.Value.Dossier.Code.IsNullOrEmpty() && connecteur.ParamReceptionDocuments != null)
                {
                    // Asks whether a counter exists for the dossier code, site code, generated
                    // document type and current working date.
                    BusinessResult<bool> resultatCompteurDoc = DocumentInteropServiceProxy.Instance.ExisteCompteurDocument(resultatEntreprise.Value.Dossier.Code, site.Code, connecteur.ParamReceptionDocuments.TypeDocumentGenere, UIContext.DefaultContext.DateTravail);
                    businessResult.Merge(resultatCompteurDoc);

                    if (businessResult.IsSuccess && resultatCompteurDoc != null)
                    {
                        businessResult.Value = resultatCompteurDoc.Value;
                    }
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Vérifier est avertir si un compteur document est renseigné
        /// </summary>
        /// <param name="connecteur">le connecteur</param>
        /// <returns>le boolean</returns>
        private bool VerifierEtAvertirCompteurDocumentRenseigne(Connecteur connecteur)
        {
            // The caller treats a false return as a reason to block reception.
            BusinessResult<bool> resultat = this.EstCompteurDocumentRenseigne(connecteur);

            // When the check produced error-level violations, Clear is called on the result with
            // that fixed argument before the result is shown.
            if (resultat.HasViolations(BusinessViolationLevel.Error))
            {
                resultat.Clear(234005992);
            }

            // The missing-counter message appears only when the result passes CheckBusinessResult
            // and Value is false, including a false left by a missing site or company.
            if (this.CheckBusinessResult(resultat) && !resultat.Value)
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.CompteurDocRenseigne"), MessageBoxButton.OK);
            }

            // Value is returned whatever CheckBusinessResult decided, so a failed check also
            // reports false to ReceptionnerDonneesCommand.
            return resultat.Value;
        }

        /// <summary>
        /// Gets or sets the DateActualisation view property.
        /// </summary>
        public DateTime? DateActualisation
        {
            get { return GetValue(DateActualisationProperty); }
            set { this.SetValue(DateActualisationProperty, value); }
        }
        
        /// <summary>
        /// Obtenir le libellé de la dernière actualisation
        /// </summary>
        [DependOn("DateActualisation")]
        public string LibelleDerniereActualisation
        {
            get
            {
                // DependOn re-evaluates this label whenever DateActualisation changes. The date
                // uses invariant culture, as day/month/year followed by 24-hour time with seconds.
                if (this.DateActualisation.HasValue)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.DerniereActualisation", this.DateActualisation.Value.ToString("dd/MM/yyyy - HH:mm:ss", CultureInfo.InvariantCulture));
                }
                else
                {
                    return ApplicationResources.Instance.GetString("GestionCom.Import.Connecteurs.SaisieSynchroListeConnecteurForm.AucuneActualisation");
                }
            }
        }

        /// <summary>
        /// Obtenir le libellé du nombre de valeurs restantes
        /// </summary>
        [DependOn("VolumetrieMax")]
        [DependOn("NbDocumentsRestants")]
        public string LibelleNbValeursRestant
        {
            get
            {
                // For example, 380 remaining out of a quota of 500 displays as "380 / 500".
                // DependOn refreshes it when either number changes.
                return this.NbDocumentsRestants.ToString() + " / " + this.VolumetrieMax.ToString();
            }
        }

        /// <summary>
        /// Gets or sets the NbDocumentsRestants view property.
        /// </summary>
        public Int32 NbDocumentsRestants
        {
            get { return GetValue(NbDocumentsRestantsProperty); }
            set { this.SetValue(NbDocumentsRestantsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the VolumetrieMax view property.
        /// </summary>
        public Int32 VolumetrieMax
        {
            get { return GetValue(VolumetrieMaxProperty); }
            set { this.SetValue(VolumetrieMaxProperty, value); }
        }

        /// <summary>
        /// Gets or sets the DtDemarrage view property.
        /// </summary>
        public DateTime? DtDemarrage
        {
            get { return GetValue(DtDemarrageProperty); }
            set { this.SetValue(DtDemarrageProperty, value); }
        }

        /// <summary>
        ///  Si la protection2013 posséde le volume documents du connecteur
        /// </summary>
        public bool PossedeVolumetrieDocuments { get; set; }

        /// <summary>
        /// Récupérer le droit correspondant à l'affichage du nombre de documents restants, DENIED si pas de volumétrie
        /// </summary>
        /// <returns>le droit</returns>
        [DependOn("PossedeVolumetrieDocuments")]
        [DependOn("PossedeVolumetrieInfini")]
        public RightType VolumetrieDocumentsRightType
        {
            // Returns Read only when import/export and a document module are active, the licence
            // defines a document volume, and that volume is not unlimited. Every other combination
            // returns NotAccessible. For example, an unlimited licence hides the counter.
            get
            {
                if (UIContext.DefaultContext.PossedeModuleConnecteurImportExport)
                {
                    if (UIContext.DefaultContext.PossedeModuleBCResaPrimActif || UIContext.DefaultContext.PossedeModuleBLActif)
                    {
                        if (!this.PossedeVolumetrieInfini && this.PossedeVolumetrieDocuments)
                        {
                            return RightType.Read;
                        }
                        else
                        {
                            return RightType.NotAccessible;
                        }
                    }
                }
                return RightType.NotAccessible;
            }
        }

        /// <summary>
        /// Si la protection2013 posséde le volume infini du connecteur
        /// </summary>
        public bool PossedeVolumetrieInfini { get; set; }

        /// <summary>
        ///     Gets the static description of the the CreerNouveauConnecteurCommand View Command.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieSynchroListeConnecteurModule> CreerNouveauConnecteurCommandProperty = new ViewCommandProperty<SaisieSynchroListeConnecteurModule>("CreerNouveauConnecteurCommand", CreerNouveauConnecteurCommandProperty_Execute);

        /// <summary>
        ///     Gets the value of the CreerNouveauConnecteurCommand View Command.
        /// </summary>
        public ViewCommand CreerNouveauConnecteurCommand
        {
            get { return this.GetValue(CreerNouveauConnecteurCommandProperty); }
        }

        private static void CreerNouveauConnecteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSynchroListeConnecteurModule> e)
        {
            // Opens the parameter form without connector information, unlike the edit command,
            // which passes the selected connector's identifier.
            SaisieParamConnecteurFormProxy.Instance.Show();
        }

        /// <summary>
        ///     Gets the static description of the the OuvrirListeParamConnecteurCommand View Command.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieSynchroListeConnecteurModule> OuvrirListeParamConnecteurCommandProperty = new ViewCommandProperty<SaisieSynchroListeConnecteurModule>("OuvrirListeParamConnecteurCommand", OuvrirListeParamConnecteurCommandProperty_Execute);

        /// <summary>
        ///     Gets the value of the OuvrirListeParamConnecteurCommand View Command.
        /// </summary>
        public ViewCommand OuvrirListeParamConnecteurCommand
        {
            get { return this.GetValue(OuvrirListeParamConnecteurCommandProperty); }
        }

        private static void OuvrirListeParamConnecteurCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSynchroListeConnecteurModule> e)
        {            
            // Opens the connector parameter list without a modal dialog, and does not reload this
            // list afterwards.
            SaisieParamListeConnecteurFormProxy.Instance.Show();
        }

        /// <summary>
        ///     Gets the static description of the the MajCorrespondanceArticlesCommand View Command.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieSynchroListeConnecteurModule> MajCorrespondanceArticlesCommandProperty = new ViewCommandProperty<SaisieSynchroListeConnecteurModule>("MajCorrespondanceArticlesCommand", MajCorrespondanceArticlesCommandProperty_Execute);

        /// <summary>
        ///     Gets the value of the MajCorrespondanceArticlesCommand View Command.
        /// </summary>
        public ViewCommand MajCorrespondanceArticlesCommand
        {
            get { return this.GetValue(MajCorrespondanceArticlesCommandProperty); }
        }

        private static void MajCorrespondanceArticlesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSynchroListeConnecteurModule> e)
        {
            // Modal. The connector rows are not refreshed after the mapping dialog closes.
            SaisieListeCorrespondanceExterneProduitConnecteurFormProxy.Instance.ShowDialog();
        }

        /// <summary>
        ///     Gets the static description of the the MajCorrespondanceTiersCommand View Command.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieSynchroListeConnecteurModule> MajCorrespondanceTiersCommandProperty = new ViewCommandProperty<SaisieSynchroListeConnecteurModule>("MajCorrespondanceTiersCommand", MajCorrespondanceTiersCommandProperty_Execute);

        /// <summary>
        ///     Gets the value of the MajCorrespondanceTiersCommand View Command.
        /// </summary>
        public ViewCommand MajCorrespondanceTiersCommand
        {
            get { return this.GetValue(MajCorrespondanceTiersCommandProperty); }
        }

        private static void MajCorrespondanceTiersCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieSynchroListeConnecteurModule> e)
        {
            // Modal with an OK button. As with the article mappings, nothing on this screen is
            // reloaded afterwards.
            SaisieCorrespondanceTiersConnecteurFormProxy.Instance.ShowDialog(Lanlavik.Windows.Host.DialogHostButton.OK);
        }

        /// <summary>
        ///     Gets the static description of the the DateActualisation view property.
        /// </summary>
        public static readonly ViewValueProperty<SaisieSynchroListeConnecteurModule, DateTime?> DateActualisationProperty = new ViewValueProperty<SaisieSynchroListeConnecteurModule, DateTime?>("DateActualisation");

        /// <summary>
        ///     Gets the static description of the the NbDocumentsRestants view property.
        /// </summary>
        public static readonly ViewValueProperty<SaisieSynchroListeConnecteurModule, Int32> NbDocumentsRestantsProperty = new ViewValueProperty<SaisieSynchroListeConnecteurModule, int>("NbDocumentsRestants");

        /// <summary>
        ///     Gets the static description of the the VolumetrieMax view property.
        /// </summary>
        public static readonly ViewValueProperty<SaisieSynchroListeConnecteurModule, Int32> VolumetrieMaxProperty = new ViewValueProperty<SaisieSynchroListeConnecteurModule, int>("VolumetrieMax");

        /// <summary>
        ///     Gets the static description of the the DtDemarrage view property.
        /// </summary>
        public static readonly ViewValueProperty<SaisieSynchroListeConnecteurModule, DateTime?> DtDemarrageProperty = new ViewValueProperty<SaisieSynchroListeConnecteurModule, DateTime?>("DtDemarrage");
    }
}
