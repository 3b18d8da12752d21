// Stands in for the maker's schedule control (Lanlavik.Windows.Controls.ScheduleControl, its wrapper of Telerik's
// RadScheduleView): the active view definition and the visible range it gives, the GC forms its dialogs open
// (SchedulerDialogHostFactory), and the appointment events around them: a creation (AppointmentCreating, the entry form,
// DialogClosing, AppointmentCreated), an edit (the entry form, DialogClosing, AppointmentSaving, AppointmentEdited), a
// deletion asked with the Delete key (ShowDialog with a ConfirmDialogViewModel, then the deletion form). No drawing here.
using System;
using System.Globalization;
using System.Windows.Input;
using Lanlavik.Windows.Controls.Schedule;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.ScheduleView;

namespace Lanlavik.Windows.Controls
{
    public class ScheduleControl : RadScheduleView
    {
        private readonly SchedulerDialogHostFactory _schedulerDialogHostFactory = new SchedulerDialogHostFactory();
        private ViewDefinitionBase _activeViewDefinition;
        private DateTime _dateCourante = DateTime.Today;
        private TimeSpan _heureVisible;

        public event EventHandler<AppointmentCreatingEventArgs> AppointmentCreating;
        public event EventHandler<AppointmentCreatedEventArgs> AppointmentCreated;
        public event EventHandler<AppointmentSavingEventArgs> AppointmentSaving;
        public event EventHandler<AppointmentEditedEventArgs> AppointmentEdited;
        public event EventHandler VisibleRangeChanged;
        public event EventHandler<ShowDialogEventArgs> ShowDialog;
        public event EventHandler<CancelRoutedEventArgs> DialogClosing;

        public ScheduleControl()
        {
            ActiveViewDefinition = new WeekViewDefinition();
            CommandBindings.Add(new CommandBinding(RadScheduleViewCommands.CreateAppointment, (s, e) => CreerRendezVous()));
            CommandBindings.Add(new CommandBinding(RadScheduleViewCommands.EditAppointment, (s, e) => EditerRendezVous((e.Parameter as IAppointment) ?? (CurrentAppointment as IAppointment))));
        }

        public SchedulerDialogHostFactory SchedulerDialogHostFactory
        {
            get { return _schedulerDialogHostFactory; }
        }

        /// <summary>The view shown; its changes recompute the visible range.</summary>
        public ViewDefinitionBase ActiveViewDefinition
        {
            get { return _activeViewDefinition; }
            set
            {
                if (_activeViewDefinition != null) _activeViewDefinition.Changed -= ActiveViewDefinition_Changed;
                _activeViewDefinition = value;
                if (_activeViewDefinition != null) _activeViewDefinition.Changed += ActiveViewDefinition_Changed;
                CalculerPlageVisible();
            }
        }

        /// <summary>The span shown (its end excluded).</summary>
        public DateSpan VisibleRange { get; private set; }

        /// <summary>Brings the time of day to the top of the time ruler.</summary>
        public void ScrollTimeRuler(TimeSpan timeOfDay, bool animate, bool forceTop)
        {
            _heureVisible = timeOfDay;
        }

        private void ActiveViewDefinition_Changed(object sender, EventArgs e)
        {
            CalculerPlageVisible();
        }

        private void CalculerPlageVisible()
        {
            if (_activeViewDefinition == null) return;
            var plage = _activeViewDefinition.GetVisibleRange(_dateCourante, CultureInfo.CurrentCulture);
            VisibleRange = new DateSpan(plage.Item1, plage.Item2.Date.AddDays(1));
            var handler = VisibleRangeChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>A new one-hour appointment at the start of the visible range, entered in the entry form.</summary>
        private void CreerRendezVous()
        {
            var debut = VisibleRange.Start.Add(_heureVisible);
            var rendezVous = new Appointment { Start = debut, End = debut.AddHours(1) };
            var creation = new AppointmentCreatingEventArgs(rendezVous);
            if (AppointmentCreating != null) AppointmentCreating(this, creation);
            if (creation.Cancel) return;

            CurrentAppointment = rendezVous;
            var resultat = SchedulerDialogHostFactory.Ouvrir(DialogType.Edit, this);
            FermerDialogue();
            if (resultat == DialogResult.OK && AppointmentCreated != null)
            {
                AppointmentCreated(this, new AppointmentCreatedEventArgs(rendezVous));
            }
        }

        /// <summary>An appointment entered again in the entry form; on OK it is saved, then said edited.</summary>
        private void EditerRendezVous(IAppointment rendezVous)
        {
            if (rendezVous == null) return;
            CurrentAppointment = rendezVous;
            var resultat = SchedulerDialogHostFactory.Ouvrir(DialogType.Edit, this);
            FermerDialogue();
            if (resultat != DialogResult.OK) return;

            var sauvegarde = new AppointmentSavingEventArgs(rendezVous);
            if (AppointmentSaving != null) AppointmentSaving(this, sauvegarde);
            if (!sauvegarde.Cancel && AppointmentEdited != null)
            {
                AppointmentEdited(this, new AppointmentEditedEventArgs(rendezVous));
            }
        }

        private void FermerDialogue()
        {
            if (DialogClosing != null) DialogClosing(this, new CancelRoutedEventArgs());
        }

        /// <summary>The Delete key asks the deletion of the current appointment: its confirmation, then the deletion form.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            var rendezVous = CurrentAppointment as IAppointment;
            if (e.Key != Key.Delete || rendezVous == null) return;

            var confirmation = new ShowDialogEventArgs(new ConfirmDialogViewModel(new[] { rendezVous }));
            if (ShowDialog != null) ShowDialog(this, confirmation);
            if (!confirmation.Cancel)
            {
                SchedulerDialogHostFactory.Ouvrir(DialogType.Delete, this);
            }
            e.Handled = true;
        }
    }
}
