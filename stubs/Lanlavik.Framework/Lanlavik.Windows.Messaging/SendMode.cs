// Stands in for the maker's mail sending modes (Lanlavik.Windows.Messaging.SendMode): how a mail leaves, as the
// GC's mail helper passes it on. Asynchrone is another name of Asynchronous (the till names it so).
namespace Lanlavik.Windows.Messaging
{
    public enum SendMode
    {
        /// <summary>The mail opens in the editor, one for all recipients.</summary>
        EditOne = 0,
        /// <summary>The mail is sent without being shown.</summary>
        SilentSend = 1,
        /// <summary>The mail is sent in the background.</summary>
        Asynchronous = 2,
        Asynchrone = Asynchronous,
    }
}
