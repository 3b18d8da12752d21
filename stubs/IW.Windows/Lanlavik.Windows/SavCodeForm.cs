// Stands in for the maker's support-code prompt (Lanlavik.Windows.SavCodeForm): before an operation reserved to the maker's
// support (reopening a closed DRM, rewriting a closed month's duties, a definitive register), it asks for the code the
// support gives. The support's codes are not to be had: the stand-in accepts none, so those operations stay refused.
namespace Lanlavik.Windows
{
    public static partial class SavCodeForm
    {
        /// <summary>Whether the user gave a valid support code: never, here.</summary>
        public static bool AskSavCode()
        {
            return false;
        }
    }
}
