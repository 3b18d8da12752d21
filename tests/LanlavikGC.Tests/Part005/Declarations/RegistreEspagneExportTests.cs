using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Declarations
{
    // The Spanish register exports ask the hosted server for the registers' lines of a period (customs and agricultural), and
    // the DRM print asks for a register archived with a declaration; each reads the database, and reports it unreachable.
    [Collection("GCServer")]
    public class RegistreEspagneExportTests
    {
        public RegistreEspagneExportTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        private static void LitLaBase(Action appel)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(appel);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_RegistresDouaneDeLaPeriodeLusSurLeServeur()
        {
            LitLaBase(() => ServiceProviderHelper<IRegistreEspagneStreamingService>.Instance.ChargerEntiteRegistreXML(new RegistreEspGenFichierParameters
            {
                DateDebut = new DateTime(2025, 1, 1), DateFin = new DateTime(2025, 3, 31), EntrFiscId = Guid.NewGuid(),
                RegistreARenvoyer = DeclarationCst.RegistreEspagne.MatierePremiere | DeclarationCst.RegistreEspagne.Elaboration | DeclarationCst.RegistreEspagne.ProduitFini,
            }));
        }

        [Fact]
        public void Job_RegistreArchiveRelu()
        {
            LitLaBase(() => ServiceProviderHelper<IRegistreEspagneStreamingService>.Instance.ChargerRegistreDRMEspagne(new RegistreEspagneParameters
            {
                DrmId = Guid.NewGuid(), MoisDeclaration = new DateTime(2025, 3, 31), RegistreARenvoyer = DeclarationCst.RegistreEspagne.AgricultureES,
            }));
        }
    }
}
