using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieSalonExport;
using Xunit;

namespace LanlavikGC.Tests.Part015.Documents
{
    // The export show entry (SaisieSalonExportModule), a modal dialog: it writes the validated country back into the
    // caller's object, and only into the one of the entry being validated.
    public class SaisieSalonExportModuleTests
    {
        [Fact]
        public void Validating_a_later_entry_leaves_the_country_of_an_earlier_caller_alone()
        {
            var premier = new SalonExportUI { PaysId = "IT" };
            new SaisieSalonExportModule().InitialiserSaisie(premier);

            var second = new SalonExportUI { PaysId = "DE" };
            var module = new SaisieSalonExportModule();
            module.InitialiserSaisie(second);
            module.CurrentEntity.PaysId = "FR";
            Assert.True(SalonExportUIView.SalonExportUIViewInstance.Validate(module.CurrentItem).IsSuccess);

            Assert.Equal("FR", second.PaysId);
            Assert.Equal("IT", premier.PaysId);
        }
    }
}
