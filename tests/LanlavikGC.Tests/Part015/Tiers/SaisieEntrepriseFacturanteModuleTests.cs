using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class SaisieEntrepriseFacturanteModuleTests
    {
        public SaisieEntrepriseFacturanteModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The invoicing company's load (SaisieEntrepriseFacturanteModule's Manager load, which then gives the company every part its
        // screen edits through EntrepriseFacturanteRules.Initialiser) reads the company, its EDI settings and its ComptaMat information
        // through the hosted invoicing company service, from the database. (The module itself needs WPF: its form hosts its sections.)
        [Fact]
        public void Job_InvoicingCompanyLoadReadsItFromTheDatabase()
        {
            ParamEDISociete paramEDI;
            EntrepriseInfosComptaMat infosComptaMat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<ISaisieEntrepriseFacturanteService>.Instance
                .ChargerEntrepriseFacturanteParId(Guid.NewGuid(), true, out paramEDI, true, out infosComptaMat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
