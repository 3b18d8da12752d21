// Missing from the first commit, written from its callers (part 015's EnvoiMailHelper): the UI entity of the GC's
// mail window, what the window is opened with: the mail, the customers or suppliers it is for, whether it leaves
// without being shown, and how the receivers are picked.
using System;
using System.Collections.Generic;
using Lanlavik.Windows.Messaging;

namespace Lanlavik.GC.Common.Messaging
{
    public class EnvoiMailUI
    {
        public EnvoiMailUI()
        {
            IdTiers = new List<Guid>();
        }

        /// <summary>The window lists every customer or supplier, not only those with an address.</summary>
        public bool VoirTousTiers { get; set; }

        /// <summary>The mail leaves without the window being shown.</summary>
        public bool EnvoiSilencieux { get; set; }

        /// <summary>The customers or suppliers (or contacts) the mail is for.</summary>
        public List<Guid> IdTiers { get; set; }

        public ReceiversSelectMode ReceiversSelectMode { get; set; }

        /// <summary>The label shown above the receivers' choice.</summary>
        public string LibelleDestinataire { get; set; }

        public Lanlavik.Data.Messaging.Message Message { get; set; }
    }
}
