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

        // Asking the container lookup for containers with their groups keeps the group kinds that the filter selects;
        // asking for containers without groups leaves them out.
        [Fact]
        public void ExtraireTypeContenant_KeepsTheGroupsWhenAskedWithGroups()
        {
            var filtre1270 = new Lanlavik.GC.Cuverie.Moulinette.ContenantListeLookupFilter1270();
            Lanlavik.GC.Cuverie.Moulinette.ContenantListeLookupFilterRules1270.Initialiser(filtre1270);
            var groupes1270 = Lanlavik.GC.Cuverie.Moulinette.TypeContenantEnum1270.Groupe | Lanlavik.GC.Cuverie.Moulinette.TypeContenantEnum1270.GroupeBacs;
            Assert.Equal(groupes1270, Lanlavik.GC.Cuverie.Moulinette.ContenantListeLookupFilterRules1270.ExtraireTypeContenant(filtre1270, Lanlavik.GC.Cuverie.Moulinette.FiltreGroupeContenantEnum1270.AvecGroupe) & groupes1270);
            Assert.Equal(0, (int)(Lanlavik.GC.Cuverie.Moulinette.ContenantListeLookupFilterRules1270.ExtraireTypeContenant(filtre1270, Lanlavik.GC.Cuverie.Moulinette.FiltreGroupeContenantEnum1270.ContenantsSansGroupes) & groupes1270));

            var filtre = new ContenantListeLookupFilter();
            ContenantListeLookupFilterRules.Initialiser(filtre);
            Assert.True(ContenantListeLookupFilterRules.ExtraireTypeContenant(filtre, FiltreGroupeContenantEnum.AvecGroupe).HasFlag(Lanlavik.GC.Cuverie.Parametres.TypeContenantEnum.GroupeContenants));
            Assert.False(ContenantListeLookupFilterRules.ExtraireTypeContenant(filtre, FiltreGroupeContenantEnum.ContenantsSansGroupes).HasFlag(Lanlavik.GC.Cuverie.Parametres.TypeContenantEnum.GroupeContenants));
        }

        private static ContenuListe Contenu(Guid? famille, Guid? millesime)
        {
            return new ContenuListe { Id = Guid.NewGuid(), FamPdtId = famille, MillesimeId = millesime, QuantiteInitiale = 10m };
        }
    }
}
