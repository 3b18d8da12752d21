using System;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    [Collection("GCServer")]
    public class CuverieParametresContenantsTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieParametresContenantsTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>Loading the cellar's general settings through the hosted service stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_GeneralSettingsLoadStopsAtTheDatabaseConnection()
        {
            IParamGeneralService parametres = _serveur.Canal<IParamGeneralService>();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => parametres.ChargerFenetreParDefautCuverie());
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        /// <summary>Saving a piece of equipment first checks its code and label in the database, which stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_EquipmentSaveStopsAtTheDatabaseConnection()
        {
            IMaterielService materiels = _serveur.Canal<IMaterielService>();
            BusinessResult br;
            var materiel = new Materiel { Id = Guid.NewGuid(), Code = "PRESS1", Libelle = "Pressoir", TypeMaterielId = "CAVE" };
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => materiels.SauverMateriel(materiel, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        /// <summary>Looking up the containers grouped at a date goes through the hosted container-group service to the database.</summary>
        [Fact]
        public void Job_ContainerGroupLookupStopsAtTheDatabaseConnection()
        {
            IGroupeContenantsService groupes = _serveur.Canal<IGroupeContenantsService>();
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => groupes.ChargerContenantsIdsAppartenantAUnGroupeEnDate(DateTime.Today, TypeContenantEnum.Cuve, out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        /// <summary>The equipment kinds (a code/resource list) are read with their labels in the client's language, which stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_EquipmentKindsLoadStopsAtTheDatabaseConnection()
        {
            ITypeMaterielService types = _serveur.Canal<ITypeMaterielService>();
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => types.ChargerCodesResources(out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }

        /// <summary>Loading the measure profiles through the hosted service stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_MeasureProfilesLoadStopsAtTheDatabaseConnection()
        {
            IProfilMesuresService profils = _serveur.Canal<IProfilMesuresService>();
            BusinessResult br;
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => profils.ChargerProfilsMesures(out br));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
