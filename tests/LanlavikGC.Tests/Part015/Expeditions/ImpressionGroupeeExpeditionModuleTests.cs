using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions.ImpressionGroupeeExpedition;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The shipment's grouped print dialog (ImpressionGroupeeExpeditionModule), a modal dialog: it starts from the caller's
    // papers and, once validated, writes the papers chosen back into the caller's object of that dialog only.
    public class ImpressionGroupeeExpeditionModuleTests
    {
        [Fact]
        public void Validating_a_later_dialog_leaves_the_papers_of_a_cancelled_one_alone()
        {
            var premier = new ImpressionGroupeeExpeditionUI();
            var ancien = new ImpressionGroupeeExpeditionModule();
            ancien.AppelDepuisExpedition(ref premier);
            ancien.CurrentEntity.EstImprimeCMR = true;

            var second = new ImpressionGroupeeExpeditionUI { EstImprimeCMR = true };
            var module = new ImpressionGroupeeExpeditionModule();
            module.AppelDepuisExpedition(ref second);
            module.CurrentEntity.EstImprimePackingList = true;
            Assert.True(ImpressionGroupeeExpeditionUIView.ImpressionGroupeeExpeditionUIViewInstance.Validate(module.CurrentItem).IsSuccess);

            Assert.True(second.EstImprimePackingList);
            Assert.False(premier.EstImprimeCMR);
        }
    }
}
