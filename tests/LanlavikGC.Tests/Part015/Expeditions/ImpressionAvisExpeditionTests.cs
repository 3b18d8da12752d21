using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    [Collection("GCServer")]
    public class ImpressionAvisExpeditionTests
    {
        public ImpressionAvisExpeditionTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        /// <summary>Lets the test play the report engine, which asks the printout for its lines.</summary>
        private class Moteur : ImpressionAvisExpedition
        {
            public DataTable Lignes(List<string> champs, out BusinessResult br)
            {
                return RenvoyerDtResultatService(champs, out br);
            }
        }

        // The shipment advice print (ImpressionAvisExpedition.Imprimer) first loads the shipment's single fields through the
        // hosted print service, which reads them from the database.
        [Fact]
        public void Job_PrintingAShipmentAdviceReachesTheDatabase()
        {
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new ImpressionAvisExpedition().Imprimer(Guid.NewGuid(),
                new List<Guid> { Guid.NewGuid() }, new List<Guid>(), null, new ReportGInfoRetour(), false, out resultat));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        // Asked for its lines with no document of the shipment chosen, the hosted service refuses before reading anything:
        // no table, an error in the result.
        [Fact]
        public void LinesOfAnAdviceWithoutDocumentsAreRefused()
        {
            BusinessResult resultat;
            DataTable lignes = new Moteur().Lignes(new List<string> { "ZZNUMEXPED" }, out resultat);
            Assert.Null(lignes);
            Assert.False(resultat.IsSuccess);
        }
    }
}
