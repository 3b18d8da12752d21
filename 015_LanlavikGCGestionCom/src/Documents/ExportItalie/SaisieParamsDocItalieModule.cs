using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Tiers;

using Lanlavik.GC.GestionCom.Documents.ExportItalie.Lookup;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;

namespace Lanlavik.GC.GestionCom.Documents.ExportItalie
{
    /// <summary>
    /// Module de saisie de param doc italie
    /// </summary>
    public partial class SaisieParamsDocItalieModule : UIItemModuleGC<ParamsDocItalieUI, SaisieParamsDocItalie.ParamsDocItalieUIView>
    {
        #region CodeFonctionnaliteCreation

        /// <summary>
        /// Code de la fonctionnalité de la création des droits d'accès export doc italie
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.Exportdocxml.ExportDocumentXmlCreation;
            }
        }
        #endregion

        #region CodeFonctionnaliteModification

        /// <summary>
        ///  Code de la fonctionnalité de la modification des droits d'accès export doc italie
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Exportdocxml.ExportDocumentXmlModification;
            }
        }
        #endregion

        #region CodeFonctionnaliteSuppression

        /// <summary>
        ///  Code de la fonctionnalité de la suppression des droits d'accès export doc italie
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Exportdocxml.ExportDocumentXmlSupression;
            }
        }
        #endregion

        #region CodeFonctionnaliteConsultation

        /// <summary>
        ///  Code de la fonctionnalité de la consultation des droits d'accès export doc italie
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return IdentifiantsFonctionnalites.Exportdocxml.ExportDocumentXmlConsultation;
            }
        }
        #endregion

        /// <summary>
        /// Boolean indiquant si le bouton suivant est utilisé
        /// </summary>
        public bool EstBoutonSuivantUtilise
        {
            get;
            set;
        }

        /// <summary>
        /// Indique si l'étape d'accès aux documents est autorisée
        /// </summary>
        public bool DoitAccederDocument
        {
            get;
            set;
        }

        #region NomsEtapesParamDocItalie

        /// <summary>
        /// Dictionnaire des noms des étapes du paramétrage doc italie
        /// </summary>
        public Dictionary<int, string> NomsEtapesParamDocItalie
        {
            // These names are built once per instance, when the module is created.
            get;
        } = ParamsDocItalieUIRules.DonnerNomsEtapesParamDocItalie();

        #endregion

        #region EtapeFilAriane

        /// <summary>
        /// Etape courante du fil d'Ariane
        /// </summary>
        public GC.GestionCom.GRC.EtapeFilArianeEnum EtapeFilAriane
        {
            get { return GetValue(EtapeFilArianeProperty); }
            set { SetValue(EtapeFilArianeProperty, value); }
        }

        /// <summary>
        /// traitement effectué lorsque l'EtapeFilAriane va changer
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">les paramètres de EtapeFilArianeProperty_Changing</param>
        private void EtapeFilArianeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<ParamsDocItalieUI>, SaisieParamsDocItalieModule, GestionCom.GRC.EtapeFilArianeEnum> e)
        {
            // AucuneEtape is skipped because the first step is set from that value at load time,
            // and its name has no trailing digit to parse.
            if (e.CurrentValue != GC.GestionCom.GRC.EtapeFilArianeEnum.AucuneEtape)
            {
                // Reads the step index from the last character of the enum name, so each
                // EtapeFilAriane member must end in a single digit. A name ending in a letter
                // makes int.Parse throw, and a tenth step would read as 0.
                int currentEtapeFilAriane = int.Parse(e.CurrentValue.ToString().Substring(e.CurrentValue.ToString().Length - 1, 1), CultureInfo.CurrentCulture);
                // This is the forward distance rather than the target step. For example, going
                // from step 2 to step 5 gives 3, and going back from 5 to 2 gives -3, which is
                // never blocked.
                int newEtapeFilAriane = int.Parse(e.ProposedValue.ToString().Substring(e.ProposedValue.ToString().Length - 1, 1), CultureInfo.CurrentCulture) - currentEtapeFilAriane;

                // Without document access the user may only move one step forward at a time.
                // Moving backward, or landing on the same step, is always allowed.
                if (!DoitAccederDocument
                    && newEtapeFilAriane > 1)
                {
                    e.CancelValue = true;
                }
            }
        }

        #endregion

        #region EtapeCreationParamDocItalie

        /// <summary>
        /// Etape pour la création des paramètres d'export doc italie
        /// </summary>
        public EtapeCreationParamDocItalieEnum EtapeCreationParamDocItalie
        {
            get { return GetValue(EtapeCreationParamDocItalieProperty); }
            set { SetValue(EtapeCreationParamDocItalieProperty, value); }
        }

        #endregion

        #region EstSurFilAriane

        /// <summary>
        /// Indique que l'écran doit être sur fil ariane ou pas
        /// </summary>
        public bool EstSurFilAriane
        {
            get { return GetValue(EstSurFilArianeProperty); }
            set { SetValue(EstSurFilArianeProperty, value); }
        }

        #endregion

        #region VisibiliteBoutonPrecedent

        /// <summary>
        /// Visibilité du bouton Précédent
        /// </summary>
        [DependOn("EtapeFilAriane")]
        public Visibility VisibiliteBoutonPrecedent
        {
            get
            {
                // Precedent is hidden (Hidden keeps its space) on the company step.
                if (EtapeFilAriane == EtapeFilArianeEnum.EtapeParametrageSocieteExportXmlDocItalie)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        #endregion

        #region VisibiliteBoutonSuivant

        /// <summary>
        /// Visibilité du bouton Suivant
        /// </summary>
        [DependOn("EtapeFilAriane")]
        public Visibility VisibiliteBoutonSuivant
        {
            get
            {
                // Suivant and Terminer swap on the export step. Terminer is collapsed elsewhere so
                // it takes no room.
                if (EtapeFilAriane == EtapeFilArianeEnum.EtapeExportDocumentXmlItalie)
                {
                    return Visibility.Hidden;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }

        #endregion

        #region VisibiliteBoutonTerminer

        /// <summary>
        /// Visibilité du bouton Terminer
        /// </summary>
        [DependOn("EtapeFilAriane")]
        public Visibility VisibiliteBoutonTerminer
        {
            get
            {
                if (EtapeFilAriane == EtapeFilArianeEnum.EtapeExportDocumentXmlItalie)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region VisibiliteExplication

        /// <summary>
        /// Visibilité de l'explication des paramètres
        /// </summary>
        [DependOn("EstSurFilAriane")]
        public Visibility VisibiliteExplication
        {
            get
            {
                // The explanation and the breadcrumb are shown in turn: exactly one of the two is
                // visible at any time.
                if (!EstSurFilAriane)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region VisibiliteFilAriane

        /// <summary>
        /// Visibilité du fil d'Ariane
        /// </summary>
        [DependOn("EstSurFilAriane")]
        public Visibility VisibiliteFilAriane
        {
            get
            {
                if (EstSurFilAriane)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region VisibiliteBoutonSauvegarder

        /// <summary>
        /// Visibilité du bouton Sauvegarder
        /// </summary>
        [DependOn("EtapeFilAriane")]
        public Visibility VisibiliteBoutonSauvegarder
        {
            get
            {
                // Saving is offered on every step except the final export step.
                return BoolToVisibility(EtapeFilAriane != EtapeFilArianeEnum.EtapeExportDocumentXmlItalie);
            }
        }

        #endregion

        #region VisibilitePasMandataire

        /// <summary>
        /// Visibilité du message indiquant qu'il n'y a pas de mandataire à paramétrer
        /// </summary>
        [DependOn("ListeParamMandataireUtilisable.Count")]
        public Visibility VisibiliteTextePasMandataire
        {
            get
            {
                // This depends on ListeParamMandataireUtilisable, which may be null. IsNullOrEmpty
                // treats null the same as an empty list.
                if (EnumerableHelper.IsNullOrEmpty(ListeParamMandataireUtilisable))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #endregion

        #region ListeMandataireRightType

        /// <summary>
        /// Droit de saisie et de lecture pour la zone deparamétrage du mandataire
        /// Lorsqu'il n'y a pas de mandataire à paramétrer, on veut seulement avoir le droit de lecture
        /// </summary>
        [DependOn("ListeParamMandataireUtilisable.Count")]
        public Rights.RightType ListeMandataireRightType
        {
            get
            {
                // With no usable mandataire the zone becomes read-only, so nothing can be entered
                // into an empty list.
                if (EnumerableHelper.IsNullOrEmpty(ListeParamMandataireUtilisable))
                {
                    return Rights.RightType.Read;
                }
                else
                {
                    return Rights.RightType.Write;
                }
            }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// Initialise une nouvelle instance de la class <see cref="SaisieParamsDocItalieModule" />.
        /// </summary>
        public SaisieParamsDocItalieModule()
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // The handlers are attached to shared static views and properties, so every change
            // passes through this module's rules.
            ParamsDocItalieView.ParamsDocItalieViewInstance.Initialized += ParamsDocItalieViewInstance_Initialized;
            ParamsDocItalieView.ParamsDocItalieViewInstance.Validating += ParamsDocItalieViewInstance_Validating;

            Manager.FirstExecuted += Manager_FirstExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;

            EtapeFilArianeProperty.Changed += EtapeFilArianeProperty_Changed;
            EtapeFilArianeProperty.Changing += EtapeFilArianeProperty_Changing;

            ParamsDocItalieView.ClientIdSelectionneProperty.Changed += ClientIdSelectionneProperty_Changed;

            ParamDocItalieDocumentFilterView.DtDebutProperty.Changing += DtDebutProperty_Changing;
            ParamDocItalieDocumentFilterView.DtFinProperty.Changing += DtFinProperty_Changing;

            NumeroGenerationProperty.Changing += NumeroGenerationProperty_Changing;

            // Links this module to the lookup that initialises the mandataire selection.
            MandataireLookupModule.LookupEvents[ParamDocItalieMandataireView.MandataireIdSelectionneProperty].Initialize += SaisieParamsDocItalieModule_Initialize;
        }

        /// <summary>
        /// Initialisation du module : chargement des listes et positionnement sur le premier élément
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // The reference lists are loaded before moving to the first item, so the setup rules
            // can use them as soon as the first record is shown.
            ChargerListeSociete();
            ChargerListeClient();
            ChargerListeArticleCommentaire();
            ChargerListeModeReglement();
            ChargerCacheTVAVente();
            ChargerListeTaxe();

            // Moving to the first item triggers the manager's first execution, which loads the
            // stored settings.
            this.Manager.MoveCurrentToFirst();
        }

        #endregion

        #region Validations

        /// <summary>
        /// Vérifie le numero de genfération minimum utilisé
        /// </summary>
        /// <param name="sender">L'objet source de l'événement</param>
        /// <param name="e">Les paramètres</param>
        private void NumeroGenerationProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<ParamsDocItalieUI>, SaisieParamsDocItalieModule, int> e)
        {
            // Only values below the minimum are reported, so a value equal to
            // NumeroGenerationMinimum is accepted. The check does not cancel the change itself; it
            // raises the business error with the minimum shown to the user.
            if (e.ProposedValue < NumeroGenerationMinimum)
            {
                CheckBusinessError(BusinessErrorKindsGestionCom.ParamDocItalie.NumeroGenerationUtilise, BusinessErrorResGestionCom.ParamDocItalie.NumeroGenerationUtilise, this.NumeroGenerationMinimum);
            }
        }
        #endregion

        #region Manager_FirstExecuted

        /// <summary>
        /// Permet d'initialiser les listes contenues dans l'UI
        /// </summary>
        /// <param name="sender">Le manager exécuté</param>
        /// <param name="e">Les paramètres de l'événement</param>
        private void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
        {
            // Shows the wait status first, then a progress dialog sized for the 6 ProgressOne
            // calls below.
            Wait.ShowWaitStatus();
            var action = new Wait();
            int nbtourBarreDef = 6;
            string nomLibelleEnCours = ApplicationResources.Instance.GetString("GestionCom.Documents.ExportItalie.SaisieParamsDocItalieForm.TraitementEnCours");
            action.Start(WaitDialogMode.Progress, WaitOptions.None, nbtourBarreDef, nomLibelleEnCours, nomLibelleEnCours);
            try
            {
                action.ProgressOne();
                BusinessResult<ParamsDocItalie> paramsDocItalieResult = ServiceProviderHelper<IParamsDocItalieService>.Instance.ChargerParamsDocItalie();
                // A new empty entity graph is always built before the result is examined. This way
                // the sorting and checks further down have objects to work on even when loading
                // failed.
                this.CurrentEntity = new ParamsDocItalieUI();
                this.CurrentEntity.ParamsDocItalie = new ParamsDocItalie();
                this.CurrentEntity.ParamDocItalieResume = new ParamDocItalieResume();
                this.CurrentEntity.ParamDocItalieDocumentFilter = new ParamDocItalieDocumentFilter();

                action.ProgressOne();

                // The fiscal year is looked up only when loading succeeded. Otherwise
                // ExerciceCourant stays as it was, and the date checks above do nothing.
                if (paramsDocItalieResult.IsSuccess)
                {
                    EntrepriseFacturante societe = DonnerSociete(UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId);

                    ExoComptaSocie exercice = DonnerExercie(societe.Dossier.Code);

                    // A company with no fiscal year leaves ExerciceCourant unchanged rather than
                    // clearing it to null.
                    if(exercice != null)
                    {
                        ExerciceCourant = exercice;
                    }
                }

                if (CheckBusinessResult(paramsDocItalieResult) && paramsDocItalieResult.Value != null)
                {
                    // An empty Id means nothing has been saved yet. A new Guid is created so that
                    // saving inserts a record instead of looking for an existing one.
                    if (!paramsDocItalieResult.Value.Id.IsNullOrEmpty())
                    {
                        this.CurrentEntity.ParamsDocItalie.Id = paramsDocItalieResult.Value.Id;
                        this.CurrentEntity.ParamsDocItalie.RepertoireDestination = paramsDocItalieResult.Value.RepertoireDestination;

                        // The progress bar has 6 steps, but this call only happens for settings
                        // already stored. For new settings the bar stops one short of full.
                        action.ProgressOne();
                    }
                    else
                    {
                        this.CurrentEntity.ParamsDocItalie.Id = Guid.NewGuid();
                    }

                    action.ProgressOne();

                    InitialiserParamDocSociete(paramsDocItalieResult.Value.ListeParamDocItalieSociete);
                    InitialiserParamDocItalieClient(paramsDocItalieResult.Value.ListeParamDocItalieClient);
                    InitialiserParamDocItalieArticleCommentaire(paramsDocItalieResult.Value.ListeParamDocItalieArticle);
                    InitialiserParamDocItalieReglement(paramsDocItalieResult.Value.ListeParamDocItalieReglement);
                    InitialiserParamDocItalieTaxe(paramsDocItalieResult.Value.ListeParamDocItalieTaxe);

                    ListeParamDocItalieTVAEnBase = paramsDocItalieResult.Value.ListParamDocItalieTVA;
                    ListeParamDocItalieDocumentEnBase = paramsDocItalieResult.Value.ListeParamDocItalieDocument;
                    // An empty mandataire list is ignored, so ListeParamDocItalieMandataireEnBase
                    // keeps its previous value instead of becoming empty.
                    if (!paramsDocItalieResult.Value.ListeParamDocItalieMandataire.IsNullOrEmpty())
                    {
                        ListeParamDocItalieMandataireEnBase = paramsDocItalieResult.Value.ListeParamDocItalieMandataire;
                    }
                }

                action.ProgressOne();

                // This runs even when loading failed, on the empty entity built above.
                CurrentItem.ParamsDocItalie.TrierParametrage();

                // This is computed from the entity being edited (UpdatingEntity), not from the
                // loaded value, so it reflects any changes made by the Initialiser calls above.
                CurrentItem.ParamsDocItalie.EstAuMoinsUneSocieteInscriteRegistreSociete = ParamsDocItalieRules.VerifierSiAuMoinsUneSocieteInscriteRegistre(this.CurrentItem.ParamsDocItalie.UpdatingEntity.ListeParamDocItalieSociete);

                action.ProgressOne();
            }
            finally
            {
                // Stopping in finally ensures the wait dialog always closes, even when loading or
                // initialising throws.
                action.Stop();
            }
        }

        #endregion

        #region DtDebutColonne

        /// <summary>
        /// Permet de controler la date de début de l'année
        /// </summary>
        /// <param name="sender">L'objet source de l'événement</param>
        /// <param name="e">Les paramètres</param>
        private void DtDebutProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView, DateTime?> e)
        {
            if (e.ProposedValue.HasValue && ExerciceCourant != null)
            {
                // Both ends of the current fiscal year are inclusive: a date equal to DtDebut or
                // DtFin passes. A cleared date (null) is never checked, and no check runs while no
                // fiscal year is known.
                if (DateTime.Compare(e.ProposedValue.Value, ExerciceCourant.DtFin) > 0
                    || DateTime.Compare(e.ProposedValue.Value, ExerciceCourant.DtDebut) < 0)
                {
                    e.BusinessResult.AddError(() => e.EntityView.DtDebut, BusinessErrorKindsGestionCom.ParamDocItalie.DtDebutFiltrageDocumentIncorrecte, BusinessErrorResGestionCom.ParamDocItalie.DtDebutFiltrageDocumentIncorrecte);
                }
            }
        }
        #endregion

        #region DtFinColonne

        /// <summary>
        /// Permet de controler la date la fin de l'année
        /// </summary>
        /// <param name="sender">L'objet source de l'événement</param>
        /// <param name="e">Les paramètres</param>
        private void DtFinProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamDocItalieDocumentFilter, ParamDocItalieDocumentFilterView, DateTime?> e)
        {
            if (e.ProposedValue.HasValue && ExerciceCourant != null)
            {
                // These bounds match the start date check, so each date is checked on its own.
                // This handler does not compare the end date with the start date.
                if (DateTime.Compare(e.ProposedValue.Value, ExerciceCourant.DtFin) > 0
                    || DateTime.Compare(e.ProposedValue.Value, ExerciceCourant.DtDebut) < 0)
                {
                    e.BusinessResult.AddError(() => e.EntityView.DtFin, BusinessErrorKindsGestionCom.ParamDocItalie.DtFinFiltrageDocumentIncorrecte, BusinessErrorResGestionCom.ParamDocItalie.DtFinFiltrageDocumentIncorrecte);
                }
            }
        }
        #endregion
        #region ParamsDocItalieViewInstance_Initialized

        /// <summary>
        /// Mise à jour du fil d'Ariane lors du chargement de l'écran
        /// </summary>
        /// <param name="sender">Initialized</param>
        /// <param name="e">Les paramètres de l'événement</param>
        private void ParamsDocItalieViewInstance_Initialized(object sender, EntityInstancePropertyBaseEventArgs<ParamsDocItalie, ParamsDocItalieView> e)
        {
            // This only runs on the first load, while no step is set yet. Later calls to
            // Initialized keep the user's current step and date filter.
            if (EtapeFilAriane == EtapeFilArianeEnum.AucuneEtape)
            {
                EtapeCreationParamDocItalie = EtapeCreationParamDocItalieEnum.EtapePFormatFichierXmlItalie;
                // The breadcrumb step is always taken from the creation step, so these two values
                // start out matching.
                EtapeFilAriane = ParamsDocItalieUIRules.ConvertirEtapeCreationParamDocItalieVersEtapeFilAriane(EtapeCreationParamDocItalie);
                EstSurFilAriane = false;

                // The default filter dates come from ExerciceCourant, which must already have been
                // set by Manager_FirstExecuted for the defaults to cover the fiscal year.
                ParamDocItalieDocumentFilter paramDocItalieResume = ParamsDocItalieRules.InitialiserParamDocumentFilter(ExerciceCourant);
                // BeginEdit is called only once. Calling it again while the filter is already
                // being edited is avoided.
                if (!CurrentItem.ParamDocItalieDocumentFilter.IsEditing)
                {
                    CurrentItem.ParamDocItalieDocumentFilter.BeginEdit();
                }
                CurrentItem.ParamDocItalieDocumentFilter.DtDebut = paramDocItalieResume.DtDebut;
                CurrentItem.ParamDocItalieDocumentFilter.DtFin = paramDocItalieResume.DtFin;
                CurrentItem.ParamDocItalieDocumentFilter.InclureDocumentsTraites = paramDocItalieResume.InclureDocumentsTraites;
            }
        }
        #endregion

        #region ParamsDocItalieViewInstance_Validating

        /// <summary>
        /// Validation du param doc italie
        /// </summary>
        /// <param name="sender">Validating</param>
        /// <param name="e">Les paramètres</param>
        private void ParamsDocItalieViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ParamsDocItalie, ParamsDocItalieView> e)
        {
            // The VAT rates of the listed companies must load successfully before the full check
            // runs. If they fail, only the loading error is reported.
            BusinessResult<List<TaxeValeurAjoutee>> listeTaxeResult = DonnerListeTVASocietesPourExportItalie(e.EntityView.UpdatingEntity.ListeParamDocItalieSociete);

            // The loading result is merged first so that its errors appear even when the check
            // below is skipped.
            e.BusinessResult.Merge(listeTaxeResult);

            if (CheckBusinessResult(listeTaxeResult) && listeTaxeResult.Value != null)
            {
                e.BusinessResult.Merge(ParamsDocItalieRules.Controler(e.EntityView.UpdatingEntity, EtapeCreationParamDocItalie, ListeMandataireAParametrer, ListeSocieteAParametrer, ListeClientAParametrer, ListeArticleCommentaireAParametrer,
                                                        ListeTaxeAParametrer, listeTaxeResult.Value, DoitAccederDocument));

                // This runs after the merge so it can look through the errors that the mandataire
                // rules just added.
                AttraperErreurParamMandataire(e.BusinessResult);
            }
        }
        #endregion

        #region Proprietes

        #region ListeSocieteAParametrer

        /// <summary>
        /// Liste des societes pour lesquelles on doit chargé des entités crées par le rapport
        /// </summary>
        public List<EntrepriseFacturante> ListeSocieteAParametrer
        {
            get
            {
                return _ListeSocieteAParametrer;
            }
            private set
            {
                _ListeSocieteAParametrer = value;
            }
        }

        /// <summary>
        /// valeur privée de ListeSocieteAParametrer
        /// </summary>
        private List<EntrepriseFacturante> _ListeSocieteAParametrer;

        #endregion

        #region ListeMandataireAParametrer

        /// <summary>
        /// Liste des Mandataires pour lesquels on doit chargé des entités crées par le rapport
        /// </summary>
        public List<ClientListe> ListeMandataireAParametrer
        {
            get
            {
                return _ListeMandataireAParametrer;
            }
            private set
            {
                _ListeMandataireAParametrer = value;
            }
        }

        /// <summary>
        /// valeur privée de Liste ClientAParametrer
        /// </summary>
        private List<ClientListe> _ListeMandataireAParametrer;

        #endregion

        #region ListeParamMandataireUtilisable

        /// <summary>
        /// Liste qu'il faut montrer à l'utilisateur pour les mandataires
        /// </summary>
        public List<ParamDocItalieSociete> ListeParamMandataireUtilisable
        {
            get
            {
                if (!EnumerableHelper.IsNullOrEmpty(CurrentEntity.ParamsDocItalie.ListeParamDocItalieSociete))
                {
                    // A company is offered for mandataire setup only if it has a client, is part
                    // of the export, uses no fiscal representative and is resident in Italy.
                    return CurrentEntity.ParamsDocItalie.ListeParamDocItalieSociete.FindAll(x => !x.ClientId.IsNullOrEmpty() && x.EstConcerneExportDoc == true && x.UtiliseRepresentantFiscal == false && x.EstNonResidenteItalie == false);
                }
                else
                {
                    // When the list is null or empty, it is returned as it is, so callers may
                    // receive null.
                    return CurrentEntity.ParamsDocItalie.ListeParamDocItalieSociete;
                }
            }

        }
        #endregion

        #region ListeClientAParametrer

        /// <summary>
        /// Liste des clients pour lesquels on doit chargé des entités crées par le rapport
        /// </summary>
        public List<ClientListe> ListeClientAParametrer
        {
            get
            {
                return _ListeClientAParametrer;
            }
            private set
            {
                _ListeClientAParametrer = value;
            }
        }

        /// <summary>
        /// valeur privée de Liste ClientAParametrer
        /// </summary>
        private List<ClientListe> _ListeClientAParametrer;

        #endregion

        #region ListeArticleCommentaireAParametrer

        /// <summary>
        /// Liste des articles commentaires pour lesquels on doit chargé des entités crées par le rapport
        /// </summary>
        public List<ProduitListe> ListeArticleCommentaireAParametrer
        {
            get
            {
                return _ListeArticleCommentaireAParametrer;
            }
            private set
            {
                _ListeArticleCommentaireAParametrer = value;
            }
        }

        /// <summary>
        /// valeur privée de ListeArticleCommentaireAParametrer
        /// </summary>
        private List<ProduitListe> _ListeArticleCommentaireAParametrer;

        #endregion

        #region ListeModeReglementAParametrer

        /// <summary>
        /// Liste des modes de réglements pour lesquels on doit chargé des entités crées par le rapport
        /// </summary>
        public List<ModeReglement> ListeModeReglementAParametrer
        {
            get
            {
                return _ListeModeReglementAParametrer;
            }
            private set
            {
                _ListeModeReglementAParametrer = value;
            }
        }

        /// <summary>
        /// valeur privée de ListeModeReglementAParametrer
        /// </summary>
        private List<ModeReglement> _ListeModeReglementAParametrer;

        #endregion

        #region ListeTaxeAParametrer

        /// <summary>
        /// Liste des taxes pour lesquels on doit chargé des entités crées par le rapport
        /// </summary>
        public List<Taxe> ListeTaxeAParametrer
        {
            get
            {
                return _ListeTaxeAParametrer;
            }
            private set
            {
                _ListeTaxeAParametrer = value;
            }
        }

        /// <summary>
        /// valeur privée de ListeTaxeAParametrer
        /// </summary>
        private List<Taxe> _ListeTaxeAParametrer;

        #endregion

        #region ListeTVAEnBase

        /// <summary>
        /// Liste des TVA présente en base de données
        /// </summary>
        public List<ParamDocItalieTVA> ListeParamDocItalieTVAEnBase
        {
            get
            {
                return _ListeParamDocItalieTVAEnBase;
            }
            private set
            {
                _ListeParamDocItalieTVAEnBase = value;
            }
        }

        /// <summary>
        /// ValeurPrivée de ListeTVAEnBase
        /// </summary>
        private List<ParamDocItalieTVA> _ListeParamDocItalieTVAEnBase;

        #endregion

        #region ListeDocumentAParametrer

        /// <summary>
        /// Liste des documents pour lesquels on doit chargé des entités crées par le rapport
        /// </summary>
        public List<DocumentListe> ListeDocumentAParametrer
        {
            get
            {
                return _ListeDocumentAParametrer;
            }
            private set
            {
                _ListeDocumentAParametrer = value;
            }
        }

        /// <summary>
        /// valeur privée de Liste ListeDocumentAParametrer
        /// </summary>
        private List<DocumentListe> _ListeDocumentAParametrer;

        #endregion

        #region ListeParamDocItalieDocumentEnBase

        /// <summary>
        /// Listes des ParamDocItalieDocument présentes en base de données
        /// </summary>
        public List<ParamDocItalieDocument> ListeParamDocItalieDocumentEnBase
        {
            get
            {
                return _ListeParamDocItalieDocumentEnBase;
            }
            private set
            {
                _ListeParamDocItalieDocumentEnBase = value;
            }
        }

        /// <summary>
        /// Valeur privée de ListeParamDocItalieDocumentEnBase
        /// </summary>
        private List<ParamDocItalieDocument> _ListeParamDocItalieDocumentEnBase;

        #endregion

        #region ListeParamDocItalieMandataireEnBase

        /// <summary>
        /// Listes des ParamDocItalieMandataire présentes en base de données
        /// </summary>
        public List<ParamDocItalieMandataire> ListeParamDocItalieMandataireEnBase
        {
            get
            {
                return _ListeParamDocItalieMandataireEnBase;
            }
            private set
            {
                _ListeParamDocItalieMandataireEnBase = value;
            }
        }

        /// <summary>
        /// Valeur privée de ListeParamDocItalieMandataireEnBase
        /// </summary>
        private List<ParamDocItalieMandataire> _ListeParamDocItalieMandataireEnBase;

        #endregion

        #region ListeDocumentMandataireAParametrer

        /// <summary>
        /// Liste des documents restants à param pour l'étape mandataire
        /// </summary>
        /// <value>une liste des documents restants à param pour l'étape mandataire</value>
        public List<ParamDocItalieDocument> ListeDocumentMandataireAParametrer
        {
            get
            {
                return _ListeDocumentMandataireAParametrer;
            }
            private set
            {
                _ListeDocumentMandataireAParametrer = value;
            }
        }

        /// <summary>
        /// valeur privée de la propriété ListeDocumentMandataireAParametrer
        /// </summary>
        private List<ParamDocItalieDocument> _ListeDocumentMandataireAParametrer;

        #endregion

        #region ExerciceCourant

        /// <summary>
        /// Exercice courant du dossier
        /// </summary>
        public ExoComptaSocie ExerciceCourant { get; set; }

        #endregion
        #endregion
    }
}
