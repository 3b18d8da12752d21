using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Utilitaires.PurgeDonnees;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // The services of the 5% purchase, repackaging, business-movement purge and movement-title screens, reached through
    // the proxies those screens call: each answers at the server start's address, its query reporting the unreachable database.
    [Collection("GCServer")]
    public class EcransServicesHebergesTests
    {
        private static readonly Dictionary<Type, Action> Appels = new Dictionary<Type, Action>
        {
            { typeof(IAchatCinqPourcentService), () => ServiceProviderHelper<IAchatCinqPourcentService>.Instance.ChargerParId(Guid.NewGuid()) },
            { typeof(IReconditionnementStreamingService), () => ServiceProviderHelper<IReconditionnementStreamingService>.Instance.Charger(new ReconditionnementChargerParameters { Id = Guid.NewGuid() }) },
            { typeof(IPurgeMvtMetiersService), () => PurgeMvtMetiersServiceProxy.Instance.PurgerHistorique(DateTime.Today, Guid.NewGuid(), null, null) },
            { typeof(IParamDomaineService), () => ServiceProviderHelper<IParamDomaineService>.Instance.ChargerParamDomaine(out BusinessResult _) },
        };

        public EcransServicesHebergesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        public static IEnumerable<object[]> Contrats()
        {
            foreach (Type contrat in Appels.Keys)
            {
                yield return new object[] { contrat };
            }
        }

        [Theory]
        [MemberData(nameof(Contrats))]
        public void Job_TheScreenServiceAnswersAtItsAddress(Type contrat)
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(Appels[contrat]);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
