using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Common.Types;
using Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using System.Collections.Generic;
using System;
using System.Globalization;

namespace Lanlavik.GC.GestionCom.GRC
{
    #region class SaisieActionCommercialeModule

    /// <summary>
    /// Module de saisie des actions commerciales
    /// </summary>
    public class SaisieActionCommercialeModule : UIItemModuleGC<ActionCommercialeUI, ActionCommercialeUIView, ActionCommercialeListe, ActionCommercialeListeView, ActionCommercialeListeNavigationModule>
    {
        #region ViewProperties

        public static readonly ViewValueProperty<SaisieActionCommercialeModule, Visibility> NePasAfficherNavigateurProperty = new ViewValueProperty<SaisieActionCommercialeModule, Visibility>("NePasAfficherNavigateur");

        public static readonly ViewCommandProperty<SaisieActionCommercialeModule> VoirPieceJointeCommandProperty = new ViewCommandProperty<SaisieActionCommercialeModule>("VoirPieceJointeCommand", VoirPieceJointeCommandProperty_Execute);

        #endregion ViewProperties

        #region Constructeur

        /// <summary>
        /// Instancier un nouvel objet SaisieActionCommercialeModule:
        /// on s'abonne aux évènements du Manager
        /// </summary>
        public SaisieActionCommercialeModule()
        {
            // Handlers are attached before Manager.Add so the module starts on a new blank action
            // with save and delete already wired.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            Manager.OnNavigationChanged += new NavigationListeHandler<ActionCommercialeListe, ActionCommercialeListeView>(Manager_OnNavigationChanged);

            Manager.Add();
        }

        #endregion Constructeur

        #region Overrides

        /// <summary>
        /// retourne le code de la fonctionnalité de consultation
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get { return Common.Droits.IdentifiantsFonctionnalites.General.ParametreGRCActionsCommercialesConsultation; }
        }

        /// <summary>
        /// retourne le code de la fonctionnalité de création
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return Common.Droits.IdentifiantsFonctionnalites.General.ParametreGRCActionsCommercialesCreation; }
        }

        /// <summary>
        /// retourne le code de la fonctionnalité de modification
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return Common.Droits.IdentifiantsFonctionnalites.General.ParametreGRCActionsCommercialesModification; }
        }

        /// <summary>
        /// retourne le code de la fonctionnalité de suppression
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return Common.Droits.IdentifiantsFonctionnalites.General.ParametreGRCActionsCommercialesSuppression; }
        }

        #endregion Overrides

        #region Méthodes Internes

        /// <summary>
        /// Handler de l'OnNavigationChanged du Manager
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<ActionCommercialeListe, ActionCommercialeListeView> e)
        {
            Wait.EnableWaitStatus();

            try
            {
                // Navigation reloads the full action from the service by id; the list row only
                // carries summary data.
                BusinessResult<ActionCommerciale> resultatService = ServiceProviderHelper<IActionCommercialeService>.Instance.ChargerActionCommercialeParId(e.Entity.ActionCommercialeId);

                //On vérifie que le BusinessResult est OK.
                if (CheckBusinessResult(resultatService) && resultatService.Value != null)
                {
                    ActionCommercialeUI actionCommercialeUI = new ActionCommercialeUI() { ActionCommerciale = resultatService.Value };
                    CurrentEntity = actionCommercialeUI;
                }
                else
                {
                    //Lors de la suppression d'une action commerciale paramétrée dans les paramètres comptables, on crée une nouvelle action commerciale.
                    Manager.Add();
                }
            }
            finally
            {
                Wait.DisableWaitStatus();
            }
        }

        /// <summary>
        /// Gestion de la suppression
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            //Si l'objet n'a pas été ajouté dans la view
            if (!CurrentItem.IsAdded)
            {
                Wait.EnableWaitStatus();

                try
                {
                    BusinessResult resultat = new BusinessResult();
                    // Deletion first asks the interop service whether the action number may be
                    // deleted; NumeroActionCommerciale.Value throws if the number is null.
                    resultat.Merge(ActionComInteropServiceProxy.Instance.EstActionComSupprimable(CurrentItem.ActionCommerciale.NumeroActionCommerciale.Value));
                    if (CheckBusinessResult(resultat))
                    {
                        BusinessResult resultatService = ServiceProviderHelper<IActionCommercialeService>.Instance.Supprimer(CurrentItem.ActionCommerciale.Id);
                        if (CheckBusinessResult(resultatService))
                        {
                            //Appel des méthodes d'interop pour synchroniser la suppresion de l'action commerciale.
                            ActionComInteropServiceProxy.Instance.SynchroniserActionCom(CurrentItem.ActionCommerciale.NumeroActionCommerciale.Value);
                            // The list entry is removed only after both the service delete
                            // succeeded and interop was synchronised.
                            Manager.SupprimerElementCourant();
                        }

                        // e.Success stays unchanged when the deletability check fails, since it is
                        // only set inside that branch.
                        e.Success = resultatService.IsSuccess;
                    }
                }
                finally
                {
                    Wait.DisableWaitStatus();
                }
            }
            //Si l'objet a été ajouté dans la view
            else
            {
                CurrentItem.CancelEdit();
            }
        }

        /// <summary>
        /// Gestion de l'enregistrement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Nothing is sent to the service unless the base save step reported success.
            if (e.Success)
            {
                Wait.EnableWaitStatus();

                try
                {
                    BusinessResult resultatService = ServiceProviderHelper<IActionCommercialeService>.Instance.Sauver(CurrentItem.ActionCommerciale.UpdatingEntity);
                    if (CheckBusinessResult(resultatService))
                    {

                        // requalification liste des actions commerciales
                        ActionComInteropServiceProxy.Instance.SynchroniserActionCom(CurrentEntity.ActionCommerciale.NumeroActionCommerciale);

                        var elements = ActionCommercialeTransformation.ActionCommercialeVersActionCommercialeListe(CurrentEntity.ActionCommerciale);
                        // The transformation may return several list rows for one action; each is
                        // added or modified according to the current item state.
                        foreach (var actionCommercialeListeViewElement in elements)
                        {
                            if (CurrentItem.IsAdded)
                            {
                                Manager.AjouterElement(actionCommercialeListeViewElement);
                            }
                            else if (CurrentItem.IsModified)
                            {
                                Manager.ModifierElement(actionCommercialeListeViewElement);
                            }
                        }

                        // Mise à jour du cache de la liste des actions commerciales
                        InstanceFor<GestionComDataProvider>(DataProviderGCBase<GestionComDataProvider, GestionComRequetesCache>.DefaultDescription).ActionCommercialeListeUIService.InvaliderListe();
                    }

                    e.Success = resultatService.IsSuccess;
                }
                finally
                {
                    Wait.DisableWaitStatus();
                }
            }
        }

        #endregion Méthodes Internes

        #region Property

        /// <summary>
        /// Permet d'afficher la page.
        /// 
        /// </summary>
        /// <param name="actionCom"></param>
        internal void SaisieActionCom(ActionCommercialeUI actionCom)
        {
            // Only the navigator flag is copied from the parameter; the entity itself is not taken
            // over.
            CurrentEntity.NePasAfficherNavigateur = actionCom.NePasAfficherNavigateur;
        }

        /// <summary>
        /// Propriété : NePasAfficherNavigateur
        /// </summary>
        public Visibility NePasAfficherNavigateur
        {
            get { return GetValue(NePasAfficherNavigateurProperty); }
            set { SetValue(NePasAfficherNavigateurProperty, value); }
        }

        /// <summary>
        /// True hides the navigator (Collapsed) and false shows it, the inverse of the flag's
        /// meaning as a display value.
        /// </summary>
        internal void Visibilite(bool etatAffichage)
        {
            if (etatAffichage)
            {
                NePasAfficherNavigateur = Visibility.Collapsed;
            }
            else
            {
                NePasAfficherNavigateur = Visibility.Visible;
            }
        }

        #endregion Property

        #region Methode

        /// <summary>
        /// Propriété : Commande d'association de la pièce jointe
        /// </summary>
        public ViewCommand VoirPieceJointeCommand
        {
            get { return GetValue(VoirPieceJointeCommandProperty); }
        }

        ///<summary>
        /// Appel par du noyau lors de l'affichage de la fenêtre pièce jointe
        /// </summary>
        private static void VoirPieceJointeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieActionCommercialeModule> e)
        {
            // The current item is validated and saved before opening attachments so they are
            // linked to a stored action; an invalid or failed save opens nothing.
            bool isValid = e.EntityView.CurrentItem.Validate(CultureInfo.CurrentUICulture);

            if (isValid && e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                // Ouverture de la fenêtre des pièces jointes
                e.EntityView.OuvrirFenêtrePieceJointe();
            }
        }

        /// <summary>
        /// Méthode de gestion de l'ouverture de la Form des pièces jointes
        /// </summary>
        private void OuvrirFenêtrePieceJointe()
        {
            List<Guid> retour;
            // Ouverture de la fenêtre des pièces jointes
            if (UIFormProxy<SaisiePieceJointeFormProxy>.Instance.ShowDialogAvecPassageDeParametre(CurrentItem.ActionCommerciale.ListePeriodesGRC.CurrentItem.UpdatingEntity.ListePieceJointeId, out retour) == DialogResult.Ok)
            {
                CurrentItem.ActionCommerciale.ListePeriodesGRC.CurrentItem.ListePieceJointeId = retour;
            }
        }

        #endregion Methode

    }

    #endregion class SaisieActionCommercialeModule
}
