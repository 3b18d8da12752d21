using System;
using System.Configuration;
using Lanlavik.Data;
using Lanlavik.GC.Gamma;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Runtime.Proxies;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace Lanlavik.GC.Gamma
{
    /// <summary>A proxy of a hosted GAMMA contract, in the form of part 011's generated proxies.</summary>
    public class IMFR815DSAServices_Proxy : ServiceProxyBase<IMFR815DSAServices>, IMFR815DSAServices
    {
        public IMFR815DSAServices_Proxy(string endpointConfigurationName, string wcfFileConfig, ClientContextBase context, ServiceProvider serviceProvider)
            : base(endpointConfigurationName, wcfFileConfig, context, serviceProvider)
        {
        }

        public MFR815DSA.MFR815DSA Creer()
        {
            return InnerInterface.Creer();
        }

        public byte[] CreerFichierDTIPlus(MFR815DSA.MFR815DSA msg, out BusinessResult br)
        {
            return InnerInterface.CreerFichierDTIPlus(msg, out br);
        }
    }
}

namespace LanlavikGC.Tests.Part010
{
    [Collection("GCServer")]
    public class ClientProxiesTests
    {
        public ClientProxiesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_ClientCallsTheServiceThroughItsProxyAndGetsItsAnswer()
        {
            IMFR815DSAServices gamma = ServiceProviderHelper<IMFR815DSAServices>.Instance;
            Assert.IsType<IMFR815DSAServices_Proxy>(gamma);
            BusinessResult br;
            gamma.CreerFichierDTIPlus(gamma.Creer(), out br);
            Assert.Contains(br.Violations, v => v.Message.Contains("'Circulation'"));

            // A GestionCom contract of part 010 gets its generated proxy of part 011 (its service, part 014, is not hosted yet).
            Assert.IsType<IDepotService_Proxy>(SharedServiceProviderHelper<IDepotService>.Instance);
        }
    }
}
