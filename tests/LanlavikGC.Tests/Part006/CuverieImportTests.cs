using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Cuverie.Import;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    [Collection("GCServer")]
    public class CuverieImportTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieImportTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>Marking the inputs inventory import as done goes through the hosted service to the estate's record, which stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_ImportStatusSaveStopsAtTheDatabaseConnection()
        {
            IImportDonneesService imports = _serveur.Canal<IImportDonneesService>();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => imports.EnregistrerStatutImportIntrants(true));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
