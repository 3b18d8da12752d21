using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class ClientFournisseurListeTests
    {
        private static readonly List<ClientListe> Clients = new List<ClientListe>
        {
            new ClientListe { Code = "C1", Nom = "Martin", CodePostal = "33000", Commune = "Bordeaux" },
            new ClientListe { Code = "C2", Nom = "Dumartin", CodePostal = "33500", Commune = "Libourne" },
            new ClientListe { Code = "C3", Nom = "Martineau", CodePostal = "75001", Commune = "Paris" },
        };

        /// <summary>The client lookup's standing filters: a name searched anywhere, any case, within a department.</summary>
        [Fact]
        public void Job_FiltrerClients_NomContenuEtDepartement()
        {
            var filtres = ClientFournisseurListeRules.FiltrerClientListesAvecFiltresPermanants(Clients, new ClientFournisseurLookupFilter { Nom = "MARTIN", Departement = "33" });

            Assert.Equal(new[] { "C1", "C2" }, filtres.Select(c => c.Code).ToArray());
        }

        /// <summary>The "starts with" mode keeps only the names that begin with the text.</summary>
        [Fact]
        public void FiltrerClients_CommenceParEtFiltreExact()
        {
            var filtres = ClientFournisseurListeRules.FiltrerClientListesAvecFiltresPermanants(Clients, new ClientFournisseurLookupFilter { Nom = "martin", ModeFiltreNom = ModeFiltreEnum.CommenceParEtFiltreExact });

            Assert.Equal(new[] { "C1", "C3" }, filtres.Select(c => c.Code).ToArray());
        }

        /// <summary>A blank prefix after the last separator does not widen the postcode filter.</summary>
        [Fact]
        public void FiltrerClients_PrefixeBlancIgnore()
        {
            var filtre = new TravauxClientFournisseurFiltre { FiltreStandard = new ClientFournisseurFiltre { PrefixesCodePostal = "75; " } };

            var filtres = ClientFournisseurListeRules.FiltrerClientListesAvecFiltresPermanents(Clients, filtre);

            Assert.Equal(new[] { "C3" }, filtres.Select(c => c.Code).ToArray());
        }

        /// <summary>The same blank prefix in the supplier list's filter.</summary>
        [Fact]
        public void FiltrerFournisseurs_PrefixeBlancIgnore()
        {
            var fournisseurs = new List<FournisseurListe> { new FournisseurListe { Code = "F1", CodePostal = "33000" }, new FournisseurListe { Code = "F2", CodePostal = "75002" } };
            var filtre = new TravauxClientFournisseurFiltre { FiltreStandard = new ClientFournisseurFiltre { PrefixesCodePostal = "75; " } };

            var filtres = ClientFournisseurListeRules.FiltrerFournisseurListesAvecFiltresPermanents(fournisseurs, filtre);

            Assert.Equal(new[] { "F2" }, filtres.Select(c => c.Code).ToArray());
        }
    }
}
