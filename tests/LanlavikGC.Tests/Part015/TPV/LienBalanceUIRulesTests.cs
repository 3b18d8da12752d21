using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    // The till settings' scale-link test: the driver asks the scale on the configured port; these machines have none.
    public class LienBalanceUIRulesTests
    {
        [Fact]
        public void Job_TestingTheScaleLinkFindsNoScaleOnThePort()
        {
            CodeErreurEnum resultat = LienBalanceUIRules.TesterLienBalance(new ParamLienBalance { PortCom = "COM1", UtiliseLienBalance = true });
            Assert.Equal(CodeErreurEnum.PortCOMIntrouvable, resultat);
        }

        [Fact]
        public void A_weighing_without_a_port_or_beyond_the_tare_limit_is_refused()
        {
            using (var sansPort = new ManagerBalance(new ParametresBalance { TareMaximale = TPVCst.TareMaximale }))
            {
                Assert.Equal(CodeErreurEnum.PortCOMIntrouvable, sansPort.DemanderPoidsNet(new ParametrePesee { PrixUnitaire = 10, Tare = 0.1 }).CodesErreurs);
                Assert.Equal(CodeErreurEnum.DemandeInvalide, sansPort.DemanderPoidsNet(new ParametrePesee { PrixUnitaire = 10, Tare = 6 }).CodesErreurs);
                Assert.Null(sansPort.DemanderPoidsNet(new ParametrePesee { PrixUnitaire = 10, Tare = 0.1 }).ValeursMesurees);
            }
        }
    }
}
