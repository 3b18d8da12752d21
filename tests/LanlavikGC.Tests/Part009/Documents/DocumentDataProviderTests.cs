using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part009.Documents
{
    [Collection("GCServer")]
    public class DocumentDataProviderTests
    {
        public DocumentDataProviderTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // A document line's view (DocumentDetailBaseView.InitialisationDonnees) and the shipment screens load the line's
        // document through the documents' provider: a document not yet in the cache is read by the hosted document
        // service from the database.
        [Fact]
        public void Job_DocumentOfALineIsLoadedByTheHostedServiceFromTheDatabase()
        {
            DocumentUIService service = new DocumentDataProvider().DocumentUIService;
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => service.DonnerDocumentBaseParId(Guid.NewGuid(), DocumentChargementEnum.DocumentBase, DocumentDetailChargementEnum.None, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
