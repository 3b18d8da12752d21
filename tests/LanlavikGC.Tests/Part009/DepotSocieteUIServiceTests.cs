using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.Windows;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    // The company depots are put in the service's cache (as the batched reference-data loading
    // does), so no server is reached.
    public class DepotSocieteUIServiceTests
    {
        [Fact]
        public void EntryCompanyDepotIsTheOnlyDepotOfTheEntryCompany()
        {
            Guid societeId = UIContextBase<InfosDossierUIContext>.DefaultContext.SocieteEntreeAppliId;
            var depot = new DepotSociete { SocieteId = societeId, DepotId = Guid.NewGuid() };
            var service = new DepotSocieteUIService();
            service.InvaliderListe();
            Assert.True(service.AjouterListeAuCache(new List<DepotSociete> { new DepotSociete { SocieteId = Guid.NewGuid(), DepotId = Guid.NewGuid() }, depot }));

            var br = service.DonnerDepotSocieteEntreeApplication();
            Assert.True(br.IsSuccess);
            Assert.Same(depot, br.Value);
        }
    }
}
