/*
 * Runs the history purge screen. When a new entity is created, it loads the billing companies, all
 * fiscal years and the years already purged with success, reads the cuverie activation date, and
 * preselects one deletable year per company. Launching the purge does these steps in order:
 * integrity checks, a dossier lock, one purge treatment report per company with a real year, one
 * purge step per such company, archiving of earlier unarchived years, and polling of the purge
 * service every 1.5 seconds until the steps finish or one fails. The report dictionary keyed by
 * company id and the step dictionary are filled before the polling loop, and the loop reads both.
 * Afterwards the base is shrunk, the reports are stamped with an end date and the overall state,
 * and the user is told the outcome.
 */
namespace Lanlavik.GC.GestionCom.Utilitaires.SaisiePurgeHistorique
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Resources;
    using System.Runtime.Serialization;
    using System.Text;
    using System.Threading;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Markup;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.BackgroundTask;
    using Lanlavik.GC.Common;
    using static Lanlavik.GC.Common.AideContextuelle;
    using Lanlavik.GC.Common.Divers;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.Common.Parametrages;
    using Lanlavik.GC.Common.Tiers;
    using Lanlavik.GC.Common.Utilitaires.Cuverie;
    using Lanlavik.GC.Common.Utilitaires.PurgeDonnees;
    using Lanlavik.GC.Cuverie.Interventions;
    using Lanlavik.GC.GestionCom.Balance;
    using Lanlavik.GC.GestionCom.Client;
    using Lanlavik.GC.GestionCom.Contracts;
    using Lanlavik.GC.GestionCom.Divers;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.GC.GestionCom.UIContracts;
    using Lanlavik.GC.Menus;
    using Lanlavik.GC.UIContracts;
    using Lanlavik.Progiciel.Data;
    using Lanlavik.Progiciel.Data.Treatment;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Progiciel.Treatment;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Resources;
    using Lanlavik.ServiceModel;
    using Lanlavik.ServiceModel.Streaming;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Base;
    using Lanlavik.Windows.BusinessRules;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Editors;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.GC.GestionCom.Utilitaires.Lookup;

    /// <summary>
    /// Vue de formulaire saisie.
    /// </summary>
    // Entity view [IGC1A0C3B-72C3-48DC-AFBD-48959B6662F1]
    public partial class PurgeHistoriqueUIView : Lanlavik.Windows.Data.EntityViewBase<PurgeHistoriqueUI> {
        #region "Properties"
        /// <summary>
        /// Wires the view before any command can run: the default-values handler fills a new
        /// entity, the year lookup gets its parameters on each opening, and the purge service maps
        /// are filled once for this view instance.
        /// </summary>
        public PurgeHistoriqueUIView() {
            //intialiser Entreprise Lookup
            PurgeHistoriqueUIViewInstance.SetDefaultValues += this.PurgeHistoriqueUIViewInstance_SetDefaultValues;

            // Each opening of the year lookup is primed through
            // EntrepriseExerciceLookup_Initialize, so the years offered follow the company of the
            // row being edited.
            ExerciceLookupModule.LookupEvents[EntrepriseExerciceView.ExerciceIdProperty].Initialize += EntrepriseExerciceLookup_Initialize;

            // The step table built at launch looks services up by concept key, so these maps must
            // be filled here, before any launch.
            InitialiserListePurgeConceptService();
            InitialiserListePurgeConceptServiceOneWay();
        }

        /// <summary>
        /// Copies into the lookup parameters the cuverie flag and date, the full year list, the
        /// already purged years and the company of the current ListeEntrepriseExercice row, so the
        /// lookup can narrow its choices to that company.
        /// </summary>
        private void EntrepriseExerciceLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ExerciceLookupParam> e)
        {
            // CuverieActive is read with .Value, so InitialisationInfosCuve must have set it
            // before the lookup opens; a null flag would throw InvalidOperationException.
            e.Params.CuverieActive = this.CuverieActive.Value;
            e.Params.DateActivationCuverie = this.DateActivationCuverie;
            e.Params.ListeExercices = this.UpdatingEntity.ListeExercices;
            e.Params.EntrepriseId = this.PurgeHistorique.ListeEntrepriseExercice.CurrentItem.EntrepriseId;
            e.Params.ListeExercicesPurgesOK = UpdatingEntity.ListeExercicesPurgesOK;
        }

        /// <summary>
        /// Fills a newly created entity, but only when all three loads succeed: the &amp;&amp;
        /// chain stops at the first failed load, and in that case no PurgeHistorique is created and
        /// no year is preselected.
        /// </summary>
        private void PurgeHistoriqueUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<PurgeHistoriqueUI, PurgeHistoriqueUIView> e)
        {
            // The three loads fill the new entity's lists; the loop below reads them back through
            // the view, so they must be done before the default years are chosen.
            if (this.ChargerListeEntreprises(e.NewEntity) && 
                ChargerListeTousExercices(e.NewEntity) && 
                ChargerListeTousExercicesPurgesOK(e.NewEntity))
            {
                //Initialisation des valeurs cuvérie.
                this.InitialisationInfosCuve(e.NewEntity);

                // A fresh PurgeHistorique gets one EntrepriseExercice per company, in the order of
                // ListeEntreprises, so every company appears on the screen even if it has nothing
                // to purge.
                e.NewEntity.PurgeHistorique = new PurgeHistorique();
                foreach (EntrepriseFacturanteView itemEntreprise in this.ListeEntreprises)
                {
                    // Choix de l'exercie actuel par défaut.
                    ExoComptaSocie exercieActuel = PurgeHistoriqueRules.LireExerciceSupprimableEntrepriseParDefaut(
                        UpdatingEntity.ListeExercices, itemEntreprise.Id, CuverieActive.Value, this.DateActivationCuverie);

                    EntrepriseExercice entrepriseExercice = new EntrepriseExercice();
                    entrepriseExercice.EntrepriseId = itemEntreprise.Id;
                    // exercieActuel is dereferenced directly, so the rule must return a year for
                    // every listed company.
                    entrepriseExercice.ExerciceId = exercieActuel.Id;
                    e.NewEntity.PurgeHistorique.ListeEntrepriseExercice.Add(entrepriseExercice);
                }
            }
        }

        /// <summary>
        /// Chargement de la liste des entreprises et ajout dans l'entité vue.
        /// </summary>
        /// <param name="purgeHistoriqueUI">entité vue.</param>
        /// <returns>résultat opération.</returns>
        private bool ChargerListeEntreprises(PurgeHistoriqueUI purgeHistoriqueUI)
        {
            // The list is added to the entity only when CheckBusinessResult accepts the result.
            // The raw IsSuccess is returned so the default-value chain can stop at this step.
            BusinessResult<IEnumerable<EntrepriseFacturante>> brListeEntreprisesFacturante = this.Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerListe();

            if (this.CheckBusinessResult(brListeEntreprisesFacturante))
            {
                purgeHistoriqueUI.ListeEntreprises.AddRange(brListeEntreprisesFacturante.Value);
            }

            return brListeEntreprisesFacturante.IsSuccess;
        }

        /// <summary>
        /// Chargement de la liste des exercices.
        /// </summary>
        /// <param name="purgeHistoriqueUI">Entité vue.</param>
        /// <returns>Résultat opération.</returns>
        private bool ChargerListeTousExercices(PurgeHistoriqueUI purgeHistoriqueUI)
        {
            // Same pattern for the fiscal years of every company. The default choice and the
            // lookup later narrow this full list by company id.
            BusinessResult<IEnumerable<ExoComptaSocie>> brListeTousExercice = this.Module.InstanceFor<ExoComptaSocieUIService>().DonnerTousExercices();

            if (this.CheckBusinessResult(brListeTousExercice))
            {
                purgeHistoriqueUI.ListeExercices.AddRange(brListeTousExercice.Value);
            }

            return brListeTousExercice.IsSuccess;
        }

        /// <summary>
        /// Cuverie counts as active only when the intervention service returns a first-intervention
        /// date. The flag and the date are reset first, so a failed call or a null date leaves
        /// CuverieActive false and DateActivationCuverie null, never unset.
        /// </summary>
        private void InitialisationInfosCuve(PurgeHistoriqueUI purgeHistoriqueUI)
        {
            purgeHistoriqueUI.CuverieActive = false;
            purgeHistoriqueUI.DateActivationCuverie = null;

            BusinessResult<DateTime?> brDatePremiereIntervention = ServiceProviderHelper<IInterventionService>.Instance.ChargerDatePremiereIntervention();
            if (this.CheckBusinessResult(brDatePremiereIntervention))
            {
                if (brDatePremiereIntervention.Value != null)
                {
                    purgeHistoriqueUI.CuverieActive = true;
                    // The nullable value is unwrapped only after the null test above, so .Value
                    // cannot throw here.
                    purgeHistoriqueUI.DateActivationCuverie = brDatePremiereIntervention.Value.Value;
                }
            }
        }

        /// <summary>
        /// Rebuilds the step table from scratch: one Dossier step per company whose selected year
        /// id is non-empty and real. It uses the same filter as
        /// InitialiserFinaliserRapportsTraitement, so every step's company has an entry in
        /// DicoRapportTraitement, which LancerEtape and VerifierAvancement index by EntrepriseId.
        /// </summary>
        private void InitialiserDictionnaireEtapesPurge()
        {
            this.ListeEtapesPurge.Clear();
            foreach (EntrepriseExercice item in this.PurgeHistorique.UpdatingEntity.ListeEntrepriseExercice)
            {
                if (!GuidHelper.IsNullOrEmpty(item.ExerciceId) 
                    && PurgeHistoriqueRules.EstIdentifiantExerciceReel(item.ExerciceId))
                {
                    // Steps are created here and used as dictionary keys; EtapeEnCours is later
                    // set to one of these instances and updated in place as the service reports
                    // progress.
                    EtapePurge etape = new EtapePurge
                    {
                        Concept = ConceptPurgeEnum.Dossier,
                        EntrepriseId = item.EntrepriseId
                    };

                    // Both service maps are indexed by this data value. A concept without a
                    // registered service would throw KeyNotFoundException in the initializer
                    // below.
                    string strKey = EnumHelper.GetDataValue(etape.Concept);

                    PurgeTraitementUI purgeTraitementUI = new PurgeTraitementUI
                    {
                        PurgeConcept = ListePurgeConceptService[strKey],
                        PurgeConceptOneWay = ListePurgeConceptServiceOneWay[strKey]
                    };

                    // Each step is paired with the two services it uses: the two-way one counts
                    // records and reports progress, the one-way one launches the deletion.
                    ListeEtapesPurge.Add(etape, purgeTraitementUI);
                }                
            }
        }

        /// <summary>
        /// Charger tous les rapports de traitement d'historique et ajouter les exercices dont la purge a bien été effectué.
        /// </summary>
        /// <param name="purgeHistoriqueUI">Entité vue en cours.</param>
        /// <returns>Résultat opération.</returns>
        private bool ChargerListeTousExercicesPurgesOK(PurgeHistoriqueUI purgeHistoriqueUI)
        {
            // Rebuilds the list of successfully purged years from the journal. Only Done reports
            // count; each one carries the year serialized as XML under the ExoComptaSocie
            // information, which InitialiserFinaliserRapportsTraitement writes at launch.
            BusinessResult<List<TreatmentReport>> brListeTreatmentReport = ChargerRapportTraitement();

            if (this.CheckBusinessResult(brListeTreatmentReport))
            {
                // ChargerRapportTraitement leaves Value null when the query returns no report;
                // this counts as success with nothing to add.
                if (brListeTreatmentReport.Value != null)
                {
                    foreach (TreatmentReport itemTreatmentReport in brListeTreatmentReport.Value)
                    {
                        if (itemTreatmentReport.TreatmentState == TreatmentState.Done)
                        {
                            string strXMLExercice = JournalRules.DonnerInformation(
                                itemTreatmentReport, CommonCst.GCTreatmentReportInformation.ExoComptaSocie);

                            // Reports without the ExoComptaSocie information, such as the backup
                            // marker written by LancerSauvegarde, are skipped here.
                            if (strXMLExercice.IsNotNullOrEmpty())
                            {
                                ExoComptaSocie exoComptaSocie = JournalRules.DeSerializerFluxXML<ExoComptaSocie>(strXMLExercice);
                                purgeHistoriqueUI.ListeExercicesPurgesOK.Add(exoComptaSocie);
                            }
                        }
                    }
                }
            }

            return brListeTreatmentReport.IsSuccess;
        }

        /// <summary>
        /// Creates and stores one purge treatment report per company with a real year, before
        /// anything is deleted, so the purge services can work against a known report id. The first
        /// failing service call ends the loop and its result is returned. Reports added before that
        /// failure remain both in the journal and in DicoRapportTraitement.
        /// </summary>
        private BusinessResult InitialiserFinaliserRapportsTraitement()
        {
            BusinessResult br = new BusinessResult();
            // Cleared first so a second launch from the same view does not keep reports from the
            // previous one.
            this.DicoRapportTraitement.Clear();
            foreach (EntrepriseExerciceView itemEntrepriseExercie in this.PurgeHistorique.ListeEntrepriseExercice)
            {
                if (!GuidHelper.IsNullOrEmpty(itemEntrepriseExercie.ExerciceId)
                    && PurgeHistoriqueRules.EstIdentifiantExerciceReel(itemEntrepriseExercie.ExerciceId))
                {
                    ContexteJournal contexteJournal = JournalUIRules.DonnerContexteJournal(
                        InfosDossierUIContext.DefaultContext, itemEntrepriseExercie.EntrepriseId, ClientContext.Current);

                    // The context built by DonnerContexteJournal has its CodeSociete replaced by
                    // the row's Entreprise value. LancerEtape later reads this code back and maps
                    // it to a company id.
                    contexteJournal.CodeSociete = itemEntrepriseExercie.Entreprise;

                    TreatmentReport treatmentReport = JournalRules.CreerEvenementJournal(
                        contexteJournal, "Purge de l'historique", CommonCst.GCTreatmentTypeEnum.PurgeHistorique, false);

                    // The id is assigned on the client, so the same value can be matched in
                    // LancerEtape and passed to RegarderAvancement without reading it back.
                    treatmentReport.Id = Guid.NewGuid();
                    treatmentReport.DomainId = ClientContext.Current.DomainId;

                    // Récupération de l'exercice à purger.
                    BusinessResult<ExoComptaSocie> brExoComptaSocie =
                            this.Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceParExerciceId(itemEntrepriseExercie.ExerciceId);

                    // br accumulates across companies, so a single failure here ends the whole
                    // loop.
                    br.Merge(brExoComptaSocie);

                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    // sérialisation du XML de l'exercice.
                    JournalRules.ModifierInformation(
                        treatmentReport, CommonCst.GCTreatmentReportInformation.ExoComptaSocie, 
                        JournalRules.SerialiszerVersXML(brExoComptaSocie.Value));

                    BusinessResult brResult = ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatmentReport, contexteJournal, false);
                    br.Merge(brResult);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    // Keyed by company id; Dictionary.Add throws ArgumentException if two rows
                    // with real years share a company.
                    this.DicoRapportTraitement.Add(itemEntrepriseExercie.EntrepriseId, treatmentReport);
                }                
            }

            return br;
        }

        /// <summary>
        /// Step table built by InitialiserDictionnaireEtapesPurge. LancerEtapeSuivante starts the
        /// first key it finds in the Waiting state.
        /// </summary>
        private Dictionary<EtapePurge, PurgeTraitementUI> ListeEtapesPurge { get; } = new Dictionary<EtapePurge, PurgeTraitementUI>();

        /// <summary>
        /// Overall state that drives the loop in LancerPurgeDonnees: Waiting before launch,
        /// InProgress while steps run, Done or Error to stop. EnregistrerFinTraitement copies it
        /// into the marker reports it closes.
        /// </summary>
        private TreatmentState EtatTraitementGlobal { get; set; } = TreatmentState.Waiting;

        /// <summary>
        /// Maps a company id to that company's purge report. It is filled before the steps run, and
        /// LancerEtape refreshes the entry with the stored copy.
        /// </summary>
        private Dictionary<Guid, TreatmentReport> DicoRapportTraitement { get; } = new Dictionary<Guid, TreatmentReport>();

        /// <summary>
        /// Two-way purge services keyed by EnumHelper.GetDataValue of the concept.
        /// </summary>
        private Dictionary<string, IPurgeConcept> ListePurgeConceptService { get; } = new Dictionary<string, IPurgeConcept>();

        /// <summary>
        /// One-way purge services under the same keys; only Supprimer is called on them.
        /// </summary>
        private Dictionary<string, IPurgeConceptOneWay> ListePurgeConceptServiceOneWay { get; } = new Dictionary<string, IPurgeConceptOneWay>();

        #endregion

        /// <summary>
        /// Initialiser la liste des services liste purge.
        /// </summary>
        private void InitialiserListePurgeConceptService()
        {
            // Only the Dossier concept is registered, and the same proxy serves in both maps.
            ListePurgeConceptService.Add(EnumHelper.GetDataValue(ConceptPurgeEnum.Dossier), PurgeParadoxInteropServiceProxy.Instance);
        }

        /// <summary>
        /// Initialiser la liste des services liste purge OneWay.
        /// </summary>
        private void InitialiserListePurgeConceptServiceOneWay()
        {
            ListePurgeConceptServiceOneWay.Add(EnumHelper.GetDataValue(
                ConceptPurgeEnum.Dossier), PurgeParadoxInteropServiceProxy.Instance);
        }

        #region Properties d'affichage

        /// <summary>
        /// Gets les objectifs de la vue ligne 1.
        /// </summary>
        public static string ObjectifsLigneUn
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.ObjectifsLigne1");
            }
        }

        /// <summary>
        /// Gets les objectifs de la vue ligne 2.
        /// </summary>
        public static string ObjectifsLigneDeux
        {
            get
            {
                return ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.ObjectifsLigne2");
            }
        }

        /// <summary>
        /// Gets les objectifs de la vue ligne 3.
        /// </summary>
        public static string ObjectifsLigneTrois
        {
            get
            {
                // The backup folder is derived from the dossier data path; LancerSauvegarde
                // creates its timestamped subfolders in this same folder.
                string cheminDossierBackup = PurgeHistoriqueRules.LireCheminDossierSauvegarde(
                    InfosDossierUIContext.DefaultContext.CheminPathData);

                string str = ApplicationResources.Instance.GetString(
                    "GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.ObjectifsLigne3");

                // The resource text is a format string; the folder path fills its placeholder,
                // with invariant culture.
                str = string.Format(CultureInfo.InvariantCulture, str, cheminDossierBackup);

                return str;
            }
        }

        /// <summary>
        /// Gets les objectifs de la vue ligne 4.
        /// </summary>
        public static string ObjectifsLigneQuatre
        {
            get
            {                       
                string str = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.ObjectifsLigne4");
                // Formatted with the default number of years to keep, as given by
                // PurgeHistoriqueRules.
                str = string.Format(CultureInfo.InvariantCulture, str, PurgeHistoriqueRules.NbrAnneesAGarderParDefaut);
                return str;
            }
        }

        /// <summary>
        /// Gets le message d'information sur l'option cuverie.
        /// </summary>
        public string OptionCuverie
        {
            get
            {
                // Empty unless cuverie is active and an activation date is known. The || stops at
                // the first true test, so a false flag never reaches the date check.
                if (!this.CuverieActive.Value || !this.DateActivationCuverie.HasValue)
                {
                    return string.Empty;
                }

                // The activation date is printed with the invariant short pattern, which is
                // month/day/year, and is passed twice to the resource text.
                return ApplicationResources.Instance.GetString(
                        "GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.OptionCuverie",
                        this.DateActivationCuverie.Value.ToString("d", CultureInfo.InvariantCulture),
                        this.DateActivationCuverie.Value.ToString("d", CultureInfo.InvariantCulture));
            }
        }

        #endregion

        #region Purge

        /// <summary>
        /// Gets or sets l'étape en cours de purge.
        /// </summary>
        private EtapePurge EtapeEnCours { get; set; }

        /// <summary>
        /// Maximum de la barre de progression.
        /// </summary>
        private int _barreProgressionMaxStep;

        /// <summary>
        /// Gets la date de suppression de l'exercice.
        /// </summary>
        private DateTime DtSuppression
        {
            get
            {
                // Read again on each access: takes the year chosen for the current step's company,
                // loads that year by id and company, and returns its end date. First throws
                // InvalidOperationException if no row has the step's company. LancerEtape reads
                // this property three times, once through ExoComptaMatCourant, and each read makes
                // a service call.
                Guid exoComptaSocieId = PurgeHistorique.UpdatingEntity.ListeEntrepriseExercice.First(
                    x => object.Equals(EtapeEnCours.EntrepriseId, x.EntrepriseId)).ExerciceId;

                BusinessResult<ExoComptaSocie> brExo =
                    this.Module.InstanceFor<ExoComptaSocieUIService>().DonnerElement(EntityKey.Create(new ExoComptaSocie { Id = exoComptaSocieId, SocieteId = EtapeEnCours.EntrepriseId }));
                this.CheckBusinessResult(brExo);

                return brExo.Value.DtFin;
            }
        }

        /// <summary>
        /// Gets l'exercice comptable en cours.
        /// </summary>
        private ExoComptaMat ExoComptaMatCourant
        {
            get
            {
                // Asks for the accounting period in force on the day after the cutoff. For
                // example, a year ending on 31 December gives a lookup on 1 January of the
                // following year.
                BusinessResult<ExoComptaMat> brExo =
                    this.Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceComptaMatADate(DonnerCodeEntreprise(EtapeEnCours.EntrepriseId), this.DtSuppression.AddDays(1));
                this.CheckBusinessResult(brExo);

                return brExo.Value;
            }
        }

        /// <summary>
        /// Gets or sets la barre de progression.
        /// </summary>
        private Wait BarreProgression { get; set; }

        /// <summary>
        /// Donner le libellé de la barre de progession.
        /// </summary>
        /// <param name="etapeAvancement">étape traitement.</param>
        /// <returns>libellé progression.</returns>
        private string DonnerLibelleBarreProgression(EtapePurge etapeAvancement)
        {
            // Builds a two-line label. The first line shows the step number, the number of steps
            // and the concept's resource text. The second shows the current sub-step's resource,
            // or, when there is no sub-step, the deletion message with the record count.
            // LancerEtape increments _numEtapeEnCours before the bar is refreshed, so the first
            // step shows as 1 of N.
            StringBuilder libelle = new StringBuilder();

            libelle.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.Etape", _numEtapeEnCours, this.ListeEtapesPurge.Count, EnumHelper.GetResourceString(this.EtapeEnCours.Concept)));

            EtapePurgeDetail sousEtapeEnCours = PurgeHistoriqueRules.DonnerSousEtapeEnCours(etapeAvancement);
            if (sousEtapeEnCours != null)
            {
                // The resource key is built from the sub-step name, so each SousConcept value
                // needs a matching resource entry.
                libelle.Append(Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm." + sousEtapeEnCours.SousConcept));
            }
            else
            {
                libelle.AppendLine(Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.Suppression", this.EtapeEnCours.NombreEnregistrement));
            }

            return libelle.ToString();
        }
        #endregion

        /// <summary>
        /// Commande de lancement de la purge des données.
        /// </summary>
        public static readonly ViewCommandProperty<PurgeHistoriqueUIView> LancerPurgeDonneesCommandProperty =
            new ViewCommandProperty<PurgeHistoriqueUIView>("LancerPurgeDonneesCommand", LancerPurgeDonneesCommandProperty_Execute);

        /// <summary>
        /// Commande de lancement de la sauvegarde.
        /// </summary>
        public static readonly ViewCommandProperty<PurgeHistoriqueUIView> LancerSauvegardeCommandProperty =
            new ViewCommandProperty<PurgeHistoriqueUIView>("LancerSauvegardeCommand", LancerSauvegardeCommandProperty_Execute);

        /// <summary>
        /// Commande d'ouverture de l'aide.
        /// </summary>
        public static readonly ViewCommandProperty<PurgeHistoriqueUIView> EnSavoirPlusCommandProperty =
            new ViewCommandProperty<PurgeHistoriqueUIView>("EnSavoirPlusCommand", EnSavoirPlusCommandProperty_Execute);

        /// <summary>
        /// Gets la commande de lancement de la purge.
        /// </summary>
        public ViewCommand LancerPurgeDonneesCommand
        {
            get { return this.GetValue(LancerPurgeDonneesCommandProperty); }
        }

        /// <summary>
        /// Run execute handler on LancerPurgeDonneesCommand command invokation.
        /// </summary>
        /// <param name="sender">the sender object.</param>
        /// <param name="e">the ViewCommandExecutedEventArgs.</param>
        private static void LancerPurgeDonneesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<PurgeHistoriqueUIView> e)
        {
            // The dossier is unlocked in finally, even when a step throws. Nothing past the first
            // integrity check runs when the lock is refused.
            using (DossierInteropService itopInterop = new DossierInteropService())
            {
                // The before-purge integrity dialogs run before the lock is taken, whether or not
                // it is granted later.
                e.EntityView.LancerControleIntegrite(true);

                // Lock dossier
                var resultat = itopInterop.VerrouillerDossier();
                if (resultat)
                {
                    try
                    {
                        // Reports must exist before the steps are built, since the steps look up
                        // DicoRapportTraitement by company id.
                        var br = e.EntityView.InitialiserFinaliserRapportsTraitement();
                        if (e.EntityView.CheckBusinessResult(br))
                        {
                            e.EntityView.InitialiserDictionnaireEtapesPurge();

                            // Archiving runs after the step table is built. On a replication
                            // failure it clears both dictionaries and returns an error, which
                            // skips the purge loop.
                            var brArchive = e.EntityView.ArchiverExercices();
                            if (e.EntityView.CheckBusinessResult(brArchive))
                            {
                                e.EntityView.LancerPurgeDonnees();
                            }
                        }

                        // The after-purge integrity check runs whenever no exception was thrown,
                        // even if reports or archiving failed.
                        e.EntityView.LancerControleIntegrite(false);
                    }
                    finally
                    {
                        // Unlock dossier
                        itopInterop.DeverouillerDossier();
                    }
                }
            }
        }

        /// <summary>
        /// Opens one modal integrity dialog per billing company, one after another. EstAvantPurge
        /// and EstApresPurge are always set opposite to each other.
        /// </summary>
        private void LancerControleIntegrite(bool estControleAvantPurge)
        {
            foreach (EntrepriseFacturanteView entreprise in this.ListeEntreprises)
            {
                PurgeControleIntegriteUI purgeControleIntegrite = new PurgeControleIntegriteUI();
                purgeControleIntegrite.SocieteId = entreprise.Id;
                purgeControleIntegrite.EstAvantPurge = estControleAvantPurge;
                purgeControleIntegrite.EstApresPurge = !estControleAvantPurge;
                UIFormProxy<ControleIntegriteFormProxy>.Instance.ShowDialog(purgeControleIntegrite);
            }
        }
        /// <summary>
        /// Gets la commande de lancement de la sauvegarde.
        /// </summary>
        public ViewCommand LancerSauvegardeCommand
        {
            get { return this.GetValue(LancerSauvegardeCommandProperty); }
        }

        /// <summary>
        /// Run execute handler on LancerSauvegardeCommand command invokation.
        /// </summary>
        /// <param name="sender">the sender object.</param>
        /// <param name="e">the ViewCommandExecutedEventArgs.</param>
        private static void LancerSauvegardeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<PurgeHistoriqueUIView> e)
        {
            // EnregistrerFinTraitement first closes every purge report still marked EnCours, using
            // the current EtatTraitementGlobal (Waiting on a view where no purge has run). The
            // backup then runs only if that save succeeds and at least one company exists.
            if (e.EntityView.CheckBusinessResult(e.EntityView.EnregistrerFinTraitement())
                && e.EntityView.ListeEntreprises.Any())
            {
                bool isSuccess = false;
                using (MenuInterop menuInterop = new MenuInterop(true))
                {
                    // The folder name uses the local time with the pattern dd_MM_yyyy HH_mm, so
                    // two backups in the same minute share a folder; Directory.CreateDirectory
                    // does nothing when the folder already exists.
                    string nomRepertoire = DateTime.Now.ToString("dd_MM_yyyy HH_mm", CultureInfo.InvariantCulture);
                    string path = Path.Combine(PurgeHistoriqueRules.LireCheminDossierSauvegarde(InfosDossierUIContext.DefaultContext.CheminPathData), nomRepertoire);
                    Directory.CreateDirectory(path);

                    isSuccess = menuInterop.LancerSauvegarde(path);

                    if (isSuccess)
                    {
                        // Success needs both the interop result and a directory named "B" plus the
                        // dossier code plus ".GCW" inside the new folder.
                        isSuccess = Directory.Exists(Path.Combine(path, "B" + InfosDossierUIContext.DefaultContext.CodeDossier + ".GCW"));
                    }
                }

                if (isSuccess)
                {
                    // The marker report is attached to the first company. Its DonneesTechniques
                    // value EnCours is what EnregistrerFinTraitement searches for when it closes
                    // the marker with the purge outcome.
                    ContexteJournal contexteJournal = JournalUIRules.DonnerContexteJournal(
                      InfosDossierUIContext.DefaultContext, e.EntityView.ListeEntreprises.First().Id, ClientContext.Current);

                    TreatmentReport treatmentReport = JournalRules.CreerEvenementJournal(
                         contexteJournal, "Purge de l'historique", CommonCst.GCTreatmentTypeEnum.PurgeHistorique, false);

                    treatmentReport.Id = Guid.NewGuid();
                    treatmentReport.DomainId = ClientContext.Current.DomainId;

                    JournalRules.ModifierInformation(
                        treatmentReport, CommonCst.GCTreatmentReportInformation.DonneesTechniques,
                        CommonCst.Purge.EnCours);

                    // Saved as Done immediately; EnregistrerFinTraitement later replaces this
                    // state with EtatTraitementGlobal.
                    treatmentReport.TreatmentState = TreatmentState.Done;

                    e.EntityView.CheckBusinessResult(ServiceProviderHelper<IJournalService>.Instance.AjouterTreatmentReport(treatmentReport, contexteJournal, false));
                }
                else
                {
                    MessageBox.Show(ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.ErreurSauvegarde"));
                }

                // Disconnection runs whether or not the backup succeeded, as long as the first
                // check passed.
                e.EntityView.CheckBusinessResult(DossierInteropService.Deconnexion(true));
            }
        }
        /// <summary>
        /// Gets la commande d'ouverture de l'aide.
        /// </summary>
        public ViewCommand EnSavoirPlusCommand
        {
            get { return this.GetValue(EnSavoirPlusCommandProperty); }
        }

        /// <summary>
        /// Run execute handler on EnSavoirPlusCommand command invokation.
        /// </summary>
        /// <param name="sender">the sender object.</param>
        /// <param name="e">the ViewCommandExecutedEventArgs.</param>
        private static void EnSavoirPlusCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<PurgeHistoriqueUIView> e)
        {
            AideContextuelleHelper.OuvrirAide(Default.EnSavoirPlus.Purge);
        }

        /// <summary>
        /// Gets visibilité bouton aide contextuelle.
        /// </summary>
        public static Visibility EnSavoirPlusVisibilite
        {
            get
            {
                // The help button is shown only when InfosAppliUIContext reports EstAppliFrance,
                // and collapsed otherwise.
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }

        #region Rapport traitement

        /// <summary>
        /// For each company report, reloads the stored copy by sending the in-memory report as the
        /// query, stamps EndDate with the local time, and saves it. br is shared across companies,
        /// so after one failed load the later reports are still loaded but no longer saved.
        /// </summary>
        private BusinessResult FinRapportTraitement()
        {
            BusinessResult br = new BusinessResult();

            foreach (KeyValuePair<Guid, TreatmentReport> itemRapport in DicoRapportTraitement)
            {
                // récupération rapport correspond à l'entreprise facturante.
                TreatmentReportParameters parametersRead = new TreatmentReportParameters();
                parametersRead.TreatmentReports = new List<TreatmentReport>();
                parametersRead.TreatmentReports.Add(itemRapport.Value);

                StreamResponse responseRead = ServiceProviderHelper<ITreatmentReportService>.Instance.Load(parametersRead);
                br.Merge(responseRead.Br);
                if (br.IsSuccess)
                {
                    DataContractSerializer serializer = new DataContractSerializer(typeof(TreatmentReportResponse));
                    TreatmentReportResponse responseRapportTraitement =
                        (TreatmentReportResponse)serializer.ReadObject(responseRead.Stream);

                    if (responseRapportTraitement.TreatmentReports.IsNotNullOrEmpty())
                    {
                        TreatmentReport rapportTraitement = responseRapportTraitement.TreatmentReports.First();
                        rapportTraitement.EndDate = DateTime.Now;
                        parametersRead = new TreatmentReportParameters
                        {
                            TreatmentReports = new List<TreatmentReport> { rapportTraitement }
                        };
                        ServiceProviderHelper<ITreatmentReportService>.Instance.Save(parametersRead);
                    }
                }
            }

            // Then closes the EnCours markers with the overall state. Done shows an information
            // box and sets IsCriticalState on the module; any other state, such as Error, shows a
            // critical error and runs the logout command inside a MenuInterop scope.
            if (this.CheckBusinessResult(this.EnregistrerFinTraitement()))
            {
                if (this.EtatTraitementGlobal == TreatmentState.Done)
                {
                    DialogBox.ShowInformation(Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.MsgFinTraitementSansErreur"));
                    this.Module.IsCriticalState = true;
                }
                else
                {
                    DialogBox.ShowCriticalError(Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.MsgFinTraitementAvecErreur"));

                    using (MenuInterop menuInterop = new MenuInterop(true))
                    {
                        Lanlavik.Progiciel.Windows.Commands.LogoutCommand.Execute(null);
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Loads every purge-type report of the current domain with its DonneesTechniques
        /// information. Each report whose technical comment equals EnCours, ignoring case, gets the
        /// overall state and the value Fin, so a later call leaves it alone. The whole list is then
        /// saved, including the reports that were not changed.
        /// </summary>
        private BusinessResult EnregistrerFinTraitement()
        {
            TreatmentReportParameters parametersRead = new TreatmentReportParameters();
            parametersRead.TreatmentReportFilter = new TreatmentReportFilter { DomainId = ClientContext.Current.DomainId };
            parametersRead.TreatmentReportFilter.FiltersValues.Add(TreatmentReportProperty.TreatmentType, EnumHelper.GetNumericValue(CommonCst.GCTreatmentTypeEnum.PurgeHistorique));
            parametersRead.TreatmentReportInformationsToLoad = new Collection<string>();
            parametersRead.TreatmentReportInformationsToLoad.Add(CommonCst.GCTreatmentReportInformation.DonneesTechniques);

            BusinessResult br = new BusinessResult();

            DataContractSerializer serializer = new DataContractSerializer(typeof(TreatmentReportResponse));
            StreamResponse responseRead = ServiceProviderHelper<ITreatmentReportService>.Instance.LoadByQuery(parametersRead);
            TreatmentReportResponse responseRapportTraitement = (TreatmentReportResponse)serializer.ReadObject(responseRead.Stream);

            // Si le fichier ne contient aucun rapport, plantage !!
            if (responseRapportTraitement != null
                && responseRapportTraitement.TreatmentReports.IsNotNullOrEmpty())
            {
                foreach (TreatmentReport itemRapportTraitement in responseRapportTraitement.TreatmentReports)
                {
                    // A report matches only when an information with the DonneesTechniques id also
                    // has EnCours as its comment; both comparisons ignore case.
                    if (itemRapportTraitement.TreatmentReportInformations
                            .Where(detail => string.Equals(detail.Id, CommonCst.GCTreatmentReportInformation.DonneesTechniques, StringComparison.OrdinalIgnoreCase)
                                && string.Equals(detail.Comment, CommonCst.Purge.EnCours, StringComparison.OrdinalIgnoreCase))
                            .Any())
                    {
                        itemRapportTraitement.TreatmentState = this.EtatTraitementGlobal;
                        JournalRules.ModifierDonneesTechniques(itemRapportTraitement, CommonCst.Purge.Fin);
                    }
                }

                // Only the save response's result is returned; on an empty or null response, br
                // stays an empty successful result.
                StreamResponse responseSave = ServiceProviderHelper<ITreatmentReportService>.Instance.Save(
                    new TreatmentReportParameters { TreatmentReports = responseRapportTraitement.TreatmentReports });
                br.Merge(responseSave.Br);
            }

            return br;
        }

        #endregion

        /// <summary>
        /// Services de purge associés à une étape.
        /// </summary>
        private class PurgeTraitementUI
        {
            /// <summary>
            /// Counts the records to delete and reports progress for a step.
            /// </summary>
            public IPurgeConcept PurgeConcept { get; set; }

            /// <summary>
            /// Starts the deletion itself; LancerEtape calls it without reading a result, so
            /// progress is known only through polling.
            /// </summary>
            public IPurgeConceptOneWay PurgeConceptOneWay { get; set; }
        }
    }

    partial class PurgeHistoriqueUIView
    {
        #region Lancement etapes purges

        /// <summary>
        /// Polling loop. On each pass it starts the next waiting step when the current one is Done
        /// or Waiting, or stops on Error, then pulls fresh progress if a step is current. For
        /// example, with two companies: pass one starts A, later passes poll A until it reports
        /// Done, the next pass starts B, and once B is Done no step is Waiting or InProgress, so
        /// the state becomes Done.
        /// </summary>
        private void LancerPurgeDonnees()
        {
            BusinessResult br = new BusinessResult();

            // Initialiser le statut du traitement
            this.EtatTraitementGlobal = TreatmentState.InProgress;

            // ListeEtapesPurge may be empty here. The
            // caller reaches this only after archiving succeeded, and ArchiverExercices clears the
            // steps only on the replication failure path, which returns an error first. If no
            // company had a real year chosen, EtapeEnCours stays null and the first pass ends the loop.
            this.EtapeEnCours = this.ListeEtapesPurge.Keys.FirstOrDefault();

            do
            {
                // A null current step is treated as Waiting, so LancerEtapeSuivante decides
                // whether anything remains; InProgress matches no case, and that pass only polls.
                switch (this.EtapeEnCours != null ? this.EtapeEnCours.Etat : TreatmentState.Waiting)
                {
                    case TreatmentState.Done:
                    case TreatmentState.Waiting:
                        this.LancerEtapeSuivante();
                        break;
                    case TreatmentState.Error:
                        // Arret de la boucle while.
                        this.EtatTraitementGlobal = TreatmentState.Error;
                        break;
                }

                if (this.EtapeEnCours != null)
                {
                    // Blocks the calling thread for 1500 ms before each poll, so a step that takes
                    // N polls costs at least 1.5 × N seconds.
                    Thread.Sleep(1500);

                    BusinessResult<EtapePurge> brAvancement = this.VerifierAvancement();
                    br.Merge(brAvancement);
                    // Progress is copied only when the service returned a step; a null value keeps
                    // the local state, and the next pass polls again.
                    if (br.IsSuccess && brAvancement.Value != null)
                    {
                        this.MettreAJourEtapeEnCours(brAvancement.Value);
                    }
                }
            }
            while (br.IsSuccess && (this.EtatTraitementGlobal != TreatmentState.Done && this.EtatTraitementGlobal != TreatmentState.Error));
            this.CheckBusinessResult(br);

            // Ajouter un Shrink dans le service.
            br.Merge(ServiceProviderHelper<IGestionBaseService>.Instance.LancerShrinkBase());
            CheckBusinessResult(br);

            // Fermeture de la barre de Progression
            if (this.BarreProgression != null)
            {
                this.BarreProgression.Stop();
            }

            // Mettre à jour le rapport de traitement.
            br.Merge(this.FinRapportTraitement());
            this.CheckBusinessResult(br);
        }

        /// <summary>
        /// Vérifier l'état d'avancement de l'étape en cours.
        /// </summary>
        /// <returns>étape finie.</returns>
        private BusinessResult<EtapePurge> VerifierAvancement()
        {
            // Asks the step's two-way service for progress, passing the concept key and the
            // company's report id. When the rules detect a sub-step change, the bar restarts for
            // the new sub-step. Otherwise it advances by the computed step, but only if there is
            // room left: with a maximum of 100, a position of 95 and a step of 10, the bar stays
            // at 95.
            BusinessResult<EtapePurge> br =
                this.ListeEtapesPurge[this.EtapeEnCours].PurgeConcept.RegarderAvancement(
                    EnumHelper.GetDataValue(this.EtapeEnCours.Concept), this.DicoRapportTraitement[this.EtapeEnCours.EntrepriseId].Id);

            if (br.IsSuccess)
            {
                if (PurgeHistoriqueRules.EstChangementSousEtape(this.EtapeEnCours, br.Value))
                {
                    this.RaffraichirBarreProgression(br.Value);
                }
                else
                {
                    // Avancement de la barre de progression.
                    int pasProgression = PurgeHistoriqueRules.DonnerPasProgression(this.EtapeEnCours, br.Value);
                    if (pasProgression > 0 && this.BarreProgression != null)
                    {
                        if (this._barreProgressionMaxStep - this.BarreProgression.Position >= pasProgression)
                        {                            
                            this.BarreProgression.Progress(pasProgression);
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Mettre à jour les informations de l'étape en cours.
        /// </summary>
        /// <param name="etapeAvancement">étape d'avancement du traitement.</param>
        private void MettreAJourEtapeEnCours(EtapePurge etapeAvancement)
        {
            // Copies the state, deleted count and sub-steps from the service snapshot into the
            // tracked step. The step is the dictionary key itself, which is how
            // LancerEtapeSuivante later sees it as Done. The sub-step list is replaced rather than
            // merged, so it always reflects the latest snapshot.
            this.EtapeEnCours.Etat = etapeAvancement.Etat;
            this.EtapeEnCours.NombreEnregistrementSupprimes = etapeAvancement.NombreEnregistrementSupprimes;
            this.EtapeEnCours.ListeSousEtape.Clear();
            this.EtapeEnCours.ListeSousEtape.AddRange(etapeAvancement.ListeSousEtape);
        }

        /// <summary>
        /// Afficher la barre de progression.
        /// </summary>
        /// <param name="avancementEtape">avancement dans l'étape.</param>
        private void RaffraichirBarreProgression(EtapePurge avancementEtape)
        {
            // Dossier-level progress does not open a bar. BarreProgression may then still be null,
            // and VerifierAvancement then does not advance it.
            if ((avancementEtape != null) && (avancementEtape.Concept != ConceptPurgeEnum.Dossier))
            {
                // The first visible sub-step creates the Wait; later ones stop it and start the
                // same instance again with a new maximum and label.
                if (this.BarreProgression == null)
                {
                    this.BarreProgression = new Wait();
                }
                else
                {
                    this.BarreProgression.Stop();
                }

                // Afficher la progression de l'étape en cours.
                int maximum;              
                EtapePurgeDetail sousEtapeCourante = PurgeHistoriqueRules.DonnerSousEtapeEnCours(avancementEtape);
                if (sousEtapeCourante == null)
                {
                    // With no sub-step, the maximum is the record count from
                    // CompterNombreEnregistrement; otherwise it is the sub-step's element count.
                    maximum = this.EtapeEnCours.NombreEnregistrement;
                }
                else
                {
                    maximum = sousEtapeCourante.NombreElement;
                }

                string libelleProgession = DonnerLibelleBarreProgression(avancementEtape);

                this.BarreProgression.Start(WaitOptions.None, maximum, libelleProgession, libelleProgession);
                // Kept so that VerifierAvancement never pushes Progress past this maximum.
                _barreProgressionMaxStep = maximum;
            }
        }

        /// <summary>
        /// Lancer une étape de purge.
        /// </summary>
        /// <param name="etape">étape de purge.</param>
        private void LancerEtape(EtapePurge etape)
        {
            // Chargerle rapport de traitement.
            BusinessResult<List<TreatmentReport>> brRapportTraitement = ChargerRapportTraitement();
            // Reloads all purge reports. The stored copy whose id matches this step's report
            // replaces the in-memory entry, so later calls work with the stored version.
            CheckBusinessResult(brRapportTraitement);

            // Redonner l'ID du rapport en cours de traitement.
            if (brRapportTraitement.Value.IsNotNullOrEmpty())
            {
                foreach (TreatmentReport itemTreatmentReport in brRapportTraitement.Value)
                {
                    string codeEntreprise = JournalRules.DonnerInformation(
                        itemTreatmentReport, CommonCst.GCTreatmentReportInformation.CodeSociete);

                    if (GuidHelper.IsEqual(
                        itemTreatmentReport.Id, this.DicoRapportTraitement[etape.EntrepriseId].Id))
                    {
                        // The key comes from the report's CodeSociete information, mapped back
                        // through ListeEntreprises; DonnerEntrepriseId throws if no company has
                        // that code.
                        this.DicoRapportTraitement[DonnerEntrepriseId(codeEntreprise)] = itemTreatmentReport;
                    }
                }
            }

            // Passer l'état en cours.
            etape.Etat = TreatmentState.InProgress;

            // Compléter rapport de traitement.
            PurgeHistoriqueRapportTraitementRules.CompleterRapportTraitementCommentaire(this.DicoRapportTraitement[etape.EntrepriseId], EnumHelper.GetResourceString(etape.Concept) + " :", true);

            // Compter le nombre d'enregistrement a supprimé.
            BusinessResult<int> brNombreElement = this.ListeEtapesPurge[etape].PurgeConcept.CompterNombreEnregistrement(this.DtSuppression, etape.EntrepriseId);
            if (this.CheckBusinessResult(brNombreElement))
            {
                // Written to EtapeEnCours, which is the same object as etape in the only call,
                // from LancerEtapeSuivante. If counting fails, the previous count is kept.
                this.EtapeEnCours.NombreEnregistrement = brNombreElement.Value;
            }

            // Lancer le traitement purge.
            this.ListeEtapesPurge[etape].PurgeConceptOneWay.Supprimer(this.DicoRapportTraitement[etape.EntrepriseId], this.DtSuppression, etape.EntrepriseId, this.ExoComptaMatCourant);
            
            // Steps started so far, shown as the current step number in the progress label.
            this._numEtapeEnCours++;
        }

        private int _numEtapeEnCours;

        /// <summary>
        /// Lancer l'étape suivante.
        /// </summary>
        private void LancerEtapeSuivante()
        {
            // Chercher la prochaine étape a purger en attente.
            this.EtapeEnCours = this.ListeEtapesPurge.Keys.FirstOrDefault(
                etape => etape.Etat == TreatmentState.Waiting);

            if (this.EtapeEnCours != null)
            {
                this.LancerEtape(this.EtapeEnCours);
                // Every step built by InitialiserDictionnaireEtapesPurge is a Dossier step, so
                // this call leaves the bar unchanged; sub-step bars come from VerifierAvancement.
                this.RaffraichirBarreProgression(this.EtapeEnCours);
            }
            else
            {
                // A t'on des étapes en cours.
                if (!this.ListeEtapesPurge.Keys.Any(etape => etape.Etat == TreatmentState.InProgress))
                {
                    this.EtatTraitementGlobal = TreatmentState.Done;
                }
            }
        }

        #endregion

        #region Archivage 

        /// <summary>
        /// For each row, loads the chosen year and then the full year list again, and adds every
        /// year of the same company that is not yet archived and starts before the chosen year
        /// ends. Results accumulate in br, so after the first failure no more years are added.
        /// </summary>
        private BusinessResult RemplirListeAArchiver(List<ArchiveExerciceListe> listeAArchiver)
        {
            BusinessResult br = new BusinessResult();

            // On charge la liste des archives pour n'archiver que la partie manquante
            BusinessResult<List<ArchiveExerciceListe>> brListeDemandeRealisee = ServiceProviderHelper<IArchiveExerciceService>.Instance.ChargerListeArchiveExerciceListe();

            br.Merge(brListeDemandeRealisee);
            if (br.IsSuccess && brListeDemandeRealisee.Value != null)
            {
                // On parcourt les exercices à purger
                foreach (EntrepriseExercice itemEntrepriseExercice in PurgeHistorique.UpdatingEntity.ListeEntrepriseExercice)
                {
                    // On sélectionne l'exercice à purger en question
                    BusinessResult<ExoComptaSocie> brExercice =
                            this.Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceParExerciceId(itemEntrepriseExercice.ExerciceId);
                    br.Merge(brExercice);
                    if (br.IsSuccess && brExercice.Value != null)
                    {
                        // On charge la liste de tous les exercices
                        BusinessResult<IEnumerable<ExoComptaSocie>> brTousExercice =
                            this.Module.InstanceFor<ExoComptaSocieUIService>().DonnerTousExercices();
                        br.Merge(brTousExercice);
                        if (br.IsSuccess && brTousExercice.Value != null)
                        {
                            // On parcourt tous les exercices
                            foreach (ExoComptaSocie itemExercice in brTousExercice.Value)
                            {
                                // The list of archives already done is passed as a result and
                                // checked again inside.
                                AjouterExerciceAArchiver(brExercice.Value, brListeDemandeRealisee, itemExercice, listeAArchiver);
                            }
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Archivage des exercices avant l'exercice du Manager un par un pour pouvoir les journaliser.
        /// </summary>
        /// <param name="listeAArchiver">Liste des exercices à archiver.</param>
        /// <returns>Le résultat de l'opération.</returns>
        private static BusinessResult ArchiverExercicesUnParUn(List<ArchiveExerciceListe> listeAArchiver)
        {
            // Archives one year per service call and advances a Wait bar sized to the list count.
            // The first failure breaks the loop: with three years and a failure on the second,
            // only the first is archived and the bar stops at 1. The bar is stopped in finally.
            BusinessResult resultat = new BusinessResult();
            Wait wait = new Wait();
            wait.Start(WaitOptions.None, listeAArchiver.Count, string.Empty, string.Empty);

            try
            {
                foreach (ArchiveExerciceListe itemArchiveExercice in listeAArchiver)
                {
                    wait.Status = ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.ArchivageExercice", itemArchiveExercice.Code);

                    // On archive la période de l'exercice
                    resultat.Merge(ServiceProviderHelper<IArchiveExerciceService>.Instance.ArchiverListeExercice(new List<ArchiveExerciceListe> { itemArchiveExercice }));

                    if (!resultat.IsSuccess)
                    {
                        break;
                    }

                    wait.ProgressOne();
                }
            }
            finally
            {
                wait.Stop();
            }

            return resultat;
        }

        /// <summary>
        /// Journalisation de l'archivage des exercices.
        /// </summary>
        /// <param name="listeAArchiver">Liste des exercices à archiver.</param>
        /// <returns>Le résultat de l'opération.</returns>
        private static BusinessResult JournalisationArchivageExercices(List<ArchiveExerciceListe> listeAArchiver)
        {
            // Builds one archiving journal event per list item, then adds them all in a single
            // call. The context passed to that call is the one built for the last item; with an
            // empty list it is the blank context created first.
            BusinessResult resultat = new BusinessResult();

            Wait wait = new Wait();
            wait.Start(WaitOptions.None, listeAArchiver.Count, string.Empty, string.Empty);

            try
            {
                // Journalisation de l'archivage
                ContexteJournal contexteJournal = new ContexteJournal();
                List<TreatmentReport> listeRapport = new List<TreatmentReport>();

                // Création d'un rapport d'archivage par entreprise
                foreach (ArchiveExerciceListe itemArchiveExercice in listeAArchiver)
                {
                    wait.Status =
                        ApplicationResources.Instance.GetString("GestionCom.Utilitaires.SaisiePurgeHistoriqueForm.JournalisationArchivage");
                    contexteJournal = new ContexteJournal();
                    contexteJournal.CodeSociete = itemArchiveExercice.CodeSociete;
                    contexteJournal.ComputerName = Environment.MachineName;
                    contexteJournal.SocieteId = itemArchiveExercice.EntrepriseFacturanteId;
                    contexteJournal.SiteId = InfosDossierUIContext.DefaultContext.SiteId;
                    // StartDate always has a value for items built by AjouterExerciceAArchiver; a
                    // missing EndDate prints as today. ToShortDateString uses the current culture.
                    listeRapport.Add(JournalRules.CreerEvenementJournal(contexteJournal,
                        ApplicationResources.Instance.GetString("GestionCom.Divers.ConsultationListeArchiveExerciceForm.TraitementManuel", itemArchiveExercice.DateIntervaleExercice.StartDate.Value.ToShortDateString(), itemArchiveExercice.DateIntervaleExercice.EndDate.GetValueOrDefault(DateTime.Today).ToShortDateString()),
                        CommonCst.GCTreatmentTypeEnum.ArchivageExercice,
                        true));

                    wait.ProgressOne();
                }

                // Journalisation de l'ensemble des rapports d'archivage.
                resultat.Merge(ServiceProviderHelper<IJournalService>.Instance.AjouterListeTreatmentReport(listeRapport, contexteJournal, true));
            }
            finally
            {
                wait.Stop();
            }

            return resultat;
        }

        /// <summary>
        /// Lancement de l'archivage d'exercice pour les exercices dont le code est inférieur à l'exercice courant du manager.
        /// </summary>
        /// <returns>Le résultat de l'opération.</returns>
        private BusinessResult ArchiverExercices()
        {
            // Replication must succeed first; if it fails, both dictionaries are cleared and the
            // error is returned, so the caller skips the purge. Then the missing archives are
            // computed and archived one by one, and they are journaled only when every archive
            // succeeded. An empty list returns success without archiving or journaling.
            BusinessResult resultat = new BusinessResult();

            Wait.ShowWaitStatus();
            // Lancement de la replication Paradox : Admin, Pdcllant, Histo, Histaux.
            if (!ReplicationTableInteropServiceProxy.Instance.RepliquerTablesParadox(
                ReplicationTableInteropEnum.Paradox))
            {
                resultat.AddError(
                    BusinessErrorKindsGestionCom.ArchivageExercice.ReplicationInterrompue,
                    BusinessErrorResGestionCom.ArchiveExercice.ReplicationInterrompue);
                this.ListeEtapesPurge.Clear();
                DicoRapportTraitement.Clear();
                return resultat;
            }

            List<ArchiveExerciceListe> listeAArchiver = new List<ArchiveExerciceListe>();
            resultat.Merge(RemplirListeAArchiver(listeAArchiver));
            if (resultat.IsSuccess
                && listeAArchiver.Any())
            {
                resultat.Merge(ArchiverExercicesUnParUn(listeAArchiver));
                if (resultat.IsSuccess)
                {
                    resultat.Merge(JournalisationArchivageExercices(listeAArchiver));
                }
            }

            return resultat;
        }

        /// <summary>
        /// Ajoute un exercice dans la liste des exercices à archiver.
        /// </summary>
        /// <param name="exoComptaSocie">Exercice dont la période est inférieure à l'exercice courant.</param>
        /// <param name="brArchive">Liste des exercices déjà archivés.</param>
        /// <param name="exercice">Exercice en cours de traitement.</param>
        /// <param name="listeAArchiver">Liste des archives créées.</param>
        private static void AjouterExerciceAArchiver(ExoComptaSocie exoComptaSocie, BusinessResult<List<ArchiveExerciceListe>> brArchive, ExoComptaSocie exercice, List<ArchiveExerciceListe> listeAArchiver)
        {
            // A year is added when it has the same company as the chosen year, starts strictly
            // before the chosen year ends, and has no archive entry with a date for that company
            // and id. The chosen year passes the date test too, since it starts before its own
            // end; a year starting after that end does not.
            if (object.Equals(exoComptaSocie.SocieteId, exercice.SocieteId)
                && DateTime.Compare(exercice.DtDebut, exoComptaSocie.DtFin) == -1
                && brArchive.IsSuccess
                && !(brArchive.Value.Where(exo => object.Equals(exo.EntrepriseFacturanteId, exoComptaSocie.SocieteId) && object.Equals(exo.Id, exercice.Id) && exo.DateArchive.HasValue).Any()))
            {
                ArchiveExerciceListe item = new ArchiveExerciceListe();
                item.Code = exercice.CodeExercice;
                item.CodeSociete = exercice.SocieteCode;
                // The new entry is dated now and marked as a functional archive.
                item.DateArchive = DateTime.Now;
                item.DateIntervaleExercice = new DateTimeInterval
                {
                    StartDate = exercice.DtDebut,
                    EndDate = exercice.DtFin
                };
                item.EntrepriseFacturanteId = exercice.SocieteId;
                item.Id = exercice.Id;
                item.OrigineArchive = CommonCst.OrigineArchiveEnum.Fonctionnelle;
                listeAArchiver.Add(item);
            }
        }

        #endregion

        /// <summary>
        /// Charger la liste des rapports de traitement de purge d'historiques.
        /// </summary>
        /// <returns>Liste des rapports de traitement.</returns>
        static private BusinessResult<List<TreatmentReport>> ChargerRapportTraitement()
        {
            // Queries every purge-type report of the current domain and loads only the CodeSociete
            // and ExoComptaSocie informations, the two that LancerEtape and
            // ChargerListeTousExercicesPurgesOK read. Value stays null on failure or when no
            // report comes back.
            BusinessResult<List<TreatmentReport>> brResult = new BusinessResult<List<TreatmentReport>>();

            // Récupération des rapports traitements
            TreatmentReportParameters parametersRead = new TreatmentReportParameters();
            parametersRead.TreatmentReportFilter = new TreatmentReportFilter { DomainId = ClientContext.Current.DomainId };
            parametersRead.TreatmentReportFilter.FiltersValues.Add(TreatmentReportProperty.TreatmentType, EnumHelper.GetNumericValue(CommonCst.GCTreatmentTypeEnum.PurgeHistorique));
            parametersRead.TreatmentReportInformationsToLoad = new Collection<string>();
            parametersRead.TreatmentReportInformationsToLoad.Add(CommonCst.GCTreatmentReportInformation.CodeSociete);
            parametersRead.TreatmentReportInformationsToLoad.Add(CommonCst.GCTreatmentReportInformation.ExoComptaSocie);
            DataContractSerializer serializer = new DataContractSerializer(typeof(TreatmentReportResponse));

            StreamResponse responseRead = ServiceProviderHelper<ITreatmentReportService>.Instance.LoadByQuery(parametersRead);
            brResult.Merge(responseRead.Br);
            if (brResult.IsSuccess)
            {
                TreatmentReportResponse responseRapportTraitement = (TreatmentReportResponse)serializer.ReadObject(responseRead.Stream);

                if (responseRapportTraitement.TreatmentReports.IsNotNullOrEmpty())
                {
                    brResult.Value = new List<TreatmentReport>();
                    brResult.Value.AddRange(responseRapportTraitement.TreatmentReports);
                }
            }

            return brResult;
        }

        /// <summary>
        /// Donner le code de l'entreprise.
        /// </summary>
        /// <param name="entrepriseId">identifint de l'entreprise.</param>
        /// <returns>code de l'entreprise.</returns>
        private string DonnerCodeEntreprise(Guid entrepriseId)
        {
            // Enumerable.First throws InvalidOperationException when the id is not in
            // ListeEntreprises.
            return this.ListeEntreprises.First(entr => GuidHelper.IsEqual(entrepriseId, entr.Id)).Dossier.Code;
        }

        /// <summary>
        /// Donner l'identifiant de l'entreprise.
        /// </summary>
        /// <param name="entrepriseCode">Code de l'entreprise.</param>
        /// <returns>L'ID de l'entreprise.</returns>
        private Guid DonnerEntrepriseId(string entrepriseCode)
        {
            // Matches the code exactly, with ordinal case-sensitive comparison; throws
            // InvalidOperationException when no company has that code.
            return this.ListeEntreprises.First(entr => string.Equals(entrepriseCode, entr.Dossier.Code, StringComparison.Ordinal)).Id;
        }
    }
}
