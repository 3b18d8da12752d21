using Lanlavik.Data;
using Lanlavik.GC.Common;
using Xunit;

namespace LanlavikGC.Tests.Part002.Common
{
    // The till ticket's mail sending (SaisieTicketModule): the plain-message violations of the sending are taken out of its
    // result, and their removal tells the ticket that the mail failed (so it offers to print instead); a GC rule's error stays.
    public class GCBusinessResultHelperTests
    {
        [Fact]
        public void Message_violations_are_removed_and_reported_rule_errors_stay()
        {
            var envoi = new BusinessResult();
            envoi.Violations.Add(0, BusinessViolationLevel.Error, "Le mail n'a aucun destinataire.");
            envoi.Violations.Add(BusinessErrorKindsCommon.ErreursMail.ModeleMailUtilise, BusinessViolationLevel.Error, "Modèle utilisé");

            Assert.True(GCBusinessResultHelper.RetirerViolations(envoi, v => BusinessResultRules.EstBusinessErrorKindMessage(v.ErrorKind)));
            Assert.Single(envoi.Violations);
            Assert.Equal(BusinessErrorKindsCommon.ErreursMail.ModeleMailUtilise, envoi.Violations[0].ErrorKind);

            Assert.False(GCBusinessResultHelper.RetirerViolations(envoi, v => BusinessResultRules.EstBusinessErrorKindMessage(v.ErrorKind)));
        }
    }
}
