using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014.Declarations
{
    // Printing a month's DRM: the DRM print screen loads the lines of its prints through its client service and the hosted
    // service, which reads the warehouse and its movement lines in the database and reports that it is unreachable.
    [Collection("GCServer")]
    public class ImpressionDRMServiceTests
    {
        public ImpressionDRMServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_LignesDeLaDRMLuesEnBase()
        {
            List<DRMBalanceIterationBALAN> balan;
            List<DRMBalanceIterationCAPSU> capsu;
            List<CritereTriIterationRG> triCapsu, triVinBq;
            List<DRMBalanceIterationCAPSUDemat> capsuDemat;
            List<DRMBalanceIterationLIQUID> liquid;
            List<DRMLiquidation> liquidation;
            List<DRMBalanceIterationCONTRAT> contrat;
            List<DRMBalanceIterationVINBQ> vinBq;
            List<DRMBalanceIterationNAPUR> napur;
            List<DRMListeTitreIterationTITREMVT> titres;
            List<DRMAnivinIterationANIVIN> anivin;
            List<ImpressionMvtComptaMatDetail> details;
            DRMPlageTitreMouvement plage;
            BusinessResult resultat;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => new ImpressionDRMUIService().ChargerDRMIterations(DeclarationCst.ImpressionsDRMEnum.BalanceFrance, null, Guid.NewGuid(), new DateTime(2026, 8, 31), Guid.Empty, false,
                out balan, out capsu, out triCapsu, out capsuDemat, out liquid, out liquidation, out contrat, out vinBq, out triVinBq, out napur, out titres, out anivin,
                out details, false, new List<string>(), false, new List<Guid>(), out plage, out resultat, null));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
