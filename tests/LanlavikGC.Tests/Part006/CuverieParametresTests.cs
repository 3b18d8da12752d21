using System;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.PlansCaves;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    [Collection("GCServer")]
    public class CuverieParametresTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieParametresTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>A client of the cellar-plan contract reaches the hosted service, which stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_CellarPlansLoadStopsAtTheDatabaseConnection()
        {
            IPlanCaveService plans = _serveur.Canal<IPlanCaveService>();
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => plans.ChargerPlansCavesSeulement(out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        /// <summary>The criteria filter's IN clause: the data values of the chosen kinds, none when every kind is chosen.</summary>
        [Fact]
        public void CriteriaFilterListsChosenKindsAndDropsTheFilterWhenAllAreChosen()
        {
            Assert.Equal("'Analytique'", SqlHelperCV.EnumererEnClauseIn(TypeMesureEnum.Analytique));
            Assert.Equal(string.Empty, SqlHelperCV.EnumererEnClauseIn(TypeMesureEnum.Analytique | TypeMesureEnum.Degustatoire));
        }
    }
}
