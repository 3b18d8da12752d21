// Stands in for the maker's mail window (Lanlavik.Windows.Messaging.ReceiversSelectMode): how the window lets the
// user pick the receivers among the customers or suppliers it is opened for.
namespace Lanlavik.Windows.Messaging
{
    public enum ReceiversSelectMode
    {
        /// <summary>Every receiver goes in the To field.</summary>
        MultipleInTo = 0,
        /// <summary>One receiver is chosen.</summary>
        SelectOne = 1,
        /// <summary>One receiver is chosen among every combination of the GC's customers or suppliers.</summary>
        SelectOneAllTiersCombinationsGC = 2,
    }
}
