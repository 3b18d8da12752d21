using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class SaisieClientModuleTests
    {
        public SaisieClientModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The customer record's save (SaisieClientModule.SauverClientFournisseurCourant) turns its screen entity into the
        // client (ClientFournisseurTransformation) and saves it through the hosted client service, which reads the
        // third-party settings and writes the client in the database.
        [Fact]
        public void Job_SavedCustomerReachesTheDatabase()
        {
            var ecran = ClientFournisseurTransformation.ClientVersClientFournisseurUI(new ClientSaisie
            {
                Code = "C001",
                TypeDenomination = Lanlavik.CFGIP.General.Parametres.Tiers.TypeDenomination.Entreprise,
                Entreprise = new Entreprise { Id = Guid.NewGuid(), Description = new EntrepriseDescription { Nom = "Domaine" }, Coordonnees = new Coordonnees(), ComptesBancaires = new List<CompteBancaire>() },
            }, new Lanlavik.GC.GestionCom.Documents.Taxe[0]);
            ClientSaisie client = ClientFournisseurTransformation.ClientFournisseurUIVersClient(ecran);

            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IClientService>.Instance.SauverClient(client, false));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
