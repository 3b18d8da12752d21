using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    // Neither path reaches the accounting product: incomplete criteria stop first, and a file
    // without the accounting licence refuses before any load.
    public class ActiviteAnalytiqueBusinessDataProviderTests
    {
        [Fact]
        public void IncompleteCriteriaGiveNullAndAFileWithoutTheAccountingLicenceIsRefused()
        {
            var provider = new ActiviteAnalytiqueBusinessDataProvider();
            var criteres = new CriteresListeActivitesAnalytiques
            {
                Societe = new EntrepriseFacturante { Id = Guid.NewGuid() },
                Exercice = new ExoComptaSocie { Id = Guid.NewGuid() },
            };
            Assert.Null(provider.LireListeActivitesAnalytiques(criteres));

            criteres.Exercice.CodeExercice = "2026";
            Assert.False(Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeLicenceIsaCompta);
            var br = provider.LireListeActivitesAnalytiques(criteres);
            Assert.False(br.IsSuccess);
            Assert.Equal(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee, br.Violations[0].ErrorKind);
        }
    }
}
