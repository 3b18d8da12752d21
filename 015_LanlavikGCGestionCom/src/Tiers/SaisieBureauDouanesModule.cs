using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using Lanlavik.CFGIP.General.Import;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common.Timeline;
using Lanlavik.Common.UI;
using Lanlavik.GC.Common.Class;
using Lanlavik.GC.Common.UI.Class;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Module de la fenêtre de saisie des bureaux de douanes.
    /// </summary>
    public partial class SaisieBureauDouanesModule : SaisieTiersListModuleBase<BureauDouanes, BureauDouanesUI, SaisieBureauDouanes.BureauDouanesUIView>
    {
        /// <summary>
        /// Constructeur du module
        /// </summary>
        /// <param name="formSaisie">la fenêtre</param>
        public SaisieBureauDouanesModule(ISaisieTiersList formSaisie)
        {
            // The window is stored first so that the handlers registered below can use it.
            this.SaisieTiersList = formSaisie;
            // Ajout au manager des événements des boutons : enregistrer et recherche
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
            // The default load runs after the handlers are attached, so Manager_LoadExecuted also
            // sees this first load.
            Manager.LoadExecutedDefault(this);

            // Changement du commentaire dans l'entité avant le son affichage dans l'onglet commentaire
            OngletCommentaireSelectionneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ListOfEntities<BureauDouanesUI>, SaisieBureauDouanesModule, bool>>(OngletCommentaireSelectionneProperty_Changed);
            CurrentItemsProperty.CurrentItemChange += new EventHandler<CurrentItemChangeEventArgs<SaisieBureauDouanes.BureauDouanesUIView>>(CurrentItemsProperty_CurrentItemChange);

            SaisieBureauDouanes.BureauDouanesView.NrBureauDouaneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<BureauDouanes,
                    SaisieBureauDouanes.BureauDouanesView, string>>(NrBureauDouaneProperty_Changed);

            // Trie de la grille des enregistrements
            this.CurrentItems.SortDescriptions.Add(new SortDescription("Tiers.NrBureauDouane", ListSortDirection.Ascending));
        }

        /// <summary>
        /// Reception de l'événement sur l'enregistrement d'une liste de Bureau douané
        /// </summary>
        /// <param name="sender">objet levant l'evenement ==> Manager</param>
        /// <param name="e">Arguments</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // A failed generic save leaves nothing to synchronise, so the specific handling is
            // skipped.
            if (!e.Success) { return; }

            // Only a single pending deletion is acted on here. When more than one entity is
            // deleted at once, this branch is skipped and so is the add/modify branch below.
            if (this.DeletedEntities.Count == 1)
            {
                BureauDouanesUI bureauDouaneUISupprime = this.DeletedEntities.First();
                if (CheckBusinessResult(SupprimerBureauDouanes(bureauDouaneUISupprime)))
                {
                    // The linked system is updated only after the local deletion succeeds, and it
                    // is looked up by code because the local record no longer exists.
                    TiersInteropServiceProxy.Instance.SupprimerBureauDouaneParCode(bureauDouaneUISupprime.Tiers.Code);
                }
                // The cached list is invalidated whether or not the deletion succeeded.
                InstanceFor<BureauDouanesUIService>().InvaliderListe();
            }
            else if (this.AddedEntities.Count > 0 || this.ModifiedEntities.Count > 0)
            {
                // On sauvegarde 1 par 1 car une exception est levée dans le cas contraire
                BureauDouanesUI bureauDouanesUISauvegarde = new BureauDouanesUI();
                // Only the first added entity is saved, or the first modified one if nothing was
                // added. The others wait for a later save.
                if (this.AddedEntities.Count > 0)
                {
                    bureauDouanesUISauvegarde = this.AddedEntities.First();
                }
                else if (this.ModifiedEntities.Count > 0)
                {
                    bureauDouanesUISauvegarde = this.ModifiedEntities.First();
                }
                if (!CheckBusinessResult(EnregistrerBureauDouanes(bureauDouanesUISauvegarde)))
                {
                    // Setting Success to false tells the manager the save failed. The linked
                    // system is then not called and the cache stays as it is.
                    e.Success = false;
                    return;
                }
                // The linked system is synchronised by Id, so this call must come after the local
                // save, which is where a new office gets its data written.
                TiersInteropServiceProxy.Instance.SauverBureauDouane(bureauDouanesUISauvegarde.Tiers.Id);
                // Invalider le cache 
                InstanceFor<BureauDouanesUIService>().InvaliderListe();
            }          
        }

        /// <summary>
        /// Méthode permettant d'enregistrer le bureau de douanes.
        /// </summary>
        /// <param name="bureauDouanesUI">BureauDouanesUI</param>
        /// <returns>Resultat de l'enregistrement</returns>
        private BusinessResult EnregistrerBureauDouanes(BureauDouanesUI bureauDouanesUI)
        {
            BusinessResult<string> businessResult = ServiceProviderHelper<IBureauDouanesService>.Instance.SauverBureauDouanes(bureauDouanesUI.Tiers, true);
            if (!CheckBusinessResult(businessResult))
            {
                // On failure the code and comment steps are skipped and the error is returned as
                // is.
                return businessResult;
            }

            // Si lors de l'ajout un code assigné par la BDD est retourné      
            if (!String.IsNullOrWhiteSpace(businessResult.Value))
            {
                // The code assigned by the database is written to the current item without marking
                // it as edited, so no new pending modification is created. This assumes the entity
                // being saved is the current item.
                this.CurrentItems.CurrentItem.Tiers.SetValueWithoutEdit(SaisieBureauDouanes.BureauDouanesView.CodeProperty, businessResult.Value);
            }
            // Sauver le commentaire
            if (this._bureauDouanesUIViewCourant.CommentaireModifie)
            {
                businessResult.Merge(ModuleTiersCommun.SauverCommentaire(bureauDouanesUI.Commentaire, bureauDouanesUI.Tiers.Id));
            }    
            return businessResult;            
        }

        /// <summary>
        /// Méthode permettant de supprimer le bureaux de douanes.
        /// </summary>
        /// <param name="bureauDouaneUISupprime">bureauDouaneUI</param>
        /// <returns>Resultat de la suppression</returns>
        private static BusinessResult SupprimerBureauDouanes(BureauDouanesUI bureauDouaneUISupprime)
        {
            // The address and contact details are separate records, so their Ids are passed for
            // deletion together with the office.
            return ServiceProviderHelper<IBureauDouanesService>.Instance.SupprimerBureauDouanes(bureauDouaneUISupprime.Tiers.Id,
                bureauDouaneUISupprime.Tiers.Adresse.Id, bureauDouaneUISupprime.Tiers.Coordonnees.Id);
        }

        /// <summary>
        /// Méthode permettant de récupérer la valeur dans le référenciel.
        /// </summary>
        /// <param name="sender">objet levant l'évènement</param>
        /// <param name="e">Arguments</param>
        private void NrBureauDouaneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BureauDouanes, SaisieBureauDouanes.BureauDouanesView, string> e)
        {
            // A blank number does not query the reference data and leaves the other fields as they
            // are.
            if (!String.IsNullOrWhiteSpace(e.CurrentValue))
            {
                BusinessResult<BureauDouanesReferentiel> businessResult = InstanceFor<BureauDouanesReferentielUIService>().DonnerElement(e.CurrentValue);
                // A number that is not in the reference data leaves what was typed unchanged, and
                // the user is not asked anything.
                if (CheckBusinessResult(businessResult) && businessResult.Value != null)
                {
                    BureauDouanes bureauDouanes = BureauDouanesTransformation.BureauDouanesReferentielVersBureauDouanes(businessResult.Value);
                    // The reference values are imported straight away only if none of the typed
                    // name, address or contact details conflict with them. Any single conflict
                    // asks the user first.
                    if (!BureauDouanesRules.ValeurSaisieEstRenseigneEtDifferenteDuReferentiel(e.EntityView.Nom, bureauDouanes.Nom)
                       && !BureauDouanesRules.EstAdresseRenseigneeEtDifferentDuReferentiel(e.EntityView.UpdatingEntity.Adresse, bureauDouanes)
                        && !BureauDouanesRules.EstCoordonneesRenseigneeEtDifferentDuReferentiel(e.EntityView.UpdatingEntity.Coordonnees, bureauDouanes))
                    {
                        ImporterReferentielDansSaisie(e, bureauDouanes);                       
                    }                   
                    else
                    {
                        MessageBoxResult result = DialogBox.ShowMessage("GestionCom.Tiers.SaisieBureauDouanesForm.ValeursSaisiesDifferentesReferentiel", MessageBoxButton.YesNoCancel);
                        // Yes overwrites the typed values. No keeps them together with the new
                        // number. Cancel undoes the number change.
                        if (result == MessageBoxResult.Yes)
                        {
                            ImporterReferentielDansSaisie(e, bureauDouanes);
                        }
                        else if (result == MessageBoxResult.Cancel && e.EntityView.Module != null)
                        {
                            // Restoring the previous number raises this handler again for that
                            // number. When there was no previous number, the whole edit of the
                            // entity is cancelled instead.
                            if (!String.IsNullOrWhiteSpace(e.OldValue))
                            {
                                e.EntityView.NrBureauDouane = e.OldValue;
                            }
                            else
                            {
                                e.EntityView.Module.Manager.CancelExecutedDefault(e.EntityView);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Méthode  permettant d'importer le bureau de douanes depuis le référenciel dans la saisie des tiers.
        /// </summary>
        /// <param name="e">Arguments</param>
        /// <param name="bureauDouane">le bureau de douanes</param>
        private void ImporterReferentielDansSaisie(UpdatablePropertyChangedEventArgs<BureauDouanes, SaisieBureauDouanes.BureauDouanesView, string> e, BureauDouanes bureauDouane)
        {
            // The existing address and contact-details Ids are kept, so the import updates the
            // current records rather than creating new ones.
            bureauDouane.Adresse.Id = e.EntityView.Entity.Adresse.Id;
            bureauDouane.Coordonnees.Id = e.EntityView.Coordonnees.Id;
            e.EntityView.NrBureauDouane = bureauDouane.NrBureauDouane;
            e.EntityView.Nom = bureauDouane.Nom;
            e.EntityView.Adresse.SetValues(bureauDouane.Adresse, true);
            e.EntityView.Coordonnees.SetValues(bureauDouane.Coordonnees, true);
            // The postal-code and city links are cleared because the imported address carries only
            // text values, and the old links could point to another place.
            e.EntityView.Adresse.IdCodePostal = null;
            e.EntityView.Adresse.IdVille = null;
            List<Lanlavik.GC.Common.Email> listeEmail = this.ModuleTiersCommun.ModuleOwner.ObtenirEmails();
            // The owner's lists are emptied and refilled in place, so views already bound to those
            // instances see the imported emails and phones.
            listeEmail.Clear();
            listeEmail.AddRange(bureauDouane.Emails);
            List<Lanlavik.GC.Common.Telephone> listeTelephone = this.ModuleTiersCommun.ModuleOwner.ObtenirTelephones();
            listeTelephone.Clear();
            listeTelephone.AddRange(bureauDouane.Telephones);
        }

        /// <summary>
        /// L'onglet commentaire est selectionné du module
        /// </summary>
        public static readonly ViewBase<ListOfEntities<BureauDouanesUI>>.ViewValueProperty<SaisieBureauDouanesModule, bool> OngletCommentaireSelectionneProperty =
            new ViewBase<ListOfEntities<BureauDouanesUI>>.ViewValueProperty<SaisieBureauDouanesModule, bool>("OngletCommentaireSelectionne");

        /// <summary>
        /// Changement de la sélection de l'onglet commentaire
        /// </summary>
        /// <param name="sender">Expéditeur de l'événement</param>
        /// <param name="e">Arguments associés à l'événement</param>
        private void OngletCommentaireSelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<BureauDouanesUI>, SaisieBureauDouanesModule, bool> e)
        {
            // The comment is loaded for the current item each time the tab selection changes.
            // ChargerCommentaire ignores the change when the tab is deselected.
            CheckBusinessResult(ChargerCommentaire(e.EntityView._bureauDouanesUIViewCourant));
        }

        /// <summary>
        /// Event lorsqu'on change le BureauDouaneUIView courant, on récupère le bureau de douane dans la BDD pour afficher le bon Commentaire
        /// </summary>
        /// <param name="sender">Expéditeur de l'évènement</param>
        /// <param name="e">Arguments</param>
        void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<SaisieBureauDouanes.BureauDouanesUIView> e)
        {
            if (e.NewCurrentItem != null)
            {
                CheckBusinessResult(ChargerCommentaire(e.NewCurrentItem));
            }
        }

        /// <summary>
        /// Charger le commentaire lorsque on affiche l'onglet commentaire ou on change le bureau de douane courant
        /// </summary>
        /// <param name="bureauDouaneUIView">Bureau de douane courant à afficher si l'onglet commentaire est sélectionné</param>
        /// <returns>Business rules de la méthode</returns>
        private BusinessResult ChargerCommentaire(SaisieBureauDouanes.BureauDouanesUIView bureauDouaneUIView)
        {
            BusinessResult businessResult = new BusinessResult();
            // The comment is loaded lazily: only while the comment tab is shown, and only once per
            // item, as CommentaireCharge records.
            if (bureauDouaneUIView != null && this.OngletCommentaireSelectionne && !bureauDouaneUIView.CommentaireCharge)
            {
                BusinessResult<string> businessResultCommentaire = ModuleTiersCommun.ChargerCommentaire(bureauDouaneUIView.Tiers.Id);
                businessResult.Merge(businessResultCommentaire);

                // On a load error the flag stays false, so the next tab selection or item change
                // tries the load again.
                if (!CheckBusinessResult(businessResult))
                {
                    return businessResult;
                }

                // The value is set without an edit, so loading the comment does not mark the item
                // as modified.
                bureauDouaneUIView.SetValueWithoutEdit(SaisieBureauDouanes.BureauDouanesUIView.CommentaireProperty, businessResultCommentaire.Value);
                bureauDouaneUIView.CommentaireCharge = true;
            }
            return businessResult;
        }

        /// <summary>
        /// Indique si l'onglet commentaire est sélectionné
        /// </summary>
        public bool OngletCommentaireSelectionne
        {
            get { return GetValue<bool>(OngletCommentaireSelectionneProperty); }
            set { SetValue(OngletCommentaireSelectionneProperty, value); }
        }

        /// <summary>
        /// These shortcuts read the grid's current item. They assume there is one, and they throw
        /// when no row is selected.
        /// </summary>
        private SaisieBureauDouanes.BureauDouanesView _bureauDouanesViewCourant { get { return this.CurrentItems.CurrentItem.Tiers; } }
        private SaisieBureauDouanes.BureauDouanesUIView _bureauDouanesUIViewCourant { get { return this.CurrentItems.CurrentItem; } }

        /// <summary>
        /// Méthode permettant d'initialiser le commentaire contexte
        /// </summary>
        /// <returns>Commentaire du contexte du tiers.</returns>
        public override CommentaireContexteUI InitialiserCommentaireContexte()
        {
            // These names link the comment table row to the office Id and must match the comment
            // table's columns.
            return new CommentaireContexteUI { NomChampCle = "BureauDouaneId", NomChampCommentaire = "Contenu", NomTable = CommonCst.TablesGC.GCGestCom.BureauDouaneCommentaire, SchemaBDD = CommonCst.SchemaBDDGC.GCGestCom };
        }

        /// <summary>
        /// Méthode permettant d’obtenir l’adaptateur de données des coordonnées.
        /// </summary>
        /// <returns>L’adaptateur des coordonnées</returns> 
        public override CoordonneesView ObtenirCoordonneesView()
        {
            return this._bureauDouanesViewCourant.Coordonnees;
        }

        /// <summary>
        /// Méthode permettant d’obtenir l’adaptateur de données des telephones.
        /// </summary>
        /// <returns>L’adaptateur de données des telephones</returns>  
        public override ListView<TelephoneView> ObtenirTelephoneViews()
        {
            return this._bureauDouanesViewCourant.Telephones;
        }

        /// <summary>
        /// Méthode permettant d’obtenir l’adaptateur de données des emails.
        /// </summary>
        /// <returns>L’adaptateur de données des emails</returns> 
        public override ListView<EmailView> ObtenirEmailsViews()
        {
            return this._bureauDouanesViewCourant.Emails;
        }

        /// <summary>
        /// Méthode permettant d’obtenir le site Web des infos libres.
        /// </summary>
        /// <returns> Le site Web</returns>  
        public override string ObtenirSiteWeb()
        {
            return this._bureauDouanesUIViewCourant.Tiers.Coordonnees.SiteWeb;
        }

        /// <summary>
        /// Méthode permettant d’obtenir la denomination au format requis par les rôles de tiers.
        /// </summary>
        /// <returns> La dénomination</returns>  
        public override Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination ObtenirTypeDenominationTiersCourant()
        {
            // Customs offices have no denomination type, so any caller from the tier-role handling
            // must not reach them.
            throw new NotSupportedException("Les bureaux de douanes ne contiennent pas les infos disponibles pour les autres tiers. Cette méthode est probablement appelée depuis la gestion des rôles des tiers, une fonctionnalité qui n'est pas gérée dans le cas des bureaux de douanes.");
        }

        /// <summary>
        /// Méthode permettant d’obtenir le type associé au tiers.
        /// </summary>
        /// <returns>Le type du tiers</returns>  
        public override TypeTiersEnum ObtenirTypeTiers()
        {
            return TypeTiersEnum.BureauDouane;
        }

        /// <summary>
        /// Obtenir la fenetre associé.
        /// </summary>
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                return new EtatFenetre { FenetreId = CommonCst.Fenetre.BureauDouanesReference };
            }
        }

        /// <summary>
        /// Obtenir le nom de la fonctionnalité de création du tiers.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // Rights for offices use the competent-authorities identifiers from the shipping
                // settings, not identifiers of their own.
                return Droits.IdentifiantsFonctionnalites.Expedition.ParametreTiersAutoritesCompetentesCreation;
            }
        }

        /// <summary>
        /// Obtenir le nom de la fonctionnalité de modification du tiers.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return Droits.IdentifiantsFonctionnalites.Expedition.ParametreTiersAutoritesCompetentesModification;
            }
        }

        /// <summary>
        /// Obtenir le nom de la fonctionnalité de suppression du tiers.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return Droits.IdentifiantsFonctionnalites.Expedition.ParametreTiersAutoritesCompetentesSuppression;
            }
        }
    }
}
