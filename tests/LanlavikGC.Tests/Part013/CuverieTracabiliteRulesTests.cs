using System;
using System.Linq;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class CuverieTracabiliteRulesTests
    {
        private static ContenuListe Liste(TypeContenantEnum typeContenant)
        {
            var liste = new ContenuListe { Id = Guid.NewGuid(), ContenantListe = new ContenantListe { TypeContenant = typeContenant }, QuantiteInitiale = 50m, TypeContenu = TypeContenuEnum.Contenant };
            liste.TempsPassages.Add(new TempsPassage { TypeContenant = TypeContenantEnum.Cuve, NbreJours = 12 });
            return liste;
        }

        [Fact]
        public void ContenuListeDansUneCuveDevientUnContenuAvecSesTempsDePassage()
        {
            var liste = Liste(TypeContenantEnum.Cuve);
            Contenu contenu = ContenuRules.TransformerContenuListeEnContenu(liste, new DateTime(2026, 1, 5));
            Assert.Equal(liste.Id, contenu.Id);
            Assert.Equal(50m, contenu.QuantiteInitiale);
            Assert.Equal(12, contenu.TempsPassages.Single().NbreJours);
            Assert.Single(ContenuRules.ExtraireContenusPouvantAvoirDesOperations(new[] { contenu, ContenuRules.DonnerContenuInitial(Guid.NewGuid(), DateTime.Today, Guid.NewGuid()) }));
        }

        [Fact]
        public void ContenuListeDUnGroupeNeDonneAucunContenu()
        {
            Assert.Null(ContenuRules.TransformerContenuListeEnContenu(Liste(TypeContenantEnum.Groupe), DateTime.Today));
        }
    }
}
