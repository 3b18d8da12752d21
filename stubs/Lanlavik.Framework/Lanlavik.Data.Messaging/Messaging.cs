// Stand-in for the maker's messaging framework (Lanlavik.Data.Messaging): a mail message with its
// title, body and attached files.
using System.Collections.Generic;

namespace Lanlavik.Data.Messaging
{
    public partial class MessageAttachment
    {
        public string Label { get; set; }
        public string Path { get; set; }
    }

    public partial class Message
    {
        public Message()
        {
            Attachment = new List<MessageAttachment>();
        }

        public string Title { get; set; }
        public string ContentText { get; set; }
        public List<MessageAttachment> Attachment { get; private set; }
    }
}
