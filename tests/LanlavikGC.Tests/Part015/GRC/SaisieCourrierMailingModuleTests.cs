using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.GRC
{
    // The mailing letters' entry (SaisieCourrierMailingModule.ChargerListeClientFournisseur) sends the ids of the customers
    // chosen, serialized in a stream, to the hosted customer streaming service (ChargerListeClientPublipostageAvecListeId),
    // which reads their mailing addresses from the base.
    [Collection("GCServer")]
    public class SaisieCourrierMailingModuleTests
    {
        public SaisieCourrierMailingModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_TheRecipientsOfTheChosenCustomersAreReadFromTheDatabase()
        {
            using (var flux = new MemoryStream())
            {
                new DataContractSerializer(typeof(List<Guid>)).WriteObject(flux, new List<Guid> { Guid.NewGuid() });
                flux.Position = 0;
                var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                    ServiceProviderHelper<IClientStreamingService>.Instance.ChargerListeClientPublipostageAvecListeId(new ClientChargerParameters { InStream = flux }));
                Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
            }
        }
    }
}
