// Stand-in for the maker's framework (Lanlavik.Data's DeepCopy extension into an existing instance):
// copies an entity's properties in depth into another instance of its type.
namespace Lanlavik.Data
{
    public static partial class CloneableExtensions
    {
        public static void DeepCopy<T>(this T source, T target) where T : class
        {
            CloneableManager.DeepCopy(source, target);
        }
    }
}
