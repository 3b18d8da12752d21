using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Agenda.Planning;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    [Collection("GCServer")]
    public class AgendaServicesTests
    {
        public AgendaServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_HostedPlanningSettingsSaveOpensTheSessionAndReportsTheUnreachableDatabase()
        {
            IParamPlanningService service = ServiceProviderHelper<IParamPlanningService>.Instance;
            var parametres = new ParamPlanning();
            parametres.JoursTravail.Add(DayOfWeek.Monday);
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.SauverParamPlanning(parametres));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
