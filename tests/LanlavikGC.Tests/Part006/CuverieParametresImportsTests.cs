using System.Collections.Generic;
using System.Data.SqlClient;
using System.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using LanlavikGC.Tests.Part008;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    [Collection("GCServer")]
    public class CuverieParametresImportsTests
    {
        private readonly GCServerEnCours _serveur;

        public CuverieParametresImportsTests(GCServerEnCours serveur)
        {
            _serveur = serveur;
        }

        /// <summary>A unit line of an import file becomes an imported unit, its weight read with the invariant culture.</summary>
        [Fact]
        public void Job_UnitLineBecomesAnImportedUnit()
        {
            var result = ImportUnitesRules.CreerEntiteUniteImportee("Hectolitre;1.5".Split(';'));
            Assert.True(result.IsSuccess);
            Assert.Equal("Hectolitre", result.Value.Libelle);
            Assert.Equal(1.5, result.Value.Poids);
        }

        /// <summary>A line without the unit's field count is refused before any field is read.</summary>
        [Fact]
        public void UnitLineWithTooManyFieldsIsRefused()
        {
            var result = ImportUnitesRules.CreerEntiteUniteImportee("Hectolitre;1.5;x".Split(';'));
            Assert.False(result.IsSuccess);
            Assert.True(result.HasViolations(BusinessErrorKindsCommon.ErreursImport.NombreProprietesIncorrect));
            Assert.Null(result.Value);
        }

        /// <summary>A unit line with a blank label is refused as a line in error.</summary>
        [Fact]
        public void UnitLineWithoutLabelIsRefused()
        {
            var result = ImportUnitesRules.CreerEntiteUniteImportee(new[] { " ", "2" });
            Assert.True(result.HasViolations(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur));
            Assert.Null(result.Value);
        }

        /// <summary>Importing stages goes through the hosted service to the stored stages, which stops at the SQL Server connection.</summary>
        [Fact]
        public void Job_StageImportStopsAtTheDatabaseConnection()
        {
            IImportSuiviVinificationService imports = _serveur.Canal<IImportSuiviVinificationService>();
            var faute = Assert.Throws<FaultException<ExceptionDetail>>(() => imports.ImporterStades(new List<StadeImporte> { new StadeImporte { Code = "ST1", NumeroLigne = 1 } }));
            Assert.Equal(typeof(SqlException).FullName, faute.Detail.Type);
        }
    }
}
