using System;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    [Collection("GCServer")]
    public class CuverieInterventionsImpressionTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieInterventionsImpressionTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>The intervention print is asked of the hosted service, whose query stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_InterventionPrintStopsAtTheDatabaseConnection()
        {
            IImpressionInterventionService impression = _serveur.Canal<IImpressionInterventionService>();
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => impression.ChargerImpressionIntervention(Guid.NewGuid(), out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
