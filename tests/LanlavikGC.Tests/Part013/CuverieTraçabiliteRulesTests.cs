using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Inventaire;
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

        /// <summary>The contents as the passage-time rules read them by id, and the contents they save.</summary>
        private sealed class BaseTempsPassage : ITempsPassageRulesDataProvider
        {
            public readonly Dictionary<Guid, ContenuListe> Contenus = new Dictionary<Guid, ContenuListe>();
            public readonly List<Contenu> Sauves = new List<Contenu>();

            public BusinessResult ModifierContenu(Contenu contenuAEnregistrer) { Sauves.Add(contenuAEnregistrer); return new BusinessResult(); }

            public BusinessResult<ContenuListe> DonnerContenuListe(Guid contenuId, DateTime dt) { return new BusinessResult<ContenuListe> { Value = Contenus[contenuId] }; }

            public BusinessResult<List<Intervention>> ChargerInterventionsOrdonneesParDate(InterventionInfosAChargerEnum interventionInfosACharger) { return new BusinessResult<List<Intervention>> { Value = new List<Intervention>() }; }

            public BusinessResult<List<ContenuListe>> ChargerListeContenuListeParContenuIds(List<Guid> contenuIds, DateTime dt) { return new BusinessResult<List<ContenuListe>> { Value = contenuIds.Select(id => Contenus[id]).ToList() }; }

            public Guid Contenu(decimal quantite, string typeProduit, TypeContenantEnum type, params TempsPassage[] temps)
            {
                var contenu = new ContenuListe { Id = Guid.NewGuid(), ContenantId = Guid.NewGuid(), QuantiteInitiale = quantite, TypeProduitId = typeProduit, ContenantListe = new ContenantListe { TypeContenant = type } };
                contenu.TempsPassages.AddRange(temps);
                Contenus.Add(contenu.Id, contenu);
                return contenu.Id;
            }
        }

        [Fact]
        public void WineLeftInAVatAfterPartOfItGoesIntoAnotherProductKeepsItsDaysInVat()
        {
            var b = new BaseTempsPassage();
            Guid resteCuve = b.Contenu(50, "VIN", TypeContenantEnum.Cuve);
            var assemblage = new Assemblage();
            assemblage.Origines.Add(new MvtDetail { ContenuAvantMvtId = b.Contenu(100, "VIN", TypeContenantEnum.Cuve, new TempsPassage { TypeContenant = TypeContenantEnum.Cuve, NbreJours = 40 }), ContenuApresMvtId = resteCuve, Quantite = 50 });
            assemblage.Destinations.Add(new MvtDetail { ContenuAvantMvtId = b.Contenu(0, "MOUT", TypeContenantEnum.Barrique), ContenuApresMvtId = b.Contenu(50, "MOUT", TypeContenantEnum.Barrique), Quantite = 50 });
            var intervention = new Intervention { TypeMvtId = Lanlavik.GC.Cuverie.CuverieCst.TypeMvt.Assemblage, Dt = new DateTime(2024, 3, 1), Assemblage = assemblage };

            BusinessResult br = TempsPassageRules.MettreAjourTempsPassageParIntervention(new List<Intervention> { intervention }, b);

            Assert.True(br.IsSuccess);
            Contenu reste = b.Sauves.Single(c => c.Id == resteCuve);
            Assert.Equal(40, reste.TempsPassages.Single(t => t.TypeContenant == TypeContenantEnum.Cuve).NbreJours);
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
