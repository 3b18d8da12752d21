// Stands in for the maker's wait switch of the user context (Lanlavik.WaitingUserContext), which the Tiers lookups
// turn off around their own loading; it drives the same nested switch as Wait.EnableWaitStatus / DisableWaitStatus.
namespace Lanlavik
{
    public static class WaitingUserContext
    {
        public static void DisableWaitStatus() { Wait.DisableWaitStatus(); }

        public static void EnableWaitStatus() { Wait.EnableWaitStatus(); }
    }
}
