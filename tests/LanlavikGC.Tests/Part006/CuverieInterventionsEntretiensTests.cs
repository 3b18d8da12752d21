using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie.Entretiens;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    public class CuverieInterventionsEntretiensTests
    {
        [Fact]
        public void AnAdditiveLotTakenInAnInterventionLeavesTheExciseStockAsAnOenologicalOutput()
        {
            var mvt = new Divers();
            var lot = new LotPdtAdditionnel { ProduitAdditionnelId = Guid.NewGuid(), DepotId = Guid.NewGuid(), Quantite = 12.5m };
            InterventionTransformation.LotPdtAdditionnelVersDetailsMvtDivers(mvt, lot, "KG", false, true);
            DiversDetail detail = mvt.DiversDetail.Single();
            Assert.True(detail.EstMvterComptaMat);
            Assert.Equal(EnumHelper.GetDataValue(ParametreCst.MvtComptaMatNature.ComptaSortieLotPdtAddOeno), detail.MvtComptaMatNatureId);
            Assert.Equal(12.5, detail.QteSortie);
            Assert.Equal(lot.DepotId, mvt.DepotId);
        }

        [Fact]
        public void AMaintenanceOfABuildingWithoutBuildingsIsRefused()
        {
            var entretien = new Entretien();
            entretien.Detail.Add(new EntretienDetail());
            Assert.False(EntretienRules.ValiderEntete(entretien, CibleEntretienEnum.Batiment).IsSuccess);
            entretien.Batiments.Add(new EntretienBatiment());
            Assert.True(EntretienRules.ValiderEntete(entretien, CibleEntretienEnum.Batiment).IsSuccess);
        }

        [Fact]
        public void TheSameEquipmentTwiceInOneMaintenanceIsAnError()
        {
            Guid materielId = Guid.NewGuid();
            var liste = new List<EntretienMateriel> { new EntretienMateriel { MaterielId = materielId }, new EntretienMateriel { MaterielId = materielId } };
            Assert.False(EntretienRules.VerifierUniciteMateriel(liste).IsSuccess);
        }
    }
}
