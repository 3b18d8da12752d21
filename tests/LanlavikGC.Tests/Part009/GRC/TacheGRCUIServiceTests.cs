using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009.GRC
{
    // The agenda's tasks: the list of the period shown is kept until the agenda moves to another period, then read again
    // from the hosted GRC streaming service, which reaches the (missing) database.
    [Collection("GCServer")]
    public class TacheGRCUIServiceTests
    {
        public TacheGRCUIServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_the_agenda_reloads_its_tasks_only_for_a_new_period()
        {
            var tache = new TacheGRC { Id = Guid.NewGuid(), DtEcheance = DateTime.Today };
            var service = new TacheGRCUIService();
            service.InvaliderListe();
            Assert.True(service.AjouterListeAuCache(new List<TacheGRC> { tache }));

            service.ChangerDatesLimites(DateTime.Today, DateTime.Today.AddDays(7));
            Assert.Same(tache, service.DonnerListe().Value.Single());

            service.ChangerDatesLimites(new DateTime(2026, 1, 5), new DateTime(2026, 1, 12));
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.DonnerListe());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
