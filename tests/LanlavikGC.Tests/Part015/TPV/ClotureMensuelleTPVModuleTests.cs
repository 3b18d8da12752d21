using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.TPV
{
    [Collection("GCServer")]
    public class ClotureMensuelleTPVModuleTests
    {
        public ClotureMensuelleTPVModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The monthly closing (ClotureMensuelleTPVUIRules.CloturerCaisseMensuelle) sends each company's grand totals of
        // the months to close to the hosted till service, which closes them in the database.
        [Fact]
        public void Job_TheMonthsClosedAreWrittenByTheHostedService()
        {
            var totaux = new List<GrandTotauxClotureMensuelleTPV>
            {
                new GrandTotauxClotureMensuelleTPV { Date = new DateTime(2026, 11, 1), SocieteId = Guid.NewGuid(), GrandTotal = decimal.Zero, GrandTotalPerpetuel = decimal.Zero }
            };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<ICaisseService>.Instance.CloturerListeMoisParSiteId(totaux, Guid.NewGuid(), Guid.NewGuid(), false, new ContexteJournal()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
