/*
 * Hosts two schedule controls, one for GRC appointments and one for GRC tasks. Each control opens
 * its own entry form and a shared delete form, and the toolbar buttons and actions are routed to
 * the matching control. When a new appointment is started, AppointmentCreating records the
 * collaborator and the chosen type of third party and raises _estEnCreation;
 * PreparerParametresFenetre then consumes that flag when the entry form opens and gets its
 * parameter from the module. Changes made directly on the schedule are saved item by item, while
 * changes coming from the entry form (flagged by DialogClosing) trigger a full reload. The
 * _estEnSauvegarde state stops these saves and reloads from running again while one is already in
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Schedule;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using LanlavikData = Lanlavik.Data;
using LanlavikComponentModel = Lanlavik.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Windows.Data;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.GRC.Agenda.ConsultationAgenda;
using Action = System.Action;
using Button = System.Windows.Controls.Button;
using ToolBar = System.Windows.Controls.ToolBar;

namespace Lanlavik.GC.GestionCom.GRC.Agenda
{
    using Resource = Telerik.Windows.Controls.Resource;
    /// <summary>
    /// Interaction logic for ConsultationAgendaForm.xaml
    /// </summary>
    public partial class ConsultationAgendaForm : Lanlavik.GC.Common.UIFormGC, IConsultationAgenda
    {
        #region attributs
        /// <summary>
        /// Set in XScheduleControl_AppointmentCreating: CLIENT unless the purchase option is active
        /// on a central site and the user picks supplier. It is read only when an entry form is
        /// being prepared for creation.
        /// </summary>
        private  TypeTiersEnum _typeTiersChoisi;
        /// <summary>
        /// Parsed from the resource of type "CollaborateurId" on a new appointment, with the last
        /// such resource winning. It is Guid.Empty for any other kind of item. Guid.Parse throws if
        /// the resource name is not a GUID.
        /// </summary>
        private Guid _collaborateurOuvertureId;

        /// <summary>
        /// Est ce que la modification ou suppression d'un rdv ou d'une tâche s'est fait sur la fenetre de saisie
        /// </summary>
        private bool _estEditionParFenetre;
        /// <summary>
        /// Est ce que l'agenda a besoin de charger les infos du rendezvous en cours de création 
        /// </summary>
        private bool _estEnCreation;

        /// <summary>
        /// Included in Module.States while a save or reload runs. Each handler checks IsActive
        /// first, so an event raised during LoadItems or a save does not start the same work again.
        /// </summary>
        private Lanlavik.State _estEnSauvegarde = new Lanlavik.State("SauvegardeRDVEnCours");
        #endregion

        #region propriétés
        /// <summary>
        /// Typed view of InternalModule. It is valid only after InitializeModule, and the cast
        /// fails if InternalModule holds another module type.
        /// </summary>
        public new ConsultationAgendaModule Module
        {
            get { return (ConsultationAgendaModule)InternalModule; }
        }
        #endregion

        #region static

        /// <summary>
        /// Méthode d'intialisation du ConsultationAgendaModule
        /// </summary>
        private new void InitializeModule()
        {
            // The constructor calls this first, because later constructor steps use Module.
            InternalModule = UIModuleFactory.CreateModule<ConsultationAgendaModule>();
        }

        #endregion

        #region ctor

        public ConsultationAgendaForm()
        {
            InitializeModule();

            InitializeComponent();

            // Double-clicking or creating an appointment opens SaisieRendezVousGRCForm.
            // ParameterInitialize lets the form supply that dialog's parameter before it opens.
            xScheduleControl.SchedulerDialogHostFactory.AppointmentDialogFormType = typeof (SaisieRendezVousGRCForm);
            xScheduleControl.SchedulerDialogHostFactory.DeleteAppointmentDialogFormType = typeof (ScheduleDialogUIFormGC);
            xScheduleControl.SchedulerDialogHostFactory.ParameterInitialize += SchedulerDialogHostFactory_ParameterInitialize;

            // Same wiring for the task control, with SaisieTacheGRCForm as the entry form.
            xScheduleControlTaches.SchedulerDialogHostFactory.AppointmentDialogFormType = typeof (SaisieTacheGRCForm);
            xScheduleControlTaches.SchedulerDialogHostFactory.DeleteAppointmentDialogFormType = typeof (ScheduleDialogUIFormGC);
            xScheduleControlTaches.SchedulerDialogHostFactory.ParameterInitialize += TachesSchedulerDialogHostFactory_ParameterInitialize;

            // Next and previous navigation targets only the appointment control.
            xBoutonSuivant.CommandTarget = xScheduleControl;
            xBoutonPrecedent.CommandTarget = xScheduleControl;

            // The print command gets xDPImpression as its parameter, both from the action and from
            // the button.
            x_ActionImprimerAgenda.CommandParameter = xDPImpression;
            x_BoutonImprimerAgenda.CommandParameter = xDPImpression;

            x_ActionCreerRDV.CommandTarget = xScheduleControl;
            x_BoutonCreerRDV.CommandTarget = xScheduleControl;

            x_ActionCreerTache.CommandTarget = xScheduleControlTaches;
            x_BoutonCreerTache.CommandTarget = xScheduleControlTaches;

            // Whenever the view type changes, the visible hours are scrolled back to the start of
            // the working day.
            xScheduleControl.ActiveViewDefinition.Changed += new EventHandler(ActiveViewDefinition_Changed);

            // Gives the module a reference back to this form through IConsultationAgenda.
            Module.IConsultationAgenda = this;

            ParamChanged += new EventHandler<ParamChangeEventArgs>(ConsultationAgendaForm_ParamChanged);
        }

        /// <summary>
        /// Méthode appellée lorsque UIProxyOpener s'exécute avec le paramètre EstTestOuvertureFenetreActif a true.
        /// IMPORTANT :  cette méthode démarre le test d'ouverture des fenêtres  et ne doit pas être retirée.
        /// </summary>
        [LanlavikComponentModel.UIFormProxyOpenerInitializeMethodAttribute]
        public new void MethodePourTestOuvertureFenetres()
        {
            EstTestOuvertureFenetreActif = true;
        }

        void ConsultationAgendaForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // During the window-opening test, any edit started on the module is cancelled when the
            // parameter changes.
            if (EstTestOuvertureFenetreActif)
            {
                ((LanlavikData.OwnedEditableObjectBase)Module).CancelEdit();
            }
        }

        //Repositionne l'heure afin d'avoir l'horaire des heures de travail visible
        void ActiveViewDefinition_Changed(object sender, EventArgs e)
        {
            // Month view has no time ruler, so it is skipped. In the other views, the scroll is
            // queued on the dispatcher so it runs after this handler returns, once the new view
            // has been applied.
            if (xScheduleControl.ActiveViewDefinition.GetType() != typeof(MonthViewDefinition))
            {
                Dispatcher.BeginInvoke(new Action(() =>
                    {
                        xScheduleControl.ScrollTimeRuler(Module.PremiereHeureJournee, true, true);
                    }));
            }
        }

        /// <summary>
        /// Both dialog factories share PreparerParametresFenetre, so appointments and tasks are
        /// prepared the same way.
        /// </summary>
        void TachesSchedulerDialogHostFactory_ParameterInitialize(object sender, ParameterInitializeEventArgs e)
        {
            PreparerParametresFenetre(e);
        }

        void SchedulerDialogHostFactory_ParameterInitialize(object sender, ParameterInitializeEventArgs e)
        {
            PreparerParametresFenetre(e);
        }

        /// <summary>
        /// Envoi les parametres vers la fenêtre de RDV ou de tache à afficher
        /// </summary>
        /// <param name="e"></param>
        private void PreparerParametresFenetre(ParameterInitializeEventArgs e)
        {
            // Only entry (Edit) dialogs get a parameter. The delete dialog's parameter is left
            // untouched.
            if (e.DialogType == DialogType.Edit)
            {
                // The creation flag is used once and then cleared, so the next entry dialog opens
                // the existing item instead of a new one.
                if (_estEnCreation)
                {
                    e.Param = Module.InitialiserConteneurDonneesGRCPourCreation(_typeTiersChoisi, _collaborateurOuvertureId);
                    _estEnCreation = false;
                }
                else
                {
                    // The type of the current item decides the parameter: an appointment view or a
                    // task view passes its Id. If the item is neither, e.Param keeps its previous
                    // value.
                    RendezVousGRCAgendaUIView RendezVousGRCView = e.ScheduleView.CurrentAppointment as RendezVousGRCAgendaUIView;
                    if (RendezVousGRCView != null)
                    {
                        e.Param = new ConteneurDonneesGRC
                          {
                              Identifiant = RendezVousGRCView.Id,
                          };
                    }

                    TacheGRCAgendaUIView TacheGRCView = e.ScheduleView.CurrentAppointment as TacheGRCAgendaUIView;
                    if (TacheGRCView != null)
                    {
                        e.Param = new ConteneurDonneesGRC
                        {
                            Identifiant = TacheGRCView.Id,
                        };
                    }
                }
            }
        }

        void XScheduleControl_VisibleRangeChanged(object sender, EventArgs e)
        {
            // The module's date limits are updated first, then the non-working hours are rebuilt
            // from the start of the new visible range.
            Module.ChangerDatesLimites(xScheduleControl.VisibleRange.Start, xScheduleControl.VisibleRange.End);

            //MAJ des heures non travaillees
            Module.CreerHeuresNonTravaillees(xScheduleControl.VisibleRange.Start);

            // The header text is computed later on the dispatcher. Day and month views format
            // Module.DateActuelle, while week views format the visible range. Any other view value
            // leaves the text unchanged.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                switch (Module.VueAgendaSelectionnee)
                {
                    case VueAgendaEnum.Jour:
                        Module.TextePlageVisible = string.Format(CultureInfo.CurrentUICulture.DateTimeFormat, "{0:dddd d MMMM yyyy}", Module.DateActuelle);
                        break;
                    case VueAgendaEnum.SemaineTravail:
                    case VueAgendaEnum.Semaine:
                        Module.TextePlageVisible = CreerTexteVisibleSemaine(CultureInfo.CurrentUICulture.DateTimeFormat, xScheduleControl.VisibleRange.Start, xScheduleControl.VisibleRange.End);
                        break;
                    case VueAgendaEnum.Mois:
                        Module.TextePlageVisible = string.Format(CultureInfo.CurrentUICulture.DateTimeFormat, "{0:MMMM yyyy}", Module.DateActuelle);
                        break;
                }
            }));
        }
        #endregion

        #region méthodes
        /// <summary>
        /// The end of the visible range is exclusive, so one tick is removed to get the last
        /// visible day. Example: a range from the 3rd to midnight of the 10th of the same month
        /// reads "3 - 9 month year". A range from the 28th to midnight of the 5th of the next month
        /// reads "28 month - 4 nextmonth year". The year is repeated only when the range crosses a
        /// year.
        /// </summary>
        private static string CreerTexteVisibleSemaine(IFormatProvider infoFormat, DateTime dateDebut, DateTime dateFin)
        {
            string formatDate;
            if (dateDebut.Year == dateFin.Subtract(TimeSpan.FromTicks(1)).Year)
            {
                if (dateDebut.Month == dateFin.Subtract(TimeSpan.FromTicks(1)).Month)
                {
                    // "d " with a trailing space is a custom format, so it prints the day number
                    // alone rather than the short date.
                    formatDate = "{0:d } - {1:d MMMM yyyy}";
                }
                else
                {
                    formatDate = "{0:d MMMM} - {1:d MMMM yyyy}";
                }
            }
            else
            {
                formatDate = "{0:d MMMM yyyy} - {1:d MMMM yyyy}";
            }
            string visibleRange = string.Format(infoFormat, formatDate, dateDebut, dateFin.Subtract(TimeSpan.FromTicks(1)));
            return visibleRange;
        }

        /// <summary>
        /// After a creation, the items are reloaded so the new appointment appears, unless a save
        /// is already running. The entry-form flag is then reset, and the selection is cleared
        /// afterwards on the dispatcher.
        /// </summary>
        void XScheduleControl_AppointmentCreated(object sender, AppointmentCreatedEventArgs e)
        {
            if (!Module.States.IsActive(_estEnSauvegarde))
            {
                Module.States.Include(_estEnSauvegarde);
                try
                {
                    //Rechargement du module pour afficher le rendezvous précédant le rendezvous créé
                        Module.LoadItems();
                }
                finally
                {
                    Module.States.Exclude(_estEnSauvegarde);
                }
            }
            _estEditionParFenetre = false;
            Dispatcher.BeginInvoke(new Action(() =>
                {
                    Module.RelationSelectionnee = null;
                }));
        }

        /// <summary>
        /// An edit made directly on the schedule saves the appointment's new values through the
        /// module, provided it has a non-empty Id. An edit that came from the entry form only
        /// reloads the items. Tasks are not handled here; their saves go through
        /// XScheduleControlTaches_AppointmentSaving.
        /// </summary>
        void XScheduleControl_AppointmentEdited(object sender, AppointmentEditedEventArgs e)
        {
            if (!Module.States.IsActive(_estEnSauvegarde))
            {
                Module.States.Include(_estEnSauvegarde);
                try
                {
                    if (!_estEditionParFenetre)
                    {
                        RendezVousGRCAgendaUIView RendezVousView = e.Appointment as RendezVousGRCAgendaUIView;
                        if (RendezVousView != null)
                        {
                            Guid rdvId = RendezVousView.Id;
                            if (!GuidHelper.IsNullOrEmpty(rdvId))
                                Module.SauverChangementRendezVousGRC(rdvId, e.Appointment);
                        }
                    }
                    else
                    {
                        Module.LoadItems();
                    }
                }
                finally
                {
                    Module.States.Exclude(_estEnSauvegarde);
                }
            }
            // The flag is reset even when the guard skipped the work, so it never carries over to
            // the next edit.
            _estEditionParFenetre = false;
        }

        /// <summary>
        /// Runs before the entry form opens. It stores the collaborator and the type of third party
        /// that PreparerParametresFenetre passes to the module.
        /// </summary>
        void XScheduleControl_AppointmentCreating(object sender, AppointmentCreatingEventArgs e)
        {
            RendezVousGRCAgendaUIView rendezVousUI = e.Appointment as RendezVousGRCAgendaUIView;
            if (rendezVousUI != null)
            {
                foreach (Resource resource in e.Appointment.Resources)
                {
                    if (resource.ResourceType == "CollaborateurId")
                        _collaborateurOuvertureId = Guid.Parse(resource.ResourceName);
                }
            }
            else
            {
                _collaborateurOuvertureId = Guid.Empty;
            }

            // The choice is asked only when the purchase option is active and the site is central.
            // The OK button means client, and the button mapped to Cancel means supplier. Any
            // result other than OK, closing the box included, gives supplier.
            if (InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
            {
                //Ajout des Buttons
                var clientButton = new DialogButtonDescription
                {
                    Content = ApplicationResources.Instance.GetString("GestionCom.GRC.Agenda.ChoixTypeTiersForm.Client"),
                    Button = DialogHostFlags.OK,
                    WindowDialogResult = true
                };
                var fournisseurButton = new DialogButtonDescription
                {
                    Content = ApplicationResources.Instance.GetString("GestionCom.GRC.Agenda.ChoixTypeTiersForm.Fournisseur"),
                    Button = DialogHostFlags.Cancel,
                    WindowDialogResult = true
                };
                List<DialogButtonDescription> listeEvent = new List<DialogButtonDescription>
                {
                    clientButton, fournisseurButton
                };
                var res = DialogBox.ShowMessage("GestionCom.GRC.Agenda.ChoixTypeTiersForm.QuelTypeDestinataire", listeEvent);
                if (res == Lanlavik.Windows.DialogResult.OK)
                {
                    _typeTiersChoisi = TypeTiersEnum.CLIENT;
                }
                else
                {
                    _typeTiersChoisi = TypeTiersEnum.FOURNISSEUR;
                }
            }
            else
            {
                _typeTiersChoisi = TypeTiersEnum.CLIENT;
            }
            // Set last, so the next Edit dialog prepared by PreparerParametresFenetre builds a
            // creation parameter.
            _estEnCreation = true;
        }

        /// <summary>
        /// Return creates a new item when nothing is selected and otherwise edits the selected
        /// relation. Every key is marked handled, not only Return.
        /// </summary>
        void XScheduleControlTaches_KeyDown(object sender, KeyEventArgs e)
        {
            RadScheduleView ScheduleView = sender as RadScheduleView;
            if (ScheduleView != null && e.Key == Key.Return)
            {
                if (Module.RelationSelectionnee == null)
                    RadScheduleViewCommands.CreateAppointment.Execute(null, ScheduleView);
                else
                    RadScheduleViewCommands.EditAppointment.Execute(Module.RelationSelectionnee, ScheduleView);
            }
            e.Handled = true;
        }

        /// <summary>
        /// Remplace la confirmation de suppression de l'agenda par la commande de suppression du module
        /// </summary>
        void XScheduleControl_ShowDialog(object sender, ShowDialogEventArgs e)
        {
            // Only the confirmation dialog is replaced. The module's delete command runs when a
            // relation is selected, and the control's own dialog is cancelled with a default
            // result of true.
            ConfirmDialogViewModel confirmDialogViewVM = e.DialogViewModel as ConfirmDialogViewModel;
            if (confirmDialogViewVM != null)
            {
                if (Module.RelationSelectionnee != null)
                {
                    Module.SupprimerEvenementCommand.Execute(null);
                }
                e.DefaultDialogResult = true;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Marks the next edit or save as coming from the entry form, so that handler reloads
        /// instead of saving the item again.
        /// </summary>
        void XScheduleControl_DialogClosing(object sender, CancelRoutedEventArgs e)
        {
            _estEditionParFenetre = true;
        }

        /// <summary>
        /// Mirrors XScheduleControl_AppointmentEdited for tasks. Here the entry-form flag is reset
        /// inside finally, so it is cleared only when the guard let the save run.
        /// </summary>
        void XScheduleControlTaches_AppointmentSaving(object sender, AppointmentSavingEventArgs e)
        {
            if (!Module.States.IsActive(_estEnSauvegarde))
            {
                Module.States.Include(_estEnSauvegarde);
                try
                {

                    if (!_estEditionParFenetre)
                    {
                        TacheGRCAgendaUIView tacheUI = e.Appointment as TacheGRCAgendaUIView;
                        if (tacheUI != null)
                        {
                            Guid tacheId = tacheUI.Id;
                            if (!GuidHelper.IsNullOrEmpty(tacheId))
                                Module.SauverChangementTacheGRC(tacheId, e.Appointment);
                        }
                    }
                    else
                    {
                        Module.LoadItems();
                    }
                }
                finally
                {
                    _estEditionParFenetre = false;
                    Module.States.Exclude(_estEnSauvegarde);
                }
            }
        }

        /// <summary>
        /// Returns the appointment control as the element to print. ImprimerContainerTache does the
        /// same for the task control.
        /// </summary>
        public FrameworkElement ImprimerContainerAgenda()
        {
            return xScheduleControl;
        }

        public FrameworkElement ImprimerContainerTache()
        {
            return xScheduleControlTaches;
        }

        #endregion
    }
}
