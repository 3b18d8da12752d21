using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions.SaisiePanachage;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The mixing entry's view (PanachageUIView): its gift article help text is set when the view gets its entity, and not
    // when another mixing view gets one.
    public class PanachageUIViewTests
    {
        [Fact]
        public void A_new_mixing_view_leaves_the_gift_help_text_of_an_earlier_one_alone()
        {
            var ancienne = new PanachageUIView { Entity = new PanachageUI() };
            ancienne.InfoArticleCadeau = "texte";

            new PanachageUIView { Entity = new PanachageUI() };

            Assert.Equal("texte", ancienne.InfoArticleCadeau);
        }
    }
}
