using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Expeditions;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class ExpeditionsAfficheurRulesTests
    {
        [Fact]
        public void ShippingInstructionsLoseTheirRtfAndGetCrlfForInterop()
        {
            var champs = new ChampsUniquesExpedition { ConsignesExpedition = @"{\rtf1{\fonttbl{\f0 Arial;}}\f0 Fragile\par Haut}" };
            var interop = ExpeditionRules.ChampsUniqueEnChampsUniqueInterop(champs);
            Assert.Equal("Fragile\nHaut", champs.ConsignesExpedition);
            Assert.Equal("Fragile\r\nHaut", interop.ConsignesExpedition);
            Assert.Throws<ArgumentNullException>(() => ExpeditionRules.ChampsUniqueEnChampsUniqueInterop(null));
        }

        [Fact]
        public void SsccNeedsTheGlnOfTheDocumentKind()
        {
            var client = new ClientBase { EDI = new ClientBaseEDI { GLNFacturation = "3012345678901" } };
            Assert.True(SSCCRules.EstClientSSCC(new DocumentBase { TypeDocument = DocumentCst.TypeDocumentEnum.Avoir }, client));
            Assert.False(SSCCRules.EstClientSSCC(new DocumentBase { TypeDocument = DocumentCst.TypeDocumentEnum.Livraison }, client));
        }

        [Fact]
        public void SsccOfAShortCnufTakesItsCheckDigitOverItsOwnLength()
        {
            // A CNUF under five characters keeps a ten-digit sequence: 1 + 1 + 4 + 10 = 16 characters, then the check digit.
            Assert.Equal("03123400000000016", SSCCRules.DonnerNrSSCC("0", "3", "1234", "1"));
        }

        [Fact]
        public void DisplayLineKeepsThePriceAtTheRightEdge()
        {
            var euro = new Devise { Symbole = "E", NbDecimalesPrixUnitaires = 2 };
            string ligne = AfficheurRules.FormaterArticlePrixUnitaire("Bordeaux rouge", 1234.5M, "BT", euro, 20);
            Assert.Equal("Bordeaux " + 1234.5M.ToString("F2") + "E/BT", ligne);
            Assert.Equal("X".PadRight(20), AfficheurRules.FormaterArticlePrixUnitaire("X", null, "BT", euro, 20));
        }
    }
}
