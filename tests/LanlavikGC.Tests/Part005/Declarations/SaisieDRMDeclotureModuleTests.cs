using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Rights;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Declarations
{
    [Collection("GCServer")]
    public class SaisieDRMDeclotureModuleTests
    {
        public SaisieDRMDeclotureModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
            // The user holds the DRM reopening right, which the save asks.
            FunctionManager.Instance.AddFunction(new Function { Id = IdentifiantsFonctionnalites.General.ComptaMatDRMDecloture, RightType = RightType.Allow });
        }

        // The DRM reopening window's module (SaisieDRMDeclotureModule): opened on a warehouse, it reads the declared months through
        // the hosted DRM print service; its save, once a month is there to reopen, first reads the warehouse (through the hosted
        // data-provider service). Each stops at the database. (The window itself needs WPF.)
        [Fact]
        public void Job_ReopeningLoadsTheDeclaredMonthsAndSavesThroughTheHostedDRMService()
        {
            var module = new SaisieDRMDeclotureModule();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => module.Initialiser(Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);

            Assert.False(module.Controler().IsSuccess);
            module.CurrentItem.MoisDecloture = new DateTime(2026, 3, 1);
            Assert.True(module.Controler().IsSuccess);
            faute = Assert.Throws<FaultException<ExceptionDetail>>(() => module.Manager.Save());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // A warehouse that declares through the Bourgogne portal has the portal check the month before the reopening: the save
        // reads the portal's settings (hosted electronic-filing service) and stops there at the database; another warehouse goes
        // straight to the hosted DRMService.DeCloturer. The warehouses and their settings are put in the client caches.
        [Fact]
        public void AWarehouseOnTheBourgognePortalIsCheckedByThePortalBeforeTheReopening()
        {
            var paramBourgogne = new ParamEntrFisc { Id = Guid.NewGuid(), EstDematDRM = true, PortailDematDRM = ParametreCst.TypeDRMPortailDemat.BOURG };
            var paramAutre = new ParamEntrFisc { Id = Guid.NewGuid(), EstDematDRM = true, PortailDematDRM = ParametreCst.TypeDRMPortailDemat.PRODO };
            var bourgogne = new EntrFisc { Id = Guid.NewGuid(), NrAccise = "FR012345E0001", ParamEntrFiscId = paramBourgogne.Id };
            var autre = new EntrFisc { Id = Guid.NewGuid(), NrAccise = "FR012345E0002", ParamEntrFiscId = paramAutre.Id };
            var entrFiscs = new EntrFiscUIService();
            var parametres = new ParamEntrFiscUIService();
            entrFiscs.InvaliderListe();
            parametres.InvaliderListe();
            try
            {
                entrFiscs.AjouterListeAuCache(new List<EntrFisc> { bourgogne, autre });
                parametres.AjouterListeAuCache(new List<ParamEntrFisc> { paramBourgogne, paramAutre });
                Func<EntrFisc, ExceptionDetail> decloturer = entrFisc =>
                {
                    var module = new SaisieDRMDeclotureModule();
                    module.CurrentItem.EntrFiscId = entrFisc.Id;
                    module.CurrentItem.MoisDecloture = new DateTime(2026, 3, 1);
                    return Assert.Throws<FaultException<ExceptionDetail>>(() => module.Manager.Save()).Detail;
                };

                var faute = decloturer(bourgogne);
                Assert.Equal(typeof(SqlException).FullName, faute.Type);
                Assert.Contains("ChargerDRMDematParam", faute.StackTrace);

                faute = decloturer(autre);
                Assert.Contains("DeCloturer", faute.StackTrace);
                Assert.DoesNotContain("ChargerDRMDematParam", faute.StackTrace);
            }
            finally
            {
                entrFiscs.InvaliderListe();
                parametres.InvaliderListe();
            }
        }
    }
}
