// Stands in for the maker's dialog factory of its schedule control (Lanlavik.Windows.Controls.Schedule): the GC form
// types opened to edit or delete an appointment, and the ParameterInitialize event through which the screen gives the
// opened form its parameter.
using System;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Telerik.Windows.Controls;

namespace Lanlavik.Windows.Controls.Schedule
{
    /// <summary>The kinds of dialog a schedule opens.</summary>
    public enum DialogType
    {
        Edit,
        Delete
    }

    /// <summary>A dialog about to be opened: its kind, the schedule, and the parameter a handler gives the form.</summary>
    public class ParameterInitializeEventArgs : EventArgs
    {
        public ParameterInitializeEventArgs(DialogType dialogType, RadScheduleView scheduleView)
        {
            DialogType = dialogType;
            ScheduleView = scheduleView;
        }

        public DialogType DialogType { get; private set; }
        public RadScheduleView ScheduleView { get; private set; }
        public object Param { get; set; }
    }

    /// <summary>Opens the schedule's dialogs as GC forms of the given types.</summary>
    public class SchedulerDialogHostFactory
    {
        public Type AppointmentDialogFormType { get; set; }
        public Type DeleteAppointmentDialogFormType { get; set; }

        public event EventHandler<ParameterInitializeEventArgs> ParameterInitialize;

        /// <summary>
        /// Opens the form of the dialog's kind modal, with the parameter the ParameterInitialize handlers give; no form
        /// type set for that kind opens nothing (Cancel).
        /// </summary>
        internal DialogResult Ouvrir(DialogType dialogType, RadScheduleView scheduleView)
        {
            var type = dialogType == DialogType.Edit ? AppointmentDialogFormType : DeleteAppointmentDialogFormType;
            if (type == null)
            {
                return DialogResult.Cancel;
            }
            var e = new ParameterInitializeEventArgs(dialogType, scheduleView);
            var handler = ParameterInitialize;
            if (handler != null) handler(scheduleView, e);
            var form = (UIForm)Activator.CreateInstance(type);
            return form.ShowDialog(e.Param);
        }
    }
}
