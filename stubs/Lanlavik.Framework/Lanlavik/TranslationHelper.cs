// Stands in for the maker's TranslationHelper (Lanlavik): the application's text of a resource key, formatted with its
// values, as ApplicationResources gives it (the till ticket's button labels read it).
namespace Lanlavik
{
    public static class TranslationHelper
    {
        /// <summary>The text of this resource key, formatted with these values.</summary>
        public static string Translate(string key, params object[] args)
        {
            return ApplicationResources.Instance.GetString(key, args);
        }
    }
}
