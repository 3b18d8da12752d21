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
    public class CuverieInterventionsTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieInterventionsTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>Saving an intervention template through the hosted service first checks its code in the database, which stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_InterventionTemplateSaveStopsAtTheDatabaseConnection()
        {
            IModeleInterventionService modeles = _serveur.Canal<IModeleInterventionService>();
            BusinessResult br;
            var modele = new ModeleIntervention { Id = Guid.NewGuid(), Code = "SOUT", Libelle = "Soutirage", TypeMvtId = "TRANS" };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => modeles.SauverModeleIntervention(modele, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
