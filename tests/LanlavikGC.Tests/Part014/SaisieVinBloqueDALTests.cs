using System;
using System.Data.SqlClient;
using Lanlavik.GC.GestCom.Stock.DAL;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class SaisieVinBloqueDALTests
    {
        // The server start (fixture) gives the data access its configured connection string.
        public SaisieVinBloqueDALTests(GCServerEnCours serveur)
        {
        }

        [Fact]
        public void Job_PurgeCountOfBlockedWinesEndsAtTheDatabase()
        {
            Assert.Throws<SqlException>(() => SaisieVinBloqueDAL.CompterNombreEnregistrement(DateTime.Today, Guid.NewGuid()));
        }
    }
}
