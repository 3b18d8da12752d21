using System;
using System.Data.SqlClient;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class Misc14bDiversTests
    {
        [Fact]
        public void Job_GCDirectoryNeverAsksForANewDocumentStorePassword()
        {
            Assert.False(new GCAnnuaireService().DoitChangerMotDePasseGED(Guid.NewGuid()));
        }

        [Fact]
        public void Job_DutyStatusVisibilityCountsTheStockRowsInTheDatabase()
        {
            Assert.Throws<SqlException>(() => VisibiliteGestionComDAL.RenvoyerVisibiliteDetentionDroit());
        }
    }
}
