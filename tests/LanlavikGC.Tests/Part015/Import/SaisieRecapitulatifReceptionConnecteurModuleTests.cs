using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Import.Connecteurs;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Import
{
    // The connector's reception summary (SaisieRecapitulatifReceptionConnecteurModule) cannot be loaded under Mono: its first-commit
    // type holds a static description of a WPF value (VisibiliteRapportErreursFichiersProperty, System.Windows.Visibility).
    // Its documents' reception asks the hosted IConnecteurService which of the documents read are new (not yet in the
    // reception history, which the service reads from the base), as the module does once the files are read.
    [Collection("GCServer")]
    public class SaisieRecapitulatifReceptionConnecteurModuleTests
    {
        public SaisieRecapitulatifReceptionConnecteurModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_TheDocumentsReceivedAreCheckedAgainstTheReceptionHistoryInTheDatabase()
        {
            var couples = new List<Tuple<string, string>> { Tuple.Create("D1", "C1") };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IConnecteurService>.Instance.ChargerListeNouveauxDocumentsAIntegrer(couples, Guid.NewGuid(), true));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
