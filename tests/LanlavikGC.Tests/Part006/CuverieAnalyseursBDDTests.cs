using System;
using System.Data.SqlClient;
using Lanlavik;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Cuverie.Divers.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    /// <summary>The analysers of a delete in the cellar tables, as the Cuverie factories give them (with the server start's
    /// connection string).</summary>
    [Collection("GCServer")]
    public class CuverieAnalyseursBDDTests
    {
        private static BDDAnalyseurTableBase Analyseur(string schema, string table)
        {
            return new BDDAnalyseurCuverieFactory().GetBDDAnalyseurTable(new BDDInfoCuverieFactory().GetBDDInfoTable(schema, table) ?? new BDDInfoTable(schema, table));
        }

        /// <summary>Each Cuverie table gets its own analyser, a movement table the movements' one, any other Cuverie table the GC's
        /// generic one (no constraint of its own); another schema gets none.</summary>
        [Fact]
        public void Job_FactoryGivesEachCuverieTableItsAnalyser()
        {
            Assert.IsType<BDDAnalyseurTableFigure>(Analyseur(CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Figure));
            Assert.IsType<BDDAnalyseurTableMouvement>(Analyseur(CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Sortie));
            Assert.IsType<BDDAnalyseurTableMvtDetailRemplissage>(Analyseur(CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.MvtDetailRemplissage));

            BDDAnalyseurTableBase generique = Analyseur(CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Batiment);
            Assert.IsType<BDDAnalyseurTableGC>(generique);
            var resultat = generique.AnalyserContraintesSpecifiquesTable(Guid.NewGuid());
            Assert.True(resultat.IsSuccess);
            Assert.False(resultat.Value);

            Assert.Null(new BDDAnalyseurCuverieFactory().GetBDDAnalyseurTable(new BDDInfoTable("GCGestCom", "Depot")));
        }

        /// <summary>Deleting a content first asks the base whether it is the initial content of its container: it stops at the connection.</summary>
        [Fact]
        public void Job_ContentDeleteLooksForTheInitialContent()
        {
            Assert.Throws<SqlException>(() => Analyseur(CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Contenu).AnalyserContraintesSpecifiquesTable(Guid.NewGuid()));
        }
    }
}
