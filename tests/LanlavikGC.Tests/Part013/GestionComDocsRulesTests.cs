using System;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Concerto;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class GestionComDocsRulesTests
    {
        [Fact]
        public void ChorusProBuyerReferenceIsRefusedOnlyWhenTooLong()
        {
            Assert.True(ChorusProRules.ValiderClientChorusPro(new ClientChorusPro { ReferenceAcheteur = "  " }).IsSuccess);
            Assert.True(ChorusProRules.ValiderClientChorusPro(new ClientChorusPro { ReferenceAcheteur = new string('R', 100) }).IsSuccess);
            var tropLongue = ChorusProRules.ValiderClientChorusPro(new ClientChorusPro { ReferenceAcheteur = new string('R', 101) });
            Assert.True(tropLongue.HasViolations(BusinessErrorKindsGestionCom.ChorusPro.ReferenceAcheteurNombreCaracteresMaxDepasse));
        }

        [Fact]
        public void ChorusProSendingNeedsAReadableClientId()
        {
            var envoi = ChorusProTransformation.DonnerEnvoiChorusProParam(new DocumentModaleEnvoiChorusProEntite { ClientId = "3f2504e0-4f89-11d3-9a0c-0305e82c3301", NumeroDocument = "FA0001" });
            Assert.True(envoi.IsSuccess);
            Assert.Equal("FA0001", envoi.Value.NumeroDocument);
            var sansClient = ChorusProTransformation.DonnerEnvoiChorusProParam(new DocumentModaleEnvoiChorusProEntite { ClientId = "inconnu" });
            Assert.True(sansClient.HasViolations(BusinessErrorKindsGestionCom.ChorusPro.IdentificationClientInvalide));
            Assert.Null(sansClient.Value);
        }

        [Fact]
        public void PreferredTillProductNeedsLabelAndProduct()
        {
            Assert.True(ProduitPreferentielRules.Valider(new ProduitPreferentiel { LibelleTPV = "Rouge", ProduitId = Guid.NewGuid() }).IsSuccess);
            var vide = ProduitPreferentielRules.Valider(new ProduitPreferentiel { LibelleTPV = " " });
            Assert.True(vide.HasViolations(BusinessErrorKindsGestionCom.ParamGenCaisse.ProduitObligatoire));
            Assert.False(vide.IsSuccess);
        }

        [Fact]
        public void ConcertoSettingsReportEveryMissingValue()
        {
            var br = new BusinessResult();
            Assert.False(ParamConcertoRules.Valider(new ParamConcerto { NrRessortissant = "R1" }, br));
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.ParamConcerto.OperateurObligatoire));
            Assert.True(br.HasViolations(BusinessErrorKindsGestionCom.ParamConcerto.CertificatObligatoire));
            Assert.False(br.HasViolations(BusinessErrorKindsGestionCom.ParamConcerto.NrRessortissantObligatoire));
        }
    }
}
