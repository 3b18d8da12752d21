// Stands in for the maker's Lanlavik.LanlavikExtensions.As: an object seen as the given type (null when it is not one).
namespace Lanlavik
{
    public static partial class LanlavikExtensions
    {
        public static T As<T>(this object valeur) where T : class
        {
            return valeur as T;
        }
    }
}
