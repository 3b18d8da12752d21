using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The states of documents to integrate that the connector lookup lists: the states are put in the
    // service's cache (as the batched reference-data loading does), so no server is reached.
    public class EtatDocumentExterneConnecteurUIServiceTests
    {
        [Fact]
        public void Only_the_states_of_the_given_connector_are_listed()
        {
            Guid connecteurA = Guid.NewGuid(), connecteurB = Guid.NewGuid();
            var etatA = new EtatDocumentExterneConnecteur { Id = Guid.NewGuid(), ConnecteurId = connecteurA };
            var etatB = new EtatDocumentExterneConnecteur { Id = Guid.NewGuid(), ConnecteurId = connecteurB };
            var service = new EtatDocumentExterneConnecteurUIService();
            service.InvaliderListe();
            Assert.True(service.AjouterListeAuCache(new List<EtatDocumentExterneConnecteur> { etatA, etatB }));

            var result = service.DonnerListeFiltre(connecteurA);
            Assert.True(result.IsSuccess);
            Assert.Same(etatA, result.Value.Single());
            Assert.Same(etatB, service.DonnerElement(etatB.Id).Value);
        }
    }
}
