// Stands in for Telerik's ScheduleView event arguments (Telerik.Windows.Controls): an appointment being created,
// created, saved or edited (the first two and the saving can be cancelled), a dialog about to be shown, a dialog closing.
using System;
using System.Windows;

namespace Telerik.Windows.Controls
{
    /// <summary>An event about one appointment.</summary>
    public class AppointmentEventArgs : EventArgs
    {
        public AppointmentEventArgs(IAppointment appointment) { Appointment = appointment; }

        public IAppointment Appointment { get; private set; }
    }

    public class AppointmentCreatingEventArgs : AppointmentEventArgs
    {
        public AppointmentCreatingEventArgs(IAppointment appointment) : base(appointment) { }

        public bool Cancel { get; set; }
    }

    public class AppointmentCreatedEventArgs : AppointmentEventArgs
    {
        public AppointmentCreatedEventArgs(IAppointment appointment) : base(appointment) { }
    }

    public class AppointmentSavingEventArgs : AppointmentEventArgs
    {
        public AppointmentSavingEventArgs(IAppointment appointment) : base(appointment) { }

        public bool Cancel { get; set; }
    }

    public class AppointmentEditedEventArgs : AppointmentEventArgs
    {
        public AppointmentEditedEventArgs(IAppointment appointment) : base(appointment) { }
    }

    /// <summary>A dialog of the schedule about to be shown: its view model; a handler may cancel it and give its result.</summary>
    public class ShowDialogEventArgs : EventArgs
    {
        public ShowDialogEventArgs(object dialogViewModel) { DialogViewModel = dialogViewModel; }

        public object DialogViewModel { get; private set; }
        public bool? DefaultDialogResult { get; set; }
        public bool Cancel { get; set; }
    }

    /// <summary>A routed event that a handler may cancel.</summary>
    public class CancelRoutedEventArgs : RoutedEventArgs
    {
        public bool Cancel { get; set; }
    }
}
