using System;
using System.Configuration;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part015.Compta
{
    // The silent year closing (ClotureSilencieuseExerciceModule) checks, before closing the first open year, that none
    // of its cash movements or refunds is left unposted (ClotureSilencieuseExerciceRules over the hosted
    // IMvtEspeceService and IRemboursementService).
    [Collection("GCServer")]
    public class ClotureSilencieuseExerciceRulesTests
    {
        private static readonly ExerciceV1 Exercice = new ExerciceV1 { DtDeb = new DateTime(2025, 1, 1), DtFin = new DateTime(2025, 12, 31), EntrepriseId = Guid.NewGuid() };

        public ClotureSilencieuseExerciceRulesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void AnUnpostedCashMovementRefusesTheClosingWithoutAskingForRefunds()
        {
            bool remboursementsDemandes = false;
            BusinessResult result = ClotureSilencieuseExerciceRules.ExisteMvtEspeceOuRemboursementNonComptabilise(Exercice,
                (debut, fin, entreprise) => new BusinessResult<bool> { Value = true },
                (debut, fin, entreprise) => { remboursementsDemandes = true; return new BusinessResult<bool> { Value = false }; });

            Assert.False(result.IsSuccess);
            Assert.True(result.HasViolations(BusinessErrorKindsGestionCom.ClotureSilencieuseExercice.MvtEspeceNonComptabilise));
            Assert.False(remboursementsDemandes);
        }

        [Fact]
        public void Job_TheUnpostedCashMovementsAreReadFromTheDatabase()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ClotureSilencieuseExerciceRules.ExisteMvtEspeceOuRemboursementNonComptabilise(Exercice,
                ServiceProviderHelper<IMvtEspeceService>.Instance.ExisteMvtEspeceNonComptabilise,
                ServiceProviderHelper<IRemboursementService>.Instance.ExisteRemboursementNonComptabilise));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
