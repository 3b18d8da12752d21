// Stands in for the maker's messaging framework (Lanlavik.Data.Messaging): a mail's sender, its three receiver lists
// (To, Cc, Bcc) and its HTML body, beside the title, text body and attachments of Messaging.cs.
namespace Lanlavik.Data.Messaging
{
    public partial class Message
    {
        /// <summary>A new mail from this sender, with empty receiver lists.</summary>
        public Message(Sender sender)
            : this()
        {
            Sender = sender;
        }

        public Sender Sender { get; set; }
        public string ContentHtml { get; set; }

        public ReceiverCollection To { get { return _to ?? (_to = new ReceiverCollection()); } }
        public ReceiverCollection CarbonCopy { get { return _carbonCopy ?? (_carbonCopy = new ReceiverCollection()); } }
        public ReceiverCollection BlindCarbonCopy { get { return _blindCarbonCopy ?? (_blindCarbonCopy = new ReceiverCollection()); } }

        private ReceiverCollection _to;
        private ReceiverCollection _carbonCopy;
        private ReceiverCollection _blindCarbonCopy;
    }
}
