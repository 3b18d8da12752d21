using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data.Messaging;
using Lanlavik.GC.GestionCom.Mail;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Mail
{
    [Collection("GCServer")]
    public class EnvoiMailHelperTests
    {
        public EnvoiMailHelperTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // Sending a document by e-mail to customers: their addresses are read through the mail module from the hosted
        // coordinates service, which reaches the database.
        [Fact]
        public void Job_TheCustomersAddressesOfAMailAreReadThroughTheHostedService()
        {
            var mail = new Message(new Sender());
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => EnvoiMailHelper.AffecterTousLesDestinatairesDansChampTo(new List<Guid> { Guid.NewGuid() }, mail));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
            Assert.Empty(mail.To);
        }

        // A mail that has a receiver already keeps its receivers: no address is looked up and nothing is added.
        [Fact]
        public void A_mail_with_a_receiver_keeps_its_receivers()
        {
            var mail = new Message(new Sender());
            mail.CarbonCopy.Add(new Receiver { Id = Guid.NewGuid(), EMail = "copie@exemple.fr" });
            var resultat = EnvoiMailHelper.AffecterTousLesDestinatairesDansChampTo(new List<Guid> { Guid.NewGuid() }, mail);
            Assert.True(resultat.IsSuccess);
            Assert.Empty(mail.To);
            Assert.Single(mail.CarbonCopy);
        }
    }
}
