using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Xunit;

namespace LanlavikGC.Tests.Part004
{
    public class ComptaMatRulesTests
    {
        private static readonly Pays France = new Pays { Id = "FR" };
        private static readonly Pays Italie = new Pays { Id = "IT", DateEntreeUE = new DateTime(1958, 1, 1) };
        private static readonly Pays RoyaumeUni = new Pays { Id = "GB", DateEntreeUE = new DateTime(1973, 1, 1), DatesortieUE = new DateTime(2020, 2, 1) };
        private static readonly Pays Suisse = new Pays { Id = "CH" };

        [Fact]
        public void LibelleCielOfAWineDependsOnCategoryColourAndOrigin()
        {
            Assert.Equal("VT_FR_AOP_ROUGE", LibelleCielRules.DonnerLibelleCielId(VinAlcLibelleFiscauxCst.VTIGAOP, "ROUGE", France));
            Assert.Equal("VT_UE_ROUGE", LibelleCielRules.DonnerLibelleCielId(VinAlcLibelleFiscauxCst.VTIGAOP, "ROUGE", Italie));
            Assert.Equal("VT_HUE_ROUGE", LibelleCielRules.DonnerLibelleCielId(VinAlcLibelleFiscauxCst.VTETRANGERS, "ROUGE", Suisse));
            // A country that has left the Union is filed outside it.
            Assert.Equal("VT_HUE_BLANC", LibelleCielRules.DonnerLibelleCielId(VinAlcLibelleFiscauxCst.VTETRANGERS, "BLANC", RoyaumeUni));
            // Foreign-wine categories give no code for a French wine, nor does an unknown category.
            Assert.Null(LibelleCielRules.DonnerLibelleCielId(VinAlcLibelleFiscauxCst.VTETRANGERS, "ROUGE", France));
            Assert.Null(LibelleCielRules.DonnerLibelleCielId("INCONNU", "ROUGE", France));
        }

        [Fact]
        public void CommentTagIsWrappedAndInsertedBeforeTheNextTag()
        {
            int focus;
            string libelle = ParamEntrFiscRules.ConstruireLibelle("ab<X>", "Lot", 1, out focus);

            Assert.Equal("ab<Lot><X>", libelle);
            Assert.Equal(7, focus);
            Assert.False(ParamEntrFiscRules.VerifierPositionFocus("a<Lot>b", 3));
            Assert.True(ParamEntrFiscRules.VerifierPositionFocus("a<Lot>b", 6));
        }

        [Fact]
        public void DeclarationPortalIsTheSendingOneOnlyWhenElectronicFilingIsActive()
        {
            var param = new ParamEntrFisc { PortailDematDRM = ParametreCst.TypeDRMPortailDemat.BORDE, PortailEditionDematDRM = ParametreCst.TypeDRMPortailDemat.LOIRE };

            Assert.Equal(ParametreCst.TypeDRMPortailDemat.LOIRE, ParamEntrFiscRules.DonnerPortailDematAUtiliser(param));
            Assert.False(ParamEntrFiscRules.EstDematDRMOuImpressionFormeDematSansActivation(param));

            param.EstDematDRM = true;
            Assert.Equal(ParametreCst.TypeDRMPortailDemat.BORDE, ParamEntrFiscRules.DonnerPortailDematAUtiliser(param));
            Assert.True(ParamEntrFiscRules.EstDematDRMOuImpressionFormeDematSansActivation(param));
        }

        [Fact]
        public void VintageWithoutCodeIsRefused()
        {
            Assert.Equal("2015", MillesimeRules.CreerMillesime(2015).Code);
            Assert.True(MillesimeRules.Valider(MillesimeRules.CreerMillesime(2015)).IsSuccess);

            BusinessResult result = MillesimeRules.Valider(new Millesime { Code = "  " });
            Assert.True(result.HasViolations(BusinessErrorKindsComptaMat.Millesime.MillesimeObligatoire));
            Assert.False(result.IsSuccess);
        }

        [Fact]
        public void RegisterIsWrittenAsXmlAndReadBack()
        {
            var registre = new RegAgriESXML { NumeroVersion = "3", VinRougeIni = 12.5m, LigneDeclaration = new List<RegLigneAgriESXML> { new RegLigneAgriESXML { Ordre = 1 } } };

            BusinessResult<byte[]> xml = RegistreEspagneRules.GenererTabByteXML<RegAgriESXML, RegLigneAgriESXML>(registre);
            Assert.True(xml.IsSuccess);
            Assert.Contains("<RegistreAgriES", Encoding.UTF8.GetString(xml.Value));

            RegAgriESXML relu = RegistreEspagneRules.LireFluxXml<RegAgriESXML, RegLigneAgriESXML>(new MemoryStream(xml.Value)).Value;
            Assert.Equal("3", relu.NumeroVersion);
            Assert.Equal(12.5m, relu.VinRougeIni);
            Assert.Equal(1, relu.LigneDeclaration.Single().Ordre);
        }

        [Fact]
        public void CsvDeclarationHasHeaderSemicolonsAndOneBlankRowWhenEmpty()
        {
            string csv = Encoding.UTF8.GetString(DematerialisationCSVRules.CreerCsv(new List<string[]> { new[] { "FR001", "VT_IG_AOP;rouge" } }, new[] { "Accise", "Produit" }));
            Assert.Equal("Accise;Produit\r\nFR001;\"VT_IG_AOP;rouge\"\r\n", csv.Replace(Environment.NewLine, "\r\n"));

            string vide = Encoding.UTF8.GetString(DematerialisationCSVRules.CreerCsv(new List<string[]>(), new[] { "A", "B", "C" }));
            Assert.Equal("A;B;C\r\n;;\r\n", vide.Replace(Environment.NewLine, "\r\n"));
        }

        [Fact]
        public void OenologicalPracticesRegisterIsWrittenAsXmlWithItsNullableValues()
        {
            var registre = new RegAgriPratOenologiqueXML { LigneDeclaration = new List<RegLigneAgriPratOenologiqueXML> { new RegLigneAgriPratOenologiqueXML { Ordre = 1, Dose = 1.5 } } };

            BusinessResult<byte[]> xml = RegistreEspagneRules.GenererTabByteXML<RegAgriPratOenologiqueXML, RegLigneAgriPratOenologiqueXML>(registre);
            Assert.True(xml.IsSuccess);
            Assert.Contains("Dose=\"1.5\"", Encoding.UTF8.GetString(xml.Value));
            Assert.DoesNotContain("VinMoutLitre", Encoding.UTF8.GetString(xml.Value));
        }

        [Fact]
        public void HalfYearRegisterEndsAtTheEndOfItsHalfYear()
        {
            Assert.Equal(new DateTime(2024, 6, 30), DRMEspRules.DonnerDtFinDeclaration(new DateTime(2024, 3, 1), DeclarationCst.TypeRegistreAgriEsp.Semestrielle, ParametreCst.PeriodiciteCampagneEnum.Annuelle, null, null));
            Assert.Equal(new DateTime(2024, 12, 31), DRMEspRules.DonnerDtFinDeclaration(new DateTime(2024, 9, 1), DeclarationCst.TypeRegistreAgriEsp.Semestrielle, ParametreCst.PeriodiciteCampagneEnum.Annuelle, null, null));
            // Cut-off in July: half-years end in July and January.
            Assert.Equal(new DateTime(2025, 1, 31), DRMEspRules.DonnerDtFinDeclaration(new DateTime(2024, 11, 1), DeclarationCst.TypeRegistreAgriEsp.Semestrielle, ParametreCst.PeriodiciteCampagneEnum.Mensuelle, null, null));
        }

        [Fact]
        public void DematerialisedDrmFindsTheEsRegisterThroughTheCustomsBalanceCode()
        {
            Assert.True(DRMRules.RegistreESViaBalance(true, true, false, "AUTRE", CommonCst.CodeForm.CodeForm_BalanceChampagne));
            Assert.False(DRMRules.RegistreESViaBalance(true, false, false, "AUTRE", CommonCst.CodeForm.CodeForm_BalanceChampagne));
        }

        [Fact]
        public void ChampagneHarvestRateKeepsTheRateAlreadySet()
        {
            var vinAlc = new VinAlc { TauxLie = 2.5m };

            Assert.Equal(2.5m, VinAlcRules.InitialiserPourcentageLieRecolte(vinAlc, true, true));
            Assert.Equal(2.5m, vinAlc.TauxLie);
            Assert.Equal(ParametreCst.ParametreRegistreCave.PourcentageLieRecolteChampagne, VinAlcRules.InitialiserPourcentageLieRecolte(new VinAlc(), true, true));
        }

        [Fact]
        public void DegreeBelowAFiscalLabelWithOnlyAMinimumIsReported()
        {
            var libelle = new DRMDematLibelleFiscal { TypeOperateurComparaisonMinArith = TypeOperateurComparaisonArith.SUPEG, DegreMin = 15 };

            Assert.True(VinAlcRules.ControlerDegresLibelleFiscal(16, libelle).IsSuccess);
            Assert.True(VinAlcRules.ControlerDegresLibelleFiscal(12, libelle).HasViolations(BusinessErrorKindsComptaMat.VinAlc.DegreArticlesIncorrectPourLibelleFiscalIntervalle));
        }
    }
}
