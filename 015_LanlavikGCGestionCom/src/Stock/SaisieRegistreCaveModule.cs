/*
 * Drives a cellar register screen: the constructor loads the default fiscal entity and reference
 * data, builds a RegistreCaveUI entity and records its link date, then waits for routed commands
 * that the manager binds on request. Most commands first offer to save pending edits through
 * EnregistrerAvantAction, then check a feature right and the link date against the current month
 * before calling register services. Export chains several steps on one BusinessResult: load
 * iterations, check correspondences, take a transfer number, write the TXT file, print the final
 * PDF, rename it, record the export and empty the data provider. Printing fills the shared DRM
 * balance data provider and empties it afterwards. The PDF folder path is cached after its first
 * lookup.
 */
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Interop;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Parametres;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Windows.Controls;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.DataBoundViews;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.GC.GestionCom.Stock
{
    public partial class SaisieRegistreCaveModule :
        UIItemModule<RegistreCaveUI, SaisieRegistreCave.RegistreCaveUIView>
    {
        /// <summary>
        /// These commands are static and shared by every instance of the module; each one only acts
        /// once Manager_NeedCommandBindings adds a CommandBinding for it, so a new command needs a
        /// binding there too.
        /// </summary>
        public static RoutedCommand RechercherDossierCommand = new RoutedCommand("RechercherDossierCommand", typeof(SaisieRegistreCaveModule));
        public static RoutedCommand ExporterCommand = new RoutedCommand("ExporterCommand", typeof(SaisieRegistreCaveModule));
        public static RoutedCommand ImprimerHistoCommand = new RoutedCommand("ImprimerHistoCommand", typeof(SaisieRegistreCaveModule));
        public static RoutedCommand ImprimerCommand = new RoutedCommand("ImprimerCommand", typeof(SaisieRegistreCaveModule));
        public static RoutedCommand CloturerCommand = new RoutedCommand("CloturerCommand", typeof(SaisieRegistreCaveModule));
        public static RoutedCommand CloturerAncienMoisCommand = new RoutedCommand("CloturerAncienMoisCommand", typeof(SaisieRegistreCaveModule));
        public static RoutedCommand DecloturerCommand = new RoutedCommand("DecloturerCommand", typeof(SaisieRegistreCaveModule));
        public static RoutedCommand DemarquerCommand = new RoutedCommand("DemarquerCommand", typeof(SaisieRegistreCaveModule));
        /// <summary>
        /// Backing property for EntrFiscDefautId; its Changed event is wired in the constructor to
        /// reload the register into a new entity.
        /// </summary>
        public static readonly ViewValueProperty<ItemOfEntity<RegistreCaveUI>, SaisieRegistreCaveModule, Guid> EntrFiscDefautIdProperty = new ViewValueProperty<ItemOfEntity<RegistreCaveUI>, SaisieRegistreCaveModule, Guid>("EntrFiscDefautId");
        /// <summary>
        /// Cache for CheminFichierPDF; a null, empty or blank value counts as not yet loaded and
        /// triggers a service lookup.
        /// </summary>
        private string _cheminFichierPDF;

        #region //Constructeur
        /// <summary>
        /// Constructeur de la classe SaisieRegistreCaveModule. 
        /// </summary>	
        public SaisieRegistreCaveModule()
        {
            #region //On charge les données de référentiel nécessaires au fonctionnement du module
            // Each lookup below is followed by ThrowBusinessResult, so a failed lookup stops
            // construction before the next one runs.
            BusinessResult businessResult;
            Guid commonSocieteId = InstanceFor<InfosDomaineUIService>().DonnerElement(out businessResult).SocieteId;
            ThrowBusinessResult(businessResult);
            Guid commonDepotId = InstanceFor<InfosDomaineUIService>().DonnerElement(out businessResult).DepotId;
            ThrowBusinessResult(businessResult);
            // The depot/company pair is looked up by both ids to find the fiscal entity attached
            // to the current depot.
            DepotSociete depotSociete = StockDataProvider.DepotSocieteUIService.DonnerElementParEntityKey(commonSocieteId, commonDepotId, out businessResult);
            ThrowBusinessResult(businessResult);

            // When the depot is missing or has no fiscal entity, EntrFiscDefautId is not assigned
            // here.
            if (depotSociete != null && !depotSociete.EntrFiscId.IsNullOrEmpty())
            {
                #region//Liste ComptaMat
                // The fiscal entity is fetched by the depot's id and passed to CheckNullRef with a
                // localized label before its Id is read. The value is set before the Changed
                // handler is subscribed further down, so this first assignment does not trigger a
                // reload while no entity exists yet.
                EntrFiscDefautId = ExceptionHelper.CheckNullRef(ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(depotSociete.EntrFiscId.Value, out businessResult), ApplicationResources.Instance.GetStringByLanguage(BusinessErrorResCommon.ExceptionHelper.EntrFisc, CultureInfo.CurrentUICulture)).Id;
                ThrowBusinessResult(businessResult);
                #endregion            
            }

            #endregion
            #region //S'Abonner aux évènements du manager
            // SaveExecuted saves what the form save leaves out; NeedCommandBindings supplies the
            // command bindings declared above.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
            #endregion

            #region //S'abonner aux changements des propriétés du module qui doivent modifier le comportement du module ou de l'entité en cours
            // Subscribed only after the initial EntrFiscDefautId assignment, so that assignment
            // does not trigger a reload.
            EntrFiscDefautIdProperty.Changed += EntrFiscDefautIdProperty_Changed;

            #endregion

            #region //Chargement des valeurs de visibilité
            // Visibility rules are loaded first because EntrFiscDroit and other ComptaMat concepts
            // read them.
            VisibiliteComptaMatUIService.ChargerListeVisibilite(Lanlavik.GC.Common.VisibiliteFamilleEnum.Famille);
            // List caches are emptied, and both reference sets are queued so that one
            // ChargerDonneesRef call loads them together.
            GestionComDataProvider.ViderRequetesCacheListe();
            ProduitDataProvider.ConditionnementUIService.AjouterDonneesRefACharger(GestionComDataProvider);           
            ParametreComptaMatDataProvider.EntrFiscUIService.AjouterDonneesRefACharger(GestionComDataProvider);
            BusinessResult result;
            GestionComDataProvider.ChargerDonneesRef(out result);
            // The entity is built only when reference data loaded; otherwise CheckBusinessResult
            // reports the failure and CurrentEntity is not set here.
            if (CheckBusinessResult(result))
            {
                // ChargerRegCaveUI fills the new entity and returns the link date, which is stored
                // on the item; the reload path passes true for the same flag.
                CurrentEntity = new RegistreCaveUI();
                DateTime dtLiaison = CurrentItem.ChargerRegCaveUI(CurrentEntity, false);
                CurrentItem.DtLiaison = dtLiaison;
                // Runs after the entity exists so that any conversion warning appears once the
                // screen has data.
                VerifierConversion();
            }
            #endregion
        }
        #endregion

        #region //Evénements du module

        /// <summary>
        /// Changement de l'entreprise comptamat
        /// </summary>
        private void EntrFiscDefautIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<RegistreCaveUI>, SaisieRegistreCaveModule, System.Guid> e)
        {            
            // Passing true also selects the tab through SelectionOnglet once the new entity is
            // loaded.
            ActualiserRegCaveNewEntity(true);
        }

        /// <summary>
        /// Manager_NeedCommandBindings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Each command maps to an Executed handler and a CanExecute handler; only
            // ImprimerHistoCanExecute can disable its command.
            e.CommandBindings.Add(new CommandBinding(RechercherDossierCommand, RechercherDossier, RechercherDossierCanExecute));
            e.CommandBindings.Add(new CommandBinding(ExporterCommand, ExporterExecuted, ExporterCanExecute));
            e.CommandBindings.Add(new CommandBinding(ImprimerHistoCommand, ImprimerHistoExecuted, ImprimerHistoCanExecute));
            e.CommandBindings.Add(new CommandBinding(CloturerCommand, CloturerExecuted, CloturerCanExecute));
            e.CommandBindings.Add(new CommandBinding(CloturerAncienMoisCommand, CloturerAncienMoisExecuted, CloturerAncienMoisCanExecute));
            e.CommandBindings.Add(new CommandBinding(DecloturerCommand, DecloturerExecuted, DecloturerCanExecute));
            e.CommandBindings.Add(new CommandBinding(DemarquerCommand, DemarquerExecuted, DemarquerCanExecute));
            e.CommandBindings.Add(new CommandBinding(ImprimerCommand, ImprimerExecuted, ImprimerCanExecute));
        }

        /// <summary>
        /// Content DemarquerExecuted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DemarquerExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // If the user cancels the save prompt or the save fails, the unmarking form is not
            // opened.
            if (EnregistrerAvantAction())
            {
                //On appelle la forme de démarquage
                SaisieRegCaveDemarqueFormProxy.Instance.ShowModal();

                //On charge à nouveau les informations du registre cave
                ActualiserRegCaveNewEntity(false);
            }            
        }

        /// <summary>
        /// Always enabled; the checks happen in DemarquerExecuted.
        /// </summary>
        private void DemarquerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Enabled whatever the state of the entity.
            e.CanExecute = true;
        }

        /// <summary>
        /// Content DecloturerExecuted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DecloturerExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Pending edits are handled first so the unclosing form works on saved data.
            if (EnregistrerAvantAction())
            {
                // The rights check and the form only run when the feature identifier is non-empty;
                // with an empty identifier the command stops after the save step.
                if (!string.IsNullOrEmpty(IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCaveDecloture))
                {
                    // A Denied right shows a warning and ends the command; any other right value
                    // opens the form.
                    if (FunctionManagerHelper.GetFunctionRightType(IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCaveDecloture) == RightType.Denied)
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));
                        return;
                    }
                    else
                    {
                        // The fiscal entity id is passed to the unclosing form inside a
                        // GuidContainer.
                        GuidContainer guidContainer = new GuidContainer();
                        guidContainer.GuidId = CurrentItem.EntrFiscId;
                        //On appelle la forme de déclôture
                        SaisieDRMDeclotureFormProxy.Instance.ShowDialog(guidContainer);
                        //On charge à nouveau les informations du registre cave
                        ActualiserRegCaveNewEntity(false);
                    }                    
                }
            }
        }

        /// <summary>
        /// Always enabled; the rights check is done on execution.
        /// </summary>
        private void DecloturerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Content CloturerAncienMoisExecuted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void CloturerAncienMoisExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Closing an earlier month needs three steps to pass: the save prompt, AskSavCode,
            // then a Strong result from the closing form.
            if (EnregistrerAvantAction())
            {
                // When AskSavCode returns false the closing form is not shown.
                if (SavCodeForm.AskSavCode())
                {
                    // Only a Strong result reloads the register; any other result leaves the
                    // current entity as it is.
                    if (SaisieDRMClotureMoisAncienFormProxy.Instance.ShowModal(CurrentItem.EntrFiscId, CurrentItem.MoisCourant.Value) == DialogResult.Strong)
                    {
                        ActualiserRegCaveNewEntity(true);
                    }
                }
            }
        }

        /// <summary>
        /// Always enabled; the code check and form decide on execution.
        /// </summary>
        private void CloturerAncienMoisCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Always enabled; the closing command has no own condition here.
        /// </summary>
        private void CloturerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Content ImprimerHistoExecuted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ImprimerHistoExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // The archived PDF path is built from the selected history row: its file name loses
            // its extension and gets the PDF extension constant, so a name like abc.txt becomes
            // abc followed by that constant.
            string nomFichier = CurrentItem.Historique.CurrentItem.NomFichier;
            nomFichier = Path.GetFileNameWithoutExtension(nomFichier);
            nomFichier += CommonCst.ExtensionFichier.FichierPDF;
            // The folder from CheminFichierPDF is joined by plain concatenation, so it must
            // already end with a separator for the path to be valid.
            string cheminComplet = CheminFichierPDF + nomFichier;
            // A missing archive only shows a message; nothing is regenerated.
            if (File.Exists(cheminComplet))
            {
                FileHelper.OpenFileWithShell(cheminComplet);
            }
            else
            {
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.FichierArchiveNonTrouve"), MessageBoxButton.OK);
            }
        }

        /// <summary>
        /// Enabled only while a history row is selected, which also keeps ImprimerHistoExecuted
        /// from reading a null row.
        /// </summary>
        private void ImprimerHistoCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // CurrentItem.Historique must exist for this check to run.
            e.CanExecute = CurrentItem.Historique.CurrentItem != null;
        }

        /// <summary>
        /// Content ImprimerCanExecute.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ImprimerCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Content ImprimerExecuted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ImprimerExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            //On enregistre les données au cas où
            bool bContinue = EnregistrerAvantAction();

            // Collects every result of the print sequence so the violations can be raised together
            // at the end.
            BusinessResult bRetour = new BusinessResult();

            #region Vérification si des LI sont facturées sur la période donnée
            // The invoiced-delivery check runs only when the save prompt let the action go on.
            if (bContinue)
            {
                BusinessResult infoRetour2;
                // The interop service is created in a using block so it is disposed as soon as the
                // check returns.
                using (var documentInteropService = new DocumentInteropService(true))
                {
                    // Checks invoiced deliveries up to the link date for the company file code; a
                    // failure is raised at once and the print does not go on.
                    documentInteropService.VerifierLivraisonFactureeSurPeriode(CurrentItem.DtLiaison, CurrentItem.Societe.Dossier.Code, out infoRetour2);
                }
                bRetour.Merge(infoRetour2);
                bContinue = bRetour.IsSuccess;
                if (!bContinue)
                {
                    ThrowBusinessResult(bRetour);
                }
            }
            #endregion
         
            // bContinue is false when the save prompt was cancelled or the invoice check failed.
            if (bContinue)
            {
                //On vérifie que les spécifications sont respectées
                ControlerDtLiaison(bRetour);

                //Si la date de liaison est comprise dans le mois courant, on peut imprimer le registre cave
                if (bRetour.IsSuccess)
                {
                    // With an empty feature identifier no print happens, though earlier violations
                    // are still raised below.
                    if (!string.IsNullOrEmpty(IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCaveEdition))
                    {
                        // A Denied right only shows a warning; the method then still reaches the
                        // violation check at the end.
                        if (FunctionManagerHelper.GetFunctionRightType(IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCaveEdition) == RightType.Denied)
                        {
                            DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));
                        }
                        else
                        {
                            //On récupère l'itération d'export
                            Guid regCaveIterationId;
                            // dtCreation starts at the current time but is overwritten by the out
                            // parameter of the service call below.
                            DateTime dtCreation = DateTime.Now;
                            List<CorresDetail> corresManquants;
                            bool aMouvements;
                            int nrMvtIdCodeComptaMat;
                            BusinessResult infoRetour;
                            // Only the iteration id is kept from this call; the returned list,
                            // counter, missing correspondences and movement flag are not used on
                            // the print path.
                            ServiceProviderHelper<IRegistreCaveService>.Instance.ChargerListeRegCaveIterationMVTCM(EntrFiscDefautId, CurrentItem.ChoixMvtComptaMat, CurrentItem.DtLiaison, CurrentItem.MoisCourant.Value, out regCaveIterationId, out nrMvtIdCodeComptaMat, out dtCreation, out corresManquants, out aMouvements, out infoRetour);
                            bRetour.Merge(infoRetour);

                            // The provisional print runs only when every earlier step left the
                            // result successful.
                            if (bRetour.IsSuccess)
                            {
                                //Impression Registre Cave
                                BusinessResult retour;
                                // true selects a provisional print, which is not turned into an
                                // error when it is abandoned.
                                ImpressionRegCave(regCaveIterationId, true, out retour);
                                bRetour.Merge(retour);
                            }
                        }
                    }
                }
                // Any violation collected above, from the date check, iteration load or print, is
                // raised here.
                if (bRetour.HasViolations())
                {
                    ThrowBusinessResult(bRetour);
                   
                }
            }
        }

        /// <summary>
        /// Content ExporterExecuted.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ExporterExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // A cancelled prompt or failed save stops the export before any rights check.
            if (EnregistrerAvantAction())
            {
                // The whole export sits inside this check, so an empty feature identifier makes
                // the command do nothing after saving.
                if (!string.IsNullOrEmpty(IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCaveExport))
                {
                    // The right is nullable; only Denied blocks the export, and a null right lets
                    // it continue.
                    RightType? rightType = FunctionManagerHelper.GetFunctionRightType(IdentifiantsFonctionnalites.General.ComptaMatLiaisonRegistreCaveExport);
                    if (rightType == RightType.Denied)
                    {
                        DialogBox.Warning(ApplicationResources.Instance.GetString("Common.Droits.Erreur.Droits.GestionDroitsNonAutorise"));
                        return;
                    }

                    // One result carries the outcome of every export step; each step below runs
                    // only while it stays successful.
                    BusinessResult businessResult = new BusinessResult();
                    //On vérifie que les spécifications sont respectées
                    ControlerDtLiaison(businessResult);
                    //Si la date de liaison est comprise dans le mois courant, on peut exporter le registre cave
                    if (businessResult.IsSuccess)
                    {
                        // These outputs of the iteration load are reused later by MajExport to
                        // record the export.
                        Guid regCaveIterationId;
                        DateTime dtCreation;
                        int nrMvtIdCodeComptaMat = 0;
                        bool aMouvements = false;
                        // Stays empty unless the export succeeds up to the marking step.
                        string newMarquageEditionId = "";

                        #region données nécessaires avant la requete principale
                        // The current item's values are copied once so every later call uses the
                        // same entity, choice, link date and month.
                        Guid entrFiscId = CurrentItem.EntrFiscId;
                        DateTime dtLiaison = CurrentItem.DtLiaison;
                        StockCst.ChoixMvtComptaMatEnum choixOperation = CurrentItem.ChoixMvtComptaMat;
                        DateTime moisCourant = CurrentItem.MoisCourant.Value;
                        List<CorresDetail> corresManquants;
                        // Reading CheminFichierPDF may call the print service and throw if that
                        // lookup reports violations.
                        string cheminExportArchive = CheminFichierPDF;
                        string nomFichierPdf = "";
                        string nomFichierTxt = "";
                        // One timestamp is used both for the file names and for the generation
                        // date stored by MajExport.
                        DateTime dtGenerationFichier = DateTime.Now;
                        
                        // EntrFisc and Societe are fetched anew on each access; when either is
                        // null both names stay empty strings.
                        if (EntrFisc != null && Societe != null)
                        {
                            // The PDF and TXT names share one base name built from the company
                            // file code and the timestamp.
                            string nomFichierAvirgule = RegistreCaveRules.NomFichier(Societe.Dossier.Code, dtGenerationFichier, CultureInfo.CurrentUICulture);
                            nomFichierPdf = nomFichierAvirgule + CommonCst.ExtensionFichier.FichierPDF;
                            nomFichierTxt = nomFichierAvirgule + CommonCst.ExtensionFichier.FichierTXT;
						}
                        #endregion

                        // Iterations returned here are the rows stamped with the transfer number
                        // and passed to the export through RegCaveDataProvider.
                        List<RegCaveIterationMVTCM> iterations = null;
                        BusinessResult infoRetour;
                        // The service also reports whether movements exist and which
                        // correspondence codes are missing; these choose the branch below.
                        iterations = ServiceProviderHelper<IRegistreCaveService>.Instance.ChargerListeRegCaveIterationMVTCM(entrFiscId, choixOperation, dtLiaison, moisCourant, out regCaveIterationId, out nrMvtIdCodeComptaMat, out dtCreation, out corresManquants, out aMouvements, out infoRetour);
                        businessResult.Merge(infoRetour);
                        // On failure none of the export branches run and the violations are raised
                        // at the end.
                        if (businessResult.IsSuccess)
                        {
                            #region Controles avant export
                            // Nothing is exported when there are neither iterations nor movements;
                            // movements alone still allow an export with no iteration rows.
                            if (iterations.Count == 0 && !aMouvements)
                            {
                                #region aucun mouvements dans le registre cave
                                // The same empty-export message is also shown after a successful
                                // export that had no iteration rows.
                                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.MsgExportVide"), MessageBoxButton.OK);
                                #endregion
                            }
                            else if (corresManquants.Count > 0)
                            {
                                #region correspondances non saisies
                                // The list starts with two line breaks because it is appended
                                // after the localized heading when the message is shown.
                                string message = "\n\n";
                                foreach (CorresDetail corres in corresManquants)
                                {
                                    // The resource key ends with the correspondence type's enum
                                    // name, so a Millesime type reads the key ending in
                                    // .Millesime.
                                    message += ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm." + corres.TypeCorresId) + " :\n";

                                    // Missing companies are listed by postal code, city, excise
                                    // number and CVI number, each looked up by its GC guid.
                                    if (corres.TypeCorresId == StockCst.TypeCorresEnum.EntrepriseFacturante || corres.TypeCorresId == StockCst.TypeCorresEnum.EntrepriseGerance)
                                    {
                                        foreach (CodeCorresp codeCorresp in corres.Codes)
                                        {
                                            BusinessResult infoRetour2;
                                            EntrFisc entrepriseComptaMat = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(codeCorresp.CodeGCGuid, out infoRetour2);
                                            // A failed lookup throws and stops building the
                                            // message.
                                            ThrowBusinessResult(infoRetour2);
                                            message += entrepriseComptaMat.AdressePostale.CodePostal + " " + entrepriseComptaMat.AdressePostale.Ville + " " + entrepriseComptaMat.NrAccise + " " + entrepriseComptaMat.NrCVI + "\n";
                                            // A blank line follows the last code of each type to
                                            // separate the groups.
                                            if (codeCorresp == corres.Codes.LastOrDefault())
                                            {
                                                message += "\n";
                                            }
                                        }
                                    }
                                    else if (corres.TypeCorresId == StockCst.TypeCorresEnum.Millesime)
                                    {
                                        foreach (CodeCorresp codeCorresp in corres.Codes)
                                        {
                                            BusinessResult infoRetour2;
                                            Millesime millesime = ParametreComptaMatDataProvider.MillesimeUIService.DonnerElement(codeCorresp.CodeGCGuid, out infoRetour2);
                                            ThrowBusinessResult(infoRetour2);
                                            message += millesime.Code + "\n";
                                            if (codeCorresp == corres.Codes.LastOrDefault())
                                            {
                                                message += "\n";
                                            }
                                        }
                                    }
                                    else if (corres.TypeCorresId == StockCst.TypeCorresEnum.ProduitVin)
                                    {
                                        foreach (CodeCorresp codeCorresp in corres.Codes)
                                        {
                                            BusinessResult infoRetour2;
                                            Produit produit = ProduitDataProvider.ProduitUIService.DonnerElement(codeCorresp.CodeGCGuid, out infoRetour2);
                                            ThrowBusinessResult(infoRetour2);
                                            message += produit.LibCourt + "\n";
                                            if (codeCorresp == corres.Codes.LastOrDefault())
                                            {
                                                message += "\n";
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Other correspondence types have no lookup and show their
                                        // numeric GC code.
                                        foreach (CodeCorresp codeCorresp in corres.Codes)
                                        {
                                            message += codeCorresp.CodeGCNum.ToString() + "\n";
                                            if (codeCorresp == corres.Codes.LastOrDefault())
                                            {
                                                message += "\n";
                                            }
                                        }
                                    }
                                    
                                }
                                // The export does not run while any correspondence is missing; the
                                // user only sees the list.
                                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.CorrespondanceAbsente") + message, MessageBoxButton.OK);
                                #endregion
                            }
                            else
                            {
                                #region on peut enfin exporter le registre cave
                                //On récupère l'identifiant du transfert a imprimer
                                BusinessResult errInfo;
                                // The transfer number is read and the stored counter is
                                // incremented in one service call before the export runs.
                                int nrTransfert = ServiceProviderHelper<IRegCaveParamDomaineService>.Instance.RenvoyerEtIncrementerNrLiaison(out errInfo);
                                businessResult.Merge(errInfo);
                                if (businessResult.IsSuccess)
                                {
                                    // Every iteration carries the same transfer number so the
                                    // exported rows can be linked to this export.
                                    foreach (RegCaveIterationMVTCM iteration in iterations)
                                    {
                                        iteration.NrTransfert = nrTransfert;
                                    }
                                    // The export reads its rows from this provider, which is
                                    // emptied further down whatever the outcome.
                                    RegCaveDataProvider.RegCaveIterationMvtcm.AddRange(iterations);

                                    RegCaveInfoRetour reportInfoRetour = null;

                                    //Nouvelle sollicitation ReportG pour alimentation de la table des itérations
                                    RegCaveParamRG reportParamRg = new RegCaveParamRG();
                                    reportParamRg.EntrFiscId = CurrentItem.EntrFiscId;
                                    reportParamRg.FormeRegCave = CommonCst.CodeForm.CodeForm_RegistreCave;
                                    reportParamRg.SocieteCode = Societe.Dossier.Code;
                                    reportParamRg.CheminFichierExport = CurrentItem.CheminExport;
                                    reportParamRg.NomFichier = nomFichierTxt;
                                    // Produces the TXT export file and returns whether the user
                                    // abandoned it.
                                    reportInfoRetour = ReportGInteropServiceProxy.Instance.ExporterRegCave(reportParamRg, out errInfo);
                                    businessResult.Merge(errInfo);

                                    // Abandon is read only after a successful call; an abandoned
                                    // export becomes an error so no final print or marking
                                    // follows.
                                    if (businessResult.IsSuccess && reportInfoRetour.Abandon == true)
                                    {
                                        businessResult.Violations.Add(BusinessErrorKindsGestionCom.RegistreCave.ExportAbandon, BusinessViolationLevel.ERROR, BusinessErrorResGestionCom.RegistreCave.ExportAbandon);
                                    }
                                }
                                if (businessResult.IsSuccess)
                                {
                                    BusinessResult retour;
                                    // false requests the final print, which only generates the PDF
                                    // and treats an abandon as an error.
                                    ImpressionRegCave(regCaveIterationId, false, out retour);
                                    businessResult.Merge(retour);
                                } 
								
                                if (businessResult.IsSuccess)
                                {
                                    // The final print writes its PDF under the name
                                    // DRMRules.NomFichierPdf gives for the month, register type,
                                    // company and fiscal entity, in the archive folder.
                                    string nomTransfert = cheminExportArchive + DRMRules.NomFichierPdf(CurrentItem.MoisCourant.Value, DeclarationCst.IdentifiantImpressionPDFEnum.RegistreCave, Societe.Dossier.Code, EntrFisc.Id, CultureInfo.CurrentUICulture);
                                    // A missing generated PDF becomes an error, which also leads
                                    // to deleting the TXT below.
                                    if (!File.Exists(nomTransfert))
                                    {
                                        businessResult.Violations.Add(BusinessErrorKindsGestionCom.RegistreCave.PDFInexistant, BusinessViolationLevel.ERROR, BusinessErrorResGestionCom.RegistreCave.PDFInexistant);
                                    }
                                    else
                                    {
                                        // The PDF is renamed to the TXT's base name;
                                        // ImprimerHistoExecuted later rebuilds a PDF path by
                                        // swapping the extension of a history file name. File.Move
                                        // throws if a file with the target name already exists.
                                        File.Move(nomTransfert, cheminExportArchive + nomFichierPdf);
                                    }
                                }
                                

                                // The export is recorded only when the TXT and the renamed PDF
                                // both exist.
                                if (businessResult.IsSuccess)
                                {
                                    //Mise à jour de l'exportation du registre cave
                                    newMarquageEditionId = LibChoixMvtComptaMat(choixOperation) + " " + ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.Jusque") + " " + dtLiaison.ToShortDateString() + " " + ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.Inclus");

                                    BusinessResult infoEtat;
                                    // Stores the iteration id, counter, creation date, generation
                                    // date, file name, marking label and transfer number for this
                                    // export.
                                    ServiceProviderHelper<IRegistreCaveService>.Instance.MajExport(entrFiscId, choixOperation, dtLiaison, regCaveIterationId, nrMvtIdCodeComptaMat, dtCreation, dtGenerationFichier, nomFichierTxt, newMarquageEditionId, nrTransfert, out infoEtat);
                                    businessResult.Merge(infoEtat);
                                }

                                //Je vide le dataprovider
                                RegCaveDataProvider.ViderDataProvider();

                                if (businessResult.IsSuccess)
                                {
                                    // With no iteration rows the export had only movements, so the
                                    // empty-export message is shown and the TXT file is deleted.
                                    if (iterations.Count > 0)
                                    {
                                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.MsgExport"), MessageBoxButton.OK);
                                    }
                                    else
                                    {
                                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.MsgExportVide"), MessageBoxButton.OK);
                                        // File.Delete does not throw when the file is absent.
                                        File.Delete(CurrentItem.CheminExport + nomFichierTxt);
                                    }
                                }
                                else
                                {
                                    // Both files are removed after any failure, whichever step
                                    // failed; the PDF may not have been renamed yet.
                                    File.Delete(CurrentItem.CheminExport + nomFichierTxt);
                                    File.Delete(cheminExportArchive + nomFichierPdf);
                                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.MsgExportAbandon"), MessageBoxButton.OK);
                                }
								#endregion
                            }

                            //On charge à nouveau les informations du registre cave
                            if (iterations.Count != 0 || aMouvements)
                            {
                                // The register is reloaded whenever there was something to export,
                                // including after the missing-correspondence message.
                                ActualiserRegCaveNewEntity(true);
                            }
                            #endregion
                        }
                    }
                    // Collected violations from the date check, service calls, export and print
                    // are raised together here.
                    if (businessResult.HasViolations())
                    {
                        ThrowBusinessResult(businessResult);
                    }
                }
            }
        }

        /// <summary>
        /// Always enabled; rights and data are checked on execution.
        /// </summary>
        private void ExporterCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Content RechercherDossierCanExecute.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RechercherDossierCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Always enabled.
            e.CanExecute = true;
        }

        /// <summary>
        /// Method RechercherDossier.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RechercherDossier(object sender, ExecutedRoutedEventArgs e)
        {            
            // The folder is picked with the Windows Forms dialog; cancelling leaves the export
            // path unchanged.
            System.Windows.Forms.FolderBrowserDialog folder = new System.Windows.Forms.FolderBrowserDialog();
            if (folder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string rep = folder.SelectedPath;
                // The change goes through BeginEdit and EndEdit so the item is marked modified and
                // the path is stored by Manager_SaveExecuted.
                CurrentItem.BeginEdit();
                CurrentItem.CheminExport = rep;
                CurrentItem.EndEdit();
            }
        }

        #endregion

        #region //Méthodes privées
        /// <summary>
        /// ControleSaisieMvt.
        /// </summary>
        private void ControlerDtLiaison(BusinessResult businessResult)
        {
            //On vérifie que les spécifications sont respectées
            if (CurrentItem.DtLiaison.Month != CurrentItem.MoisCourant.Value.Month || CurrentItem.DtLiaison.Year != CurrentItem.MoisCourant.Value.Year)
            {
                // Adds an error unless the link date falls in the same month and year as the
                // current month; a link date one month after the current month fails. The message
                // gets the current month written as month name and year.
                businessResult.Violations.Add(BusinessErrorKindsGestionCom.RegistreCave.DtLiaisonIncorrecte, BusinessViolationLevel.ERROR, BusinessErrorResGestionCom.RegistreCave.DtLiaisonIncorrecte, CurrentItem.MoisCourant.Value.ToString("MMMM yyyy", CultureInfo.CurrentUICulture));
            }
        }

        /// <summary>
        /// Signale une conversion V11 incomplète du paramétrage du registre cave.
        /// </summary>
        private void VerifierConversion()
        {
            // A failed or null parameter load adds no warning; the service's own violations are
            // still reported by CheckBusinessResult.
            BusinessResult businessResult = new BusinessResult();
            BusinessResult infoRetour;
            RegCaveParamDomaine regCaveParamDomaine = ServiceProviderHelper<IRegCaveParamDomaineService>.Instance.ChargerRegCaveParamDomaine(out infoRetour);
            businessResult.Merge(infoRetour);
            // The flag is only a WARNING, so CheckBusinessResult reports it without blocking the
            // module.
            if (businessResult.IsSuccess && regCaveParamDomaine != null && regCaveParamDomaine.ConvV11Incomplete)
            {
                businessResult.Violations.Add(BusinessErrorKindsGestionCom.RegistreCave.ConvV11Incomplete, BusinessViolationLevel.WARNING, BusinessErrorResGestionCom.RegistreCave.ConvV11Incomplete);
            }
            CheckBusinessResult(businessResult);
        }

        /// <summary>
        /// Propose d'enregistrer les modifications en cours avant une action.
        /// Renvoie faux si l'utilisateur annule ou si l'enregistrement échoue.
        /// </summary>
        private bool EnregistrerAvantAction()
        {
            // Any pending, changed or added item triggers the save prompt.
            if (CurrentItem != null && (CurrentItem.IsModifying || CurrentItem.IsModified || CurrentItem.IsAdded))
            {
                // Yes returns the save result, No reverts the edits and lets the action continue,
                // Cancel stops it, and any other answer continues.
                MessageBoxResult reponse = DialogBox.ShowApplyUpdates();
                if (reponse == MessageBoxResult.Yes)
                {
                    return Manager.SaveExecutedDefault(this);
                }
                if (reponse == MessageBoxResult.No)
                {
                    CancelEdit();
                }
                else if (reponse == MessageBoxResult.Cancel)
                {
                    return false;
                }
                return true;
            }
            // An add that is in progress is cancelled so the action runs on stored data.
            if (CurrentItem != null && CurrentItem.IsAdding)
            {
                CancelEdit();
            }
            return true;
        }

        /// <summary>
        /// Recharge les informations du registre cave dans une nouvelle entité.
        /// </summary>
        private void ActualiserRegCaveNewEntity(bool appelDepuisLiaison)
        {
            // A fresh entity is filled through the current item before it replaces CurrentEntity,
            // so the old item does the loading.
            RegistreCaveUI registreCave = new RegistreCaveUI();
            DateTime dtLiaison = CurrentItem.ChargerRegCaveUI(registreCave, true);
            CurrentEntity = registreCave;
            // The link date is set after the swap so it lands on the new current item.
            CurrentItem.DtLiaison = dtLiaison;
            if (appelDepuisLiaison)
            {
                CurrentItem.SelectionOnglet = true;
            }
        }

        /// <summary>
        /// Impression du registre cave, provisoire ou définitive.
        /// </summary>
        private void ImpressionRegCave(Guid marquageEditionId, bool provisoire, out BusinessResult businessResult)
        {
            // The result is always assigned, so callers can merge it even when the first load
            // fails.
            businessResult = new BusinessResult();

            //Chargement des itérations de l'impression
            List<DRMBalanceIterationBALAN> iterationsBalan;
            // Only the balance iterations are used below; the other lists are required out
            // parameters of the loader.
            List<DRMBalanceIterationCAPSU> iterationsCapsu;
            List<CritereTriIterationRG> criteresTri;
            List<DRMBalanceIterationCAPSUDemat> iterationsCapsuDemat;
            List<DRMBalanceIterationLIQUID> iterationsLiquid;
            List<DRMLiquidation> liquidations;
            List<DRMBalanceIterationCONTRAT> iterationsContrat;
            List<DRMBalanceIterationVINBQ> iterationsVinBq;
            List<CritereTriIterationRG> criteresTriVinBq;
            List<DRMBalanceIterationNAPUR> iterationsNapur;
            List<DRMListeTitreIterationTITREMVT> iterationsTitreMvt;
            List<DRMAnivinIterationANIVIN> iterationsAnivin;
            List<ImpressionMvtComptaMatDetail> mvtsComptaMatDetail;
            DRMPlageTitreMouvement plageTitreMouvement;
            BusinessResult infoRetour;
            // Loads the balance iterations for the default fiscal entity up to the link date, tied
            // to the given marking id and to the company's exercise when one applies.
            ServiceProviderHelper<IImpressionDRMService>.Instance.ChargerDRMIteration(DeclarationCst.ImpressionsDRMEnum.Balance, ExoComptaNegociant, EntrFiscDefautId, CurrentItem.DtLiaison, marquageEditionId, false, true, false,
                out iterationsBalan, out iterationsCapsu, out criteresTri, out iterationsCapsuDemat, out iterationsLiquid, out liquidations, out iterationsContrat, out iterationsVinBq, out criteresTriVinBq, out iterationsNapur, out iterationsTitreMvt, out iterationsAnivin, out mvtsComptaMatDetail,
                false, null, false, null, out plageTitreMouvement, null, out infoRetour);
            businessResult.Merge(infoRetour);

            // When the load fails nothing is staged, and the provider does not need emptying.
            if (businessResult.IsSuccess)
            {
                // A provisional print is a plain print; a final one only generates the PDF that
                // ExporterExecuted then renames.
                DRMParamRG paramRg = new DRMParamRG
                {
                    EntrFiscId = EntrFiscDefautId,
                    FormeBalanceDeclarant = CommonCst.CodeForm.CodeForm_BalanceChampagne,
                    EditionProvisoire = provisoire,
                    GenererDRMPdfSeulement = !provisoire,
                    ImprimerBalanceDeclarant = true,
                    SocieteCode = Societe.Dossier.Code,
                    MoisDeclaration = CurrentItem.MoisCourant.Value
                };

                // The print service reads its rows and header fields from this shared provider, so
                // it must be filled before the call.
                DRMBalanceDataProvider.BalanceIterationBalan.AddRange(iterationsBalan);
                DRMBalanceDataProvider.DtFinDeclaration = CurrentItem.DtLiaison;
                // Marks whether the entry/exit register edition was chosen for this print.
                DRMBalanceDataProvider.ImpressionRegistreESSelectionne = CurrentItem.TypeEdition == StockCst.TypeEditionEnum.RegistreES;
                // The movement-choice label printed on the register; an unmatched choice gives an
                // empty label.
                DRMBalanceDataProvider.DRMBalanceChampUnique.RegistreCaveNatureSortie = LibChoixMvtComptaMat(CurrentItem.ChoixMvtComptaMat);
                DRMBalanceDataProvider.DRMBalanceChampUnique.InfoBase.EntrFiscId = EntrFiscDefautId;
                DRMBalanceDataProvider.DRMBalanceChampUnique.InfoBase.MoisDeclaration = CurrentItem.MoisCourant.Value;
                // The company id is only set when Societe resolves; otherwise it keeps its
                // previous value.
                if (Societe != null)
                {
                    DRMBalanceDataProvider.DRMBalanceChampUnique.InfoBase.SocieteId = Societe.Id;
                }

                //Impression via ReportG
                BusinessResult retourImpression;
                // Runs the balance print with the parameters and the staged provider data.
                DRMInfoRetour drmInfoRetour = ReportGComptaMatServiceProxy.Instance.ImprimerDRMBalance(paramRg, out retourImpression);
                businessResult.Merge(retourImpression);
                // An abandoned final print becomes an error, which makes the export delete its
                // files; an abandoned provisional print is not reported.
                if (businessResult.IsSuccess && drmInfoRetour.Abandon && !provisoire)
                {
                    businessResult.Violations.Add(BusinessErrorKindsGestionCom.RegistreCave.ImpressionAbandon, BusinessViolationLevel.ERROR, BusinessErrorResGestionCom.RegistreCave.ImpressionAbandon);
                }

                // Emptied after the print, whatever its result, so the next print does not start
                // with these rows.
                DRMBalanceDataProvider.ViderDataProvider();
            }
        }

        /// <summary>
        /// Resolved through InstanceFor on each access; none of the providers below are cached by
        /// this module.
        /// </summary>
        public StockDataProvider StockDataProvider
        {
            get { return InstanceFor<StockDataProvider>(); }
        }

        /// <summary>
        /// Staging area for the export iterations; filled and emptied by ExporterExecuted.
        /// </summary>
        private RegCaveDataProvider RegCaveDataProvider
        {
            get { return InstanceFor<RegCaveDataProvider>(); }
        }


        /// <summary>
        /// Shared data read by the balance print; filled and emptied by ImpressionRegCave.
        /// </summary>
        public ImpressionDRMDataProvider DRMBalanceDataProvider
        {
            get { return InstanceFor<ImpressionDRMDataProvider>(); }
        }

        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        public ProduitDataProvider ProduitDataProvider
        {
            get { return InstanceFor<ProduitDataProvider>(); }
        }

        public CommonDataProvider CommonDataProvider
        {
            get { return InstanceFor<CommonDataProvider>(); }
        }

        public ComptaMatDataProvider ComptaMatDataProvider
        {
            get { return InstanceFor<ComptaMatDataProvider>(); }
        }

        public GestionComDataProvider GestionComDataProvider
        {
            get { return InstanceFor<GestionComDataProvider>(); }
        }

        public static RightType EntrFiscDroit
        {
            get
            {

                // Read-only when the fiscal entity concept is not visible, as set by the
                // visibility rules loaded in the constructor.
                return RightTypeHelper.ReadOnlyToRightType(!VisibiliteComptaMatUIService.EstVisibleConcept(VisibiliteComptaMatEnum.VISIBLE_COMPTAMAT_ENTRFISC));
            }
        }

        /// <summary>
        /// Chemin qui est utilisé pour la création le fichier pdf.
        /// Initialisation à la première utilisation si null.
        /// </summary>
        private string CheminFichierPDF
        {
            get
            {
                // Blank paths count as not loaded, so an empty answer from the service makes the
                // next access ask again.
                if (string.IsNullOrEmpty(_cheminFichierPDF) || _cheminFichierPDF.Trim().Length == 0)
                {
                    //On récupère le chemin de l'export des états
                    BusinessResult infoRetour;
                    // Violations from the lookup are thrown; the value received is still stored
                    // first.
                    _cheminFichierPDF = ReportGComptaMatServiceProxy.Instance.DonnerCheminGenerationPdfDRM(out infoRetour);
                    if (infoRetour.HasViolations())
                    {
                        ThrowBusinessResult(infoRetour);
                    }
                    
                }
                return _cheminFichierPDF;
            }
        }

        /// <summary>
        /// Maps the movement choice to its localized label; any other choice returns an empty
        /// string.
        /// </summary>
        private static string LibChoixMvtComptaMat(StockCst.ChoixMvtComptaMatEnum choixMvtComptaMat)
        {
            string libelle = string.Empty;
            switch (choixMvtComptaMat)
            {
                case StockCst.ChoixMvtComptaMatEnum.TOUS:
                    libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.ToutesSorties");
                    break;
                case StockCst.ChoixMvtComptaMatEnum.SSCRD:
                    libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.SansCRD");
                    break;
                case StockCst.ChoixMvtComptaMatEnum.CRDUNIQUEMENT:
                    libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieRegistreCaveForm.CRDUniquement");
                    break;
            }
            return libelle;
        }

        /// <summary>
        /// Récupère l'exercice ComptaMat excercé par l'entreprise à la date de saisie de droit.
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat exoComptaMat = null;
                // An exercise is looked up only when the entity's campaign periodicity calls for
                // it and the company resolves; otherwise null is returned and the print loads
                // without an exercise.
                if (EntrFisc != null && DRMRules.ComptaMatSurExoCompta(EntrFisc.PeriodiciteCampagne) && Societe != null)
                {
                    // The exercise is the one in force for the company file at the current month.
                    BusinessResult<ExoComptaMat> estBr = InstanceFor<ExoComptaSocieUIService>().DonnerExerciceComptaMatADate(Societe.Dossier.Code, CurrentItem.MoisCourant.Value);

                    // A failed lookup is reported by CheckBusinessResult and the property returns
                    // null.
                    if (CheckBusinessResult(estBr))
                    {
                        exoComptaMat = estBr.Value;
                    }
                }
                return exoComptaMat;
            }
        }

        /// <summary>
        /// Chargement de l'entreprise comptamat
        /// </summary>
        public EntrFisc EntrFisc
        {
            get
            {
                // The entity is fetched from the reference service on every access; an empty id
                // returns null without a lookup.
                if (!CurrentItem.EntrFiscId.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    EntrFisc entrFisc = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(CurrentItem.EntrFiscId, out businessResult);
                    // A failed lookup throws instead of returning a partial entity.
                    ThrowBusinessResult(businessResult);
                    return entrFisc;
                }
                return null;
            }
        }

        /// <summary>
        /// Chargement de la société
        /// </summary>
        public EntrepriseFacturante Societe
        {
            get
            {
                // Each access reads EntrFisc again, so one Societe read makes two fiscal entity
                // lookups and one company lookup.
                if (EntrFisc != null)
                {
                    //Recupération des infos dans la société facturante
                    BusinessResult errInfo;
                    // The company is found through the fiscal entity's SocieteId.
                    EntrepriseFacturante entrepriseFacturante = CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(EntrFisc.SocieteId, out errInfo);
                    ThrowBusinessResult(errInfo);
                    return entrepriseFacturante;
                }
                return null;
            }
        }

        /// <summary>
        /// Setting the value raises the property's Changed event, which reloads the register with
        /// the tab selected.
        /// </summary>
        public Guid EntrFiscDefautId
        {
            get { return GetValue(EntrFiscDefautIdProperty); }
            set { SetValue(EntrFiscDefautIdProperty, value); }
        }

        #endregion

        #region //Evénements
        /// <summary>
        /// Gestion de l'enregistrement de ce module : sauvegarde des correspondances et du chemin d'export.
        /// </summary>
		private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            //La sauvegarde du formulaire ne prend pas en compte la valeur des corres detail.
            //Il faut donc faire la modification manuellement.
            BusinessResult errInfo;
            // Two separate results are kept because the correspondences and the export path are
            // saved by two services.
            BusinessResult errInfoChemin;

            // The correspondence details in Tables are saved here because the form save does not
            // include them.
            List<CorresDetail> corresRegCave = CurrentEntity.Tables;
            ServiceProviderHelper<IRegistreCaveService>.Instance.SauverListeCorresDetail(corresRegCave, out errInfo);
            // The export path is saved even when saving the correspondences failed, since both
            // calls run before either result is checked.
            ServiceProviderHelper<IRegCaveParamDomaineService>.Instance.SauverCheminExport(CurrentEntity.CheminExport, out errInfoChemin);

            // The merged result decides the save's success, so either failure marks the whole save
            // as failed.
            errInfo.Merge(errInfoChemin);
            e.Success = errInfo.IsSuccess;
            if (errInfo.HasViolations())
            {
                // Violations from either save are raised here.
                ThrowBusinessResult(errInfo);
            }
        }
        #endregion

    }
}
