// Stands in for the maker's messaging framework (Lanlavik.Data.Messaging): the sender and the receivers of a mail
// (an address with the id of the customer, supplier or contact it belongs to), and a message's receiver lists.
using System;
using System.Collections.Generic;

namespace Lanlavik.Data.Messaging
{
    public partial class Sender
    {
        public string EMail { get; set; }
    }

    public partial class Receiver
    {
        public Guid Id { get; set; }
        public string EMail { get; set; }
    }

    /// <summary>The receivers of one field of a mail (To, Cc or Bcc).</summary>
    public partial class ReceiverCollection : List<Receiver>
    {
    }
}
