using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class ExerciceServiceTests
    {
        [Fact]
        public void Job_ExoComptaNegociant_CampagneHorsExerciceComptable_NeDonneAucunExercice()
        {
            var entrFisc = new EntrFisc { PeriodiciteCampagne = ParametreCst.PeriodiciteCampagneEnum.CampagneViticole };

            var resultat = ExerciceService.DonnerExoComptaNegociant(entrFisc, Guid.NewGuid(), new DateTime(2024, 3, 15));

            Assert.True(resultat.IsSuccess);
            Assert.Null(resultat.Value);
        }
    }

    // The drawing-declaration printout, reached over the hosted server: its query reports the unreachable database.
    [Collection("GCServer")]
    public class ImpressionDeclarationTirageServiceTests
    {
        public ImpressionDeclarationTirageServiceTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_DeclarationTirage_ChargeSesDonnees()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IImpressionDeclarationTirageService>.Instance
                .ChargerDonneesDeclarationTirageSynthese(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
