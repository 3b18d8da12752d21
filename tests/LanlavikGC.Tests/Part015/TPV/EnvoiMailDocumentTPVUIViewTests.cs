using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    // The till's mail dialog for a ticket or invoice (EnvoiMailDocumentTPVUIView): Send is refused without an address and
    // with a malformed one, and passes with a well-formed one.
    public class EnvoiMailDocumentTPVUIViewTests
    {
        private static Lanlavik.Data.BusinessResult Valider(string email)
        {
            var view = new EnvoiMailDocumentTPVUIView
            {
                Entity = new EnvoiMailDocumentTPVUI { Email = email, TypeDocument = DocumentCst.TypeDocumentEnum.Ticket, MontantTicket = 12.5m }
            };
            return EnvoiMailDocumentTPVUIView.EnvoiMailDocumentTPVUIViewInstance.Validate(view);
        }

        [Fact]
        public void Sending_needs_a_well_formed_address()
        {
            Assert.Contains(Valider("  ").Violations, v => v.ErrorKind == BusinessErrorKindsCommon.ErreursGeneriques.DonneeObligatoire);
            Assert.Contains(Valider("client-at-exemple").Violations, v => v.ErrorKind == BusinessErrorKindsCommon.ErreursCommunes.FormatDonneeNonValide);
            Assert.True(Valider("client@exemple.fr").IsSuccess);
        }
    }
}
