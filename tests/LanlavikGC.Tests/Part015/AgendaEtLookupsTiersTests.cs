using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.GestionComCst;
using Lanlavik.GC.GestionCom.GRC.Agenda;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Tiers.Lookup;
using Telerik.Windows.Controls;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The GRC agenda's drag-drop rules, and the excise-status lookup of the third-party screens.
    public class AgendaEtLookupsTiersTests
    {
        private sealed class Ressource : IResource
        {
            public string ResourceType { get; set; }
            public string ResourceName { get; set; }
        }

        private sealed class RendezVous : IAppointment
        {
            public IList Resources { get; } = new ArrayList();
            public System.DateTime Start { get; set; }
            public System.DateTime End { get; set; }
            public string Subject { get; set; }
        }

        private static DragDropState Etat(string collaborateurSource, string collaborateurDestination, int nbDeplaces = 1, bool memeListe = true)
        {
            var rdv = new RendezVous();
            rdv.Resources.Add(new Ressource { ResourceType = AgendaGRC.NomResourceCollaborateurId, ResourceName = collaborateurSource });
            var slot = new Slot();
            slot.Resources.Add(new Ressource { ResourceType = AgendaGRC.NomResourceCollaborateurId, ResourceName = collaborateurDestination });
            var liste = new List<object> { rdv };
            return new DragDropState
            {
                Appointment = rdv,
                DraggedAppointments = Enumerable.Repeat<object>(rdv, nbDeplaces).ToList(),
                SourceAppointmentsSource = liste,
                DestinationAppointmentsSource = memeListe ? liste : new List<object>(),
                DestinationSlots = new[] { slot },
            };
        }

        [Fact]
        public void An_appointment_moves_within_its_collaborators_agenda_only_one_at_a_time()
        {
            var regles = new AgendaDragDropBehavior();
            Assert.True(regles.CanDrop(Etat("A", "A")));
            Assert.False(regles.CanDrop(Etat("A", "B")));
            Assert.False(regles.CanDrop(Etat("A", "A", nbDeplaces: 2)));
            Assert.False(regles.CanDrop(Etat("A", "A", memeListe: false)));
        }

        [Fact]
        public void The_excise_status_lookup_offers_the_callers_statuses_or_all_of_them()
        {
            var module = new StatutMvtProduitSoumisAccisesLookupModule();
            module.LoadItems();
            Assert.Equal(System.Enum.GetValues(typeof(StatutMvtProduitSoumisAccisesEnum)).Length, module.Items.Count);

            module.Params.Entity.StatutMvtProduitSoumisAccises.Add(StatutMvtProduitSoumisAccisesEnum.Entrepositaire);
            module.LoadItems();
            Assert.Equal(new[] { StatutMvtProduitSoumisAccisesEnum.Entrepositaire }, module.Items.Select(v => v.Entity.Value).ToArray());
        }
    }
}
