// Stands in for the maker's flag of a view's validation (EntityInstancePropertyValidatingEventArgs.IsChildInError):
// true when a child view of the validated view (an item of one of its lists) already failed its own validation, so
// that the view's handler skips the checks that would repeat the child's errors. The stand-in's validation
// (EntityInstanceProperty.Validate) validates no child view before the view itself: no child is found in error.
namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityInstancePropertyValidatingEventArgs<TEntity, TView>
    {
        public bool IsChildInError { get; internal set; }
    }
}
