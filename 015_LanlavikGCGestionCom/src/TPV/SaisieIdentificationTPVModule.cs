/*
 * Runs a modal point-of-sale identification screen in one of two modes, chosen by the caller
 * through SaisieDepuisTickets. In normal mode the user picks a collaborator and a company, and
 * types the dossier password when one exists; the Validating handler checks these and copies the
 * accepted values into the caller's ParamIdentificationUI held in IdentificationEnRetour. In
 * locked mode (Verrouiller) the current collaborator is preloaded and only the unlock and exit
 * commands are offered; each of them sets Sortir on that same object and closes the modal. The
 * RightType properties decide, from Verrouiller, SiteId, EstDossierAvecMotDePasse and service
 * lookups, which fields are editable in each mode. EstDossierAvecMotDePasse is filled when the
 * view instance is initialized and governs both the password field and the password check.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Rights;
using Lanlavik.Security;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription.AccessAttributes;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>Module de la saisie d'identification d'un collaborateur.</summary>
    public class SaisieIdentificationTPVModule : UIItemModule<IdentificationUI, SaisieIdentificationTPV.IdentificationUIView>, ISiteCaisseTPV
    {
        #region Déverouiller

        /// <summary>
        /// Binds the unlock command to its static Execute and CanExecute handlers; the handlers
        /// reach the module through e.EntityView.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieIdentificationTPVModule> DeverouillerCommandProperty = new ViewCommandProperty<SaisieIdentificationTPVModule>("DeverouillerCommand", DeverouillerCommandProperty_Execute, DeverouillerCommandProperty_CanExecute);

        [DependOn("Verrouiller")]
        public ViewCommand DeverouillerCommand
        {
            get
            {
                return GetValue(DeverouillerCommandProperty);
            }
        }

        private static void DeverouillerCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieIdentificationTPVModule> e)
        {
            // Unlocking is offered only while the screen is in locked mode.
            e.CanExecute = e.EntityView.Verrouiller;
        }

        private static void DeverouillerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieIdentificationTPVModule> e)
        {
            // When the dossier has no password, EstMotDePasseDossierCorrect returns true, so any
            // input unlocks.
            if (e.EntityView.EstMotDePasseDossierCorrect(e.EntityView.CurrentItem.Mdp))
            {
                // Sortir false tells the caller, through the shared ParamIdentificationUI, that
                // the session resumes instead of ending.
                e.EntityView.IdentificationEnRetour.Sortir = false;
                UIFormProxy<SaisieIdentificationTPVFormProxy>.Instance.FermerModale();
            }
            else
            {
                BusinessResult infoMessage = new BusinessResult();
                // Builds a result with one global error on the Mdp property, reports it through
                // ThrowBusinessResult, and puts focus back in the password field so the user can
                // try again without the modal closing.
                infoMessage.EntitiesRef[e.EntityView.CurrentItem.Entity].PropertiesRef[SaisieIdentificationTPV.IdentificationUIView.MdpProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Identification.MdpIncorrect, BusinessViolationLevel.GlobalError, BusinessErrorResGestionCom.Identification.MdpIncorrect);
                e.EntityView.ThrowBusinessResult(infoMessage);
                UIFormProxy<SaisieIdentificationTPVFormProxy>.Instance.FocusMdp();
            }
        }

        #endregion

        #region Sortir

        public static readonly ViewCommandProperty<SaisieIdentificationTPVModule> SortirCommandProperty = new ViewCommandProperty<SaisieIdentificationTPVModule>("SortirCommand", SortirCommandProperty_Execute, SortirCommandProperty_CanExecute);

        [DependOn("Verrouiller")]
        public ViewCommand SortirCommand
        {
            get
            {
                return GetValue(SortirCommandProperty);
            }
        }

        private static void SortirCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieIdentificationTPVModule> e)
        {
            // Like unlocking, exiting is offered only in locked mode.
            e.CanExecute = e.EntityView.Verrouiller;
        }

        private static void SortirCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieIdentificationTPVModule> e)
        {
            // Exit asks for no password: Sortir true is the signal to the caller, then the modal
            // closes.
            e.EntityView.IdentificationEnRetour.Sortir = true;
            UIFormProxy<SaisieIdentificationTPVFormProxy>.Instance.FermerModale();
        }

        #endregion

        #region Ctors

        /// <summary>Constructeur du Module.</summary>
        public SaisieIdentificationTPVModule(params UIModuleOption[] options)
            : base(UIModuleBaseOptions.ReadOnly, UIModuleBaseOptions.NotNotifyEditing)
        {
            // The site comes from the constructor options; SocieteRightType uses it to find the
            // site's cash-register day.
            SiteId = TPVUIRules.RecupererSiteIdDansUIModuleOptions(options);
            // Handlers are attached to the IdentificationUIViewInstance descriptor: Validating
            // checks the input and fills the return object, SetDefaultValues marks the item
            // recordable, and Initialized loads whether the dossier has a password.
            SaisieIdentificationTPV.IdentificationUIView.IdentificationUIViewInstance.Validating += new EventHandler<Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Tiers.IdentificationUI, SaisieIdentificationTPV.IdentificationUIView>>(IdentificationUIViewInstance_Validating);
            SaisieIdentificationTPV.IdentificationUIView.IdentificationUIViewInstance.SetDefaultValues += new EventHandler<Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Tiers.IdentificationUI, SaisieIdentificationTPV.IdentificationUIView>>(IdentificationUIViewInstance_SetDefaultValues);
            SaisieIdentificationTPV.IdentificationUIView.IdentificationUIViewInstance.Initialized += new EventHandler<Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Tiers.IdentificationUI, SaisieIdentificationTPV.IdentificationUIView>>(IdentificationUIViewInstance_Initialized);
            Manager.Add();
        }

        private void IdentificationUIViewInstance_Initialized(object sender, Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<Tiers.IdentificationUI, SaisieIdentificationTPV.IdentificationUIView> e)
        {
            // Asks the service whether the dossier is password-protected. If the call fails the
            // flag falls back to false, which leaves MdpRightType at None and makes
            // EstMotDePasseDossierCorrect accept any input.
            BusinessResult<bool> result = ServiceProviderHelper<IMotDePasseDossierService>.Instance.ExisteMotDePasseDossier();
            CheckBusinessResult(result);
            if (result.IsSuccess)
            {
                this.EstDossierAvecMotDePasse = result.Value;
            }
            else
            {
                this.EstDossierAvecMotDePasse = false;
            }
        }

        private void IdentificationUIViewInstance_SetDefaultValues(object sender, Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<Tiers.IdentificationUI, SaisieIdentificationTPV.IdentificationUIView> e)
        {
            e.IsRecordable = true;
        }

        private void IdentificationUIViewInstance_Validating(object sender, Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Tiers.IdentificationUI, SaisieIdentificationTPV.IdentificationUIView> e)
        {
            // Both required-field checks run before the password test, so a missing collaborator
            // and a missing company are reported together; the password is checked only when
            // neither is missing.
            if (GuidHelper.IsNullOrEmpty(e.EntityView.Id))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[SaisieIdentificationTPV.IdentificationUIView.IdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Identification.CodeObligatoire, BusinessViolationLevel.GlobalError, BusinessErrorResGestionCom.Identification.CodeObligatoire);
            }
            if (GuidHelper.IsNullOrEmpty(e.EntityView.SocieteId))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[SaisieIdentificationTPV.IdentificationUIView.SocieteIdProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Identification.SocieteObligatoire, BusinessViolationLevel.GlobalError, BusinessErrorResGestionCom.Identification.SocieteObligatoire);
            }

            if (e.BusinessResult.IsSuccess)
            {
                // The return object is written only after the password is accepted, so a rejected
                // attempt leaves the caller's values as they were.
                if (EstMotDePasseDossierCorrect(CurrentItem.Mdp))
                {
                    BusinessResult loginResult;
                    var uiService = InstanceFor<CollaborateurUIService>();
                    // Looks up the collaborator to copy its Code. Any error is raised through
                    // ThrowBusinessResult. If nothing is found, the previous Code stays in place,
                    // while Id and SocieteId are still copied.
                    var Collaborateur = uiService.DonnerElement(e.EntityView.Id, out loginResult);
                    ThrowBusinessResult(loginResult);
                    if (Collaborateur != null)
                    {
                        IdentificationEnRetour.Code = Collaborateur.Code;
                    }
                    IdentificationEnRetour.SocieteId = e.EntityView.SocieteId;
                    IdentificationEnRetour.Id = e.EntityView.Id;
                    // VendeurId is replaced only when the default-seller option is checked;
                    // otherwise the value the caller passed in is kept.
                    if (e.EntityView.EstVendeurParDefaut.Value)
                    {
                        IdentificationEnRetour.VendeurId = e.EntityView.Id;
                    }
                }
                else
                {
                    // A wrong password adds an error on Mdp to the validation result, which makes
                    // validation fail, and focus moves to the password field.
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[SaisieIdentificationTPV.IdentificationUIView.MdpProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Identification.MdpIncorrect, BusinessViolationLevel.GlobalError, BusinessErrorResGestionCom.Identification.MdpIncorrect);
                    UIFormProxy<SaisieIdentificationTPVFormProxy>.Instance.FocusMdp();
                }
            }
        }

        #endregion

        #region IRightTypeLanguage

        public RightType CollaborateurRightType
        {
            get
            {
                // In locked mode the collaborator is shown read-only. Otherwise the field is
                // ReadWrite only when the point-of-sale user list has more than one entry; with a
                // single user it stays None.
                RightType result = RightType.None;
                if (Verrouiller)
                {
                    result = RightType.ReadOnly;
                }
                else
                {
                    var uiService = InstanceFor<CollaborateurUIService>();
                    BusinessResult collabResult;
                    var listUser = uiService.ChargerListeUtilisateursTPV(out collabResult);
                    ThrowBusinessResult(collabResult);
                    if (listUser.Count > 1)
                    {
                        result = RightType.ReadWrite;
                    }
                }
                return result;
            }
        }

        [DependOn("SiteId")]
        public RightType SocieteRightType
        {
            get
            {
                // The company choice is never editable in locked mode, since both branches give
                // None there.
                RightType result = RightType.None;
                if (Verrouiller)
                {
                    result = RightType.None;
                }
                else
                {
                    var Uiservice = InstanceFor<JourneeCaisseUIService>();
                    int nbSociete = 0;
                    // The company count is taken only when the call succeeds, a day exists, and it
                    // is open. For example, an open day with 2 companies gives ReadWrite; a closed
                    // or missing day leaves the count at 0, which gives None.
                    var resultService = Uiservice.DonnerElementParSiteId(SiteId);
                    if (CheckBusinessResult(resultService) && resultService.Value != null && resultService.Value.EstOuverte)
                        nbSociete = resultService.Value.ListeJourneeCaisseSociete.Count;
                    if (nbSociete > 1)
                    {
                        result = RightType.ReadWrite;
                    }
                }
                return result;
            }
        }

        [DependOn("CurrentItem.Code")]
        public RightType VendeurParDefautRightType
        {
            get
            {
                RightType result = RightType.None;
                if (Verrouiller)
                {
                    result = RightType.None;
                }
                else
                {
                    // With no collaborator code entered, no lookup is made and the option stays
                    // None.
                    if (StringHelper.IsNullOrEmpty(this.CurrentItem.Code))
                    {
                        return RightType.None;
                    }

                    BusinessResult loginResult;
                    BusinessResult vendeurResult;
                    var Collaborateur = InstanceFor<CollaborateurUIService>().DonnerElement(this.CurrentItem.Id, out loginResult);
                    var listVendeurs = InstanceFor<VendeurUIService>().DonnerListe(out vendeurResult).ToList();
                    // Merges the two lookup results, so the single ThrowBusinessResult below
                    // reports errors from both services.
                    loginResult.Merge(vendeurResult);
                    bool isInList = Collaborateur != null && listVendeurs.Exists(v => string.Equals(v.Code, Collaborateur.Code, StringComparison.Ordinal));
                    ThrowBusinessResult(loginResult);
                    // ReadWrite needs every condition: the collaborator exists, is flagged as a
                    // seller, appears in the seller list by exact ordinal code match, and that
                    // list holds more than one seller. A list holding only this seller therefore
                    // gives None.
                    if (Collaborateur != null && Collaborateur.EstVendeur && listVendeurs.Count > 1 && isInList)
                    {
                        result = RightType.ReadWrite;
                    }
                }
                return result;
            }
        }

        public RightType DeverouillerRightType
        {
            get
            {
                // Unlocking and exiting are ReadWrite in locked mode and None otherwise, the
                // opposite of the identification fields.
                RightType result = RightType.None;
                if (Verrouiller)
                {
                    result = RightType.ReadWrite;
                }
                return result;
            }
        }

        public RightType SortirRightType
        {
            get
            {
                RightType result = RightType.None;
                if (Verrouiller)
                {
                    result = RightType.ReadWrite;
                }
                return result;
            }
        }

        public void SaisieDepuisTickets(ParamIdentificationUI identification)
        {
            // The parameter both supplies the mode and receives the result, so it must not be
            // null. Storing it in IdentificationEnRetour lets Validating and the commands write
            // straight back into the caller's object.
            Requires.NotNull(identification, "identification");
            IdentificationEnRetour = identification;
            this.BeginEdit();
            // The caller decides the mode; this must be set before the RightType properties and
            // HauteurFenetre are read, since all of them branch on it.
            this.Verrouiller = identification.EstAppeleDepuisVerouillage;
            if (Verrouiller)
            {
                this.BeginEdit();
                // In locked mode the collaborator from the caller is preloaded and its Code
                // fetched for display. An empty Id instead shows the message from
                // AfficherMessageSortieAppli.
                CurrentEntity.Id = identification.Id;
                if (!GuidHelper.IsNullOrEmpty(CurrentEntity.Id))
                {
                    BusinessResult loginResult;
                    var collaborateur = this.InstanceFor<CollaborateurUIService>().DonnerElement(CurrentEntity.Id, out loginResult);
                    if (collaborateur != null)
                    {
                        CurrentEntity.Code = collaborateur.Code;
                    }
                    CheckBusinessResult(loginResult);

                }
                else
                {
                    ExceptionHelper.AfficherMessageSortieAppli(ApplicationResources.Instance.GetString("GestionCom.TPV.Erreur.IdentificationTPV.CollaborateurInconnu"));
                }
            }
        }

        /// <summary>
        /// Shared with the caller; the commands set Sortir on it, and successful validation sets
        /// Code, SocieteId, Id and possibly VendeurId.
        /// </summary>
        public ParamIdentificationUI IdentificationEnRetour { get; set; }

        /// <summary>
        /// Selects between locked mode and normal identification; the commands, rights and window
        /// height all read it.
        /// </summary>
        public bool Verrouiller { get; set; }

        public int HauteurFenetre
        {
            get
            {
                int result = 0;
                // The locked screen is shorter (75) than the full identification screen (125).
                if (Verrouiller)
                {
                    result = 75;
                }
                else
                {
                    result = 125;
                }
                return result;
            }
        }

        /// <summary>Gets a value indicating whether the view should be visible or hidden.</summary>
        [DependOn("EstDossierAvecMotDePasse")]
        public RightType MdpRightType
        {
            get
            {
                RightType retour = RightType.None;
                // The password field is ReadWrite only when the dossier has a password, and None
                // otherwise.
                if (EstDossierAvecMotDePasse == true)
                {
                    retour = RightType.ReadWrite;
                }
                return retour;
            }
        }

        /// <summary>Description de la propriété EstDossierAvecMotDePasse. (liée à la propriété <see cref="EstDossierAvecMotDePasse"/>)</summary>
        public static readonly ViewValueProperty<SaisieIdentificationTPVModule, bool> EstDossierAvecMotDePasseProperty = new ViewValueProperty<SaisieIdentificationTPVModule, bool>("EstDossierAvecMotDePasse");

        /// <summary>Gets or sets EstDossierAvecMotDePasse.</summary>
        /// <value>Valeur.</value>
        public bool EstDossierAvecMotDePasse
        {
            get
            {
                return GetValue(EstDossierAvecMotDePasseProperty);
            }
            set
            {
                SetValue(EstDossierAvecMotDePasseProperty, value);
            }
        }

        #endregion

        /// <summary>Description de la propriété SiteId. (liée à la propriété <see cref="SiteId"/>)</summary>
        public static readonly ViewValueProperty<SaisieIdentificationTPVModule, Guid> SiteIdProperty = new ViewValueProperty<SaisieIdentificationTPVModule, Guid>("SiteId");

        /// <summary>Gets or sets SiteId.</summary>
        /// <value>Valeur.</value>
        public Guid SiteId
        {
            get
            {
                return GetValue(SiteIdProperty);
            }
            set
            {
                SetValue(SiteIdProperty, value);
            }
        }

        #region "Methodes privées"

        /// <summary>Méthode appelée uniquement lors de la validation de l'action d'ouverture ou de fermeture de caisse pour contrôler le mot de passe saisi.</summary>
        /// <param name="mdp">Le mot de passe saisi.</param>
        /// <returns>Vrai si le mot de passe est correct, faux sinon.</returns>
        private bool EstMotDePasseDossierCorrect(string mdp)
        {
            // Without a dossier password any input is accepted, and the typed value is neither
            // hashed nor sent.
            if (!EstDossierAvecMotDePasse)
                return true;
            // The typed password is hashed with PasswordHelper.CryptPassword before the service
            // compares it. The method returns true only when the call succeeds and its value is
            // true, so a failed call counts as a wrong password once CheckBusinessResult has
            // handled it.
            BusinessResult<bool> resultat = ServiceProviderHelper<IMotDePasseDossierService>.Instance.VerifierMotDePasseDossier(PasswordHelper.CryptPassword(mdp));
            CheckBusinessResult(resultat);
            return resultat.IsSuccess && resultat.Value;
        }

        #endregion
    }
}
