using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Xunit;

namespace LanlavikGC.Tests.Part004.Registres
{
    // The entries/exits register of a month: an opening-stock line ("ST") per product from the lines before the month, then the
    // month's lines of the duty statuses ticked, in the unit asked.
    public class ImpressionRegistreLignesRulesTests
    {
        private static MvtComptaMatDetail Ligne(Guid vinAlcId, string detention, DateTime dt, string sens, decimal volume)
        {
            return new MvtComptaMatDetail
            {
                Id = Guid.NewGuid(), TypeMvtId = "VA", VinAlcId = vinAlcId, DetentionDroitId = detention, MvtComptaMatSensId = sens,
                MvtComptaMatNatureId = "DOCVT", Dt = dt, Volume = volume, Degre = 12,
            };
        }

        [Fact]
        public void Job_RegistreESDuMoisAvecSonStockDOuverture()
        {
            Guid vinAlcId = Guid.NewGuid();
            var lignes = new List<MvtComptaMatDetail>
            {
                Ligne(vinAlcId, "S", new DateTime(2026, 7, 1), "E", 2m),
                Ligne(vinAlcId, "S", new DateTime(2026, 7, 15), "S", 0.5m),
                Ligne(vinAlcId, "S", new DateTime(2026, 8, 3), "S", 0.25m),
                Ligne(vinAlcId, "A", new DateTime(2026, 8, 4), "E", 1m),
            };
            var demande = new ImpressionRegistreES { ArticlesSuspendus = true, ArticlesAcquites = false };
            demande.ImpressionRegistreCommun.DateDebut = new DateTime(2026, 8, 1);
            demande.ImpressionRegistreCommun.DateFin = new DateTime(2026, 8, 31);
            demande.ImpressionRegistreCommun.MouvementsEnAttente = true;
            demande.ImpressionRegistreCommun.Volumes = ParametreCst.UnitesVolumes.EnLitre;

            List<ImpressionMvtComptaMatDetail> registre = ImpressionRegistreLignesRules.ConstruireLignesRegistreES(lignes, demande);

            Assert.Equal(2, registre.Count);
            Assert.Equal(ParametreCst.STOCK, registre[0].MvtComptaMatNatureId);
            Assert.Equal(150m, registre[0].Volume);
            Assert.Equal(25m, registre[1].Volume);
            Assert.True(registre.All(l => l.DetentionDroitId == "S"));
        }

        // The register's order reads the movement types under their stored codes: wines (VA) first, then by-products (PD),
        // then capsules (CA).
        [Fact]
        public void OrdreDuRegistre_LesVinsPuisLesProduitsDerivesPuisLesCapsules()
        {
            var lignes = new List<ImpressionMvtComptaMatDetail>
            {
                new ImpressionMvtComptaMatDetail { TypeMvtId = "CA", Volume = 1m },
                new ImpressionMvtComptaMatDetail { TypeMvtId = "PD", Volume = 1m },
                new ImpressionMvtComptaMatDetail { TypeMvtId = "VA", Volume = 1m },
            };

            List<ImpressionMvtComptaMatDetail> registre = ImpressionRegistreRules.OrdonancerListeIteration(
                lignes, ParametreCst.UnitesVolumes.EnHlitre, null, null, null, null, null, null, null);

            Assert.Equal(new[] { "VA", "PD", "CA" }, registre.Select(l => l.TypeMvtId).ToArray());
        }

        // Capsules (CA) and oenological products (PO) come out in one order whatever their order in.
        [Fact]
        public void OrdreDuRegistre_DeuxAutresTypesSortentDansLeMemeOrdre()
        {
            foreach (string[] types in new[] { new[] { "PO", "CA" }, new[] { "CA", "PO" } })
            {
                var lignes = types.Select(t => new ImpressionMvtComptaMatDetail { TypeMvtId = t, Volume = 1m }).ToList();

                List<ImpressionMvtComptaMatDetail> registre = ImpressionRegistreRules.OrdonancerListeIteration(
                    lignes, ParametreCst.UnitesVolumes.EnHlitre, null, null, null, null, null, null, null);

                Assert.Equal(new[] { "CA", "PO" }, registre.Select(l => l.TypeMvtId).ToArray());
            }
        }
    }
}
