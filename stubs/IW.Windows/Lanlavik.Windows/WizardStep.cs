// Stand-in for the maker's wizard layer (Lanlavik.Windows, IW.Windows): a step the wizard stands on, with the
// object (a module, most often) that the step shows.
namespace Lanlavik.Windows
{
    public class WizardStep
    {
        public WizardStep(WizardStepId id, object context)
        {
            Id = id;
            Context = context;
        }

        public WizardStepId Id { get; private set; }

        public object Context { get; private set; }
    }
}
