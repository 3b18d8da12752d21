using Lanlavik;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class AnalyseursBDDGestionComTests
    {
        private static BDDAnalyseurTableBase Analyseur(string schema, string table)
        {
            return new BDDAnalyseurGestionComFactory().GetBDDAnalyseurTable(new BDDInfoTable(schema, table));
        }

        /// <summary>The GestionCom tables with rules of their own get their analyser, any other GestionCom table the GC's generic
        /// one; in CFGIP only the contacts are analysed; another schema gets none.</summary>
        [Fact]
        public void Job_FactoryGivesEachGestionComTableItsAnalyser()
        {
            Assert.IsType<BDDAnalyseurTableDepotSociete>(Analyseur("GCGestCom", "DepotSociete"));
            Assert.IsType<BDDAnalyseurTableContactTiers>(Analyseur("GCGestCom", "ContactTiers"));
            Assert.IsType<BDDAnalyseurTableAdresseLivraison>(Analyseur("GCGestCom", CommonCst.TablesGC.GCGestCom.AdresseLivraison));
            Assert.IsType<BDDAnalyseurTablePeriodeGRCFoireSalon>(Analyseur("GCGestCom", CommonCst.TablesGC.GCGestCom.PeriodeGRCFoireSalon));
            Assert.IsType<BDDAnalyseurTableGC>(Analyseur("GCGestCom", "Depot"));

            Assert.IsType<BDDAnalyseurTableContactTiers>(Analyseur("CFGIP", "ContactTiers"));
            Assert.Null(Analyseur("CFGIP", "Tiers"));
            Assert.Null(Analyseur(CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Batiment));
        }
    }
}
