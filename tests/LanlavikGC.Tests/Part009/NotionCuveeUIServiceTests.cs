using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    // The notion list is put in the service's cache (as the batched reference-data loading does),
    // so no server is reached.
    public class NotionCuveeUIServiceTests
    {
        [Fact]
        public void UnknownNotionFallsBackToTheOtherNotionAndAKnownOneIsFound()
        {
            var autre = new NotionCuvee { Id = EnumHelper.GetDataValue(StockCst.NotionCuveeCode.Autre), Libelle = "Autre" };
            var cuvee = new NotionCuvee { Id = EnumHelper.GetDataValue(StockCst.NotionCuveeCode.Cuvee), Libelle = "Cuvée" };
            var service = new NotionCuveeUIService();
            service.InvaliderListe();
            Assert.True(service.AjouterListeAuCache(new List<NotionCuvee> { autre, cuvee }));

            BusinessResult br;
            Assert.Same(cuvee, service.ObtenirNotionCuvee(cuvee.Id, out br));
            Assert.True(br.IsSuccess);
            Assert.Same(autre, service.ObtenirNotionCuvee("INCONNUE", out br));
            Assert.True(br.IsSuccess);
        }
    }
}
