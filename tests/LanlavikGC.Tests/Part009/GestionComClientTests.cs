using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    public class GestionComClientTests
    {
        private static EquipmentSessionNonIntegreConnecteurKarnott Session(Guid connecteur, int equipement, DateTime du, DateTime au)
        {
            return new EquipmentSessionNonIntegreConnecteurKarnott { ConnecteurId = connecteur, EquipmentId = equipement, FromDate = du, ToDate = au };
        }

        [Fact]
        public void ConnectorSessionsCountAsDuplicatesOnlyWhenConnectorEquipmentAndPeriodMatch()
        {
            var connecteur = Guid.NewGuid();
            var du = new DateTime(2026, 3, 1, 8, 0, 0);
            var au = new DateTime(2026, 3, 1, 17, 0, 0);
            var sessions = new[]
            {
                Session(connecteur, 7, du, au),
                Session(connecteur, 7, du, au),
                Session(connecteur, 7, du, au.AddHours(1)),
                Session(connecteur, 8, du, au),
                Session(Guid.NewGuid(), 7, du, au),
            };

            Assert.Equal(4, sessions.Distinct(new DistinctItemComparer()).Count());
        }

        [Fact]
        public void CachedClientWhoseBasePartWasClearedGoesBackToTheCustomerModuleWhenTheBaseIsAsked()
        {
            var client = new ClientBase { Id = Guid.NewGuid(), Code = "CLI1" };
            var service = new ClientBaseUIService();
            service.AjouterElement(client);
            service.InvaliderElement(client.Id, ClientChargementEnum.Base);

            // No native customer module is connected here, so reaching it throws.
            BusinessResult br;
            Assert.Throws<InvalidOperationException>(() => service.DonnerClientBaseParId(client.Id, ClientChargementEnum.Base, out br));
        }
    }
}
