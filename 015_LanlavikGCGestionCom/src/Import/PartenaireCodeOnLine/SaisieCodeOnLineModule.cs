/*
 * Drives a step-by-step window for the CodeOnLine product export settings, whose data covers
 * account identification, product selection, packaging correspondences and a send result. When the
 * manager runs its first-record action, the stored settings are loaded through ICodeOnLineService
 * and paired with an empty send result. Its save event writes the settings back, and OnInitialized
 * then fills in missing packaging codes with defaults. Changing EtapeFilAriane, which the previous
 * and next commands do, first runs the default save and is cancelled when that save fails. The
 * static command handlers reach the module through e.EntityView, and the send command clears the
 * modified flag that filter and selection-type changes raise.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLine;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    using Produits = Lanlavik.GC.GestionCom.Produits;
    /// <summary>
    /// Module de saisie des paramètres d'envoi des produits vers CodeOnLine.
    /// </summary>
    public class SaisieCodeOnLineModule : UIItemModule<CodeOnLineUI, CodeOnLineUIView>
    {
        #region Constructeur

        /// <summary>
        /// Construit une nouvelle instance de la classe <see cref="SaisieCodeOnLineModule"/>.
        /// </summary>
        public SaisieCodeOnLineModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The step is set before the Changing handler is attached below, so this module's
            // save-or-cancel handler does not run for this first assignment.
            this.InitialiserEtape();

            // The manager's first-record action loads the stored settings and wraps them for the
            // view; see Manager_FirstExecuted.
            this.Manager.FirstExecuted += this.Manager_FirstExecuted;

            // Writing back goes through Manager_SaveExecuted, whose business-result check becomes
            // the save's success flag.
            this.Manager.SaveExecuted += this.Manager_SaveExecuted;

            // Changing is an event of the static property descriptor; the handler runs the default
            // save before a step change and can veto it.
            EtapeFilArianeProperty.Changing += this.EtapeFilArianeProperty_Changing;

            // Both handlers only raise EstFiltreOuCorrespondandeModifie on the current send
            // result, so a change of filter code or selection type stays recorded until a
            // successful send clears it.
            CodeOnLineSelectionProduitsView.CodeFiltreProperty.Changed += this.CodeFiltreProperty_Changed;
            CodeOnLineSelectionProduitsView.TypeSelectionProperty.Changed += this.TypeSelectionProperty_Changed;
        }

        #endregion

        #region Partie "Paramètres CodeOnLine" Ctrl + M > DocumentOutline.

        /// <summary>
        /// Any change of the selection type sets the flag; the new value carried by e is not
        /// examined.
        /// </summary>
        private void TypeSelectionProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView, TypeSelectionEnvoiCodeOnLineEnum> e)
        {
            this.CurrentItem.EnvoiProduits.EstFiltreOuCorrespondandeModifie = true;
        }
        #endregion Partie "Paramètres CodeOnLine" Ctrl + M > DocumentOutline.

        #region Partie "Correspondance" Ctrl + M > DocumentOutline.
        /// <summary>
        /// Any change of the filter code sets the same flag as the selection-type handler; the new
        /// value is not examined.
        /// </summary>
        private void CodeFiltreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CodeOnLineSelectionProduits, CodeOnLineSelectionProduitsView, string> e)
        {
            this.CurrentItem.EnvoiProduits.EstFiltreOuCorrespondandeModifie = true;
        }
        #endregion Partie "Correspondance" Ctrl + M > DocumentOutline.

        #region Initialisation Ctrl + M > DocumentOutline.

        /// <summary>
        /// Cette méthode est exécutée quand l'initialisation du module est clôturée.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // When MoveCurrentToFirst returns false, a new record is added, its account
            // identification is put in edit mode and its ForcerSauvegarde counter is incremented,
            // which changes the record before the user has typed anything.
            if (!this.Manager.MoveCurrentToFirst())
            {
                this.Manager.Add();
                this.CurrentItem.CodeOnLine.IdentificationCompte.BeginEdit();
                this.CurrentItem.CodeOnLine.IdentificationCompte.ForcerSauvegarde++;
            }

            // Si le code OnLine du container du produit est vide, on le remplit avec le code par défaut selon la liste des formats .
            BusinessResult<IEnumerable<CodeOnLineFormatContenant>> retour = null;
            // Only correspondences with an empty CodeOnLine packaging code are touched, so codes
            // already chosen are never overwritten.
            foreach (CodeOnLineCorrespondanceConditionnementView correspondanceConditionnement in this.CurrentItem.CodeOnLine.CorrespondanceConditionnement.ListeCorrespondances)
            {
                if (String.IsNullOrEmpty(correspondanceConditionnement.ConditionnementCodeOnLineCode))
                {
                    // The container format list is fetched lazily, at most once, and only when at
                    // least one correspondence needs a default; with no empty codes this service
                    // is not called.
                    if (retour == null)
                    {
                        retour = InstanceFor<CodeOnLineFormatContenantUIService>().DonnerListe();
                        this.CheckBusinessResult(retour);
                    }

                    // The packaging is looked up by ConditionnementIsaVigneId; when the service
                    // returns no value, the correspondence stays empty.
                    BusinessResult<Produits.Conditionnement> retourConditionnement = this.InstanceFor<Produits.ConditionnementUIService>().DonnerElement(correspondanceConditionnement.ConditionnementIsaVigneId);
                    this.CheckBusinessResult(retourConditionnement);
                    if (retourConditionnement.Value != null)
                    {
                        // CodeOnLineRules picks the default from the packaging and the format
                        // list; an empty answer leaves the code unset.
                        string codeParDefaut = CodeOnLineRules.DonnerContenantParDefaut(retourConditionnement.Value, retour.Value);
                        if (!String.IsNullOrEmpty(codeParDefaut))
                        {
                            // The assignment is wrapped in BeginEdit and EndEdit so it passes
                            // through the view's edit cycle like a user entry.
                            correspondanceConditionnement.BeginEdit();
                            correspondanceConditionnement.ConditionnementCodeOnLineCode = codeParDefaut;
                            correspondanceConditionnement.EndEdit();
                        }
                    }
                }
            }
        }
        #endregion Initialisation Ctrl + M > DocumentOutline.

        #region Gestion EF Ctrl + M > DocumentOutline.

        /// <summary>
        /// A failed service result returns without touching e.Success, and a successful call with
        /// no record sets Success to false. Otherwise the loaded settings are wrapped in a new
        /// CodeOnLineUI with a fresh CodeOnLineEnvoi, so the send part starts empty on each load.
        /// </summary>
        void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            var retourEntite = Lanlavik.ServiceModel.ServiceProviderHelper<ICodeOnLineService>.Instance.ChargerCodeOnLine();

            if (!this.CheckBusinessResult(retourEntite))
            {
                return;
            }

            if (retourEntite.Value == null)
            {
                e.Success = false;
                return;
            }

            var UIentite = new CodeOnLineUI();
            UIentite.EnvoiProduits = new CodeOnLineEnvoi();
            UIentite.CodeOnLine = retourEntite.Value;

            this.CurrentEntity = UIentite;
        }

        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Only the UpdatingEntity of the settings is passed to SauverCodeOnLine; the send
            // result in EnvoiProduits is not part of the call.
            e.Success = this.CheckBusinessResult(Lanlavik.ServiceModel.ServiceProviderHelper<ICodeOnLineService>.Instance.SauverCodeOnLine(this.CurrentItem.CodeOnLine.UpdatingEntity));
        }
        #endregion Gestion EF Ctrl + M > DocumentOutline.

        #region Filaire d'ariane Ctrl + M > DocumentOutline.
        private void EtapeFilArianeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<CodeOnLineUI>, SaisieCodeOnLineModule, EtapeFilArianeEnum> e)
        {
            // Runs the default save on each step change; if it reports failure, CancelValue keeps
            // the wizard on the current step, so a step whose data does not save cannot be left.
            if (!this.Manager.SaveExecutedDefault(this))
            {
                e.CancelValue = true;
            }
        }

        /// <summary>
        /// Propriété de l'action précédente.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieCodeOnLineModule> PrecedentCommandProperty = new ViewCommandProperty<SaisieCodeOnLineModule>("PrecedentCommand", PrecedentCommandProperty_Execute);

        /// <summary>
        /// Action précédente.
        /// </summary>
        public ViewCommand PrecedentCommand
        {
            get { return this.GetValue(PrecedentCommandProperty); }
        }

        private static void PrecedentCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCodeOnLineModule> e)
        {
            // Setting EtapeFilAriane goes through the Changing handler, so moving back also saves
            // first and may be refused.
            e.EntityView.EtapeFilAriane = NaviguerProchaineEtape(e.EntityView.EtapeFilArianeCodeOnLine, DirectionNavigation.Precedent);
        }

        /// <summary>
        /// Propriété de l'action suivante.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieCodeOnLineModule> SuivantCommandProperty = new ViewCommandProperty<SaisieCodeOnLineModule>("SuivantCommand", SuivantCommandProperty_Execute);

        /// <summary>
        /// Action suivante.
        /// </summary>
        public ViewCommand SuivantCommand
        {
            get { return this.GetValue(SuivantCommandProperty); }
        }

        private static void SuivantCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCodeOnLineModule> e)
        {
            // Same path as the previous command: the new step is computed, then the assignment
            // triggers the save-or-cancel check.
            e.EntityView.EtapeFilAriane = NaviguerProchaineEtape(e.EntityView.EtapeFilArianeCodeOnLine, DirectionNavigation.Suivant);
        }

        /// <summary>
        /// Moves one numeric value through EtapeFilArianeCodeOnLine and clamps at both ends:
        /// Precedent on the first step, or Suivant on the last, returns the current step. For
        /// example, if the last step is 4, from step 2 Precedent gives 1 and Suivant gives 3, while
        /// from step 4 Suivant stays on 4.
        /// </summary>
        private static EtapeFilArianeEnum NaviguerProchaineEtape(EtapeFilArianeCodeOnLine etapeEnCours, DirectionNavigation navigation)
        {
            EtapeFilArianeCodeOnLine etapeSuivante;
            if (navigation == DirectionNavigation.Precedent)
            {
                if (etapeEnCours == ConvertirEtapeFilArianeVersCodeOnLine(PremiereEtape))
                {
                    etapeSuivante = etapeEnCours;
                }
                else
                {
                    // The neighbour is found by numeric value plus or minus one through
                    // EnumHelper, not by declaration order.
                    etapeSuivante = EnumHelper.GetValueOfEnum<EtapeFilArianeCodeOnLine>(EnumHelper.GetNumericValue(etapeEnCours) - 1);
                }
            }
            else
            {
                if (etapeEnCours == ConvertirEtapeFilArianeVersCodeOnLine(DerniereEtape))
                {
                    etapeSuivante = etapeEnCours;
                }
                else
                {
                    etapeSuivante = EnumHelper.GetValueOfEnum<EtapeFilArianeCodeOnLine>(EnumHelper.GetNumericValue(etapeEnCours) + 1);
                }
            }
            return ConvertirEtapeCodeOnLineVersFilAriane(etapeSuivante);
        }

        /// <summary>
        /// The two enums are mapped by integer value only, so EtapeFilArianeEnum.Etape1 matches the
        /// CodeOnLine step with the same number.
        /// </summary>
        private static EtapeFilArianeCodeOnLine ConvertirEtapeFilArianeVersCodeOnLine(EtapeFilArianeEnum etape)
        {
            return EnumHelper.GetValueOfEnum<EtapeFilArianeCodeOnLine>((int)etape);
        }

        private static EtapeFilArianeEnum ConvertirEtapeCodeOnLineVersFilAriane(EtapeFilArianeCodeOnLine etape)
        {
            return (EtapeFilArianeEnum)EnumHelper.GetNumericValue(etape);
        }

        /// <summary>
        /// Numéro de l'étape du fil d'ariane courante, à MAJ par les actions préc./suiv.
        /// </summary>
        /// <value>
        /// The etape fil ariane code on line.
        /// </value>
        [DependOn("EtapeFilAriane")]
        public EtapeFilArianeCodeOnLine EtapeFilArianeCodeOnLine
        {
            // Recomputed from EtapeFilAriane, as its DependOn attribute declares, so bindings to
            // it follow step changes.
            get
            {
                return ConvertirEtapeFilArianeVersCodeOnLine(EtapeFilAriane);
            }
        }

        /// <summary>
        /// Keys run from 1 to the enum's name count minus one, so a value numbered 0 gets no entry;
        /// with five names the keys are 1 to 4. Each label is the resource string of the enum value
        /// with that number.
        /// </summary>
        private static Dictionary<int, string> DonnerNomsEtapes()
        {
            Dictionary<int, string> dictionnaireEtapes = new Dictionary<int, string>();
            for (int i = 1; i < Enum.GetNames(typeof(EtapeFilArianeCodeOnLine)).Length; i++)
            {
                dictionnaireEtapes[i] = EnumHelper.GetResourceString(EnumHelper.GetValueOfEnum<EtapeFilArianeCodeOnLine>(i));
            }
            return dictionnaireEtapes;
        }

        /// <summary>
        /// The last step is the value numbered one less than the count of enum names, the same
        /// upper bound DonnerNomsEtapes uses; with five names it is step 4.
        /// </summary>
        private static EtapeFilArianeEnum DerniereEtape
        {
            get
            {
                EtapeFilArianeCodeOnLine etape = default(EtapeFilArianeCodeOnLine);
                EnumHelper.Parse<EtapeFilArianeCodeOnLine>(Enum.GetNames(typeof(EtapeFilArianeCodeOnLine)).Length - 1, ref etape);
                return ConvertirEtapeCodeOnLineVersFilAriane(etape);
            }
        }

        /// <summary>
        /// Fixed at Etape1, the value InitialiserEtape sets and VisibiliteBoutonPrecedent compares
        /// against.
        /// </summary>
        private static EtapeFilArianeEnum PremiereEtape
        {
            get { return EtapeFilArianeEnum.Etape1; }
        }

        /// <summary>
        /// Propriété de l'étape courante du fil d'ariane.
        /// </summary>
        public static readonly ViewValueProperty<SaisieCodeOnLineModule, EtapeFilArianeEnum> EtapeFilArianeProperty = new ViewValueProperty<SaisieCodeOnLineModule, EtapeFilArianeEnum>("EtapeFilAriane");

        /// <summary>
        /// Etape courante du fil d'ariane.
        /// </summary>
        public EtapeFilArianeEnum EtapeFilAriane
        {
            get { return this.GetValue(EtapeFilArianeProperty); }
            set { this.SetValue(EtapeFilArianeProperty, value); }
        }

        /// <summary>
        /// Dictionnaire des noms des étapes
        /// </summary>
        public Dictionary<int, string> NomsEtapes { get; } = DonnerNomsEtapes();
        #endregion Filaire d'ariane Ctrl + M > DocumentOutline.

        #region Gestion transition d'écran Ctrl + M > DocumentOutline.
        /// <summary>
        /// Visibilitè des boutons
        /// </summary>
        public static Visibility VisibiliteBoutonAnnuler
        {
            // The cancel button is visible on every step.
            get { return Visibility.Visible; }
        }

        /// <summary>
        /// Visibilitè des boutons
        /// </summary>
        [DependOn("EtapeFilAriane")]
        public Visibility VisibiliteBoutonPrecedent
        {
            get
            {
                // The back button is hidden on the first step; Hidden rather than Collapsed keeps
                // its place in the WPF layout.
                if (EtapeFilAriane == EtapeFilArianeEnum.Etape1)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visibilitè des boutons
        /// </summary>
        [DependOn("EtapeFilAriane")]
        public Visibility VisibiliteBoutonSuivant
        {
            get
            {
                // The next button is hidden on the last step, matching the clamp in
                // NaviguerProchaineEtape.
                if (EtapeFilAriane == DerniereEtape)
                {
                    return Visibility.Hidden;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Visibilitè des boutons
        /// </summary>
        public static Visibility VisibiliteBoutonTerminer
        {
            // The finish button is visible on every step.
            get { return Visibility.Visible; }
        }

        /// <summary>
        /// Visibilitè des boutons
        /// </summary>
        [DependOn("EtapeFilAriane")]
        public Visibility VisibiliteBoutonEnvoyer
        {
            get
            {
                // The send button appears only on Etape4 and is collapsed elsewhere; the save
                // button below uses the opposite test, so one takes the other's place.
                if (ConvertirEtapeFilArianeVersCodeOnLine(EtapeFilAriane) == EtapeFilArianeCodeOnLine.Etape4)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilitè des boutons
        /// </summary>
        [DependOn("EtapeFilAriane")]
        public Visibility VisibiliteBoutonSauvegarder
        {
            get
            {
                if (ConvertirEtapeFilArianeVersCodeOnLine(EtapeFilAriane) == EtapeFilArianeCodeOnLine.Etape4)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        #endregion Gestion transition d'écran Ctrl + M > DocumentOutline.

        #region Gestion des boutons Ctrl + M > DocumentOutline.
        /// <summary>
        /// Propriété de la commande d'enregistrement.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieCodeOnLineModule> SauvegarderCommandProperty = new ViewCommandProperty<SaisieCodeOnLineModule>("SauvegarderCommand", SauvegarderCommandProperty_Execute);

        /// <summary>
        /// Gestion enregistrer modifications
        /// </summary>
        public ViewCommand SauvegarderCommand
        {
            get { return this.GetValue(SauvegarderCommandProperty); }
        }

        private static void SauvegarderCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCodeOnLineModule> e)
        {
            // Unlike TerminerCommand, the form stays open whatever the save returns.
            e.EntityView.Manager.SaveExecutedDefault(sender);
        }

        /// <summary>
        /// Propriété de la commande d'envoi des produits.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieCodeOnLineModule> EnvoyerCommandProperty = new ViewCommandProperty<SaisieCodeOnLineModule>("EnvoyerCommand", EnvoyerCommandProperty_Execute);

        /// <summary>
        /// Gestion de l'envoi des produits
        /// </summary>
        public ViewCommand EnvoyerCommand
        {
            get { return this.GetValue(EnvoyerCommandProperty); }
        }
        /// <summary>
        /// Holds the user's answer for this module instance: null until asked, then true or false.
        /// The internal-machine confirmation therefore appears at most once per open window, and a
        /// refusal blocks every later send from it.
        /// </summary>
        private bool? EstTraitementPosteInterneAccepte { get; set; }

        private static void EnvoyerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCodeOnLineModule> e)
        {
            // The GLN must be set before any check or service call is made.
            Requires.NotNull(e.EntityView.CurrentEntity.GLN, "GLN");

            // The licence provider reports whether this is an employee machine; a failed check
            // stops the send.
            BusinessResult<bool> resultatTerminalInterne = Progiciel.Licence.InternalProtection.InternalLicenceProvider.IsEmployeeMachine(true);
            if (!e.EntityView.CheckBusinessResult(resultatTerminalInterne))
            {
                return;
            }

            // On such a machine the user must confirm the send, with No as the default answer.
            if (resultatTerminalInterne.Value)
            {
                if (!e.EntityView.EstTraitementPosteInterneAccepte.HasValue)
                {
                    e.EntityView.EstTraitementPosteInterneAccepte = DialogBox.ShowMessage(ObtenirResource("ConfirmerEnvoiWebService"), MessageBoxButton.YesNo, MessageBoxResult.No) == MessageBoxResult.Yes;
                }
                // A refusal, given now or remembered from an earlier attempt, shows an information
                // message and aborts.
                if (!e.EntityView.EstTraitementPosteInterneAccepte.Value)
                {
                    DialogBox.ShowInformation(ObtenirResource("AbandonEnvoiPosteInterneWebService"));
                    return;
                }
            }

            // Loads the product ids for the selection's filter code; a failed load stops the send.
            BusinessResult<IEnumerable<Guid>> resultat = CodeOnLineUIRules.ChargerListeProduitsAvecTypeSelection(e.EntityView.CurrentItem.CodeOnLine.SelectionProduits.CodeFiltre);
            if (!e.EntityView.CheckBusinessResult(resultat))
            {
                return;
            }

            // An empty id list shows a warning instead of calling the web service.
            if (resultat.Value.IsEmpty())
            {
                DialogBox.Warning(ObtenirResource("AucunArticleAEnvoyer"), MessageBoxButton.OK);
                return;
            }

            // The send uses the entity's GLN and the loaded ids; its result replaces
            // EnvoiProduits, so the report lines shown come from this send.
            BusinessResult<CodeOnLineEnvoi> retour = CodeOnLineUIRules.EnvoyerProduitsVersCodeOnline(e.EntityView.CurrentEntity.GLN, resultat.Value);
            if (!e.EntityView.CheckBusinessResult(retour))
            {
                return;
            }

            e.EntityView.CurrentEntity.EnvoiProduits = retour.Value;
            // The modified flag is cleared only here, after a successful send.
            e.EntityView.CurrentItem.EnvoiProduits.EstFiltreOuCorrespondandeModifie = false;
        }

        /// <summary>
        /// Propriété de la commande de fin de saisie.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieCodeOnLineModule> TerminerCommandProperty = new ViewCommandProperty<SaisieCodeOnLineModule>("TerminerCommand", TerminerCommandProperty_Execute);

        /// <summary>
        /// Gestion sauvegarde et fermeture module
        /// </summary>
        public ViewCommand TerminerCommand
        {
            get { return this.GetValue(TerminerCommandProperty); }
        }

        private static void TerminerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCodeOnLineModule> e)
        {
            // Closes the form only when the save succeeds; a failed save keeps it open with the
            // entered data.
            if (e.EntityView.Manager.SaveExecutedDefault(sender))
            {
                UIManager.CloseCurrentForm();
            }
        }

        /// <summary>
        /// Propriété de la commande d'annulation.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieCodeOnLineModule> AnnulerCommandProperty = new ViewCommandProperty<SaisieCodeOnLineModule>("AnnulerCommand", AnnulerCommandProperty_Execute);

        /// <summary>
        /// Gestion fermeture et abandon modification
        /// </summary>
        public ViewCommand AnnulerCommand
        {
            get { return this.GetValue(AnnulerCommandProperty); }
        }

        private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCodeOnLineModule> e)
        {
            // Cancels the module's edit and closes the form without saving.
            e.EntityView.CancelEdit();
            UIManager.CloseCurrentForm();
        }

        /// <summary>
        /// Propriété de la commande de test de connexion.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieCodeOnLineModule> TesterConnexionCommandProperty = new ViewCommandProperty<SaisieCodeOnLineModule>("TesterConnexionCommand", TesterConnexionCommandProperty_Execute);

        /// <summary>
        /// Gestion test de connexion au webservice CodeOnLine
        /// </summary>
        public ViewCommand TesterConnexionCommand
        {
            get { return this.GetValue(TesterConnexionCommandProperty); }
        }

        /// <summary>
        /// Builds a resource key by prefixing the form's namespace; for example, "TestConnexionOk"
        /// gives "GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm.TestConnexionOk".
        /// </summary>
        private static string ObtenirResource(string ressourceId)
        {
            return "GestionCom.Import.PartenaireCodeOnLine.SaisieCodeOnLineForm." + ressourceId;
        }

        private static void TesterConnexionCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCodeOnLineModule> e)
        {
            // Checks run in order: EntrepriseFacturanteId, then the GLN, then the web-service
            // call. Each missing value shows its own warning, and the success message appears only
            // when the returned result passes CheckBusinessResult.
            if (!e.EntityView.UpdatingEntity.CurrentItem.CodeOnLine.IdentificationCompte.EntrepriseFacturanteId.IsNullOrEmpty())
            {
                if (e.EntityView.UpdatingEntity.CurrentItem.GLN.IsNotNullOrEmpty())
                {
                    BusinessResult retour = TesterWebServiceCodeOnLine(e.EntityView.UpdatingEntity.CurrentItem.GLN);

                    if (e.EntityView.CheckBusinessResult(retour))
                    {
                        DialogBox.ShowMessage(ApplicationResources.Instance.GetString(ObtenirResource("TestConnexionOk")), MessageBoxButton.OK);
                    }
                }
                else
                {
                    DialogBox.Warning(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.CodeOnLine.EntrepriseSansGLN));
                }
            }
            else
            {
                DialogBox.Warning(ApplicationResources.Instance.GetString(BusinessErrorResGestionCom.CodeOnLine.EntrepriseObligatoire));
            }
        }

        /// <summary>
        /// Propriété de la commande d'appairage.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieCodeOnLineModule> AppairageCommandProperty = new ViewCommandProperty<SaisieCodeOnLineModule>("AppairageCommand", AppairageCommandProperty_Execute);

        public ViewCommand AppairageCommand
        {
            get { return this.GetValue(AppairageCommandProperty); }
        }

        /// <summary>
        /// Unlike the connection test, this reads the GLN from the ParamEDISociete record of
        /// EntrepriseFacturanteId, not from the current item, and reports missing data through
        /// CheckBusinessError instead of a warning box.
        /// </summary>
        private static void AppairageCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCodeOnLineModule> e)
        {
            Guid entrepriseId = e.EntityView.CurrentItem.CodeOnLine.IdentificationCompte.EntrepriseFacturanteId;
            if (entrepriseId.IsNullOrEmpty())
            {
                e.EntityView.CheckBusinessError(BusinessErrorKindsCommon.ErreursCommunes.DonneeObligatoire, BusinessErrorResGestionCom.CodeOnLine.EntrepriseObligatoire);
                return;
            }

            BusinessResult retourEtablissement;
            var paramsEdiSociete = e.EntityView.InstanceFor<Expeditions.ParamEDISocieteUIService>().DonnerElementParSocieteId(entrepriseId, out retourEtablissement);
            if (!e.EntityView.CheckBusinessResult(retourEtablissement))
            {
                return;
            }

            // Both a missing ParamEDISociete record and one with an empty GLN give the same error.
            if (paramsEdiSociete == null || String.IsNullOrEmpty(paramsEdiSociete.GLN))
            {
                e.EntityView.CheckBusinessError(BusinessErrorKindsGestionCom.CodeOnLine.ErreurEntrepriseGLN, BusinessErrorResGestionCom.CodeOnLine.EntrepriseSansGLN);
                return;
            }

            // Process.Start launches the Appairage URL from CodeOnLineUIRules after it passes
            // through RetournerUrlValide.
            Process.Start(StringHelperGc.RetournerUrlValide(CodeOnLineUIRules.DonnerUrlAppairageCodeOnLine()));
        }

        /// <summary>
        /// Propriété de l'action permettant d'accéder à la fiche article.
        /// </summary>
        public static readonly ViewCommandProperty<SaisieCodeOnLineModule> AccederFicheArticleCommandProperty = new ViewCommandProperty<SaisieCodeOnLineModule>("AccederFicheArticleCommand", AccederFicheArticleCommandProperty_Execute);

        /// <summary>
        /// Action permettant d'accéder à la fiche article.
        /// </summary>
        public ViewCommand AccederFicheArticleCommand
        {
            get { return this.GetValue(AccederFicheArticleCommandProperty); }
        }

        private static void AccederFicheArticleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieCodeOnLineModule> e)
        {
            // The null-conditional yields null when there are no report lines, and a line without
            // ProduitId is skipped. The command therefore does nothing unless the current report
            // line has a product.
            var ligneConnexion = e.EntityView.CurrentItem.EnvoiProduits.LignesRapport?.CurrentItem;

            if (ligneConnexion != null && ligneConnexion.ProduitId.HasValue)
            {
                Guid produitId = ligneConnexion.ProduitId.Value;
                // The MenuInterop instance is disposed right after the article form is opened.
                using (Menus.MenuInterop interop = new Menus.MenuInterop(true))
                {
                    interop.OuvrirSaisieArticleSuivantId(produitId);
                }
            }
        }
        #endregion Gestion des boutons Ctrl + M > DocumentOutline.

        #region Propriétés & Commandes

        private void InitialiserEtape()
        {
            // On positionne l'étape en cours au niveau des onglets sur la première étatpe.
            EtapeFilAriane = PremiereEtape;
        }

        /// <summary>
        /// Shows a wait dialog without a cancel button and with a single progress step while the
        /// secret for the GLN is fetched. The fetch result is merged into a fresh BusinessResult so
        /// the caller sees its errors, and the finally block closes the dialog even if the fetch
        /// throws.
        /// </summary>
        private static BusinessResult TesterWebServiceCodeOnLine(string gln)
        {
            BusinessResult resultat = new BusinessResult();
            Lanlavik.Wait wait = new Lanlavik.Wait();
            try
            {
                wait.Start(WaitDialogMode.HideCancel, WaitOptions.None, 1, ApplicationResources.Instance.GetString(ObtenirResource("TestConnexionEnCours")), ApplicationResources.Instance.GetString(ObtenirResource("TestConnexionEnCours")));
                BusinessResult<SecretCodeOnLine> secretRecupere = CodeOnLineWebServiceHelper.ChargerSecretGLNCodeOnLine(gln);
                resultat.Merge(secretRecupere);
                wait.ProgressOne();
            }
            finally
            {
                wait.Stop();
            }
            return resultat;
        }

        #endregion
    }
}
