using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class ProtectionEtWebServicesTests
    {
        /// <summary>No licence is installed, so the dossier holds neither the cellar nor the general module: the ERP module is off.</summary>
        [Fact]
        public void Job_ERPModuleIsOffWithoutALicence()
        {
            BusinessResult<bool> resultat = ProtectionService.EstModuleERPActif();

            Assert.True(resultat.IsSuccess);
            Assert.False(resultat.Value);
        }

        /// <summary>A REST call that gets no answer (a closed port of this machine) is an unexpected web-service error.</summary>
        [Fact]
        public void ErrorPath_GetWithNoAnswerIsAnUnexpectedError()
        {
            var ecoute = new TcpListener(IPAddress.Any, 0);
            ecoute.Start();
            int port = ((IPEndPoint)ecoute.LocalEndpoint).Port;
            ecoute.Stop();
            string url = "http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + port + "/api/orders";

            string erreur;
            BusinessResult<string> resultat = new WebServiceRESTHelper(TypeSerialisationEnum.Xml).LancerRequeteGET<string, string>(url, new Dictionary<string, string>(), out erreur);

            Assert.True(resultat.HasViolations(BusinessErrorKindsCommon.WebServices.ErreurInattendue));
            Assert.Null(erreur);
        }
    }
}
