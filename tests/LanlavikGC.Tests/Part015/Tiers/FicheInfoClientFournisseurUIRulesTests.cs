using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Tiers.FicheInformation;
using Xunit;

namespace LanlavikGC.Tests.Part015.Tiers
{
    public class FicheInfoClientFournisseurUIRulesTests
    {
        // The customer information sheet's turnover chart always shows three years: a customer invoiced in one year only
        // gets the two years before it, at zero, and its own year last.
        [Fact]
        public void Job_InformationSheetFiguresShowThreeYearsEndingWithTheOnlyInvoicedYear()
        {
            var figures = FicheInfoClientFournisseurUIRules.VerificationListeFicheInfoClientStatCAHT(new List<FicheInfoClientStatCAHT>
            {
                new FicheInfoClientStatCAHT { Index = 0, Periode = 2024, CodePeriode = "24", ChiffreAffaire = 1200f }
            });

            Assert.Equal(new[] { 2022, 2023, 2024 }, figures.ConvertAll(f => f.Periode));
            Assert.Equal(new[] { 0, 1, 2 }, figures.ConvertAll(f => f.Index));
            Assert.Equal(new[] { 0f, 0f, 1200f }, figures.ConvertAll(f => f.ChiffreAffaire));
            Assert.Equal(100f, FicheInfoClientFournisseurUIRules.CalculEvolutionCAHT(0f, 1200f));
        }

        // A customer invoiced in two years keeps both years, each once, after a zero year before them.
        [Fact]
        public void Job_InformationSheetFiguresKeepBothInvoicedYears()
        {
            var figures = FicheInfoClientFournisseurUIRules.VerificationListeFicheInfoClientStatCAHT(new List<FicheInfoClientStatCAHT>
            {
                new FicheInfoClientStatCAHT { Index = 0, Periode = 2023, CodePeriode = "23", ChiffreAffaire = 800f },
                new FicheInfoClientStatCAHT { Index = 1, Periode = 2024, CodePeriode = "24", ChiffreAffaire = 1200f }
            });

            Assert.Equal(new[] { 2022, 2023, 2024 }, figures.ConvertAll(f => f.Periode));
            Assert.Equal(new[] { 0f, 800f, 1200f }, figures.ConvertAll(f => f.ChiffreAffaire));
        }
    }
}
