using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions.SaisieOptimisationFraisPort;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The carriage-cost optimisation's criteria as their validation checks them before carriers are priced.
    public class OptimisationFraisPortCritereUIViewTests
    {
        [Fact]
        public void Criteria_with_no_quantity_are_refused()
        {
            var criteres = new OptimisationFraisPortCritereUI { Unite = ExpeditionCst.UniteTransportEnum.Colis, CpDepartement = "75", Pays = "FR", TypePort = ExpeditionCst.TypePortEnum.Avance, Nombre = null };
            var br = new BusinessResult();

            OptimisationFraisPortCritereUIView.ControlerChampsOptimisationCritere(criteres, br);

            Assert.False(br.IsSuccess);
            Assert.Single(br.Violations);
        }
    }
}
