// Stands in for the maker's base of its screen actions (Lanlavik.Windows.Input.Primitives.ActionBase), which owns the routed
// commands that the lookups' buttons raise, and of its menu actions (MenuActionBase: an action with sub-actions); an action
// is a headered items control, named as the XAML names it.
namespace Lanlavik.Windows.Input.Primitives
{
    public abstract partial class ActionBase : System.Windows.Controls.HeaderedItemsControl { }

    /// <summary>An action of a menu or tree: its sub-actions are its items (HasItems when it has some).</summary>
    public abstract partial class MenuActionBase : ActionBase { }
}
