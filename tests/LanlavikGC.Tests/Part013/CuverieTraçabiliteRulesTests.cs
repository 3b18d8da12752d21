using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class CuverieTraçabiliteRulesTests
    {
        [Fact]
        public void TheTreeIsWalkedTowardsTheSonsOrTheFathers()
        {
            Contenu a = new Contenu { Id = Guid.NewGuid() }, b = new Contenu { Id = Guid.NewGuid() },
                c = new Contenu { Id = Guid.NewGuid() }, d = new Contenu { Id = Guid.NewGuid() };
            Guid m1 = Guid.NewGuid(), m2 = Guid.NewGuid(), m3 = Guid.NewGuid();
            var arcs = new List<Arc>
            {
                new Arc { MvtId = m1, PereId = a.Id, FilsId = b.Id },
                new Arc { MvtId = m2, PereId = b.Id, FilsId = c.Id },
                new Arc { MvtId = m3, PereId = d.Id, FilsId = a.Id },
            };
            var versFils = new VisiteurTraçabiliteListeMouvements();
            TraçabiliteRules.ParcourirArbreEnProfondeur(versFils, TraçabiliteRules.ConstruireArbre(a, new List<Contenu> { b, c, d }, arcs), SensParcours.VersFils);
            Assert.Equal(new HashSet<Guid> { m1, m2 }, versFils.ListeMouvements);

            var versPere = new VisiteurTraçabiliteListeMouvements();
            TraçabiliteRules.ParcourirArbreEnLargeur(versPere, TraçabiliteRules.ConstruireArbre(a, new List<Contenu> { b, c, d }, arcs), SensParcours.VersPere);
            Assert.Equal(new HashSet<Guid> { m3 }, versPere.ListeMouvements);
        }

        [Fact]
        public void AnArcToAContentOutsideTheTraceIsLeftOutOfTheTree()
        {
            Contenu a = new Contenu { Id = Guid.NewGuid() }, b = new Contenu { Id = Guid.NewGuid() };
            Guid m1 = Guid.NewGuid(), m2 = Guid.NewGuid();
            var arcs = new List<Arc>
            {
                new Arc { MvtId = m1, PereId = a.Id, FilsId = b.Id },
                new Arc { MvtId = m2, PereId = b.Id, FilsId = Guid.NewGuid() },
            };
            var versFils = new VisiteurTraçabiliteListeMouvements();
            TraçabiliteRules.ParcourirArbreEnProfondeur(versFils, TraçabiliteRules.ConstruireArbre(a, new List<Contenu> { b }, arcs), SensParcours.VersFils);
            Assert.Equal(new HashSet<Guid> { m1 }, versFils.ListeMouvements);
        }

        [Fact]
        public void AGroupOfBarrelsSendingLittleToAVatIsNotASignificantSource()
        {
            Contenu cuve = new Contenu { Id = Guid.NewGuid(), QuantiteInitiale = 1000 }, source = new Contenu { Id = Guid.NewGuid(), QuantiteInitiale = 2000 },
                barriqueX = new Contenu { Id = Guid.NewGuid(), QuantiteInitiale = 225 }, barriqueY = new Contenu { Id = Guid.NewGuid(), QuantiteInitiale = 225 };
            Guid groupe = Guid.NewGuid();
            var arcs = new List<Arc>
            {
                new Arc { MvtId = Guid.NewGuid(), PereId = source.Id, FilsId = cuve.Id, Quantite = 990 },
                new Arc { MvtId = Guid.NewGuid(), PereId = barriqueX.Id, FilsId = cuve.Id, Quantite = 5, GroupeContenuPereId = groupe },
                new Arc { MvtId = Guid.NewGuid(), PereId = barriqueY.Id, FilsId = cuve.Id, Quantite = 5, GroupeContenuPereId = groupe },
            };
            var visiteur = new VisiteurContenusAscendantsSignificatifs(0.05m, false);
            TraçabiliteRules.ParcourirArbreEnLargeur(visiteur, TraçabiliteRules.ConstruireArbre(cuve, new List<Contenu> { source, barriqueX, barriqueY }, arcs), SensParcours.VersPere);
            Assert.Equal(new HashSet<Guid> { cuve.Id, source.Id }, new HashSet<Guid>(visiteur.ContenusSignificatifs.Select(c => c.Id)));
        }

        [Fact]
        public void OnlyTheDetailOfTheChosenStartIsChecked()
        {
            var depart = new DepartTraçabilite();
            DepartTraçabiliteRules.Initialiser(depart);
            var br = new BusinessResult();
            DepartTraçabiliteRules.Controler(depart, br);
            Assert.False(br.IsSuccess);

            depart.TypeDepartTraçabilite = TypeDepartTraçabiliteEnum.SORTIE;
            depart.Sortie.SortieId = Guid.NewGuid();
            br = new BusinessResult();
            DepartTraçabiliteRules.Controler(depart, br);
            Assert.True(br.IsSuccess);
        }

        [Fact]
        public void PassageTimeOfABarrelStackCountsAsBarrel()
        {
            var temps = new List<TempsPassage>();
            IContenuRules.MettreAJourTempsPassage(new DateTime(2024, 1, 11), new DateTime(2024, 1, 1), temps, TypeContenantEnum.PileBarriques);
            IContenuRules.MettreAJourTempsPassage(new DateTime(2024, 1, 16), new DateTime(2024, 1, 11), temps, TypeContenantEnum.Barrique);
            Assert.Single(temps);
            Assert.Equal(TypeContenantEnum.Barrique, temps[0].TypeContenant);
            Assert.Equal(15, temps[0].NbreJours);
        }

        [Fact]
        public void AnExitAllowsOperationsBeforeItsMovementOnly()
        {
            string sortie = Lanlavik.GC.Cuverie.CuverieCst.TypeMvt.Sortie;
            Assert.True(Lanlavik.GC.Cuverie.Interventions.TypeMvtRules.AutoriseOperationsAvantMouvement(sortie));
            Assert.False(Lanlavik.GC.Cuverie.Interventions.TypeMvtRules.AutoriseOperationsApresMouvement(sortie));
        }
    }
}
