using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using ResCV = Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
using KindsCV = Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
using Lanlavik.GC.Cuverie.Analyses;
using Lanlavik.GC.Cuverie.Traçabilite;
using Xunit;

namespace LanlavikGC.Tests.Part013
{
    public class CuverieAnalysesRulesTests
    {
        [Fact]
        public void AnAnalysisNeedsAResultAfterItsSampleAndGroupsWithAContentAndAMeasure()
        {
            var analyse = new Analyse();
            AnalyseRules.Initialiser(analyse);
            var groupe = new GroupeMesures { ContenuId = Guid.NewGuid() };
            groupe.Mesures.Add(new Mesure { CritereMesureId = Guid.NewGuid() });
            analyse.GroupesMesures.Add(groupe);
            var br = new BusinessResult();
            AnalyseRules.Controler(analyse, br);
            Assert.True(br.IsSuccess);

            analyse.DtResultat = analyse.DtEchantillon.AddDays(-1);
            var sansContenu = new GroupeMesures();
            analyse.GroupesMesures.Add(sansContenu);
            br = new BusinessResult();
            AnalyseRules.Controler(analyse, br);
            var erreurs = br.EntitiesRef[analyse].PropertiesRef["GroupesMesures"].EntityChildRef[sansContenu].PropertiesRef["ContenuId"].Violations;
            Assert.Equal(new[] { ResCV.ErreursCommunesCV.ContenantObligatoire, ResCV.GroupesMesures.DoitAvoirUneMesure },
                erreurs.Select(v => v.Message).ToArray());
            Assert.Contains(br.Violations, v => v.ErrorKind == KindsCV.Analyses.DtResultatPosterieurOuEgalDtEchantillon);
            Assert.False(br.IsSuccess);
        }

        [Fact]
        public void HistoryGroupingsGetOneMeasurePerCriterionInOrderWithPlaceholdersForMissingOnes()
        {
            Guid degre = Guid.NewGuid(), ph = Guid.NewGuid(), autre = Guid.NewGuid();
            var regroupement = new RegroupementMesureHistoriques { ContenuId = Guid.NewGuid() };
            regroupement.MesureHistoriques.Add(new MesureHistorique { CritereMesureId = ph, ValeurNumerique = 3.4 });
            regroupement.MesureHistoriques.Add(new MesureHistorique { CritereMesureId = autre });
            var ordre = new SortedList<int, Guid> { { 1, degre }, { 2, ph } };

            var copie = RegroupementMesureHistoriquesRules.DonnerListeRegroupementsMesureHistoriquesAvecMesuresFactices(new[] { regroupement }, ordre).Single();
            Assert.Equal(new[] { degre, ph }, copie.MesureHistoriques.Select(m => m.CritereMesureId).ToArray());
            Assert.Equal(TypeMesureHistoriqueEnum.Factice, copie.MesureHistoriques[0].TypeMesureHistorique);
            Assert.Equal(3.4, copie.MesureHistoriques[1].ValeurNumerique);
            Assert.Equal(2, regroupement.MesureHistoriques.Count);
        }

        private class MesuresParContenu : IAnalyseRulesDataProvider
        {
            public Dictionary<Guid, List<MesureHistorique>> Mesures = new Dictionary<Guid, List<MesureHistorique>>();

            public List<RegroupementMesureHistoriques> DonnerRegroupementsMesureHistoriquesDernieresMesuresParContenuIds(IEnumerable<Guid> contenuIds, RegroupementMesureHistoriquesLookupFilter filtre, bool inclureContenusAscendantsSignificatifs, out BusinessResult br)
            {
                br = new BusinessResult();
                return contenuIds.Select(id => new RegroupementMesureHistoriques { ContenuId = id, MesureHistoriques = Mesures[id] }).ToList();
            }
        }

        [Fact]
        public void AVatFilledFromTwoVatsGetsTheirValueWeightedByTheKnownVolume()
        {
            Guid critere = Guid.NewGuid();
            Contenu a = new Contenu { Id = Guid.NewGuid(), TypeContenu = TypeContenuEnum.Cuve },
                b = new Contenu { Id = Guid.NewGuid(), TypeContenu = TypeContenuEnum.Cuve },
                c = new Contenu { Id = Guid.NewGuid(), TypeContenu = TypeContenuEnum.Cuve, QuantiteInitiale = 200m };
            var mesures = new MesuresParContenu();
            mesures.Mesures[a.Id] = new List<MesureHistorique> { new MesureHistorique { CritereMesureId = critere, ValeurNumerique = 10, Pourcentage = 1 } };
            mesures.Mesures[b.Id] = new List<MesureHistorique> { new MesureHistorique { CritereMesureId = critere, ValeurNumerique = 16, Pourcentage = 0.5 } };
            mesures.Mesures[c.Id] = new List<MesureHistorique>();
            var arcs = new List<Arc> { new Arc { PereId = a.Id, FilsId = c.Id, Quantite = 100m }, new Arc { PereId = b.Id, FilsId = c.Id, Quantite = 100m } };

            var visiteur = new VisiteurMesureHistoriquesCalculees(DateTime.Today, 0, new[] { critere }, true, false, false, mesures);
            TraçabiliteRules.ParcourirArbreEnProfondeur(visiteur, TraçabiliteRules.ConstruireArbre(c, new List<Contenu> { a, b }, arcs), SensParcours.VersPere);

            var calculee = Assert.Single(visiteur.MesureHistoriquesCalculeesPourContenuRacine);
            Assert.Equal(12.0, calculee.ValeurNumerique.Value, 2);
            Assert.Equal(0.75, calculee.Pourcentage, 2);
        }
    }
}
