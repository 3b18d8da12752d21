using System;
using System.Data.SqlClient;
using Lanlavik.GC.GestCom.Stock.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part014h014t
{
    public class SaisieVinBloqueDALTests
    {
        [Fact]
        public void Job_PurgeCountOfBlockedWinesEndsAtTheDatabase()
        {
            Assert.Throws<SqlException>(() => SaisieVinBloqueDAL.CompterNombreEnregistrement(DateTime.Today, Guid.NewGuid()));
        }
    }
}
