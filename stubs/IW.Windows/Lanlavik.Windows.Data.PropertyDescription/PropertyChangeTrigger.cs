// Stands in for the maker's PropertyChangeTrigger (Lanlavik.Windows.Data.PropertyDescription): what started the change
// of a described property that its Changing/Changed handlers receive. The stand-in views write every value through
// SetValue from the program (no stand-in control writes a value of its own), so a change they raise is Code.
namespace Lanlavik.Windows.Data.PropertyDescription
{
    public enum PropertyChangeTrigger
    {
        Code,
        User,
        // named by callers; no file shows its code: each stands for the trigger that the comments beside its use tell of
        DIRECT = Code, Update = Code, ValueChanged = Code,
        ByUser = User, Input = User, ModifierUtilisateur = User, PropertySetValueUI = User, UIChange = User, Ui = User,
        UserChange = User, UserEntry = User, UserInput = User, UserInterface = User, ValueChangedByUser = User,
        Lost = User, LocalUpdate = User, Unknown = User,
        // named by the wine/alcohol record: a value entered (its warning is shown on entry, not on load)
        CurrentValueChanged = User,
        // named by the regional settings' checks: a value typed by hand (not picked from a list)
        Manual = User,
        // named by the register print; no file shows its value: the next free one (no stand-in view raises it)
        None = 2,
    }

    public abstract partial class InputPropertyDescriptorEventArgs<TEntity, TView, T>
    {
        public PropertyChangeTrigger PropertyChangeTrigger { get; protected set; }
    }
}
