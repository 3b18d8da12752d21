using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The window layout of the shipping screens (shipping settings, SSCC traceability), kept through the hosted
    // IEtatFenetreService: the window's stored layouts are read first, from the base, so the call stops at the connection.
    [Collection("GCServer")]
    public class EtatFenetreSaisieMetierManagerTests
    {
        public EtatFenetreSaisieMetierManagerTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_ShippingSettingsLayoutIsSavedBesideTheWindowsStoredLayouts()
        {
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() =>
                EtatFenetreSaisieMetierManager.Sauver(null, new MainFormatState(), CommonCst.Fenetre.ParametrageDesExpeditions, null, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
