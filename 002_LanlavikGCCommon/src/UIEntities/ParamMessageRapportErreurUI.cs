// GC's own UI entity (Lanlavik GC client), missing from the first commit, written from its callers (part 015's
// third-party import wizard and connector reception summary): the messages of an import report.
using System.Collections.Generic;

namespace Lanlavik.GC.Common
{
    public partial class ParamMessageRapportErreurUI
    {
        public ParamMessageRapportErreurUI()
        {
            ListeMessagesErreurs = new List<MessageRapportErreurUI>();
        }

        public List<MessageRapportErreurUI> ListeMessagesErreurs { get; set; }
    }
}
