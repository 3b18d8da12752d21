using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Stock
{
    [Collection("GCServer")]
    public class SaisieDecondiBtModuleTests
    {
        public SaisieDecondiBtModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The unbottling entry's save of a new entry (SaisieDecondiBtModule) goes through the hosted service, which numbers
        // the entry in the database.
        [Fact]
        public void Job_NewUnbottlingEntryReachesTheDatabase()
        {
            var decondi = new DecondiBt { Id = Guid.NewGuid(), Dt = DateTime.Today, Qte = 12 };
            int nrPiece;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                ServiceProviderHelper<IDecondiBtService>.Instance.Ajouter(decondi, new ExoComptaMat(), out nrPiece, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // The entry turns the chosen containers into their contents of the entry date through the client cache
        // ContenusDuJourUIService and the hosted cellar inventory service.
        [Fact]
        public void Job_ContainerContentsOfTheEntryDateReachTheDatabase()
        {
            var cle = EntityKey.Create(new ContenusDuJour { ContenantId = Guid.NewGuid(), Date = DateTime.Today });
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new ContenusDuJourUIService().DonnerElement(cle, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
