using System;
using System.Globalization;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.CahierCave;
using Xunit;

namespace LanlavikGC.Tests.Part006
{
    public class CuverieParametresCahierCaveTests
    {
        /// <summary>A tasting becomes a line of the cellar book: its appreciation as observations, its note on 20, its tasters.</summary>
        [Fact]
        public void Job_TastingBecomesACellarBookLine()
        {
            Guid degustateur = Guid.NewGuid();
            var degustation = new Degustation { Id = Guid.NewGuid(), Dt = new DateTime(2026, 9, 20), NoteGlobale = 15.25, AppreciationGlobale = "Fruité", GroupeMesures = new GroupeMesures() };
            degustation.DegustateursIds.Add(degustateur);

            CahierCaveDetail detail = CahierCaveRules.TransformerDegustationEnCahierCaveDetail(
                new DegustationCahierCave { Degustation = degustation }, new CuverieDonneesRef(), null, CultureInfo.GetCultureInfo("en-US"));

            Assert.Equal(TypeCahierCaveDetailEnum.Degustation, detail.TypeCahierCave);
            Assert.Equal(degustation.Id, detail.TravailEnCaveId);
            Assert.Equal("Fruité", detail.Observations);
            Assert.EndsWith(" -  15.3 / 20", detail.Description);
            Assert.Equal(new[] { degustateur }, detail.Collaborateurs);
        }

        /// <summary>The cellar book's filter gives the tastings' filter its dates and lists; no filter gives none.</summary>
        [Fact]
        public void TastingFilterTakesTheCellarBookCriteria()
        {
            var filtre = new CahierCaveFiltre { DtDebut = new DateTime(2026, 1, 1), DtFin = new DateTime(2026, 12, 31) };
            filtre.Degustateurs.Add(Guid.NewGuid());

            DegustationLookupFilter resultat = CahierCaveRules.RemplirDegustationLookupFilter(filtre);

            Assert.Equal(filtre.DtDebut, resultat.DtDebut);
            Assert.Equal(filtre.DtFin, resultat.DtFin);
            Assert.Equal(filtre.Degustateurs, resultat.Degustateurs);
            Assert.Null(CahierCaveRules.RemplirDegustationLookupFilter(null));
        }
    }
}
