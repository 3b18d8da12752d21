using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
using Lanlavik.GC.Cuverie.Divers.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    public class CuverieBDDInfoTests
    {
        /// <summary>
        /// A Cuverie table's description: a plantation's "in use" message goes up to its parcel (the master table) and shows the
        /// parcel's code; a Cuverie table with no rule holds only its names; another schema or a blank name gives none.
        /// </summary>
        [Fact]
        public void TableDescriptionOfTheCellarSchema()
        {
            var factory = new BDDInfoCuverieFactory();

            var encepagement = factory.GetBDDInfoTable("cuverie", CommonCst.TablesGC.Cuverie.Encepagement);
            Assert.True(encepagement.RemonterSurTableMaitrePourMessageDonneeUtilisee);
            Assert.Equal(CommonCst.TablesGC.Cuverie.Parcelle, encepagement.NomTableMaitre);
            Assert.Equal("ParcelleId", encepagement.CleEtrangereVersMaitre);
            Assert.Equal("Code", encepagement.CleMetierSQLMaitre);
            Assert.Equal(CommonCst.SchemaBDDGC.Cuverie, encepagement.NomSchema);
            Assert.Equal(MessageDonneeUtilisee.Encepagement, encepagement.MessageDonneeUtilisee);

            var inconnue = factory.GetBDDInfoTable(CommonCst.SchemaBDDGC.Cuverie, "TableInconnue");
            Assert.Equal("TableInconnue", inconnue.NomTable);
            Assert.Null(inconnue.ClePrimaire);

            Assert.Null(factory.GetBDDInfoTable("dbo", CommonCst.TablesGC.Cuverie.Encepagement));
            Assert.Null(factory.GetBDDInfoTable(CommonCst.SchemaBDDGC.Cuverie, " "));
        }

        /// <summary>A product colour still in use is named by its label in the "in use" message.</summary>
        [Fact]
        public void ProductColourInUseIsNamedByItsLabel()
        {
            var couleur = new BDDInfoCuverieFactory().GetBDDInfoTable(CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.CouleurProduit);
            Assert.Equal("Libelle", couleur.CleMetierSQL);
            Assert.Equal(MessageDonneeUtilisee.CouleurProduit, couleur.MessageDonneeUtilisee);
        }
    }
}
