using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Reflection;
using System.ServiceModel;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Interop
{
    [Collection("GCServer")]
    public class ArticleInteropUIManagerTests
    {
        public ArticleInteropUIManagerTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        // The native article screen asks, before a product's excise stock is closed, whether its excise-accounting stock is
        // at zero: the article interop manager hands the product to the hosted stock-calculation service, which reads the
        // bonded warehouses and their stock from the database.
        [Fact]
        public void Job_NativeSideAsksWhetherTheExciseStockOfAProductIsZero()
        {
            var manager = new ArticleInteropUIManager();
            MethodInfo appelNatif = typeof(ArticleInteropUIManager).GetMethod("CallFromNativeWorld", BindingFlags.Instance | BindingFlags.NonPublic,
                null, new[] { typeof(object), typeof(CallBackEventArgs) }, null);
            var appel = new CallBackEventArgs { Command = "donnervolumefincomptamat", Arguments = Guid.NewGuid().ToString() };

            var erreur = Assert.Throws<TargetInvocationException>(() => appelNatif.Invoke(manager, new object[] { this, appel }));

            var faute = Assert.IsType<FaultException<ExceptionDetail>>(erreur.InnerException);
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
            Assert.Null(appel.Result);
        }
    }
}
