using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class ImportConnecteursTests
    {
        [Fact]
        public void KarnottEquipmentsFillTheirProductCorrespondences()
        {
            var correspondances = new List<CorrespondanceProduitConnecteur>
            {
                new CorrespondanceProduitConnecteur { CodeArticleExterne = "42" },
                new CorrespondanceProduitConnecteur { CodeArticleExterne = "7" },
            };
            var equipements = new List<Equipment>
            {
                new Equipment { Id = 7, Width = 2, EquipmentModelId = 3, BillingMethod = EquipmentBillingType.Automatic },
                new Equipment { Id = 42, Width = 3.5, EquipmentModelId = 9, BillingMethod = EquipmentBillingType.Time },
            };

            KarnottRules.AlimenterInfosEquipmentKarnottPourCorrespondanceProduit(correspondances, equipements);

            Assert.Equal(3.5, correspondances[0].TailleKarnott);
            Assert.Equal(9, correspondances[0].EquipementModeleIdKarnott);
            Assert.Equal(TypeFacturationKarnottEnum.Temps, correspondances[0].TypeFacturationKarnott);
            Assert.Equal(TypeFacturationKarnottEnum.Automatique, correspondances[1].TypeFacturationKarnott);
        }

        [Fact]
        public void TwoReceivedThirdPartiesCannotTakeTheSameCode()
        {
            var distincts = new List<TiersConnecteur> { new TiersConnecteur { CodeTiersMaj = "C1" }, new TiersConnecteur { CodeTiersMaj = "c1" } };
            Assert.True(ConnecteurRules.ControlerDoublonSelectionTiersConnecteur(distincts).IsSuccess);

            distincts.Add(new TiersConnecteur { CodeTiersMaj = "C1", Nom = "DUPONT" });
            Assert.False(ConnecteurRules.ControlerDoublonSelectionTiersConnecteur(distincts).IsSuccess);
        }
    }
}
