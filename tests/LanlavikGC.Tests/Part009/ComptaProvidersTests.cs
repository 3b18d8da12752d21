using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Xunit;

namespace LanlavikGC.Tests.Part009
{
    // Paths that stop before the accounting product is reached.
    public class ComptaProvidersTests
    {
        [Fact]
        public void AnAccountBelongsToAFixedClassIntervalAfterPaddingItsNumber()
        {
            var provider = new ComptesBusinessDataProvider();
            Assert.True(provider.TesterAppartenanceCompteAIntervalle(IntervalleCompteEnum.Classe411a418, "411AB").Value);
            Assert.False(provider.TesterAppartenanceCompteAIntervalle(IntervalleCompteEnum.Classe411a418, "401").Value);
            Assert.True(provider.TesterAppartenanceCompteAIntervalle(IntervalleCompteEnum.Classe411a418 | IntervalleCompteEnum.Classe401a408, "401").Value);
        }

        [Fact]
        public void VatCodesAreRefusedWithoutTheAccountingLicence()
        {
            var criteres = new CriteresListeTva
            {
                Societe = new EntrepriseFacturante { Id = Guid.NewGuid() },
                Exercice = new ExoComptaSocie { Id = Guid.NewGuid(), CodeExercice = "2026" },
            };
            var br = new TvaBusinessDataProvider().LireListeTva(criteres);
            Assert.False(br.IsSuccess);
            Assert.Equal(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee, br.Violations[0].ErrorKind);
        }

        [Fact]
        public void VatCodeAndRateAreNotFoundWithoutAFiscalYear()
        {
            var criteres = new CriteresListeTva { Societe = new EntrepriseFacturante { Id = Guid.NewGuid() } };
            var provider = new TvaBusinessDataProvider();
            Assert.False(provider.ExisteTVA("T20", criteres).Value);
            Assert.False(provider.ExisteTauxTVADuCodeTva("T20", 20m, criteres).Value);
        }
    }
}
