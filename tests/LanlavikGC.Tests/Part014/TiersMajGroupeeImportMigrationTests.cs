using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Import;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part014
{
    public class TiersMajGroupeeImportMigrationTests
    {
        /// <summary>The mass update of tiers refuses a missing list of tiers before it opens its session.</summary>
        [Fact]
        public void Job_MassUpdateRefusesAMissingListOfTiers()
        {
            Assert.Throws<ArgumentNullException>(() => new MiseAJourGroupeeTiersService()
                .SauverTiersSuiteMajGroupee(new List<MajGroupeeClientFournisseurDetail>(), null, TypeTiersEnum.Cli, Guid.NewGuid()));
        }

        /// <summary>The import of clients and suppliers returns only the failed entries, each with its entry: one without a
        /// name gets no code and is not saved; an empty list fails nothing; a missing list is refused.</summary>
        [Fact]
        public void Job_ImportOfTiersReturnsOnlyTheFailedEntries()
        {
            var service = new ImportTiersService();
            var client = new ClientSaisie { TypeDenomination = TypeDenomination.NONE };
            List<BusinessResult<ClientSaisie>> echecsClients = service.SauverListeClient(new List<ClientSaisie> { client });
            Assert.Same(client, Assert.Single(echecsClients).Value);
            Assert.False(echecsClients[0].IsSuccess);

            var fournisseur = new FournisseurSaisie { TypeDenomination = TypeDenomination.NONE };
            Assert.Same(fournisseur, Assert.Single(service.SauverListeFournisseur(new List<FournisseurSaisie> { fournisseur })).Value);

            Assert.Empty(service.SauverListeClient(new List<ClientSaisie>()));
            Assert.Throws<ArgumentNullException>(() => service.SauverListeClient(null));
        }

        /// <summary>The migration of the former work filters reads the whole stream as a filter list first: any other
        /// content stops it before anything is loaded or saved.</summary>
        [Fact]
        public void Job_MigrationOfWorkFiltersRefusesAStreamThatHoldsNoFilterList()
        {
            var parametres = new MigrationFiltreParameters { InStream = new MemoryStream(Encoding.UTF8.GetBytes("<Filtres/>")) };
            Assert.Throws<SerializationException>(() => new MigrationTravauxClientStreamingService().MigrerListeFiltreInteropTravauxClient(parametres));
        }

        /// <summary>A window state without id is refused before any save; the errors go to the result given, made when none.</summary>
        [Fact]
        public void Job_WindowStateWithoutIdIsRefused()
        {
            BusinessResult br = null;
            new EtatFenetreService().SauverEtatFenetreMultiple(new EtatFenetre { FenetreId = CommonCst.Fenetre.TravauxClientFournisseur }, ref br);
            Assert.NotNull(br);
            Assert.False(br.IsSuccess);
        }
    }
}
