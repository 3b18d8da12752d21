using System;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    // The startup inventory wizard (AssistantInventaireDemarrageModule and its line view) keeps a line only once these
    // rules pass, and enters its lines batch by batch only where batches are managed.
    public class AssistantInventaireDemarrageRulesTests
    {
        [Fact]
        public void UneLigneSansConditionnementNiMillesimeOuSousCRDSansCapsuleEstRefusee()
        {
            var ligne = new AssistantInventaireDemarrageDetail { EtatFiscalId = ParametreCst.EtatFiscalLogeCode.SousCRD };

            var refus = AssistantInventaireDemarrageRules.ValiderAssistantInventaireDemarrageDetail(ligne, true, true, "P1");
            Assert.False(refus.IsSuccess);
            Assert.Equal(3, refus.Violations.Count);

            ligne.CondiProduitId = Guid.NewGuid();
            ligne.MillesimeId = Guid.NewGuid();
            Assert.True(AssistantInventaireDemarrageRules.ValiderAssistantInventaireDemarrageDetail(ligne, true, false, "P1").IsSuccess);
            // without vintage management an empty vintage passes
            ligne.MillesimeId = null;
            Assert.True(AssistantInventaireDemarrageRules.ValiderAssistantInventaireDemarrageDetail(ligne, false, false, "P1").IsSuccess);
        }

        [Fact]
        public void SaisieParLotSeulementEnModeParLotAvecLeRegistreDeCave()
        {
            Assert.True(AssistantInventaireDemarrageRules.EstSaisieParLot(ModeGestionLotRegistreCaveEnum.ParLot, true));
            Assert.False(AssistantInventaireDemarrageRules.EstSaisieParLot(ModeGestionLotRegistreCaveEnum.ParLot, false));
            Assert.True(AssistantInventaireDemarrageRules.MiseAJourFiltrage(new Guid("11111111-1111-1111-1111-111111111111"), new Guid("11111111-1111-1111-1111-111111111111")));
            Assert.False(AssistantInventaireDemarrageRules.MiseAJourFiltrage(null, Guid.NewGuid()));
        }
    }
}
