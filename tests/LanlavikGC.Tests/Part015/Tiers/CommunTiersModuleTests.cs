using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    [Collection("GCServer")]
    public class CommunTiersModuleTests
    {
        public CommunTiersModuleTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The customer record's notes (CommunTiersModule.SauverCommentaire, with the customer's comment context of
        // SaisieClientFournisseurModuleBase: GCGestCom.ClientCommentaire, ClientId, Contenu) are written through the
        // comment service, now hosted by the server start, in the database.
        [Fact]
        public void Job_CustomerNotesReachTheDatabase()
        {
            var commentaires = new Commentaires();
            commentaires.ValeursCommentaires.Add("Contenu", "Livrer le matin");
            using (var flux = new MemoryStream())
            {
                new DataContractSerializer(typeof(Commentaires)).WriteObject(flux, commentaires);
                flux.Position = 0;
                var parametres = new CommentaireStreamParameters
                {
                    InStream = flux,
                    IdentifiantsDescriptions = new Dictionary<string, object> { { "ClientId", Guid.NewGuid() } },
                    NomTable = "ClientCommentaire",
                    SchemaBdd = "GCGestCom",
                };
                var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(parametres));
                Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
            }
        }
    }
}
