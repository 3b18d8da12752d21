using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.Gamma.Commun;
using Lanlavik.GC.Gamma.Serialization;
using Lanlavik.GC.Server;
using Xunit;

namespace LanlavikGC.Tests.Part008
{
    /// <summary>The GC server start, hosting the GAMMA services on a free loopback port.</summary>
    public sealed class GCServerEnCours : IDisposable
    {
        private readonly int _port;
        private readonly List<ServiceHost> _hotes;

        public GCServerEnCours()
        {
            TcpListener ecoute = new TcpListener(IPAddress.Loopback, 0);
            ecoute.Start();
            _port = ((IPEndPoint)ecoute.LocalEndpoint).Port;
            ecoute.Stop();
            _hotes = GCServer.Demarrer(_port);
        }

        public int Port
        {
            get { return _port; }
        }

        public T Canal<T>()
        {
            string adresse = "http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + _port + "/" + typeof(T).FullName;
            return new ChannelFactory<T>(new BasicHttpBinding(), adresse).CreateChannel();
        }

        public void Dispose()
        {
            _hotes.ForEach(h => h.Close());
        }
    }

    /// <summary>The tests that call the GC server start: one server for all, one test at a time.</summary>
    [CollectionDefinition("GCServer")]
    public class GCServerCollection : ICollectionFixture<GCServerEnCours>
    {
    }

    [Collection("GCServer")]
    public class GammaServicesTests
    {
        private readonly GCServerEnCours _serveur;

        public GammaServicesTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>
        /// The message's DTI+ XML, as the service writes it; then the service's own call, which passes
        /// the XSD check and goes on to the reference-data check in SQL Server (none runs here).
        /// </summary>
        private static XElement FichierPuisDonneesRef<T>(T msg, Func<T, byte[]> creerFichier) where T : MessageXmlGammaBody
        {
            XElement racine;
            using (var flux = SerialiseurMessages.SerialiseMessage(new MessageXmlGamma { Body = msg }))
            {
                racine = XDocument.Load(flux).Root;
            }
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => creerFichier(msg));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
            return racine;
        }

        [Fact]
        public void Job1_CreatedAndFilledMessagesOfEachKindGiveTheirDtiPlusXml()
        {
            BusinessResult br;
            var s815 = _serveur.Canal<IMFR815Services>();
            var m815 = s815.Creer();
            m815.Expediteur.IDExp = "FR012345678E1";
            m815.LieuDExpedition.NRefEntrFis = "FR012345678E2";
            m815.DetailsTransport[0].TransportUnitCodeStr = "1";
            m815.Daa.NRefLoc = "LRN-815";
            m815.EnteteDaa.TypeDestStr = "1";
            m815.ModeTransport.ModeTranspStr = "3";
            m815.Garantie.TypeGarantStr = "1";
            m815.CorpsDAA[0].CodeProduitAccise = "W200";
            m815.CorpsDAA[0].Qte = 0;
            m815.CorpsDAA[0].PoidsB = 120.5;
            m815.ArcDAA = "26FRA0000000000000001";
            XElement x815 = FichierPuisDonneesRef(m815, m => s815.CreerFichierDTIPlus(m, out br));
            XNamespace ns815 = "http://gamma.douane.finances.gouv.fr/v3/dfr/dfr815";
            Assert.Equal(ns815 + "DFRCD815A", x815.Name);
            Assert.Equal("26FRA0000000000000001", (string)x815.Element(ns815 + "Body").Element(ns815 + "SubmittedDraftOfEad").Element(ns815 + "ExciseMovementEaad").Element(ns815 + "AdministrativeReferenceCode"));
            XElement ligne = x815.Element(ns815 + "Body").Element(ns815 + "SubmittedDraftOfEad").Element(ns815 + "BodyEad");
            Assert.Equal("120.5", (string)ligne.Element(ns815 + "GrossMass"));
            Assert.Null(ligne.Element(ns815 + "Quantity"));

            var s1004 = _serveur.Canal<IMFR1004Services>();
            var m1004 = s1004.Creer();
            m1004.Expediteur.IDExp = "FR012345678E1";
            m1004.LieuDExpedition.NRefEntrFis = "FR012345678E2";
            m1004.Daa.NRefLoc = "LRN-1004";
            m1004.EnteteDaa.TypeDestStr = "1";
            m1004.ModeTransport.ModeTranspStr = "3";
            m1004.Garantie.TypeGarantStr = "1";
            m1004.CorpsDAA[0].CodeProduitAccise = "W200";
            m1004.ArcDAA = "26FRA0000000000000002";
            XNamespace ns1004 = "http://gamma.douane.finances.gouv.fr/v3/dfr/dfr1004";
            XElement x1004 = FichierPuisDonneesRef(m1004, m => s1004.CreerFichierDTIPlus(m, out br));
            Assert.Equal(ns1004 + "DFRCD1004A", x1004.Name);
            Assert.Equal("26FRA0000000000000002", (string)x1004.Element(ns1004 + "Body").Element(ns1004 + "SubmittedDraftOfEad").Element(ns1004 + "ExciseMovementEaad").Element(ns1004 + "AdministrativeReferenceCode"));

            var s815D = _serveur.Canal<IMFR815DSAServices>();
            var m815D = s815D.Creer();
            m815D.Circulation.TypeCirc1Str = "1";
            m815D.Destinataire.IDDest = "FR012345678E3";
            m815D.Expediteur.IDExp = "FR012345678E1";
            m815D.BureauLieuExp.NRefBureau = "FR000001";
            m815D.DetailsTransport[0].TransportUnitCodeStr = "1";
            m815D.Dsa.NRefLoc = "LRN-815D";
            m815D.ModeTranspStr = "3";
            m815D.CorpsDSA[0].CodeProduitAccise = "W200";
            XElement x815D = FichierPuisDonneesRef(m815D, m => s815D.CreerFichierDTIPlus(m, out br));
            XNamespace ns815D = "http://gamma.douane.finances.gouv.fr/dfrdsa/dfr815DSA";
            Assert.Equal(ns815D + "CD815DSAA", x815D.Name);
            Assert.Equal("3", (string)x815D.Element(ns815D + "Body").Element(ns815D + "SubmittedDraftOfEDSA").Element(ns815D + "TransportMode").Element(ns815D + "TransportModeCode"));

            var s1004D = _serveur.Canal<IMFR1004DSAServices>();
            var m1004D = s1004D.Creer();
            m1004D.Circulation.TypeCirc1Str = "1";
            m1004D.Destinataire.IDDest = "FR012345678E3";
            m1004D.Expediteur.IDExp = "FR012345678E1";
            m1004D.LieuDExpedition.NRefEntrFis = "FR012345678E2";
            m1004D.BureauLieuExp.NRefBureau = "FR000001";
            m1004D.Dsa.NRefLoc = "LRN-1004D";
            m1004D.CorpsDSA[0].CodeProduitAccise = "W200";
            XElement x1004D = FichierPuisDonneesRef(m1004D, m => s1004D.CreerFichierDTIPlus(m, out br));
            Assert.Equal("{http://gamma.douane.finances.gouv.fr/dfrdsa/dfr1004DSA}CD1004DSAA", x1004D.Name.ToString());
            XNamespace v2 = GammaConst.GAMMA_SCHEMAXSD_V2_FR;
            Assert.Equal("1", (string)x1004D.Element("{http://gamma.douane.finances.gouv.fr/dfrdsa/dfr1004DSA}Body").Descendants(v2 + "TypeCirc1").Single());
        }

        [Fact]
        public void Job2_MessageBreakingItsXsdComesBackWithTheSchemaErrors()
        {
            var service = _serveur.Canal<IMFR815DSAServices>();
            BusinessResult br;
            service.CreerFichierDTIPlus(service.Creer(), out br);
            Assert.False(br.IsSuccess);
            Assert.Contains(br.Violations, v => v.Level == BusinessViolationLevel.Error && v.Message.Contains("'Circulation'"));
        }
    }
}
