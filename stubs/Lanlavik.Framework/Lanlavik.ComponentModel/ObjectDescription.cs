// Stands in for the maker's untyped object description (Lanlavik.ComponentModel.IObjectDescription), which
// every typed description is, and which a reference description (RefObjectDescription<T>.TranslateFor) can
// be bound to.
namespace Lanlavik.ComponentModel
{
    public interface IObjectDescription
    {
    }

    public partial class RefObjectDescription<T>
    {
        /// <summary>Binds this reference to a description of a T (any other kind is refused).</summary>
        public void TranslateFor(IObjectDescription target)
        {
            TranslateFor((IObjectDescription<T>)target);
        }
    }
}
