using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieEnvoiChorusPro;
using Xunit;

namespace LanlavikGC.Tests.Part015.Documents
{
    // Before an invoice is sent to Chorus Pro (the sending screen's check of its entry), the buyer's SIRET is checked:
    // it must be given, have 14 digits and pass its check digit.
    public class ChorusProUIRulesTests
    {
        [Fact]
        public void InvoiceIsSentOnlyWithAValidSiret()
        {
            Assert.True(ChorusProUIRules.ControlerEntiteEnvoiChorusPro(new EnvoiChorusProUI { Siret = "73282932000074" }).IsSuccess);
            Assert.True(ChorusProUIRules.ControlerEntiteEnvoiChorusPro(new EnvoiChorusProUI { Siret = null })
                .HasViolations(BusinessErrorKindsGestionCom.ChorusPro.SiretObligatoire));
            Assert.True(ChorusProUIRules.ControlerEntiteEnvoiChorusPro(new EnvoiChorusProUI { Siret = "7328293200007" })
                .HasViolations(BusinessErrorKindsGestionCom.SaisieClientFournisseur.SiretA14Caracteres));
            Assert.True(ChorusProUIRules.ControlerEntiteEnvoiChorusPro(new EnvoiChorusProUI { Siret = "73282932000075" })
                .HasViolations(BusinessErrorKindsGestionCom.SaisieClientFournisseur.SiretNonValide));
        }
    }
}
