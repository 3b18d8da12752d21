using System;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part009.Import
{
    // A Karnott session becomes a document line: its quantity in the billing unit (hectares, hours), priced at the highest
    // threshold of the customer's category it reaches; the web API is refused while its settings are missing.
    public class KarnottUIRulesTests
    {
        [Fact]
        public void ASessionIsBilledInItsUnitAtTheThresholdReachedAndTheApiNeedsItsSettings()
        {
            Assert.Equal(2.5, KarnottUIRules.DonnerQuantiteUnitaire(new EquipmentSession { EquipmentBillingMethod = EquipmentBillingType.Area, Area = 25000 }));
            Assert.Equal(1.5, KarnottUIRules.DonnerQuantiteUnitaire(new EquipmentSession { EquipmentBillingMethod = EquipmentBillingType.Time, InParcelMotorDuration = 5400 }));

            var tarif = new ProduitTarif { PrixBaseHT = 100m };
            tarif.ListeProduitCategTarifaireQte.Add(new ProduitCategTarifaireQuantite { CategorieTarifaireId = "A", Quantite = 0, PrixVenteHT = 90m });
            tarif.ListeProduitCategTarifaireQte.Add(new ProduitCategTarifaireQuantite { CategorieTarifaireId = "A", Quantite = 10, PrixVenteHT = 80m });
            tarif.ListeProduitCategTarifaireQte.Add(new ProduitCategTarifaireQuantite { CategorieTarifaireId = "A", Quantite = 50, PrixVenteHT = 70m });
            var client = new ClientListe { InfosFacturation = new ClientFournisseurListeFacturation { CategorieTarifaire = "A", TypeFacturation = TiersCst.TypeFacturationEnum.HT } };
            Assert.Equal(80m, KarnottUIRules.DonnerPrixUnitaire(tarif, client, 12));
            client.InfosFacturation.CategorieTarifaire = "B";
            Assert.Equal(100m, KarnottUIRules.DonnerPrixUnitaire(tarif, client, 12));

            Assert.False(new KarnottAPIServiceHelper().Initialiser().IsSuccess);
            Assert.Null(new KarnottAPIServiceHelper().ObtenirLienAuthorization());
        }
    }
}
