/*
 * Lists the fiscal-year archives and lets the user archive further years, export stored archives
 * as zip files or trigger a print through an event. The list comes from the archive service; it is
 * reloaded after every manager load and after each successful archiving. Archiving locks the
 * dossier, writes one batch of journal entries per billing company, then sends all selected years
 * to the service in a single call, and unlocks the dossier whatever happens. Journal contexts come
 * from one cached context, deep-copied for each company so the cached one is never changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System.Windows.Controls;
using LANRIREN;
using Lanlavik.Reporting.Entities;
using Lanlavik.FrameworkWPF.Reports;
using System.ServiceModel;
using System.ServiceModel.Description;
using LANRIREN.ResourcesReadWrite.Model;
using Lanlavik.GC.Entities;
using GC.GestionCom.Entities;
using GC.GestionCom.UIEntities;
using GC.GestionCom.Contracts;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Interop;
using static Lanlavik.GC.Common.Journal;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.ArchiveExerciceExporter;
using Lanlavik.GC.GestionCom.ArchiveExerciceImporter;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using WPFCSII.Persistence;
using Lanlavik.Progiciel.Data.Treatment;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.Entities;
using ArchiveExerciceListeUIView = Lanlavik.GC.GestionCom.Divers.ConsultationListeArchiveExercice.ArchiveExerciceListeUIView;

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// Liste des archives d'exercice.
    /// </summary>
    public partial class ConsultationListeArchiveExerciceModule : Lanlavik.GC.Common.UIListModuleGC<ArchiveExerciceListeUI, ConsultationListeArchiveExercice.ArchiveExerciceListeUIView>, IArchiveExerciceDataProvider
    {
        #region Propriétés de commande de ViewCommand

        /// <summary>
        /// Définition de la propriété de la vue ImprimerTableauCommand
        /// </summary>
        public static readonly ViewCommandProperty<ConsultationListeArchiveExerciceModule> ImprimerTableauCommandProperty =
            new ViewCommandProperty<ConsultationListeArchiveExerciceModule>("ImprimerTableauCommand", ImprimerTableauCommandProperty_Execute);

        /// <summary>
        /// Retourne la commande IMPRIMERTABLEAU() de la Vue.
        /// </summary>
        ///<Warning>Ne pas tenir compte de l’état (exécutable ou non) par défaut de cette commande. Utilisez plutôt CanExecute() pour l’interrogation de l’état</Warning>

        public ViewCommand ImprimerTableauCommand { get { return GetValue(ImprimerTableauCommandProperty); } }

        /// <summary>
        /// This command does no work itself: it only raises ImprimerListeArchive, so printing
        /// happens only if a subscriber is attached.
        /// </summary>
        private static void ImprimerTableauCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationListeArchiveExerciceModule> e)
        {
            e.EntityView.OnExporterListeArchiveVersPressePapier(EventArgs.Empty);
        }

        /// <summary>
        /// Définition de la propriété de la vue ArchiverListeExerciceCommand
        /// </summary>
        public static readonly ViewCommandProperty<ConsultationListeArchiveExerciceModule> ArchiverListeExerciceCommandProperty =
            new ViewCommandProperty<ConsultationListeArchiveExerciceModule>("ArchiverListeExerciceCommand", ArchiverListeExerciceCommandProperty_Execute);

        /// <summary>
        /// Retourne la commande ArchiverListeExercice() de la Vue.
        /// </summary>
        ///<Warning>Ne pas tenir compte de l’état (exécutable ou non) par défaut de cette commande. Utilisez plutôt CanExecute() pour l’interrogation de l’état</Warning>

        public ViewCommand ArchiverListeExerciceCommand { get { return GetValue(ArchiverListeExerciceCommandProperty); } }

        /// <summary>
        /// The command parameter must be the selected views as
        /// IList&lt;ArchiveExerciceListeUIView&gt;; any other type makes the cast throw before the
        /// dossier is locked.
        /// </summary>
        private static void ArchiverListeExerciceCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationListeArchiveExerciceModule> e)
        {
            e.EntityView.ArchiverListeExercice((IList<ArchiveExerciceListeUIView>)e.Parameter);
        }

        /// <summary>
        /// Définition de la propriété de la vue ExporterListeArchiveCommand
        /// </summary>
        public static readonly ViewCommandProperty<ConsultationListeArchiveExerciceModule> ExporterListeArchiveCommandProperty =
            new ViewCommandProperty<ConsultationListeArchiveExerciceModule>("ExporterListeArchiveCommand", ExporterListeArchiveCommandProperty_Execute);

        /// <summary>
        /// Retourne la commande ExporterListeArchive() de la Vue.
        /// </summary>
        ///<Warning>Ne pas tenir compte de l’état (exécutable ou non) par défaut de cette commande. Utilisez plutôt CanExecute() pour l’interrogation de l’état</Warning>

        public ViewCommand ExporterListeArchiveCommand { get { return GetValue(ExporterListeArchiveCommandProperty); } }

        private static void ExporterListeArchiveCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ConsultationListeArchiveExerciceModule> e)
        {
            // The export rules are checked first; when they fail, CheckBusinessResult reports the
            // problem and no folder dialog is shown.
            IList<ArchiveExerciceListeUIView> liste = (IList<ArchiveExerciceListeUIView>)e.Parameter;
            if (e.EntityView.PeutExporterListeArchive(liste))
            {
                e.EntityView.ExporterListeArchive(liste);
            }
        }

        /// <summary>
        /// Event handler of Lanlavik.GC.GestionCom.Divers.ConsultationListeArchiveExerciceModule.ImprimerListeArchive
        /// </summary>
        internal event EventHandler<EventArgs> ImprimerListeArchive;
        /// <summary>
        /// Call all the handlers of Lanlavik.GC.GestionCom.Divers.ConsultationListeArchiveExerciceModule.ImprimerListeArchive
        /// </summary>
        private void OnExporterListeArchiveVersPressePapier(EventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            EventHandler<EventArgs> eventHandler = ImprimerListeArchive;
            if (eventHandler != null)
            {
                eventHandler(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Starts null and is filled the first time the ContexteJournal property is read, so it is
        /// built at most once per module instance.
        /// </summary>
        private ContexteJournal _contexteJournal = null;
        public ConsultationListeArchiveExerciceModule()
        {
            // Every completed load of the manager rebuilds the list through ChargerCurrentItems.
            Manager.LoadExecuted += new EventHandler<ExecutedEventArgs>(Manager_LoadExecuted);
            // Newest exercise start date comes first; years that start on the same date are then
            // ordered by billing company code, ascending.
            CurrentItems.SortDescriptions.Add(new SortDescription("Entite.DateIntervaleExercice.StartDate", ListSortDirection.Descending));
            CurrentItems.SortDescriptions.Add(new SortDescription("CodeEntrepriseFacturante", ListSortDirection.Ascending));
            Manager.LoadExecutedDefault(this);
        }

        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            ChargerCurrentItems();
        }

        public override void OnInitialized()
        {
            // Billing companies are added to the reference data before ChargerDonneesRef, so they
            // load in the same pass that DonnerCodeEntreprise later relies on.
            CommonDataProvider.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(CommonDataProvider);

            BusinessResult br;
            CommonDataProvider.ChargerDonneesRef(out br);

            // A failed reference load is only reported here; initialization still ends normally.
            CheckBusinessResult(br);
        }

        private void ChargerCurrentItems()
        {
            BusinessResult<List<ArchiveExerciceListe>> result = ServiceProviderHelper<IArchiveExerciceService>.Instance.ChargerListeArchiveExerciceListe();
            // When the service call fails, the current list is kept as it is. On success it is
            // fully replaced, and Refresh reapplies the two sort descriptions.
            if (CheckBusinessResult(result))
            {
                CurrentEntities.Clear();
                CurrentEntities.AddRange(result.Value.Select(ArchiveExerciceUIRules.CreerArchiveExerciceUI));
                CurrentItems.Refresh();
            }
        }

        private static IEnumerable<ArchiveExerciceListe> DonnerListeEntite(IList<ArchiveExerciceListeUIView> liste)
        {
            // Builds lightweight entities that carry only the id, the period and the company.
            // Origin is set to Manuelle whatever the source archive had, because these are created
            // by user action. The sequence is lazy and is read once, by ToList in
            // ArchiverListeExercice.
            return liste.Select(entiteUI => new ArchiveExerciceListe
            {
                Id = entiteUI.Entity.Entite.Id,
                DateIntervaleExercice = entiteUI.Entity.Entite.DateIntervaleExercice,
                EntrepriseFacturanteId = entiteUI.Entity.Entite.EntrepriseFacturanteId,
                OrigineArchive = CommonCst.OrigineArchiveEnum.Manuelle
            });
        }

        private void ArchiverListeExercice(IList<ArchiveExerciceListeUIView> liste)
        {
            using (DossierInteropService interop = new DossierInteropService())
            {
                // The lock is taken inside the try, so the finally block unlocks the dossier on
                // success, on the early return after a journal failure and on any exception.
                try
                {
                    // Entité modifié hors de cet écran, on verrouille le dossier
                    interop.VerrouillerDossier();
                    Wait.ShowWaitStatus();

                    ReplicationTableInteropServiceProxy.Instance.RepliquerTablesParadox(ReplicationTableInteropEnum.Cuverie);

                    List<ArchiveExerciceListe> listeEntite = DonnerListeEntite(liste).ToList();
                    // Capacity is the total count, but the list is cleared for each company group,
                    // so every AjouterListeTreatmentReport call receives only that company's
                    // entries.
                    List<TreatmentReport> eventsArchivageJournalListe = new List<TreatmentReport>(listeEntite.Count);
                    // Example: three selected years, two for company A and one for B, give two
                    // groups and so two journal calls, followed by one archive call with all three
                    // years.
                    foreach (var grpEnt in listeEntite.GroupBy(exercice => exercice.EntrepriseFacturanteId))
                    {
                        // Every item in a group shares the same EntrepriseFacturanteId, so the
                        // first item is enough to build the group's context.
                        var contexte = DonnerSocieteContexteJournal(grpEnt.First());
                        eventsArchivageJournalListe.Clear();
                        foreach (ArchiveExerciceListe exercice in grpEnt)
                        {
                            // The message shows the start date and the end date; an open-ended
                            // year with no EndDate uses today's date. StartDate is read with
                            // .Value, so it must be set.
                            eventsArchivageJournalListe.Add(JournalRules.CreerEvenementJournal(
                                contexte,
                                ApplicationResources.Instance.GetString(
                                    ResourceKeys.GestionCom.Divers.ConsultationListeArchiveExerciceForm.TraitementManuel,
                                    exercice.DateIntervaleExercice.StartDate.Value.ToShortDateString(),
                                    (exercice.DateIntervaleExercice.EndDate ?? DateTime.Today).ToShortDateString()
                                ),
                                CommonCst.GCTreatmentTypeEnum.Archivage,
                                true
                            ));
                        }
                        // If any group's journal call fails, the method returns before the archive
                        // service is called. Journal calls already made for earlier groups are not
                        // undone here.
                        if (!CheckBusinessResult(ServiceProviderHelper<IJournalService>.Instance.AjouterListeTreatmentReport(eventsArchivageJournalListe, contexte, checkTreatment: true)))
                        {
                            return;
                        }
                    }

                    BusinessResult result = ServiceProviderHelper<IArchiveExerciceService>.Instance.ArchiverListeExercice(listeEntite);
                    if (CheckBusinessResult(result))
                    {
                        DialogBox.ShowInformation(ResourceKeys.GestionCom.Divers.ConsultationListeArchiveExerciceForm.Succes);
                        // After success the list is reloaded from the service, so the newly
                        // archived years appear.
                        ChargerCurrentItems();
                    }
                }
                finally
                {
                    interop.DeverouillerDossier();
                }
            }
        }

        private ContexteJournal DonnerSocieteContexteJournal(ArchiveExerciceListe exercice)
        {
            // A deep copy is used so that setting SocieteId and CodeSociete for one company does
            // not change the cached context shared by later calls.
            var contexte = CloneableManager.DeepCopy(ContexteJournal);
            // With no exercise, or an empty company id, the copy is returned with the module's
            // default company values.
            if (exercice != null && !GuidHelper.IsNullOrEmpty(exercice.EntrepriseFacturanteId))
            {
                contexte.SocieteId = exercice.EntrepriseFacturanteId;
                BusinessResult<string> codeDossierResult = DonnerCodeEntreprise(exercice.EntrepriseFacturanteId);
                // A failed code lookup is reported here, but the context is still returned.
                CheckBusinessResult(codeDossierResult);
                contexte.CodeSociete = codeDossierResult.Value;
            }
            return contexte;
        }

        private bool PeutExporterListeArchive(IList<ArchiveExerciceListeUIView> liste)
        {
            // Validation runs on the underlying archive entities, not on the views.
            BusinessResult br = ArchiveExerciceRules.ControlerListePeutExporter(liste.Select(view => view.Entity.Entite));
            return CheckBusinessResult(br);
        }

        private void ExporterListeArchive(IList<ArchiveExerciceListeUIView> liste)
        {
            string dossier = null;
            using (System.Windows.Forms.FolderBrowserDialog folderBrowserDialogVue = new System.Windows.Forms.FolderBrowserDialog())
            {
                // Cancelling the dialog leaves dossier null, so nothing is exported.
                if (folderBrowserDialogVue.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    dossier = folderBrowserDialogVue.SelectedPath;
                }
            }
            if (dossier != null)
            {
                ExporterListeArchive(liste, dossier);
            }
        }

        private void ExporterListeArchive(IList<ArchiveExerciceListeUIView> liste, string dossier)
        {
            var archiveExerciceParameters = new ArchiveExerciceParameters();
            // Only the ids of the selected years are sent; the service sends back their details as
            // a stream.
            archiveExerciceParameters.ListeExerciceId.AddRange(liste.Select(entite => entite.Entity.Entite.Id));
            // The using block keeps the stream response open until every detail has been read and
            // written, then disposes it.
            using (var streamResponse = ServiceProviderHelper<IArchiveExerciceStreamingService>.Instance.ChargerListeDetail(archiveExerciceParameters))
            {
                if (CheckBusinessResult(streamResponse.Br))
                {
                    foreach (var detail in ArchiveExerciceStreamingHelper.LireReponseChargerListeDetail(streamResponse.Stream))
                    {
                        // The module passes itself as the IArchiveExerciceDataProvider, which lets
                        // the rule look up company codes through DonnerCodeEntreprise. If one name
                        // fails, only that file is skipped; the other details are still written.
                        BusinessResult<string> fileNameResult = ArchiveExerciceRules.DonnerNomArchive(detail.Description, this);
                        if (CheckBusinessResult(fileNameResult))
                        {
                            // The name's extension is replaced with .zip, for example "name.txt"
                            // becomes "name.zip" and "name" becomes "name.zip". WriteAllBytes
                            // overwrites any file that already has this name in the chosen folder.
                            File.WriteAllBytes(Path.Combine(dossier, Path.ChangeExtension(fileNameResult.Value, ".zip")), detail.Image);
                        }
                    }
                }
            }
        }

        public BusinessResult<string> DonnerCodeEntreprise(Guid entrepriseFacturanteId)
        {
            var result = new BusinessResult<string>();

            // Errors from the lookup are merged into the result. Value is set to the company's
            // dossier code only on success, so callers must check IsSuccess before using it.
            var entrepriseResult = CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(entrepriseFacturanteId);
            result.Merge(entrepriseResult);
            if (result.IsSuccess)
            {
                result.Value = entrepriseResult.Value.Dossier.Code;
            }

            return result;
        }

        #region Propriétés

        /// <summary>
        /// Create, modify and delete rights all point to the same functionality code, so one right
        /// covers every action on this screen.
        /// </summary>
        public override String CodeFonctionnaliteCreation { get { return IdentifiantsFonctionnalites.General.OptionUtilitaireArchivageFiscal; } }
        public override String CodeFonctionnaliteModification { get { return IdentifiantsFonctionnalites.General.OptionUtilitaireArchivageFiscal; } }
        public override String CodeFonctionnaliteSuppression { get { return IdentifiantsFonctionnalites.General.OptionUtilitaireArchivageFiscal; } }
        protected CommonDataProvider CommonDataProvider
        {
            get
            {
                return InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription);
            }
        }

        protected ContexteJournal ContexteJournal
        {
            get
            {
                if (_contexteJournal == null)
                {
                    // Built from the current dossier context and the current client context, then
                    // reused for every later journal operation in this module.
                    _contexteJournal = JournalUIRules.DonnerContexteJournal(GC.Common.InfosDossierUIContext.DefaultContext, Lanlavik.Progiciel.ServiceModel.ClientContext.Current);
                }
                return _contexteJournal;
            }
        }

        #endregion
    }
}
