using Lanlavik.GC.GestionCom.Documents.ExportItalie;
using Lanlavik.GC.GestionCom.Documents.ExportItalie.SaisieParamsDocItalie;
using Lanlavik.Windows.Data;
using Xunit;

namespace LanlavikGC.Tests.Part015.Documents
{
    // The Italian export's company step (ParamsDocItalieUIRules.ControlerSiSocieteExportable): documents are generated
    // only for a company taking part in the export, resident in Italy and without a fiscal representative.
    public class ParamsDocItalieUIRulesTests
    {
        private static ParamDocItalieSocieteView Societe(bool concernee)
        {
            return new ParamDocItalieSocieteView
            {
                Entity = new ParamDocItalieSociete { EstConcerneExportDoc = concernee, EstNonResidenteItalie = false, UtiliseRepresentantFiscal = false }
            };
        }

        [Fact]
        public void No_company_taking_part_means_nothing_to_export()
        {
            var resultat = ParamsDocItalieUIRules.ControlerSiSocieteExportable(new ListView<ParamDocItalieSocieteView> { Societe(false) });
            Assert.False(resultat.Value);
        }

        [Fact]
        public void A_resident_company_taking_part_is_exported()
        {
            var resultat = ParamsDocItalieUIRules.ControlerSiSocieteExportable(new ListView<ParamDocItalieSocieteView> { Societe(false), Societe(true) });
            Assert.True(resultat.Value);
            Assert.True(resultat.IsSuccess);
        }
    }
}
