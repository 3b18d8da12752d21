using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Interop
{
    [Collection("GCServer")]
    public class TiersInteropUIManagerTests
    {
        public TiersInteropUIManagerTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The native customer-works screen asks whether a filter code is already saved: the third-party interop manager
        // reads the saved filters of the customer-works window from the hosted window-state service, which reaches the database.
        [Fact]
        public void Job_NativeSideAsksWhetherACustomerWorksFilterCodeIsSaved()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => TiersInteropUIManager.VerifierExistanceCodeEtatFenetreTravauxClient("FILTRE1"));

            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
