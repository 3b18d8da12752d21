using System;
using System.Collections.Generic;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class PurgeMvtStockServiceTests
    {
        [Fact]
        public void LotErrorsIgnoreTheirInventoryProductAndSkipAnErrorOnALineOutsideTheMovement()
        {
            var ligneHorsMouvement = new MvtStockDetail { Id = Guid.NewGuid() };
            var ligne = new MvtStockDetail { Id = Guid.NewGuid() };
            var inventaire = new InventaireDetail { Id = Guid.NewGuid(), ProduitId = Guid.NewGuid(), MvtStockDetailId = ligne.Id };
            var erreurs = new BusinessResult();
            erreurs.EntitiesRef[ligneHorsMouvement].AddError(BusinessErrorKindsGestionCom.MvtStockDetail.LotObligatoireFmt, "Lot");
            erreurs.EntitiesRef[ligne].AddError(BusinessErrorKindsGestionCom.MvtStockDetail.LotObligatoireFmt, "Lot");
            MethodInfo traiter = typeof(PurgeMvtStockService).GetMethod("TraiterErreursEventuelles", BindingFlags.NonPublic | BindingFlags.Static);

            var produitsAIgnorer = (HashSet<Guid>)traiter.Invoke(null, new object[] { new List<InventaireDetail> { inventaire }, new List<MvtStockDetail> { ligne }, erreurs });

            Assert.Equal(new[] { inventaire.ProduitId }, produitsAIgnorer);
            Assert.True(erreurs.IsSuccess);
        }
    }
}
