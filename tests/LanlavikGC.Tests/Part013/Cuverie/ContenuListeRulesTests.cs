using System;
using System.Linq;
using Lanlavik.GC.Cuverie.Inventaire;
using Xunit;

namespace LanlavikGC.Tests.Part013.Cuverie
{
    public class ContenuListeRulesTests
    {
        // The cellar-content lookup of the bottling entry keeps only the contents of the wine family and vintage that
        // the bottling uses (ContenuListeRules.FiltrerListeContenus); empty lists restrict nothing.
        [Fact]
        public void FiltrerListeContenus_KeepsOnlyTheListedFamilyAndVintage()
        {
            Guid famille = Guid.NewGuid(), millesime = Guid.NewGuid();
            var filtre = new ContenuListeLookupFilter();
            ContenuListeLookupFilterRules.Initialiser(filtre);
            ContenuListe retenu = Contenu(famille, millesime), autreMillesime = Contenu(famille, Guid.NewGuid()), sansFamille = Contenu(null, millesime);
            ContenuListe[] contenus = { retenu, autreMillesime, sansFamille };

            Assert.Equal(3, ContenuListeRules.FiltrerListeContenus(contenus, filtre).Count());

            filtre.FamPdts.Add(famille);
            filtre.Millesimes.Add(millesime);
            Assert.Equal(new[] { retenu }, ContenuListeRules.FiltrerListeContenus(contenus, filtre).ToArray());
        }

        private static ContenuListe Contenu(Guid? famille, Guid? millesime)
        {
            return new ContenuListe { Id = Guid.NewGuid(), FamPdtId = famille, MillesimeId = millesime, QuantiteInitiale = 10m };
        }
    }
}
