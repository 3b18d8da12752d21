using Lanlavik.GC.Common.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    public class ClientFournisseurListeUIRulesTests
    {
        // Before the native side loads the customers of a client-work filter, the tables that the filter reads are
        // replicated: the customers and their documents for an article sold, their lines too for an optimal consumption
        // year, the documents alone for a GRC filter on documents, nothing otherwise.
        [Fact]
        public void TablesReplicatedFollowTheFilterOfTheClientWork()
        {
            Assert.Equal(ReplicationTableInteropEnum.AucuneTable,
                ClientFournisseurListeUIRules.DonnerTablesARepliquer(new TravauxClientFournisseurFiltre()));

            var filtreArticle = new TravauxClientFournisseurFiltre { FiltreClientVentes = new ClientVentesFiltre { FiltreArticle = new ClientDocumentFiltre() } };
            Assert.Equal(ReplicationTableInteropEnum.clien | ReplicationTableInteropEnum.docli,
                ClientFournisseurListeUIRules.DonnerTablesARepliquer(filtreArticle));

            filtreArticle.FiltreClientVentes.FiltreArticle.AnneeConsommationOptimale = 2030;
            Assert.Equal(ReplicationTableInteropEnum.clien | ReplicationTableInteropEnum.docli | ReplicationTableInteropEnum.LigneDocuments,
                ClientFournisseurListeUIRules.DonnerTablesARepliquer(filtreArticle));

            var filtreGRC = new TravauxClientFournisseurFiltre { FiltreGRC = new ClientFournisseurGRCFiltre { InclusFiltreSurDocument = true } };
            Assert.Equal(ReplicationTableInteropEnum.docli, ClientFournisseurListeUIRules.DonnerTablesARepliquer(filtreGRC));
        }
    }
}
