// Missing from the first commit: the GC's helper on business results (the member that the Tiers rules call to list the
// deletion refusals of one kind, as ClientFournisseurRules.RecupererErreurDUnBrEtAjouterAuMessagePourSqlConstraint does).
using System;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    public static partial class GCBusinessResultHelper
    {
        /// <summary>The messages followed by the text of each violation of that kind in br, one per line.</summary>
        public static string RecupererErreurDUnBrEtAjouterAuMessage(BusinessResult br, int errorKind, string messages)
        {
            Requires.NotNull(br, "br");
            foreach (BusinessViolation violation in br.Violations.Where(v => v.ErrorKind == errorKind))
            {
                messages += violation.Message + Environment.NewLine;
            }
            return messages;
        }
    }
}
