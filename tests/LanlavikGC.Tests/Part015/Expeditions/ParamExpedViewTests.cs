using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions.SaisieParamExped;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The shipment parameters' view (ParamExpedView): an active print without its form is reported once, whatever the
    // number of parameter views made before.
    public class ParamExpedViewTests
    {
        [Fact]
        public void An_active_print_without_form_is_reported_once_when_earlier_views_exist()
        {
            new ParamExpedView { Entity = new ParamExped() };
            var vue = new ParamExpedView { Entity = new ParamExped { ImpBordExpActif = true } };

            Assert.Single(ParamExpedView.ParamExpedViewInstance.Validate(vue).Violations);
        }
    }
}
