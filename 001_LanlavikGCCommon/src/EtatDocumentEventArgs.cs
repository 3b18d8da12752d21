// Missing from the first commit, written from its callers (part 015's till: the cash-movement entry asks, the till ticket
// answers): whether a document (a till ticket) is being entered, asked of the open screens through
// NotifierDescriptions.EtatDocumentDescription.
using System;

namespace Lanlavik.GC.Common
{
    public class EtatDocumentEventArgs : EventArgs
    {
        /// <summary>Set by a screen that has a document under way.</summary>
        public bool DocumentEnCours { get; set; }
    }
}
