using System;
using System.ComponentModel;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.UIEntities;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Classe du formulaire d'affichage du mode dégradé de pesée.
    /// </summary>
    public class AffichageAttenteBalanceModule : UIItemModule<AttenteBalanceUI, Balance.AttenteBalanceUIView>, IDisposable
    {
        #region Propriétes

        #region Propriété MessagesAlertesBalance

        /// <summary>
        /// Propriété indiquant l'alerte de prévenance de la balance.
        /// </summary>
        public static readonly ViewValueProperty<AffichageAttenteBalanceModule, string> MessagesAlertesBalanceProperty =
            new ViewValueProperty<AffichageAttenteBalanceModule, string>("MessagesAlertesBalance");
        #endregion

        #region Propriété OkCommand

        /// <summary>
        /// Propriété de la commande Valider.
        /// </summary>
        public static readonly ViewCommandProperty<AffichageAttenteBalanceModule> OkCommandProperty =
            new ViewCommandProperty<AffichageAttenteBalanceModule>("OkCommand", OkCommandProperty_Execute, OkCommandProperty_CanExecute);
        #endregion

        #region Propriété ReessayerCommand

        /// <summary>
        /// Propriété de la commande Réessayer.
        /// </summary>
        public static readonly ViewCommandProperty<AffichageAttenteBalanceModule> ReessayerCommandProperty =
            new ViewCommandProperty<AffichageAttenteBalanceModule>("ReessayerCommand", ReessayerCommandProperty_Execute, ReessayerCommandProperty_CanExecute);
        #endregion

        #region Propriété AnnulerCommand

        /// <summary>
        /// Propriété de la commande Annuler.
        /// </summary>
        public static readonly ViewCommandProperty<AffichageAttenteBalanceModule> AnnulerCommandProperty =
            new ViewCommandProperty<AffichageAttenteBalanceModule>("AnnulerCommand", AnnulerCommandProperty_Execute);
        #endregion
        #endregion

        #region Attributs

        /// <summary>
        /// Attribut du BackGround Worker.
        /// </summary>
        private BackgroundWorker _asyncAttentePesee;

        /// <summary>
        /// Réponse pesée
        /// </summary>
        private ReponsePesee _reponsePesee;

        /// <summary>
        /// Manager du lien à la balance
        /// </summary>
        private ManagerBalance _managerLienBalance;
        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public AffichageAttenteBalanceModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            _asyncAttentePesee = new BackgroundWorker();
            _asyncAttentePesee.DoWork += AsyncAttentePesee_DoWork;
            _asyncAttentePesee.RunWorkerCompleted += new RunWorkerCompletedEventHandler(AsyncAttentePesee_RunWorkerCompleted);
        }
        #endregion

        private ParamAttenteBalanceUI _param;
        #region Methodes

        /// <summary>
        /// Méthode d'initialisation de la fenêtre d'attente de la balance à partir des paramètres.
        /// </summary>
        /// <param name="parametres">Paramètres de la fenêtre d'attente de la balance.</param>
        public void InitialiserAttenteBalance(ParamAttenteBalanceUI parametres)
        {
            Requires.NotNull(parametres, "parametres");

            Manager.Add();
            _param = parametres;
            _managerLienBalance = parametres.ManagerLienBalance;
            // The dialog edits its own deep copy of the data. Only the net weight is written back
            // to the caller's DonneesBalance, and only after a successful reading.
            AttenteBalanceUI param = CloneableManager.DeepCopy(parametres.DonneesBalance);
            Manager.MoveCurrentTo(param);
        }

        /// <summary>
        /// Méthode tentant de demander le poids à la balance.
        /// </summary>
        public void DemanderPoids()
        {
            // RunWorkerAsync throws if the worker is already running, so a repeated request is
            // ignored while one is in flight.
            if (!_asyncAttentePesee.IsBusy)
            {
                // Clearing the response disables OK until a new reading arrives.
                _reponsePesee = null;
                //On met à jour la commande car la balance ne transmet pas toujours la valeur (selon les balances)
                OkCommand.Refresh();
                _asyncAttentePesee.RunWorkerAsync(_managerLienBalance);
                // Refreshed after RunWorkerAsync so that IsBusy is already true and Retry is
                // disabled during the request.
                ReessayerCommand.Refresh();
            }
        }

        /// <summary>
        /// Fermer la modale
        /// </summary>
        /// <param name="boutonAction">Bouton sur lequel l'utilisateur a interagit</param>
        public void FermerSaisie(DialogResult boutonAction)
        {
            if (_asyncAttentePesee != null)
            {
                //Pour s'assurer de l'interruption
                if (_asyncAttentePesee.IsBusy)
                {
                    // Marks a request still in progress as a user interruption, so its result is
                    // ignored.
                    _managerLienBalance.EstInterruptionUtilisateur = true;
                }
                // Detaching both handlers stops the worker from calling back into a closed dialog.
                _asyncAttentePesee.DoWork -= AsyncAttentePesee_DoWork;
                _asyncAttentePesee.RunWorkerCompleted -= AsyncAttentePesee_RunWorkerCompleted;
            }
            UIFormProxy<AffichageAttenteBalanceFormProxy>.Instance.FermerModale(boutonAction);
        }


        /// <summary>
        /// BackGroundWorker de demande de pesée net
        /// </summary>
        public BackgroundWorker AsyncAttentePesee
        {
            get { return _asyncAttentePesee; }
        }
         
        /// <summary>
        /// Evénement de leveé de la réponse des la demande du poids net
        /// </summary>
        private void AsyncAttentePesee_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //Les réponses arrivant dans le cas d'une interruption par l'utilisateur ne sont pas traitées
            if (_managerLienBalance.EstInterruptionUtilisateur)
            {
                // Once the user has cancelled, closed or disposed the dialog, a reading that
                // arrives late is dropped. It must not write a weight, show alerts or close ports
                // after the dialog is gone. This class only ever sets the flag to true.
                return;
            }
            // A failed request leaves no response; Retry is refreshed so it can be run again.
            if (e.Error != null)
            {
                ReessayerCommand.Refresh();
                return;
            }
            // The result is null when DoWork had no ManagerBalance argument. In that case nothing
            // below runs and the buttons are not refreshed.
            _reponsePesee = e.Result as ReponsePesee;

            if (_reponsePesee != null)
            {
                //La pesée a été réalisée avec succès
                if (_reponsePesee.CodesErreurs == CodeErreurEnum.SuccesReponse && _reponsePesee.ValeursMesurees != null)
                {
                    //Récupération de la valeur du poids
                    CurrentItem.BeginEdit();
                    CurrentItem.Poids = _reponsePesee.ValeursMesurees.PoidsNet;
                    // The weight goes into both the edited copy and the caller's object, so the
                    // caller sees it whatever button closes the dialog.
                    _param.DonneesBalance.Poids = _reponsePesee.ValeursMesurees.PoidsNet;
                }
                //Vérification des codes d'erreurs
                var businessResult = LienBalanceUIRules.DonnerBusinessResult(_reponsePesee.CodesErreurs);
                // Only alerts of the AlerteProvenanceBalance kind are shown. Every other violation
                // is treated below as a link fault.
                MessagesAlertesBalance = businessResult.GetAllViolationMessages(BusinessErrorKindsGestionCom.LienBalance.AlerteProvenanceBalance);
                //S'il y a un code d'erreur autre qu'AlerteProvenanceBalance on ferme la porte de communication
                if (businessResult.AllViolationsExcept(BusinessErrorKindsGestionCom.LienBalance.AlerteProvenanceBalance).Count != 0)
                {
                    //On ferme le port en erreur
                    _param.ManagerLienBalance.FermerPortCom();
                    // The customer display connection is closed together with the scale port.
                    _param.ManagerAfficheurClient.FermerSupportCommunication();
                    // The operator chooses the mode. Refuse closes with Cancel, Automatique allows
                    // a retry, and any other mode leaves the dialog as it is.
                    _param.ModeLienBalance = UIFormProxy<AffichageEtatBalanceFormProxy>.Instance.OuvertureDepuisInitialisationTPV();
                    if (_param.ModeLienBalance == ModeFonctionnementBalanceEnum.Refuse)
                    {
                        //on close la modale
                        FermerSaisie(DialogResult.Cancel);

                    }
                    //On ré-essaye d'ouvrir les portes de communication
                    else if (_param.ModeLienBalance == ModeFonctionnementBalanceEnum.Automatique)
                    {
                        // With no response kept, Retry's flag checks pass again and only IsBusy
                        // can disable it.
                        _reponsePesee = null;
                        ReessayerCommand.Refresh();
                    }
                }
                else
                {
                    //On réinitialise l'état des boutons en fonction de la réponse
                    OkCommand.Refresh();
                    // Poids is only set on a successful reading, so it may still hold an earlier
                    // weight here. A null weight compares false. A weight that came with an alert
                    // does not close the dialog on its own; it waits for OK.
                    ReessayerCommand.Refresh();
                    // Dans le cas où aucune alerte n'est remontée de la balance on ferme directement la modale de pesée
                    // Le processus reste identique sauf dans le cas où la balance renvoit un poids avec une alerte
                    if (CurrentItem.Poids > 0 && string.IsNullOrEmpty(MessagesAlertesBalance))
                    {
                        //Permet de refermer automatiquement la fenêtre d'attente après un temps d'attente spécifié dans les paramétres
                        AffichageAttenteBalance.DemarrerFermetureAutomatique();
                    }
                }
            }
        }

        /// <summary>
        /// Evénement de demande de poids sur la balance
        /// </summary>
        private void AsyncAttentePesee_DoWork(object sender, DoWorkEventArgs e)
        {
            // This runs on a worker thread. PrixUnitaire and Tare must both have values, otherwise
            // .Value throws and no weight is requested.
            ParametrePesee parametrePesee = new ParametrePesee()
            {
                PrixUnitaire = CurrentItem.PrixUnitaire.Value,
                Tare = CurrentItem.Tare.Value
            };
            //Recupération du managerBalance
            ManagerBalance o = e.Argument as ManagerBalance;
            // Result stays null when no manager was passed, and the completion handler then does
            // nothing.
            if (o != null)
            {
                //récupération du poids net
                e.Result = o.DemanderPoidsNet(parametrePesee);
            }
        }


        /// <summary>
        /// Interface du formulaire d'affichage de la fenêtre d'attente
        /// </summary>
        public IAffichageAttenteBalanceForm AffichageAttenteBalance { get; set; }

        /// <summary>
        /// Permet de définir l'affichage en fonction de la mesure en attente du poids.
        /// </summary>
        [DependOn("CurrentItem.LibelleArticle")]
        public string Titre
        {
            get
            {
                if (CurrentItem != null)
                {
                    return ApplicationResources.Instance.GetString("GestionCom.TPV.AffichageAttenteBalanceForm.EnAttentePesee", CurrentItem.LibelleArticle);
                }
                // With no current item, the title is built with an empty label.
                return ApplicationResources.Instance.GetString("GestionCom.TPV.AffichageAttenteBalanceForm.EnAttentePesee", string.Empty);
            }
        }

        /// <summary>
        /// Permet d'avoir le poids passé par la balance au format du TPV
        /// </summary>
        [DependOn("CurrentItem.Poids")]
        public string PoidsNetFormatTPV
        {
            get
            {
                string poidsNetTPV = string.Empty;
                if (CurrentItem != null)
                {
                    // Poids must have a value whenever an item is current, otherwise .Value
                    // throws. The number of decimals always comes from DonnerFormatMasses.
                    poidsNetTPV = ((decimal)CurrentItem.Poids.Value).ToString(DonnerFormatMasses(), CultureInfo.CurrentCulture);
                }
                return poidsNetTPV;
            }
        }

        /// <summary>
        /// Permet de donner le format des masses
        /// Le nombre de décimales est forcée à 3 car sinon il peut y avoir un décalage avec le poids de la balance.
        /// Si on a une balance qui gère plus de 3 décimales il y aura un problème lors de la validation du poids par ex 0,77645 affiché à 0,777.
        /// </summary>
        private static string DonnerFormatMasses()
        {
            Quantite quantite = new Quantite { NbDecimales = TPVCst.NombreDecimalesBalance };
            return StringFormatHelperGC.FormatTextQuantite(quantite, true);
        }

        /// <summary>
        /// Erreur renvoyée par la balance (message d'erreur à afficher)
        /// </summary>
        public string MessagesAlertesBalance
        {
            get { return GetValue(MessagesAlertesBalanceProperty); }
            set { SetValue(MessagesAlertesBalanceProperty, value); }
        }

        /// <summary>
        /// Commande OK (Valide le poids renvoyée)
        /// </summary>
        public ViewCommand OkCommand
        {
            get { return GetValue(OkCommandProperty); }
        }

        /// <summary>
        /// Indique si la demande de poids peut être effectuée
        /// </summary>
        private static void OkCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<AffichageAttenteBalanceModule> e)
        {
            ReponsePesee reponse = e.EntityView._reponsePesee;

            // OK needs a successful response with measured values and a strictly positive net
            // weight. A zero weight keeps OK disabled.
            if (reponse != null
                && reponse.CodesErreurs == CodeErreurEnum.SuccesReponse
                && reponse.ValeursMesurees != null
                && reponse.ValeursMesurees.PoidsNet > 0.0)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Executer le code ok
        /// </summary>
        private static void OkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AffichageAttenteBalanceModule> e)
        {
        }

        /// <summary>
        /// Commande pour ré-essayer la demande de poids.
        /// </summary>
        public ViewCommand ReessayerCommand
        {
            get { return GetValue(ReessayerCommandProperty); }
        }

        /// <summary>
        /// Indique si la commande de demande de poids peut être effectuée
        /// </summary>
        private static void ReessayerCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<AffichageAttenteBalanceModule> e)
        {
            // && binds tighter than ||, so the check reads: no response yet, or a response with
            // neither PoidsNegatif nor DemandeInvalide. For example, a response with only
            // PoidsNegatif set disables Retry until something clears _reponsePesee.
            bool bonPoidsReceptionne = e.EntityView._reponsePesee == null ||
                                        !e.EntityView._reponsePesee.CodesErreurs.HasFlag(CodeErreurEnum.PoidsNegatif) &&
                                        !e.EntityView._reponsePesee.CodesErreurs.HasFlag(CodeErreurEnum.DemandeInvalide);
            e.CanExecute = !e.EntityView._asyncAttentePesee.IsBusy && bonPoidsReceptionne;
        }

        /// <summary>
        /// Execute de la commande ré-essayer
        /// </summary>
        private static void ReessayerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AffichageAttenteBalanceModule> e)
        {
            // Stops any pending automatic close first, so the dialog cannot close on the previous
            // weight while the new request runs.
            e.EntityView.AffichageAttenteBalance.InterrompreFermetureAutomatique();
            e.EntityView.DemanderPoids();
        }

        /// <summary>
        /// Commande Annuler.
        /// </summary>
        public ViewCommand AnnulerCommand
        {
            get { return GetValue(AnnulerCommandProperty); }
        }

        /// <summary>
        /// Execute de la commande Annuler
        /// </summary>
        private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AffichageAttenteBalanceModule> e)
        {
            if (e.EntityView._managerLienBalance != null)
            {
                e.EntityView._managerLienBalance.EstInterruptionUtilisateur = true;
            }
            // Abort rather than Cancel, so the caller can tell a user cancel apart from a refused
            // scale mode. The flag is set even when no request is running.
            e.EntityView.FermerSaisie(DialogResult.Abort);
        }
        #endregion

        #region Implementation d'IDispose

        /// <summary>
        /// Libération des ressources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Nulling the worker makes a second Dispose a no-op, and makes FermerSaisie skip
            // detaching handlers.
            if (disposing && _asyncAttentePesee != null)
            {
                if (_managerLienBalance != null)
                {
                    // Any reading that completes during or after disposal is ignored.
                    _managerLienBalance.EstInterruptionUtilisateur = true;
                }
                _asyncAttentePesee.Dispose();
                _asyncAttentePesee = null;
            }
        }
        #endregion
    }
}
