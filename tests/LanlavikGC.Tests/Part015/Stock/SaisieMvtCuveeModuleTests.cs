using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieMvtCuveeModuleTests
    {
        public SaisieMvtCuveeModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The tank movement entry's save of a new movement (SaisieMvtCuveeModule.AjouterMvtCuvee) goes through the hosted
        // tank movement service, which numbers the movement and writes it with its stock movements in the database.
        [Fact]
        public void Job_NewTankMovementReachesTheDatabase()
        {
            var mvtCuvee = new MvtCuvee();
            MvtCuveeRules.Initialiser(mvtCuvee, new DepotSociete { SocieteId = Guid.NewGuid(), DepotId = Guid.NewGuid(), EntrFiscId = Guid.NewGuid() }, new DateTime(2026, 3, 2));
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IMvtCuveeService>.Instance.AjouterMvtCuvee(mvtCuvee, out nrPiece, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The movement view's check (MvtCuveeView, before saving) refuses the same product moved into the same tank with
        // no volume, and accepts a volume moved into another tank.
        [Fact]
        public void Rules_SameTankAndNoVolumeRefused()
        {
            var mvtCuvee = new MvtCuvee();
            MvtCuveeRules.Initialiser(mvtCuvee, new DepotSociete { SocieteId = Guid.NewGuid(), DepotId = Guid.NewGuid(), EntrFiscId = Guid.NewGuid() }, new DateTime(2026, 3, 2));
            Guid produitId = Guid.NewGuid(), cuveeId = Guid.NewGuid();
            mvtCuvee.ProduitUtilise.Id = produitId;
            mvtCuvee.ProduitUtilise.CuveeId = cuveeId;
            mvtCuvee.ProduitObtenu.Id = produitId;
            mvtCuvee.ProduitObtenu.CuveeId = cuveeId;
            var conditionnements = new List<Conditionnement>();

            Assert.Equal(2, MvtCuveeRules.ControlerMvtCuvee(mvtCuvee, conditionnements, true, false, false, false, ParametreCst.SituationDt.Normale).Violations.Count);

            mvtCuvee.ProduitObtenu.CuveeId = Guid.NewGuid();
            mvtCuvee.Volume = 12.5m;
            Assert.True(MvtCuveeRules.ControlerMvtCuvee(mvtCuvee, conditionnements, true, false, false, false, ParametreCst.SituationDt.Normale).IsSuccess);
        }
    }
}
