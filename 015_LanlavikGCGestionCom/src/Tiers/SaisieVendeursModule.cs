using System;
using System.Linq;
using System.Windows;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UrlHelp;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Tiers.SaisieVendeur;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieVendeursModule : SaisieTiersListModuleBase<Vendeur, VendeurUI, VendeurUIView>
    {
        public static readonly ViewBase<ListOfEntities<VendeurUI>>.ViewValueProperty<SaisieVendeursModule, bool> OngletBlocNoteEstVisibleProperty = new ViewBase<ListOfEntities<VendeurUI>>.ViewValueProperty<SaisieVendeursModule, bool>("OngletBlocNoteEstVisible", false);

        /// <summary>
        /// Tells the shared notes machinery where a salesperson's note is stored: the key column,
        /// the text column, the table and the database schema it reads from and writes to.
        /// </summary>
        public override CommentaireContexteUI InitialiserCommentaireContexte()
        {
            CommentaireContexteUI oCommentaireContexte = new CommentaireContexteUI();
            oCommentaireContexte.NomChampCle = "VendeurId";
            oCommentaireContexte.NomChampCommentaire = "Contenu";
            oCommentaireContexte.NomTable = "VendeurCommentaire";
            oCommentaireContexte.SchemaBDD = "GCGestCom";
            return oCommentaireContexte;
        }

        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Tpv.ParametreTiersVendeursCreation; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Tpv.ParametreTiersVendeursModification; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Tpv.ParametreTiersVendeursSuppression; }
        }

        /// <summary>
        /// Handlers are wired before the default load runs, so the first load already goes through
        /// Manager_LoadExecuted and the flag and note handlers.
        /// </summary>
        public SaisieVendeursModule()
        {
            Manager.LoadExecuted += Manager_LoadExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;
            VendeurUIView.CommentaireProperty.Changed += CommentaireProperty_Changed;
            VendeurView.InutilisableProperty.Changed += InutilisableProperty_Changed;
            VendeurView.InvisibleProperty.Changed += InvisibleProperty_Changed;
            OngletBlocNoteEstVisibleProperty.Changed += OngletBlocNoteEstVisibleProperty_Changed;
            CurrentItemsProperty.CurrentItemChange += CurrentItemsProperty_CurrentItemChange;
            Manager.LoadExecutedDefault(this);
        }

        /// <summary>
        /// The note is loaded lazily. Moving to another salesperson fetches it only while the notes
        /// tab is shown, and each item is fetched at most once because of CommentaireCharge.
        /// </summary>
        private void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<VendeurUIView> e)
        {
            if (OngletBlocNoteEstVisible)
            {
                ChargerCommentaire();
            }
        }

        private void OngletBlocNoteEstVisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ListOfEntities<VendeurUI>, SaisieVendeursModule, bool> e)
        {
            if (e.CurrentValue)
            {
                ChargerCommentaire();
            }
        }

        private void ChargerCommentaire()
        {
            // With no current item, or with the note already loaded, nothing is fetched. This
            // keeps unsaved edits to the note from being overwritten by a reload.
            if (CurrentItems.CurrentItem != null && !CurrentItems.CurrentItem.CommentaireCharge)
            {
                // Chargement du commentaire
                BusinessResult<string> result = ModuleTiersCommun.ChargerCommentaire(CurrentItems.CurrentItem.Tiers.Id);
                if (!CheckBusinessResult(result)) return;
                // The note is set without opening an edit, so loading it does not mark the row as
                // modified.
                CurrentItems.CurrentItem.SetValueWithoutEdit(VendeurUIView.CommentaireProperty, result.Value);
                CurrentItems.CurrentItem.CommentaireCharge = true;
            }
        }

        /// <summary>
        /// Hiding and unusable are kept mutually exclusive. Hiding a salesperson clears
        /// Inutilisable, and Visibilite is always kept as the inverse of Invisible.
        /// </summary>
        private void InvisibleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Vendeur, VendeurView, bool> e)
        {
            bool isEditing = false;
            // An edit is opened only if none is in progress, and only an edit opened here is
            // closed here. An edit the user already started stays open.
            if (!e.EntityView.IsEditing)
            {
                e.EntityView.BeginEdit();
                isEditing = true;
            }
            if (e.EntityView.Inutilisable.HasValue && e.EntityView.Inutilisable.Value && e.CurrentValue)
            {
                e.EntityView.Inutilisable = false;
            }
            e.EntityView.Visibilite = !e.CurrentValue;
            if (isEditing) e.EntityView.EndEdit();
        }

        /// <summary>
        /// This is the mirror rule: marking a salesperson unusable clears Invisible. A null or
        /// false value leaves the flags as they are.
        /// </summary>
        private void InutilisableProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Vendeur, VendeurView, bool?> e)
        {
            if (e.EntityView.Invisible && e.CurrentValue.HasValue && e.CurrentValue.Value)
            {
                bool isEditing = false;
                if (!e.EntityView.IsEditing)
                {
                    e.EntityView.BeginEdit();
                    isEditing = true;
                }
                // Setting Invisible raises InvisibleProperty_Changed with false. That handler then
                // sets Visibilite to true and leaves Inutilisable untouched, so the two handlers
                // do not loop.
                e.EntityView.Invisible = false;
                if (isEditing)
                    e.EntityView.EndEdit();
            }
        }

        private void CommentaireProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VendeurUI, VendeurUIView, string> e)
        {
            CommentaireModifie = true;
        }

        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                return new EtatFenetre() { FenetreId = CommonCst.Fenetre.SaisieVendeurs };
            }
        }

        /// <summary>
        /// This runs after the base save. Deletions and additions or modifications are handled
        /// separately, and only the first entry of each collection is processed.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (e.Success)
            {
                Wait.EnableWaitStatus();
                try
                {
                    // Success is assumed false so that every early return after an error reports
                    // the save as failed. Only the explicit success paths set it back to true.
                    e.Success = false;
                    BusinessResult resultat = new BusinessResult();
                    if (DeletedEntities.Count > 0)
                    {
                        // The deletion is checked against the salesperson's code before anything
                        // is deleted. Either an error or a false answer leads to the refusal path.
                        BusinessResult<bool> instruction = GestionCom.Interop.TiersInteropServiceProxy.Instance.EstSuppressionVendeurAutorisee(DeletedEntities[0].Tiers.Code);
                        resultat.Merge(instruction);
                        if (!CheckBusinessResult(resultat) || !instruction.Value)
                        {
                            //On récupère le message d'erreur qui sera éventuellement à afficher :
                            string msgAffiche = VendeurRules.ObtenirErreursSuppression(resultat);
                            // When refusal produces no message, the user is not asked anything,
                            // nothing is saved, and the save fails.
                            if (!string.IsNullOrWhiteSpace(msgAffiche))
                            {
                                //On vide les erreurs après que le message a été récupéré :
                                VendeurRules.SupprimerErreursSuppression(resultat);
                                // A view over the salesperson being deleted, not the current item:
                                // once it is removed, that is another salesperson or none.
                                VendeurView vendeurEnCours = new VendeurView { Module = this, Entity = DeletedEntities[0].Tiers };
                                //Si l'utilisateur valide on force l'inutilisable sinon
                                //Inutilisable faux
                                if (DialogBox.ShowMessage(msgAffiche, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                                {
                                    bool isEditing = false;
                                    if (!vendeurEnCours.IsEditing)
                                    {
                                        vendeurEnCours.BeginEdit();
                                        isEditing = true;
                                    }
                                    vendeurEnCours.Inutilisable = true;
                                    if (isEditing) vendeurEnCours.EndEdit();
                                }
                                else
                                {
                                    // Le vendeur reste visible et utilisable on s'assure simplement qu'il n'est pas inutilisable
                                    if (vendeurEnCours.Inutilisable.HasValue)
                                    {
                                        if (vendeurEnCours.Inutilisable.Value)
                                        {
                                            bool isEditing = false;
                                            if (!vendeurEnCours.IsEditing)
                                            {
                                                vendeurEnCours.BeginEdit();
                                                isEditing = true;
                                            }
                                            vendeurEnCours.Inutilisable = false;
                                            if (isEditing) vendeurEnCours.EndEdit();
                                        }
                                    }
                                }
                                // Refresh du vendeur en BDD (inutilisable ou non, le reste est inchangé)
                                BusinessResult resultSauvegarde = Lanlavik.ServiceModel.ServiceProviderHelper<IVendeurService>.Instance.SauverVendeur(vendeurEnCours.Entity, false);
                                resultat.Merge(resultSauvegarde);
                                if (CheckBusinessResult(resultat))
                                {
                                    InstanceFor<VendeurUIService>(VendeurUIService.DefaultDescription).InvaliderListe();
                                    DeletedEntities.Clear();
                                    e.Success = true;
                                    return;
                                }
                                // This error is reached only when the replacement save failed. The
                                // method then returns with Success still false.
                                resultat.AddError(BusinessErrorKindsGestionCom.Tiers.SauvegardeAnnuleeParLutilisateur, BusinessErrorResGestionCom.Tiers.SauvegardeAnnuleeParLutilisateur);
                            }
                            return;
                        }
                        else
                        {
                            VendeurUI currentEntity = DeletedEntities.First();
                            // The other-roles flag is passed so the service knows whether the
                            // underlying third party must be kept.
                            bool possedeAutreRole = GestionRolesTiersRules.PossedeAutreRole(currentEntity.Tiers);
                            BusinessResult result = Lanlavik.ServiceModel.ServiceProviderHelper<IVendeurService>.Instance.SupprimerVendeurParId(currentEntity.Tiers.Id, possedeAutreRole);
                            resultat.Merge(result);
                            if (!CheckBusinessResult(resultat)) return;
                            //IW_03640006 Supprime le vendeur de la liste locale des vendeurs pour qu'il ne déclenche plus la popup de suppression interdite au prochain enregistrement
                            GestionCom.Interop.TiersInteropServiceProxy.Instance.SupprimerVendeurParCode(currentEntity.Tiers.Code);
                            InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).VendeurUIService.InvaliderListe();
                        }
                    }
                    else
                    {

                        // Modified entries take priority, and an added entry is used only when
                        // nothing was modified. If neither exists, there is nothing to save and
                        // the save succeeds.
                        VendeurUI currentEntity = ModifiedEntities.Count == 0 ? AddedEntities.FirstOrDefault() : ModifiedEntities.FirstOrDefault();
                        if (currentEntity == null)
                        {
                            e.Success = true;
                            return;
                        }
                        // The returned value is the code assigned by the service. It may be empty,
                        // in which case the displayed code is kept.
                        BusinessResult<string> result = Lanlavik.ServiceModel.ServiceProviderHelper<IVendeurService>.Instance.SauverVendeur(currentEntity.Tiers, false);
                        resultat.Merge(result);
                        if (!CheckBusinessResult(resultat)) return;
                        //IW_03640006 Met à jour la liste locale des vendeurs pour que le vendeur affiche la bonne information lors du prochain enregistrement
                        GestionCom.Interop.TiersInteropServiceProxy.Instance.SauverVendeur(currentEntity.Tiers.Id);
                        // mettre à jour le tiers.Code avec le code retourné par le service :
                        if (!StringHelper.IsNullOrEmpty(result.Value))
                        {
                            CurrentItems.CurrentItem.Tiers.SetValueWithoutEdit(VendeurView.CodeProperty, result.Value);
                        }
                        // The note is saved only after the salesperson save succeeds. The flag is
                        // cleared only once the note save also succeeds, so a failure retries the
                        // note on the next save.
                        if (CommentaireModifie)
                        {
                            resultat.Merge(ModuleTiersCommun.SauverCommentaire(CurrentItems.CurrentItem.Commentaire, currentEntity.Tiers.Id));
                            if (!CheckBusinessResult(resultat)) return;
                            CommentaireModifie = false;
                        }
                        InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription).VendeurUIService.InvaliderListe();
                    }
                    e.Success = true;
                }
                finally
                {
                    Wait.DisableWaitStatus();
                }
            }
        }

        public bool OngletBlocNoteEstVisible
        {
            get { return GetValue(OngletBlocNoteEstVisibleProperty); }
            set { SetValue(OngletBlocNoteEstVisibleProperty, value); }
        }
        /// <summary>
        /// Permet de renvoyer les informations de coordonnées du tiers courant.
        /// </summary>
        /// <returns>Informations de coordonnées du tiers courant</returns>
        public override CoordonneesView ObtenirCoordonneesView()
        {
            // The current item is assumed non-null here, as in the accessors below.
            return CurrentItems.CurrentItem.Tiers.PersonnePhysique.Coordonnees;
        }
        /// <summary>
        /// Permet de renvoyer les informations de téléphone du tiers courant.
        /// </summary>
        /// <returns>Informations de téléphone - Le type de donnée est à voir en fonction des besoins. - Cf méthodes générique attachées à la classe ModuleTiersBase</returns>
        public override ListView<TelephoneView> ObtenirTelephoneViews()
        {
            return CurrentItems.CurrentItem.Tiers.Telephones;
        }
        /// <summary>
        /// Permet de renvoyer les informations d'email du tiers courant.
        /// </summary>
        /// <returns>Informations d'email - Le type de donnée est à voir en fonction des besoins. - Cf méthodes générique attachées à la classe ModuleTiersBase</returns>
        public override ListView<EmailView> ObtenirEmailsViews()
        {
            return CurrentItems.CurrentItem.Tiers.Emails;
        }
        /// <summary>
        /// Permet de renvoyer le site web du tiers courant.
        /// </summary>
        /// <returns>Site web - Le type de donnée est à voir en fonction des besoins. - Cf méthodes générique attachées à la classe ModuleTiersBase</returns>
        public override string ObtenirSiteWeb()
        {
            return CurrentItems.CurrentItem.Tiers.PersonnePhysique.Coordonnees.SiteWeb;
        }
        /// <summary>
        /// Permet de renvoyer le type de dénomination du tiers courant.
        /// </summary>
        /// <returns>Informations de dénomination - Le type de donnée est à voir en fonction des besoins. - Cf méthodes générique attachées à la classe ModuleTiersBase</returns>
        public override TypeDenomination ObtenirTypeDenominationTiersCourant()
        {
            // A salesperson is always treated as a natural person, which matches the
            // PersonnePhysique accessors above.
            return TypeDenomination.PersonnePhysique;
        }
        /// <summary>
        /// Accesseur permettant de simplifier la récupération du type de la tiers courant
        /// </summary>
        /// <returns>Retourne le type du tiers courant</returns>
        public override TypeTiersEnum ObtenirTypeTiers()
        {
            return TypeTiersEnum.Vendeur;
        }
    }
}
