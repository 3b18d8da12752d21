using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    // The connector's customer correspondences screen (part 015, SaisieCorrespondanceTiersConnecteurModule) shows the
    // correspondences that ConnecteurUIRules pairs with the customers and suppliers it loaded, run without a display.
    public class ConnecteurUIRulesTests
    {
        [Fact]
        public void A_correspondence_shows_its_customer_first_then_its_supplier_and_an_unknown_party_is_left_out()
        {
            Guid client = Guid.NewGuid(), fournisseur = Guid.NewGuid(), inconnu = Guid.NewGuid();
            var correspondances = new List<CorrespondanceTiersConnecteur>
            {
                new CorrespondanceTiersConnecteur { TiersId = client, CodeExterne = "EXT-1" },
                new CorrespondanceTiersConnecteur { TiersId = fournisseur, CodeExterne = "EXT-2" },
                new CorrespondanceTiersConnecteur { TiersId = inconnu, CodeExterne = "EXT-3" },
            };
            var clients = new List<ClientListe> { new ClientListe { Id = client, Code = "CLI1", Nom = "Dupont" } };
            var fournisseurs = new List<FournisseurListe>
            {
                new FournisseurListe { Id = client, Code = "FOU-CLI1", Nom = "Dupont" },
                new FournisseurListe { Id = fournisseur, Code = "FOU2", Nom = "Martin" },
            };

            List<CorrespondanceTiersConnecteurUI> lignes = ConnecteurUIRules.TransformerCorrespondanceTiersConnecteur(correspondances, clients, fournisseurs);

            Assert.Equal(2, lignes.Count);
            Assert.Equal("CLI1", lignes[0].CodeTiersGC);
            Assert.Equal("EXT-1", lignes[0].Correspondance.CodeExterne);
            Assert.Equal("FOU2", lignes[1].CodeTiersGC);
        }
    }
}
