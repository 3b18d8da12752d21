using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part005.Declarations
{
    // A definitive Spanish register export archives the registers it wrote with the declaration over the hosted server; the
    // archive's write reports the unreachable database.
    [Collection("GCServer")]
    public class RegistreEspagneStreamingServiceTests
    {
        public RegistreEspagneStreamingServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_RegistresAgricolesArchivesAvecLaDeclaration()
        {
            var parametres = new RegistreEspagneStreamParameters
            {
                DrmId = Guid.NewGuid(),
                EntrFicId = Guid.NewGuid(),
                ArchiveAgriES = "RegistroES.xlsx",
                InStream = new MemoryStream(),
            };
            new DataContractSerializer(typeof(DRMEsp)).WriteObject(parametres.InStream, new DRMEsp { RegAgriES = new byte[] { 1, 2, 3 } });
            parametres.InStream.Position = 0;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IRegistreEspagneStreamingService>.Instance.ClotureEtSauvegardeRegistreAgriDRMEspagne(parametres));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
