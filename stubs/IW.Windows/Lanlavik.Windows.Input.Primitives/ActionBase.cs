// Stands in for the maker's base of its screen actions (Lanlavik.Windows.Input.Primitives.ActionBase), which owns the routed
// commands that the lookups' buttons raise.
namespace Lanlavik.Windows.Input.Primitives
{
    public abstract partial class ActionBase { }
}
