using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Xunit;

namespace LanlavikGC.Tests.Part015.Documents
{
    // The Chorus Pro sending: a failed step is written to the sending report and refuses the sending, a step that holds
    // adds nothing.
    public class SaisieEnvoiChorusProModuleTests
    {
        [Fact]
        public void A_failed_step_is_reported_and_refuses_the_sending()
        {
            var module = new SaisieEnvoiChorusProModule();
            var br = new BusinessResult();
            module.EmettreErreurRapport(br, false, "rien");
            Assert.True(br.IsSuccess);
            module.EmettreErreurRapport(br, true, "Le PDF n'a pas été généré");
            Assert.False(br.IsSuccess);
            Assert.Contains("Le PDF n'a pas été généré", module.RapportEnvoiChorusPro);
        }
    }
}
