using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class BDDInfoTests
    {
        [Fact]
        public void TableDescriptionGivesKeysAndMessagesPerSchemaAndTable()
        {
            var factory = new BDDInfoGestionComFactory();

            var depotSociete = factory.GetBDDInfoTable("gcgestcom", "DepotSociete");
            Assert.Equal("SocieteId,DepotId", depotSociete.CleMetierSQL);
            Assert.Null(depotSociete.ClePrimaire);
            Assert.Equal(BusinessErrorResGestionCom.MessageDonneeReference.DepotSociete, depotSociete.MessageDonneeReference);

            var inconnue = factory.GetBDDInfoTable("GCGestCom", "TableInconnue");
            Assert.Equal("TableInconnue", inconnue.NomTable);
            Assert.Null(inconnue.CleMetierSQL);

            Assert.Null(factory.GetBDDInfoTable("dbo", "DepotSociete"));
        }
    }
}
