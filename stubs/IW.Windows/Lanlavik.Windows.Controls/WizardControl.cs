// Stand-in for the maker's wizard control (Lanlavik.Windows.Controls, IW.Windows): the rest of WizardControl
// (declared in LookupAndDisplayControls.cs). It follows the WizardManager it is given: its buttons' commands
// (next page, previous page, close = finish, stop = cancel) go through the manager, and the wizard's end (finish or
// cancel whose handlers left Success set) raises Finished.
using System;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    public partial class WizardControl
    {
        public static readonly RoutedEvent FinishedEvent = EventManager.RegisterRoutedEvent(
            "Finished", RoutingStrategy.Bubble, typeof(EventHandler<WizardFinishedRoutedEventArgs>), typeof(WizardControl));

        private WizardManager _manager;

        public WizardControl()
        {
            CommandBindings.Add(new CommandBinding(NavigationCommands.NextPage, (s, e) => Manager.Next(), (s, e) => e.CanExecute = Manager != null && Manager.CanNext()));
            CommandBindings.Add(new CommandBinding(NavigationCommands.PreviousPage, (s, e) => Manager.Previous(), (s, e) => e.CanExecute = Manager != null && Manager.CanPrevious()));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Close, (s, e) => Terminer(Manager.Finish()), (s, e) => e.CanExecute = Manager != null && Manager.CanFinish()));
            CommandBindings.Add(new CommandBinding(ApplicationCommands.Stop, (s, e) => Terminer(Manager.Cancel()), (s, e) => e.CanExecute = Manager != null && Manager.CanCancel()));
        }

        public event EventHandler<WizardFinishedRoutedEventArgs> Finished
        {
            add { AddHandler(FinishedEvent, value); }
            remove { RemoveHandler(FinishedEvent, value); }
        }

        public WizardManager Manager
        {
            get { return _manager; }
            set
            {
                if (_manager != null)
                    _manager.CurrentStepChanged -= Manager_CurrentStepChanged;
                _manager = value;
                if (_manager != null)
                    _manager.CurrentStepChanged += Manager_CurrentStepChanged;
                AfficherEtape();
            }
        }

        private void Manager_CurrentStepChanged(object sender, EventArgs e)
        {
            AfficherEtape();
        }

        // the step's object is what the control shows
        private void AfficherEtape()
        {
            DataContext = _manager != null && _manager.CurrentStep != null ? _manager.CurrentStep.Context : null;
            CommandManager.InvalidateRequerySuggested();
        }

        private void Terminer(WizardFinishEventArgs e)
        {
            if (e != null && e.Success)
                RaiseEvent(new WizardFinishedRoutedEventArgs(FinishedEvent, this, e.IsCanceled));
        }
    }
}
