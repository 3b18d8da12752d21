/*
 * Manages the entry list for employee records and routes each save to one of two paths. When
 * exactly one record is pending deletion, the deletion path runs. Otherwise added or modified
 * records go through the entry path. Handlers attached in Initialiser react to save, to moving to
 * another record and to selecting the comments tab; comments and roles for a record are loaded
 * only when needed. On deletion, the record is either deleted or, after the user confirms
 * warnings, marked unusable through RendreInutilisableCollaborateurCourant. On entry, the licence
 * limit, the ticked applications and the rights rules in
 * ControlerModificationCollaborateurCourantAutorisee are checked before
 * SauverCollaborateur(CollaborateurGCUI) writes the record, its linked user, its roles and its
 * comment. The _vendeurModifie field is set during those checks and read and reset by that save,
 * so the checks must run before the save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.General.Parametres;
using Lanlavik.CFGIP.General.Parametres.Droits;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.CFGIP.General.Tiers.Utilisateurs;
using Lanlavik.Compta.External.Administrations.Utilisateurs;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.ExternalServices;
using Lanlavik.GC.GestionCom.Mail;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Resources;
using Lanlavik.Rights;
using Lanlavik.Security;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Tiers.SaisieCollaborateurs;


namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class SaisieCollaborateursModule : SaisieTiersListModuleBase<CollaborateurGC, CollaborateurGCUI, SaisieCollaborateurs.CollaborateurGCUIView>
    {
        #region Propriétés
        /// <summary>
        /// Boolean view property telling whether the comments tab is selected. Initialiser hooks
        /// its Changed event so the comment is reloaded, and ChargerCommentaire does nothing while
        /// it is false.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<CollaborateurGCUI>>.ViewValueProperty<SaisieCollaborateursModule,
                           bool> OngletCommentairesSelectionneProperty
        = new ViewBase<ListOfEntities<CollaborateurGCUI>>.ViewValueProperty<SaisieCollaborateursModule, bool>(
							"OngletCommentairesSelectionne", false);

        /// <summary>
        /// Command that opens the password change dialog, with a CanExecute handler that disables
        /// it on a record that is still being added.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<CollaborateurGCUI>>.ViewCommandProperty<SaisieCollaborateursModule>
                                OuvrirSaisieModificationMotDePasseCommandProperty
        = new ViewBase<ListOfEntities<CollaborateurGCUI>>.ViewCommandProperty<SaisieCollaborateursModule>("OuvrirSaisieModificationMotDePasseCommand",
            OuvrirSaisieModificationMotDePasseCommandProperty_Execute,
            OuvrirSaisieModificationMotDePasseCommand_CanExecute);

        /// <summary>
        /// Command with an Execute handler only, so its availability is not tied to the current
        /// record.
        /// </summary>
        public static readonly ViewBase<ListOfEntities<CollaborateurGCUI>>.ViewCommandProperty<SaisieCollaborateursModule>
                                OuvrirSignaturesMailCommandProperty
        = new ViewBase<ListOfEntities<CollaborateurGCUI>>.ViewCommandProperty<SaisieCollaborateursModule>("OuvrirSignaturesMailCommand",
            OuvrirSignaturesMailCommandProperty_Execute);
        #endregion



        /// <summary>
        /// Set by ControlerModificationCollaborateurCourantAutorisee to whether the user accepted
        /// the seller warnings, which is true when there were none. SauverCollaborateur reads it to
        /// decide on the extra seller save and cache refresh, then sets it back to false. It is
        /// left unchanged when the record is not a seller or when earlier warnings were refused.
        /// </summary>
        private bool _vendeurModifie;

        // Pour accéder aux View directement (attention, cela concerne le tiers du currentitem, pas toute la Compstion de la ListView)
        private CollaborateurGCUIView _collaborateurUIViewCourant { get { return this.CurrentItems.CurrentItem; } }
        /// <summary>
        /// This and the accessor above read CurrentItems.CurrentItem without a null check, so every
        /// method using them needs a current record.
        /// </summary>
        private CollaborateurGCView _collaborateurViewCourant { get { return this.CurrentItems.CurrentItem.Tiers; } }

        #region Constructeur
        /// <summary>
        /// Leaves SaisieTiersList unset; only the other constructor supplies the entry form.
        /// </summary>
        public SaisieCollaborateursModule()
        {
            this.Initialiser();
        }

        /// <summary>
        /// Sets the entry form before Initialiser, so it is available to anything triggered by the
        /// first default load.
        /// </summary>
        public SaisieCollaborateursModule(ISaisieTiersList formSaisie)
        {
            this.SaisieTiersList = formSaisie;
            this.Initialiser();
        }

        /// <summary>
        /// Handlers are attached before LoadExecutedDefault runs, so any load, save or
        /// current-record event raised by that call already reaches them.
        /// </summary>
        private void Initialiser()
        {
            Manager.LoadExecuted += Manager_LoadExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;
            OngletCommentairesSelectionneProperty.Changed += OngletCommentairesSelectionneProperty_Changed;
            CurrentItemsProperty.CurrentItemChange += CurrentItemsProperty_CurrentItemChange;

            Manager.LoadExecutedDefault(this);
        }
        #endregion

        #region Evénements héritage
        /// <summary>
        /// Does nothing when the base save already failed. Each failure branch below sets e.Success
        /// to false and returns at once. Exactly one deleted entity selects the deletion path. No
        /// deleted entity, or two or more, selects the entry path, which does nothing when nothing
        /// was added or modified.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (!e.Success)
            {
                return;
            }

            // A count of exactly 1 is the only case treated as a deletion.
            if (DeletedEntities.Count == 1)
            {
                // mode suppression
                CollaborateurGCUI collaborateurSupprime = System.Linq.Enumerable.First<CollaborateurGCUI>(this.DeletedEntities);

                // The root user check only applies when the current record has a linked user id; a
                // record without one skips straight to the interop check.
                if (this.CurrentItems.CurrentItem.Tiers.UtilisateurId.HasValue)
                {
                    BusinessResult brUtilisateurRacine;
                    // A failed lookup is reported and stops the deletion before the root flag is
                    // used.
                    bool estUtilisateurRacine = InstanceFor<GCDomainsProvider>(GCDomainsProvider.Description).IsUserRoot(ClientContext.Current.DomainId, _collaborateurViewCourant.Code, out brUtilisateurRacine);
                    if (!this.CheckBusinessResult(brUtilisateurRacine))
                    {
                        e.Success = false;
                        return;
                    }

                    if (estUtilisateurRacine)
                    {
                        // The domain's root user can never be deleted. The error is reported and
                        // e.Success is set to false.
                        this.CheckBusinessError(BusinessErrorKindsGestionCom.Collaborateur.AdministrateurDomaineNonSupprimible, BusinessErrorResGestionCom.Collaborateur.AdministrateurDomaineNonSupprimible);
                        e.Success = false;
                        return;
                    }
                }

                // The interop service reports blocking and non-blocking reasons as violations. A
                // ConnecteDossier violation stops the deletion at once; PossedeTravail and
                // PossedeRDV become warnings below.
                BusinessResult<bool> resultatSuppressionAutorisee = TiersInteropServiceProxy.Instance.EstSuppressionCollaborateurAutorise(collaborateurSupprime.Tiers.Code);
                if (resultatSuppressionAutorisee.HasViolations(BusinessErrorKindsGestionCom.Collaborateur.ConnecteDossier))
                {
                    this.CheckBusinessResult(resultatSuppressionAutorisee);
                    e.Success = false;
                    return;
                }

                // When the record has work or appointments, it is never physically deleted here;
                // after confirmation it is marked unusable instead.
                List<string> avertissementsSuppression = ObtenirAvertissementsSuppression(resultatSuppressionAutorisee);
                if (avertissementsSuppression.Any())
                {
                    if (!this.AvertissementsValideParUtilisateur(avertissementsSuppression))
                    {
                        e.Success = false;
                        return;
                    }
                    // A refusal in the warning dialog leaves the record untouched, since e.Success
                    // is set to false first.
                    BusinessResult<bool> brRendreInutilisable = this.RendreInutilisableCollaborateurCourant();
                    if (!this.CheckBusinessResult(brRendreInutilisable))
                    {
                        e.Success = false;
                        return;
                    }

                    // Value is false when a confirmation inside the rights checks was refused or
                    // the checks failed, even if no error was shown.
                    if (!brRendreInutilisable.Value)
                    {
                        e.Success = false;
                        return;
                    }
                }
                else
                {
                    // No warnings, so a real deletion is tried. SupprimerCollaborateur may still
                    // fall back to marking the record unusable on foreign key violations.
                    BusinessResult<bool> brResultIsSuccess = this.SupprimerCollaborateur(collaborateurSupprime);
                    if (!this.CheckBusinessResult(brResultIsSuccess) || !brResultIsSuccess.Value)
                    {
                        e.Success = false;
                        return;
                    }
                }
            }
            else
            {
                //mode saisie
                if (this.AddedEntities.Count > 0 || this.ModifiedEntities.Count > 0)
                {
                    // Entry path, used only when at least one record was added or modified.
                    this.SauverCollaborateur(e);
                }
            }
        }
        #endregion

        #region Méthodes privées

        /// <summary>
        /// Marks the current record unusable without opening an edit, runs the rights checks with
        /// renduInutilisableParCode set to true, and saves only when they pass and all warnings
        /// were accepted. On any failure the flag is reset. For example, if the save fails for a
        /// record that was non-visible before, Inutilisable goes back to false and Visibilite is
        /// set back to false.
        /// </summary>
        private BusinessResult<bool> RendreInutilisableCollaborateurCourant()
        {

            CollaborateurGCUIView collaborateurUI = this.CurrentItems.CurrentItem;
            // Captured before Inutilisable changes so the rollback below can reapply the
            // non-visible state.
            bool valeurInitNonVisible = collaborateurUI.Tiers.NonVisible;
            collaborateurUI.Tiers.SetValueWithoutEdit(CollaborateurGCView.InutilisableProperty, true);

            BusinessResult<bool> businessResult = this.ControlerModificationCollaborateurCourantAutorisee(true);

            if (businessResult.IsSuccess && businessResult.Value)
            {
                // On peut rendre le collaborateur utilisateur inutilisable
                businessResult.Merge(this.SauverCollaborateur(collaborateurUI.Entity));
            }

            if (businessResult.IsSuccess && businessResult.Value)
            {
                if (this.AfficherTiersInutilisables)
                {
                    // Once the record is marked unusable it is no longer pending deletion, so the
                    // deleted list is cleared when unusable records are shown.
                    this.DeletedEntities.Clear();
                }
            }
            else
            {
                collaborateurUI.Tiers.SetValueWithoutEdit(CollaborateurGCView.InutilisableProperty, false);
                if (valeurInitNonVisible)
                {
                    collaborateurUI.Tiers.SetValueWithoutEdit(CollaborateurGCView.VisibiliteProperty, false);
                }
            }

            return businessResult;
        }


        /// <summary>
        /// Handles the entry path in three steps. First it checks the licence limit when a record
        /// becomes a user for this application. Next it requires at least one ticked application
        /// for a user. Last it saves only the first added entity, or else the first modified entity
        /// after the rights checks. Adds skip ControlerModificationCollaborateurCourantAutorisee.
        /// </summary>
        private void SauverCollaborateur(ExecutedEventArgs e)
        {

            if (this.CollaborateurCourantRenduUtilisateur() && this.CurrentItems.CurrentItem.Tiers.UtilisateurGC == true)
            {
                
                // Looks up the licence volume for users by code, ignoring case. When the licence
                // has no such volume, no user limit is checked.
                Volume volume = ClientContext.Current.InstalledLicence.Volumes.FirstOrDefault(v => string.Equals(v.Code, CommonCst.Protection2013.Volumetries.Utilisateurs, StringComparison.OrdinalIgnoreCase));

                if (volume != null)
                {
                    BusinessResult<int> businessResult = ServiceProviderHelper<IProtectionService>.Instance.ChargerVolumetrieUtilisateurs();

                    if (!this.CheckBusinessResult(businessResult))
                        return;

                    // Example: a volume of 5 and a loaded count of 5 gives 5 >= 5, so a warning is
                    // shown and the record is not made a user.
                    int nombreMaxUtilisateurs = (int)volume.Value;

                    if (businessResult.Value >= nombreMaxUtilisateurs)
                    {
                        this.CheckBusinessWarning(BusinessErrorKindsGestionCom.Collaborateur.AtteintNombreMaxUtilisateurs, BusinessErrorResGestionCom.Collaborateur.AtteintNombreMaxUtilisateurs, nombreMaxUtilisateurs);
                        // The record is edited to clear EstUtilisateur. The edit is only ended
                        // when validation passes.
                        this._collaborateurViewCourant.BeginEdit();
                        this._collaborateurViewCourant.EstUtilisateur = false;

                        if (this._collaborateurViewCourant.Validate(CultureInfo.CurrentUICulture))
                            this.CurrentItems.CurrentItem.EndEdit();
                    }
                }
            }
            // A null application flag counts as unticked. For example, EstUtilisateur true,
            // UtilisateurGC null and UtilisateurCO false gives true, which raises the error.
            bool aucuneAppliCoche = this.CurrentItems.CurrentItem.Tiers.EstUtilisateur && !(this.CurrentItems.CurrentItem.Tiers.UtilisateurGC == true) && !(this.CurrentItems.CurrentItem.Tiers.UtilisateurCO == true);

            if (aucuneAppliCoche)
            {
                this.CheckBusinessError(BusinessErrorKindsGestionCom.Collaborateur.AuMoinsUneApplicationCochee, BusinessErrorResGestionCom.Collaborateur.AuMoinsUneApplicationCochee);
                // This returns after setting e.Success to false.
                e.Success = false;
                return;
            }

            // Added entities take priority, and only the first added or the first modified one is
            // saved in one pass.
            if (this.AddedEntities.Count > 0)
            {
                this.CheckBusinessResult(this.SauverCollaborateur(this.AddedEntities.First()));
            }
            else if (this.ModifiedEntities.Count > 0)
            {
                CollaborateurGCUI collaborateurGCUI = this.ModifiedEntities.First();
                // The false argument means the record is being edited by the user, not marked
                // unusable by code. A failed check or a refused warning marks the save as failed.
                BusinessResult<bool> businessResult = this.ControlerModificationCollaborateurCourantAutorisee(false);

                if (this.CheckBusinessResult(businessResult) && (businessResult.Value ))
                {
                    this.CheckBusinessResult(this.SauverCollaborateur(collaborateurGCUI));
                }
                else
                {
                    e.Success = false;
                }
            }
        }
        /// <summary>
        /// Turns the two non-blocking deletion violations into warning texts, work first and then
        /// appointments. It returns an empty list when neither is present. ConnecteDossier is
        /// handled by the caller before this is reached.
        /// </summary>
        private static List<string> ObtenirAvertissementsSuppression(BusinessResult<bool> brSuppressionAutorisee)
        {
            List<string> messages = new List<string>();
            ResourceHelper res = ApplicationResources.Instance;
            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsGestionCom.Collaborateur.PossedeTravail))
            {
                messages.Add(res.GetString(BusinessErrorResGestionCom.Collaborateur.PossedeTravauxRendreInutilisable));
            }

            if (brSuppressionAutorisee.HasViolations(BusinessErrorKindsGestionCom.Collaborateur.PossedeRDV))
            {
                messages.Add(res.GetString(BusinessErrorResGestionCom.Collaborateur.PossedeRDVRendreInutilisable));
            }

            return messages;
        }

        /// <summary>
        /// Runs the checks in a fixed order and returns on the first failure: root and admin rules
        /// for a record with a linked user, the CO user rule, then at least one rights
        /// administrator. All employees are loaded when the record becomes unusable. Warnings are
        /// confirmed next, and the logged-in user's own record must keep this application's access.
        /// Value ends true only when every warning shown was accepted.
        /// </summary>
        private BusinessResult<bool> ControlerModificationCollaborateurCourantAutorisee(bool renduInutilisableParCode = false)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();

            #region contrecoup dans les droits
            if (CurrentItems.CurrentItem.Tiers.UtilisateurId != null)
            {
                BusinessResult brUtilisateurRacine;
                bool estUtilisateurRacine = InstanceFor<GCDomainsProvider>(GCDomainsProvider.Description).IsUserRoot(ClientContext.Current.DomainId, _collaborateurViewCourant.Code, out brUtilisateurRacine);
                // The out result of IsUserRoot is merged first, so a failed lookup returns before
                // the root flag is used.
                result.Merge(brUtilisateurRacine);
                if (!result.IsSuccess)
                {
                    return result;
                }

                // The cast to bool needs UtilisateurGC to have a value at this point.
                result.Merge(CollaborateurGCRules.ControlerModificationCollaborateurAdmin(estUtilisateurRacine, CurrentItems.CurrentItem.Tiers.EstUtilisateur, (bool)CurrentItems.CurrentItem.Tiers.UtilisateurGC,
                                                                                          _collaborateurViewCourant.RenduInutilisable, _collaborateurViewCourant.RenduNonVisible, renduInutilisableParCode));
                if (!result.IsSuccess)
                {
                    return result;
                }
            }
            #endregion
            //user CV
            bool existeAutreCollaborateurVendeur = this.CurrentItems.Any(x => x.Tiers.UtilisateurCO == true && !GuidHelper.IsEqual(x.Tiers.Id, this.CurrentItems.CurrentItem.Tiers.Id));
            result.Merge(CollaborateurGCRules.ControlerModificationUtilisateurCO(InfosDossierUIContext.DefaultContext.PossedeLicenceIsaCompta, existeAutreCollaborateurVendeur,
                                                                                 (bool)this.CurrentItems.CurrentItem.Tiers.UtilisateurCO , _collaborateurViewCourant.RenduInutilisable, renduInutilisableParCode));

            if (!result.IsSuccess)
            {
                return result;
            }

            // Vérifie qu'il existe au moins un collaborateur ayant le rôle lié à la gestion des droits
            result.Merge(VerifieExisteAuMoinsUnCollaborateurAvecRoleLieAGestionDroits());
            if (!result.IsSuccess)
            {
                return result;
            }



            // All employees are loaded only when the record becomes unusable. Only the errors of
            // that load are merged into the result here.
            if (_collaborateurViewCourant.RenduInutilisable || renduInutilisableParCode)
            {
                BusinessResult<IEnumerable<CollaborateurGC>> results = this.ObtenirTousLesCollaborateurs();
                result.Merge(results);

                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            // Starts true so that a record with no warnings counts as accepted.
            bool nonAvertisseParUtilisateur = true;

            // Cas collaborateur Inutilisable
            if (_collaborateurViewCourant.RenduInutilisable)
            {
                IList<string> avertissements = this.ObtenirAvertissementsCollaborateurRenduInutilisable();
                // An empty warning list returns true without any prompt, through
                // AvertissementsValideParUtilisateur.
                nonAvertisseParUtilisateur = this.AvertissementsValideParUtilisateur(avertissements);
            }

            //Cas Vendeur
            if (nonAvertisseParUtilisateur && _collaborateurViewCourant.GestionRolesTiers.EstVendeur == true)
            {
                IList<string> avertissements = new List<string>();
                if (_collaborateurViewCourant.RenduInutilisable || renduInutilisableParCode)
                {
                    avertissements.Add(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Collaborateur.AvertissementCollabRenduInutilisableEstAussiVendeur, _collaborateurViewCourant.Code));
                }

                if (_collaborateurViewCourant.RenduUtilisable)
                {
                    avertissements.Add(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Collaborateur.AvertissementCollabRenduUtilisableEtaitAussiVendeur, _collaborateurViewCourant.Code));
                }

                nonAvertisseParUtilisateur = this.AvertissementsValideParUtilisateur(avertissements);
                _vendeurModifie = nonAvertisseParUtilisateur;
            }

            // The login is compared with the record code, ignoring case. utilisateurCoherent is
            // true when the record is not a user or UtilisateurGC is not true. Example: login abc,
            // code ABC, EstUtilisateur true and UtilisateurGC false gives an error, so the
            // connected user cannot remove their own access.
            bool collaborateurConnecte = String.Equals(ClientContext.Current.AuthenticatedUser.Login, CurrentItems.CurrentItem.Tiers.Code, StringComparison.OrdinalIgnoreCase);
            bool utilisateurCoherent = !CurrentItems.CurrentItem.Tiers.EstUtilisateur || CurrentItems.CurrentItem.Tiers.UtilisateurGC != true;
            if ((utilisateurCoherent || CurrentItems.CurrentItem.Tiers.UtilisateurGC == null) && collaborateurConnecte)
            {
                CollaborateurGC collaborateur = CurrentItems.CurrentItem.Tiers.Entity;
                // The error is attached to the UtilisateurGC member of the entity and returned
                // with Value left at its default.
                result.AddError(() => collaborateur.UtilisateurGC, BusinessErrorKindsGestionCom.Collaborateur.GCObligatoirePourCollaborateurConnecte, BusinessErrorResGestionCom.Collaborateur.GCObligatoirePourCollaborateurConnecte);
                return result;
            }
            result.Value = nonAvertisseParUtilisateur;
            return result;
        }

        /// <summary>
        /// Asks the interop service whether the current record has appointments or work past a date
        /// and returns one message for each, appointments first. The list is empty when neither
        /// exists.
        /// </summary>
        private IList<String> ObtenirAvertissementsCollaborateurRenduInutilisable()
        {
            IList<String> messages = new List<String>();
            if (TiersInteropServiceProxy.Instance.ExisteRDVPourCollaborateurApresDate(_collaborateurViewCourant.Code))
            {
                messages.Add(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Collaborateur.PossedeRDV));
            }

            if (TiersInteropServiceProxy.Instance.ExisteTravailPourCollaborateurApresDate(_collaborateurViewCourant.Code))
            {
                messages.Add(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Collaborateur.PossedeTravail));
            }

            return messages;
        }

        /// <summary>
        /// True when a linked user exists but the record is no longer a user or is marked unusable.
        /// Example: UtilisateurId set and EstUtilisateur false gives true, so
        /// MettreAJourUtilisateurId clears the id.
        /// </summary>
        private bool CollaborateurCourantRenduNonUtilisateur()
        {
            return (_collaborateurViewCourant.UtilisateurId != null) &&
                   (!this._collaborateurViewCourant.EstUtilisateur || (this._collaborateurViewCourant.Inutilisable == true));
        }

        /// <summary>
        /// True when the user box is ticked but no user id exists yet, meaning the record is
        /// becoming a user.
        /// </summary>
        private bool CollaborateurCourantRenduUtilisateur()
        {
            return (_collaborateurViewCourant.UtilisateurId == null)
                && _collaborateurViewCourant.EstUtilisateur;
        }

        /// <summary>
        /// When both unusable and non-visible records are shown, the loaded list already holds
        /// every employee. Otherwise the service is asked for all of them, with both filters set to
        /// include everything.
        /// </summary>
        private BusinessResult<IEnumerable<CollaborateurGC>> ObtenirTousLesCollaborateurs()
        {
            BusinessResult<IEnumerable<CollaborateurGC>> businessResult = new BusinessResult<IEnumerable<CollaborateurGC>>();
            if (AfficherTiersInutilisables && AfficherTiersNonVisibles)
            {
                // Liste
                businessResult.Value = CurrentEntities.Select(c => c.Tiers);
            }
            else
            {
                // obtention des éventuels collaborateurs utilisables ou visibles
                TiersFiltre filtre = new TiersFiltre { PrendreInutilisables = true, PrendreNonVisibles = true };
                businessResult = ServiceProviderHelper<ICollaborateurGCService>.Instance.ChargerCollaborateursGCAvecFiltre(filtre);
            }
            return businessResult;
        }

        /// <summary>
        /// Joins all warnings into one message with line breaks so the user confirms them in a
        /// single prompt. No warnings means true with no prompt.
        /// </summary>
        private bool AvertissementsValideParUtilisateur(IEnumerable<string> avertissements)
        {
            if (avertissements.Any())
            {
                string messageAvertissement = string.Join(Environment.NewLine, avertissements);
                return this.AvertissementValideParUtilisateur(messageAvertissement);
            }
            return true;
        }

        /// <summary>
        /// The external accounting user is deleted first when the record had a user, CO is not
        /// ticked and the software is not cuve-only. A failure there stops everything before the
        /// local save. Then the user id and role ids are updated, the record is saved, and the
        /// roles are rebuilt. The returned code, the comment, the interop copy, the caches and the
        /// rights are updated after that.
        /// </summary>
        private BusinessResult SauverCollaborateur(CollaborateurGCUI collaborateurGCUI)
        {
            BusinessResult result = new BusinessResult();

            //Mémorise l'ancien ID d'utilisateur (avant sauvegarde)
            Guid? ancienUtilisateurId = collaborateurGCUI.Tiers.UtilisateurId;

            // Si utilisateur et non cuve seule => Suppression de l'utilisateur
            if (!ancienUtilisateurId.IsNullOrEmpty() && !collaborateurGCUI.Tiers.UtilisateurCO && EstPasCuveSeule)
            {
                // Suppression de l'utilisateur
                SimpleBusinessResultV2 businessResultSuppression = ServiceProvider.Instance.GetService<IUtilisateurServiceV1>().SupprimerUtilisateurCompta(ExternalServicesHelper.ExternalContextV1, ancienUtilisateurId.Value);
                // Errors from the external service are merged under ErreurServiceExterne.
                result.Merge(businessResultSuppression, BusinessErrorKindsCommon.ErreursCommunes.ErreurServiceExterne);

                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            #region MAJ RolesIds
            // MettreAJourUtilisateurId works on the parameter, while MettrAJourRolesIds works on
            // the current record, so both refer to the same record only when the parameter is the
            // current one.
            this.MettreAJourUtilisateurId(collaborateurGCUI);
            this.MettrAJourRolesIds();
            #endregion

            #region sauvegarde Tiers
            // The returned string is used below as the record code when it is not blank.
            BusinessResult<string> brCollaborateurId = ServiceProviderHelper<ICollaborateurGCService>.Instance.SauverCollaborateurGC(collaborateurGCUI.Tiers, false, true);
            result.Merge(brCollaborateurId);
            if (!result.IsSuccess)
            {
                return result;
            }
            #endregion


            #region traitements complémentaires

            // After the save, RolesIds is rebuilt from the selected roles only when a user id
            // exists. A record without a user keeps an empty list.
            collaborateurGCUI.Tiers.RolesIds.Clear();
            if(collaborateurGCUI.Tiers.UtilisateurId.HasValue)
            {
                IEnumerable<Guid> rolesIds = (from r in collaborateurGCUI.Roles where r.EstSelectionne == true select r.RoleId);
                collaborateurGCUI.Tiers.RolesIds.AddRange(rolesIds);
            }

            if (!String.IsNullOrWhiteSpace(brCollaborateurId.Value))
            {
                // Written without an edit, so the displayed code follows the value the save
                // returned.
                _collaborateurViewCourant.SetValueWithoutEdit(CollaborateurGCView.CodeProperty, brCollaborateurId.Value);
            }

            // The comment is saved only when it was changed. The flag is cleared only after the
            // comment saved without error, so a failure leaves it pending.
            if (_collaborateurUIViewCourant.CommentaireModifie)
            {
                result.Merge(ModuleTiersCommun.SauverCommentaire(collaborateurGCUI.Commentaire, collaborateurGCUI.Tiers.Id));
                if (!result.IsSuccess)
                {
                    return result;
                }
                _collaborateurUIViewCourant.CommentaireModifie = false;
            }

            #endregion
            // Pushes the saved record to the interop side, then empties the cached employee lists
            // so the next read reloads them.
            TiersInteropServiceProxy.Instance.SauverCollaborateur(collaborateurGCUI.Tiers.Id);
            this.InstanceFor<CollaborateurGCUIService>(UIAncServiceCacheBase<CollaborateurGCUIService, Guid, CollaborateurGC>.DefaultDescription).InvaliderListe();
            this.InstanceFor<CollaborateurUIService>(UIAncServiceCacheBase<CollaborateurUIService, Guid, Collaborateur>.DefaultDescription).InvaliderListe();

            if (_vendeurModifie)
            {
                // Runs only when the seller warnings were accepted during the checks, and resets
                // the flag so the next save does not repeat it.
                TiersInteropServiceProxy.Instance.SauverVendeur(collaborateurGCUI.Tiers.Id);
                this.InstanceFor<VendeurUIService>(UIAncServiceCacheBase<VendeurUIService, Guid, Vendeur>.DefaultDescription).InvaliderListe();
                _vendeurModifie = false;
            }
            // Rights are recalculated because roles and user links may have changed.
            this.RecalculerDroits();
            // EstUtilisateur is taken from whether a user id remains. Example: a record whose user
            // box was unticked had its id cleared, so EstUtilisateur becomes false and both
            // application flags are cleared.
            this._collaborateurViewCourant.EstUtilisateur = this._collaborateurViewCourant.UtilisateurId.HasValue;

            if (!_collaborateurViewCourant.EstUtilisateur)
            {
                _collaborateurViewCourant.UtilisateurGC = false;
                _collaborateurViewCourant.UtilisateurCO = false;
            }

            return result;
        }

        /// <summary>
        /// A record that is not a user has all its roles unselected first, so its RolesIds always
        /// ends up empty. Otherwise RolesIds is rebuilt from the roles currently selected.
        /// </summary>
        private void MettrAJourRolesIds()
        {
            if (!CurrentItems.CurrentItem.Tiers.EstUtilisateur)
            {
                // Reinitialise les roles entreprise
                foreach (RoleEntrepriseUIView roleEntrepriseUiView in CurrentItems.CurrentItem.Roles)
                {
                    roleEntrepriseUiView.SetValueWithoutEdit(RoleEntrepriseUIView.EstSelectionneProperty, false);
                }
            }

            // maj des roles ids du collaborateur a sauvegarder à partir de l'objet role (UI)
            CurrentItems.CurrentItem.Tiers.RolesIds.Clear();
            foreach (RoleEntrepriseUIView rol in CurrentItems.CurrentItem.Roles.Where(rol => rol.EstSelectionne == true))
            {
                CurrentItems.CurrentItem.Tiers.RolesIds.Add(rol.RoleId);
            }
        }

        /// <summary>
        /// A new user id is generated on the client when the record becomes a user and cleared when
        /// it stops being one. In any other case it is left as is.
        /// </summary>
        private void MettreAJourUtilisateurId(CollaborateurGCUI collaborateurGCUI)
        {
            if (this.CollaborateurCourantRenduUtilisateur())
            {
                collaborateurGCUI.Tiers.UtilisateurId = Guid.NewGuid();
            }
            else if (this.CollaborateurCourantRenduNonUtilisateur())
            {
                collaborateurGCUI.Tiers.UtilisateurId = null;
            }
        }

        /// <summary>
        /// Invalidates the cached rights for this application and notifies the folder context, so
        /// screens refresh what the user may do.
        /// </summary>
        private void RecalculerDroits()
        {
            this.InstanceFor<DroitsDataProvider>(DroitsDataProvider.DefaultDescription).InvalidateCacheFonctionnalitesDroitsUtilisateur(CFGIP.Common.Application.GestionCommerciale);
            InfosDossierUIContext.NotifierDroitsModifies();
        }

        /// <summary>
        /// When rights management is off, it returns success with no checks. When it is on, it
        /// loads the roles linked to the rights administration feature. No such role gives a
        /// CollaborateurEstAdministrateurDroits error; otherwise the user list is checked.
        /// </summary>
        private BusinessResult VerifieExisteAuMoinsUnCollaborateurAvecRoleLieAGestionDroits()
        {
            BusinessResult businessResult = new BusinessResult();
            BusinessResult resultGestionDroitsActive;
            // Vérifie la gestion des droits est active
            bool gestionDroitsActive = this.InstanceFor<DroitsDataProvider>(DroitsDataProvider.DefaultDescription).GestionDesDroitsActivee(CFGIP.Common.Application.GestionCommerciale, out resultGestionDroitsActive);
            businessResult.Merge(resultGestionDroitsActive);

            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            if (gestionDroitsActive)
            {
                BusinessResult resultRolesAdmin;

                // The feature code depends on whether the software is the cuve edition.
                string codeFonctionnalite = ObtenirCodeFonctionnaliteAdministrationDroits();

                List<Guid> rolesAdminDroits = ServiceProviderHelper<IParametresDroitsService>.Instance.LireRolesLieAFonctionnalite(CFGIP.Common.Application.GestionCommerciale, CommonCst.Protection2013.ModulesNonLibres.GestionDesDroits, codeFonctionnalite, out resultRolesAdmin);

                businessResult.Merge(resultRolesAdmin);
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

                if (!rolesAdminDroits.IsNullOrEmpty())
                {
                    businessResult.Merge(this.VerifierExisteAucunUtilisateurAdminDroits(rolesAdminDroits));
                }
                else
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Collaborateur.CollaborateurEstAdministrateurDroits, BusinessErrorResGestionCom.Collaborateur.CollaborateurEstAdministrateurDroits);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Makes sure at least one user keeps a rights administration role after this change. The
        /// current record is left out of the user list when it does not keep such a role. Example:
        /// the current record is the only admin and its UtilisateurGC is unticked, so no admin is
        /// left, roleAdminPresent is true and CollaborateurEstAdministrateurDroits is raised.
        /// </summary>
        private BusinessResult VerifierExisteAucunUtilisateurAdminDroits(List<Guid> rolesAdminDroits)
        {
            BusinessResult businessResult = new BusinessResult();
            BusinessResult resultListeRoles;

            List<Utilisateur> utilisateurs = ServiceProviderHelper<IUtilisateursService>.Instance.LireListeUtilisateurs(CFGIP.Common.Application.GestionCommerciale, ContenuUtilisateur.Role, out resultListeRoles);
            businessResult.Merge(resultListeRoles);
            if (!businessResult.IsSuccess)
            {
                return businessResult;
            }

            //Vérifie que le collaborateur est utilisateur, et que son rôle est ajouté

            bool roleAdminPresent = this.CurrentItems.CurrentItem.Roles.Where(r => r.EstSelectionne == true).Any(r => rolesAdminDroits.Contains(r.RoleId));
            // The current record loses its admin standing when no admin role is selected, when it
            // stops being a user, or when UtilisateurGC is not true.
            if (!roleAdminPresent || this.CollaborateurCourantRenduNonUtilisateur() || this.CurrentItems.CurrentItem.Tiers.UtilisateurGC != true)
            {
                //Retourne les utilisateurs différents de celui courant
                utilisateurs = utilisateurs.Where(u => !GuidHelper.IsEqual(u.Id, this.CurrentItems.CurrentItem.Tiers.UtilisateurId)).ToList();
            }

            //Si aucun utilisateur avec fonctionnalité de gestion des droits
            if (utilisateurs.Any(x => x.Roles.Any(rol => rolesAdminDroits.Contains(rol))) == false)
            {
                // il faut en avoir au moins un
                if (!roleAdminPresent)
                {
                    // When the current record has no admin role either, no one is left; the other
                    // error covers the case where it has one but is being excluded.
                    businessResult.AddError(BusinessErrorKindsGestionCom.Collaborateur.AuMoinsUnUtilisateurAvecGestionDroits, BusinessErrorResGestionCom.Collaborateur.AuMoinsUnUtilisateurAvecGestionDroits);
                }
                else
                {
                    businessResult.AddError(BusinessErrorKindsGestionCom.Collaborateur.CollaborateurEstAdministrateurDroits, BusinessErrorResGestionCom.Collaborateur.CollaborateurEstAdministrateurDroits);
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Returns the general rights administration code, or the cuve edition code when the
        /// software is the cuve edition.
        /// </summary>
        private static string ObtenirCodeFonctionnaliteAdministrationDroits()
        {
            string codeFonctionnalite = IdentifiantsFonctionnalites.General.GestionDroits;
            if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
            {
                codeFonctionnalite = IdentifiantsFonctionnalites.GeneralCV.GestionDroits;
            }

            return codeFonctionnalite;
        }

        /// <summary>
        /// Value starts true. When the deletion fails and every violation is a foreign key error,
        /// the messages are joined with a prompt to mark the record unusable instead. Declining
        /// gives no errors but Value false, so the caller still fails the save. Accepting runs
        /// RendreInutilisableCollaborateurCourant and takes its Value. Other failures are returned
        /// unchanged.
        /// </summary>
        private BusinessResult<bool> SupprimerCollaborateur(CollaborateurGCUI collaborateurSupprime)
        {
            BusinessResult<bool> result = new BusinessResult<bool>() { Value = true };

            result.Merge(ServiceProviderHelper<ICollaborateurGCService>.Instance.SupprimerCollaborateurGC(
                                     collaborateurSupprime.Tiers.Id, collaborateurSupprime.Tiers.UtilisateurId,
                                     GestionRolesTiersRules.PossedeAutreRole(collaborateurSupprime.Tiers)));

            if (!result.IsSuccess && result.Violations.All(v => v.ErrorKind == BusinessErrorKindsCommon.SqlBusinessErreur.ForeignKey))
            {
                string messageAvertissement = string.Join(Environment.NewLine, result.Violations.Select(v => v.Message));
                // Violations are cleared so they are shown only as part of the prompt and not
                // again as errors.
                result.Violations.Clear();
                messageAvertissement += Environment.NewLine + Environment.NewLine + ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.Tiers.RendreInutilisable);
                if (!this.AvertissementValideParUtilisateur(messageAvertissement))
                {
                    result.Value = false;
                    return result;
                }

                BusinessResult<bool> businessResultRendreInutilisable = this.RendreInutilisableCollaborateurCourant();
                result.Merge(businessResultRendreInutilisable);
                result.Value = businessResultRendreInutilisable.Value;
                return result;
            }

            if (result.IsSuccess)
            {
                // Only a successful deletion removes the interop copy by code and empties the
                // cached employee list.
                TiersInteropServiceProxy.Instance.SupprimerCollaborateurParCode(collaborateurSupprime.Tiers.Code);
                this.InstanceFor<CollaborateurGCUIService>(UIAncServiceCacheBase<CollaborateurGCUIService, Guid, CollaborateurGC>.DefaultDescription).InvaliderListe();
            }
            return result;
        }

        #endregion

        #region MyRegion
        /// <summary>
        /// After the base handling, when the current record's input right is Aucun, every other
        /// loaded record is shown with SaisieAutoriseePropresTiersEtBonsCommande, without an edit.
        /// Only records in the list are changed.
        /// </summary>
        protected override void ManagerAfterSaveExecuted(object sender, ExecutedEventArgs e)
        {
            base.ManagerAfterSaveExecuted(sender, e);

            if (this.CurrentItems.CurrentItem.Tiers.DroitSaisie == CommonCst.DroitSaisieCollaborateurEnum.Aucun)
            {
                foreach (CollaborateurGCUIView collab in this.CurrentItems.Where(c => c != this.CurrentItems.CurrentItem))
                {
                    collab.Tiers.SetValueWithoutEdit(CollaborateurGCView.DroitSaisieProperty, CommonCst.DroitSaisieCollaborateurEnum.SaisieAutoriseePropresTiersEtBonsCommande);
                }
            }
        }
        #endregion



        /// <summary>
        /// Replaces the record's Roles only when loading succeeded, so a failure keeps the previous
        /// list. The result is returned either way for the caller to check.
        /// </summary>
        internal BusinessResult AssignerRoles(CollaborateurGCUI collaborateur)
        {
            BusinessResult<List<RoleEntrepriseUI>> roles = this.ObtenirRolesUtilisateur(collaborateur.Tiers);
            if (roles.IsSuccess)
            {
                collaborateur.Roles.Clear();
                collaborateur.Roles.AddRange(roles.Value);
            }

            return roles;
        }
        /// <summary>
        /// Méthode qui permet d'obtenir la liste des rôles de l'utilisateur courant
        /// </summary>
        private BusinessResult<List<RoleEntrepriseUI>> ObtenirRolesUtilisateur(CollaborateurGC collaborateurGC)
        {
            BusinessResult<List<RoleEntrepriseUI>> result = new BusinessResult<List<RoleEntrepriseUI>>()
                                                            {
                                                                Value = new List<RoleEntrepriseUI>()
                                                            };

            BusinessResult methodeResult;
            // All roles of this application, sorted by label, are turned into UI roles together
            // with the employee's RolesIds.
            List<Lanlavik.CFGIP.General.Parametres.Droits.Role> roles = InstanceFor<DroitsDataProvider>(DroitsDataProvider.DefaultDescription).LireListeRoles(CFGIP.Common.Application.GestionCommerciale, out methodeResult).OrderBy(role => role.Libelle).ToList();
            result.Merge(methodeResult);
            if (!result.IsSuccess)
            {
                return result;
            }

            result.Value.AddRange(RoleEntrepriseUITransformation.RolesVersRolesEntrepriseUI(roles, collaborateurGC.RolesIds));
            return result;
        }

        #region courbe learning : car la propriété OngletSelectionne n'est pas (encore) gérée sur les onglets des modules liste

        public bool OngletCommentairesSelectionne
        {
            get { return this.GetValue(OngletCommentairesSelectionneProperty); }
            set { this.SetValue(OngletCommentairesSelectionneProperty, value); }
        }

        /// <summary>
        /// Changement de l'onglet de commentaire (donc recharger après re-selection d'un commentaire vide ou non)
        /// </summary>
        private void OngletCommentairesSelectionneProperty_Changed(object sender,
            UpdatablePropertyChangedEventArgs<ListOfEntities<CollaborateurGCUI>, SaisieCollaborateursModule, bool> e)
        {
            // Reloads the comment of the current record when the tab changes. ChargerCommentaire
            // does nothing when the tab is deselected or the comment is already loaded.
            this.CheckBusinessResult(this.ChargerCommentaire(e.EntityView._collaborateurUIViewCourant));
        }

        /// <summary>
        /// Changement d'élément -> recharger le commentaire
        /// </summary>
        private void CurrentItemsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<CollaborateurGCUIView> e)
        {
            // No new record means nothing to load.
            if (e.NewCurrentItem == null)
                return;

            // A record being edited is skipped, since AssignerRoles would replace its Roles list.
            // The record is refreshed only when both the comment and the roles loaded.
            if (!e.NewCurrentItem.IsEditing)
            {
                if (this.CheckBusinessResult(this.ChargerCommentaire(e.NewCurrentItem)))
                {
                    if (this.CheckBusinessResult(this.AssignerRoles(e.NewCurrentItem.Entity)))
                    {
                        e.NewCurrentItem.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Loads a comment at most once per record: CommentaireCharge is set only after a
        /// successful read. A null record, a closed comments tab or an already loaded comment
        /// return success without any call.
        /// </summary>
        private BusinessResult ChargerCommentaire(CollaborateurGCUIView collaborateurGCUI)
        {
            BusinessResult result = new BusinessResult();

            if (collaborateurGCUI != null && this.OngletCommentairesSelectionne && !collaborateurGCUI.CommentaireCharge)
            {
                BusinessResult<string> commentaire = ModuleTiersCommun.ChargerCommentaire(collaborateurGCUI.Tiers.Id);
                result.Merge(commentaire);

                if (!result.IsSuccess)
                {
                    return result;
                }
                collaborateurGCUI.SetValueWithoutEdit(CollaborateurGCUIView.CommentaireProperty, commentaire.Value);
                collaborateurGCUI.CommentaireCharge = true;
            }
            return result;
        }
        #endregion

        #region Méthodes liées aux fenêtres des droits
        //courbe learning : on ne peut pas surcharger les 3 différents properties, mais on peut factoriser
        //                  en fonction de si cuveSeule c'est un droit général


        public override string CodeFonctionnaliteCreation
        {
            // Outside the cuve edition each action has its own feature code; in the cuve edition
            // creation, modification and deletion all share one.
            get
            {
                if (!InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                    return IdentifiantsFonctionnalites.General.ParametreAccueilCollaborateurCreation;
                else
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
            }
        }

        public override string CodeFonctionnaliteModification
        {
            get
            {
                if (!InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                    return IdentifiantsFonctionnalites.General.ParametreAccueilCollaborateurModification;
                else
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
            }
        }


        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                if (!InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                    return IdentifiantsFonctionnalites.General.ParametreAccueilCollaborateurSuppression;
                else
                    return IdentifiantsFonctionnalites.GeneralCV.ParametresAutresParametres;
            }
        }

        #endregion



        #region Commentaire contexte
        /// <summary>
        /// Informations de la table dans laquelle écrire le commentaire contexte (toutes les infos sauf ce dont on dispose déjà)
        /// </summary>
        public override CommentaireContexteUI InitialiserCommentaireContexte()
        {
            // Names the key column, content column, table and schema where the context comment of
            // an employee is written.
            return new CommentaireContexteUI()
            {
                NomChampCle = "CollaborateurId",
                NomChampCommentaire = "Contenu",
                NomTable = "CollaborateurCommentaire",
                SchemaBDD = "GCGestCom",
            };
        }



        /// <summary>
        /// Comme son nom l'indique, cet override a pour but d'obtenir les coordonnées (PointGps)
        /// à utiliser pour le tiers que l'on est en train de saisir.
        /// </summary>
        public override CoordonneesView ObtenirCoordonneesView()
        {
            // Reads the coordinates of the current record's physical person, so a current record
            // is required.
            return this._collaborateurViewCourant.PersonnePhysique.Coordonnees;
        }

        public override ListView<TelephoneView> ObtenirTelephoneViews()
        {
            // Phones of the current record.
            return this._collaborateurViewCourant.Telephones;
        }

        public override ListView<EmailView> ObtenirEmailsViews()
        {
            // Emails of the current record.
            return this._collaborateurViewCourant.Emails;
        }

        public override string ObtenirSiteWeb()
        {
            // Website from the current record's physical person coordinates.
            return this._collaborateurUIViewCourant.Tiers.PersonnePhysique.Coordonnees.SiteWeb;
        }


        // Le getter par défaut de cette propriété renvoi NULL.
        // L'override de cette propriété est requise pour être capable de mettre en valeur le point GPS.
        // Chaque tiers renvoi maintenant un identifiant qui lui est propre, hors les commandes requétent le point GPS avec le bon identifiant.
        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // Gives each window its own identifier, so window state is tied to this screen.
                return new EtatFenetre { FenetreId = CommonCst.Fenetre.SaisieCollaborateurs };
            }
        }
        public override TypeDenomination ObtenirTypeDenominationTiersCourant()
        {
            // Employees are always described as physical persons.
            return TypeDenomination.PersonnePhysique;
        }

        public override TypeTiersEnum ObtenirTypeTiers()
        {
            // Reports the third party type as Vendeur for this module.
            return TypeTiersEnum.Vendeur;
        }


        #endregion

        #region commande contextuels

        public ViewCommand OuvrirSaisieModificationMotDePasseCommand
        {
            get { return this.GetValue(OuvrirSaisieModificationMotDePasseCommandProperty); }
        }
        /// <summary>
        /// With no current record CanExecute is left as it was. A record still being added with no
        /// modification disables the command, because IsAdding can lag behind when a new add
        /// follows at once.
        /// </summary>
        private static void OuvrirSaisieModificationMotDePasseCommand_CanExecute(object sender,
            ViewCommandCanExecuteEventArgs<SaisieCollaborateursModule> e)
        {
            if (e.EntityView.CurrentItems.CurrentItem == null)
                return;

            if (e.EntityView.CurrentItems.CurrentItem.IsAdding && !e.EntityView.IsModifying)
            {
                // si on est en ajout et qu'on demande d'ajouter tout de suite après, même si on est plus en ajout,
                // si on n'a encore rien modifié, CanExecute passe quand même à true (propriété IsAdding non encore mise à jour)
                // ( cf TFS 56813). Il faut donc tester avec IsModifying aussi
                // voir également Saisie...Module.OuvrirModalModuleCommand_Execute
                e.CanExecute = false;
            }
            else
            {
                e.CanExecute = true;
            }
        }
        /// <summary>
        /// Stops when a needed save is not allowed. The dialog accepts an empty password and does
        /// not ask for the old one. The new password is passed through PasswordHelper.CryptPassword
        /// before it is sent, and the current record must have a linked user id.
        /// </summary>
        private static void OuvrirSaisieModificationMotDePasseCommandProperty_Execute(object sender,
            ViewCommandExecutedEventArgs<SaisieCollaborateursModule> e)
        {
            if (e.EntityView.SauvegardeNecessaireNonAutorisee(e.EntityView))
                return;
            using (ChangementMotDePasseForm form = new ChangementMotDePasseForm())
            {
                MotPasseParam formController = new MotPasseParam
                {
                    AutoriseMotDePasseVide = true,
                    AfficheAncienMotDePasse = false,
                    TailleMotDePasse = CommonCst.TailleDonnees.MOT_DE_PASSE
                };

                if (form.ShowDialog(formController) == DialogResult.OK)
                {
                    string motDePasseCrypte = PasswordHelper.CryptPassword(formController.Contexte.NouveauMotDePasse);
                    BusinessResult brMotDePasseMiseAJour;
                    ServiceProviderHelper<IUtilisateursService>.Instance.ModifierMotDePasseUtilisateur(e.EntityView.CurrentItems.CurrentItem.Tiers.UtilisateurId.Value, motDePasseCrypte,
                                                                                                       out brMotDePasseMiseAJour);

                    e.EntityView.CheckBusinessResult(brMotDePasseMiseAJour);
                }
            }

        }


        public ViewCommand OuvrirSignaturesMailCommand
        {
            get { return this.GetValue(OuvrirSignaturesMailCommandProperty); }
        }
        private static void OuvrirSignaturesMailCommandProperty_Execute(object sender,
            ViewCommandExecutedEventArgs<SaisieCollaborateursModule> e)
        {
            // Opens the mail signature management screen; nothing here depends on the current
            // record.
            EnvoiMailHelper.OuvrirGestionSignaturesMail();
        }
        #endregion

        /// <summary>
        /// Finds the employee matching the logged-in user and derives the right type from whether
        /// its input right is Aucun. When the lookup fails or finds no one, the radio buttons are
        /// read-only.
        /// </summary>
        public RightType RightTypeRadioButtonsDroitSaisieConsultation
        {
            get
            {
                BusinessResult<CollaborateurGC> brCollaborateur = this.ObtenirCollaborateurConnecteAuDossier();

                if (brCollaborateur.IsSuccess && brCollaborateur.Value != null)
                {
                    return GCRightTypeHelper.IsEnabledToRightType(brCollaborateur.Value.DroitSaisie ==
                                                                  CommonCst.DroitSaisieCollaborateurEnum.Aucun);
                }
                //sinon readOnly
                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// First looks in the loaded records for a code equal to the login, ignoring case. It falls
        /// back to the service's list of employees who are users. Value stays null with a
        /// successful result when no record matches.
        /// </summary>
        private BusinessResult<CollaborateurGC> ObtenirCollaborateurConnecteAuDossier()
        {
            BusinessResult<CollaborateurGC> result = new BusinessResult<CollaborateurGC>();
            string loginEntreeDossier = ClientContext.Current.AuthenticatedUser.Login;
            SaisieCollaborateurs.CollaborateurGCUIView collaborateurGCUI =
                this.CurrentItems.FirstOrDefault(u => string.Equals(u.Tiers.Code, loginEntreeDossier, StringComparison.OrdinalIgnoreCase));
            if (collaborateurGCUI != null)
            {
                result.Value = collaborateurGCUI.Tiers.Entity;
            }
            else
            {
                BusinessResult<IEnumerable<CollaborateurGC>> brUtilisateursBase = ServiceProviderHelper<ICollaborateurGCService>.Instance.ChargerCollaborateursUtilisateurs();
                result.Merge(brUtilisateursBase);
                if (!result.IsSuccess)
                {
                    return result;
                }

                result.Value = brUtilisateursBase.Value.FirstOrDefault(u => string.Equals(u.Code, loginEntreeDossier, StringComparison.OrdinalIgnoreCase));
            }

            return result;
        }

        /// <summary>
        /// Decided by ApplicationRules from two flags: the cuve edition and whether an ERP module
        /// is active. It gates the deletion of the external accounting user when saving.
        /// </summary>
        public static bool EstPasCuveSeule
        {
            get
            {
                return !ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif);
            }
        }
    }
}
