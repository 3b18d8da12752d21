using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Reflection;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Divers;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.ServiceModel;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    // The integrity-check, cash-movement, refund and year-archiving services, reached over the hosted server: each query reports the
    // unreachable database. The archive lines' column widths are checked on rows built here.
    [Collection("GCServer")]
    public class IntegriteReglementsServicesTests
    {
        public IntegriteReglementsServicesTests(GCServerEnCours serveur)
        {
            ServiceProvider.ServerAddress = new Uri("http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + serveur.Port + "/");
        }

        [Fact]
        public void Job_ControleIntegrite_CompteLesEmpreintesDesDocuments()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IControleIntegriteService>.Instance.ChargerNombreEmpreintesDocuments());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_ArchiveExercice_ChargeLEntrepriseFacturanteDeLExercice()
        {
            var exercice = new ArchiveExerciceListe { EntrepriseFacturanteId = Guid.NewGuid(), Id = Guid.NewGuid() };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IArchiveExerciceService>.Instance
                .ArchiverListeExercice(new List<ArchiveExerciceListe> { exercice }));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Rule_ArchiveHistoOpeSPDocDetail_PadsTheIdToAGuidAndTheOperationTypeToFiveLikeTheDocumentFile()
        {
            string[] ligne = { Guid.NewGuid().ToString(), "MOD", "PRIX", Guid.NewGuid().ToString(), "2024-03-01 10:00:00", "ADMIN", "12.5" };
            Type dal = typeof(ArchiveExerciceService).Assembly.GetType("Lanlavik.GC.GestionCom.Divers.Archive.DAL.ArchiveEntiteHistoOpeSPDocDetailDAL");
            dal.GetMethod("FormaterLigne", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Activator.CreateInstance(dal, true), new object[] { ligne });
            Assert.Equal(36, ligne[0].Length);
            Assert.Equal("MOD  ", ligne[1]);
        }

        [Fact]
        public void Job_MvtEspece_ChargeLeMontantDeLaSociete()
        {
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IMvtEspeceService>.Instance.ChargerMontantSociete(Guid.NewGuid(), Guid.NewGuid(), true, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        [Fact]
        public void Job_Remboursement_CherchentLesRemboursementsNonComptabilises()
        {
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => ServiceProviderHelper<IRemboursementService>.Instance
                .ExisteRemboursementNonComptabilise(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), Guid.NewGuid()));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
