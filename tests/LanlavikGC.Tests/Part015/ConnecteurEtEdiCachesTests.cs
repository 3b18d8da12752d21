using System;
using System.Collections.Generic;
using System.Linq;
using BusinessResult = Lanlavik.Data.BusinessResult;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The client caches that the connector and EDI screens read: their lists are put in the cache (as the batched
    // reference-data loading does), so neither the server nor the shop is reached.
    public class ConnecteurEtEdiCachesTests
    {
        [Fact]
        public void A_company_gets_its_own_EDI_settings_and_an_unknown_company_none()
        {
            Guid societeA = Guid.NewGuid(), societeB = Guid.NewGuid();
            var paramA = new ParamEDISociete { Id = Guid.NewGuid(), SocieteId = societeA, GLN = "A" };
            var paramB = new ParamEDISociete { Id = Guid.NewGuid(), SocieteId = societeB, GLN = "B" };
            var service = new ParamEDISocieteUIService();
            service.InvaliderListe();
            Assert.True(service.AjouterListeAuCache(new List<ParamEDISociete> { paramA, paramB }));

            BusinessResult br;
            Assert.Same(paramB, service.DonnerElementParSocieteId(societeB, out br));
            Assert.True(br.IsSuccess);
            Assert.Null(service.DonnerElementParSocieteId(Guid.NewGuid(), out br));
        }

        [Fact]
        public void The_cached_variants_of_a_shop_product_are_given_without_asking_the_shop()
        {
            Guid connecteur = Guid.NewGuid();
            var declinaison = new DeclinaisonProduitConnecteur { Code = "12", CodeProduit = "P1", ConnecteurId = connecteur };
            var autreProduit = new DeclinaisonProduitConnecteur { Code = "13", CodeProduit = "P2", ConnecteurId = connecteur };
            var service = new DeclinaisonProduitConnecteurUIService();
            service.InvaliderListe();
            Assert.True(service.AjouterListeAuCache(new List<DeclinaisonProduitConnecteur> { declinaison, autreProduit }));

            var result = service.ChargerListeAvecFiltre(new PrestashopFiltre { ConnecteurId = connecteur, CodeProduitExterne = "P1" });
            Assert.True(result.IsSuccess);
            Assert.Same(declinaison, result.Value.Single());
        }
    }
}
