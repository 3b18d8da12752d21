using System;
using Lanlavik.Data;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Compta;
using Xunit;

namespace LanlavikGC.Tests.Part009.Compta
{
    // The third-party root must have the folder's configured length exactly; the accounting program's checks are refused
    // before any call when the folder has no accounting licence.
    public class ComptaUIRulesTests
    {
        private sealed class DossierParamProvider : IComptaUIRulesDataProvider
        {
            public BusinessResult<ComptaDossierParam> DonnerDossierParam()
            {
                return new BusinessResult<ComptaDossierParam> { Value = new ComptaDossierParam { NbCaracRadicalTiers = 6 } };
            }

            public BusinessResult<EntrepriseFacturante> DonnerEntrepriseFacturante(Guid societe)
            {
                throw new NotSupportedException();
            }

            public BusinessResult<Compte> DonnerCompte(Compte compte, CriteresListeComptes criteres)
            {
                throw new NotSupportedException();
            }
        }

        [Fact]
        public void ARootOfAnotherLengthIsRefusedAndTheIntervalCheckNeedsTheAccountingLicence()
        {
            var provider = new DossierParamProvider();
            Assert.True(ComptaUIRules.ControlerLongueurRadical("411000", provider).IsSuccess);
            BusinessResult refus = ComptaUIRules.ControlerLongueurRadical("4110001", provider);
            Assert.False(refus.IsSuccess);
            Assert.Equal(BusinessErrorKindsGestionCom.ParamGenCompta.RadicalLongueur, refus.Violations[0].ErrorKind);

            BusinessResult<bool> appartenance = ComptaUIRules.VerifierAppartenanceIntervalleCompte(Guid.NewGuid(), "411000", 1);
            Assert.False(appartenance.IsSuccess);
            Assert.False(appartenance.Value);
            Assert.Equal(BusinessErrorKindsGestionCom.ListeParamComptable.LicenceIsaComptaNonActivee, appartenance.Violations[0].ErrorKind);
        }
    }
}
