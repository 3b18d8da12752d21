using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.GRC.SaisieAutreGRC;
using Lanlavik.GC.GestionCom.GRC.UIRules;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015.GRC
{
    // What the GRC agenda shows of the tasks it loads: one entry per third party, over the task's span, or over its due
    // day when it has no start; and the time of day an other event opened from the agenda starts with.
    public class GRCUIRulesTests
    {
        [Fact]
        public void A_task_shows_once_per_third_party_over_its_due_day_when_it_has_no_start()
        {
            Guid client1 = Guid.NewGuid(), client2 = Guid.NewGuid();
            var sansDebut = new TacheGRC { Id = Guid.NewGuid(), Objet = "Relance", DtEcheance = new DateTime(2026, 3, 4, 15, 30, 0), EstTermine = true, TypeTiers = TypeTiersEnum.Client };
            sansDebut.ListeTiersId.AddRange(new[] { client1, client2 });
            var avecDebut = new TacheGRC { Id = Guid.NewGuid(), Objet = "Visite", DtDebut = new DateTime(2026, 3, 5, 9, 0, 0), DtEcheance = new DateTime(2026, 3, 5, 11, 0, 0) };
            avecDebut.ListeTiersId.Add(client1);
            var sansTiers = new TacheGRC { Id = Guid.NewGuid(), DtEcheance = new DateTime(2026, 3, 6) };

            var entrees = GRCUIRules.ConstruireListeTacheAgendaUI(new List<TacheGRC> { sansDebut, avecDebut, sansTiers }).ToList();

            Assert.Equal(3, entrees.Count);
            var journee = entrees.Where(x => x.Id == sansDebut.Id).ToList();
            Assert.Equal(new[] { client1, client2 }, journee.Select(x => x.TiersId).ToArray());
            Assert.All(journee, x =>
            {
                Assert.Equal(new DateTime(2026, 3, 4), x.Start);
                Assert.Equal(new DateTime(2026, 3, 5), x.End);
                Assert.True(x.EstTerminee);
                Assert.Equal("Relance", x.Subject);
            });
            var visite = entrees.Single(x => x.Id == avecDebut.Id);
            Assert.Equal(avecDebut.DtDebut.Value, visite.Start);
            Assert.Equal(avecDebut.DtEcheance, visite.End);
            Assert.False(visite.EstTerminee);
        }

        [Fact]
        public void An_other_event_opened_at_a_given_time_keeps_that_time_of_day()
        {
            var autre = new AutreGRCUI();

            GRCUIRules.InitialisationAutreGRCUI(autre, new ConteneurDonneesGRC { DateDebEch = new DateTime(2026, 3, 4, 14, 30, 0) }, null);

            Assert.Equal(new DateTime(2026, 3, 4, 14, 30, 0), autre.Autre.Date);
            Assert.Equal(new TimeSpan(14, 30, 0), autre.Heure);
        }
    }
}
