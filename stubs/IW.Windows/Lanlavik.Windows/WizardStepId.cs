// Stand-in for the maker's wizard layer (Lanlavik.Windows, IW.Windows): the identifier of a wizard step.
// Two identifiers of the same name are the same step.
using System;

namespace Lanlavik.Windows
{
    public sealed class WizardStepId : IEquatable<WizardStepId>
    {
        public WizardStepId(string name)
        {
            if (name == null)
                throw new ArgumentNullException("name");
            Name = name;
        }

        public string Name { get; private set; }

        public bool Equals(WizardStepId other)
        {
            return !ReferenceEquals(other, null) && string.Equals(Name, other.Name, StringComparison.Ordinal);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as WizardStepId);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public static bool operator ==(WizardStepId a, WizardStepId b)
        {
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
        }

        public static bool operator !=(WizardStepId a, WizardStepId b)
        {
            return !(a == b);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
