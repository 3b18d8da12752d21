using System;
using Lanlavik.GC.GestionCom.Agenda.Planning;
using Lanlavik.GC.GestionCom.Agenda.Planning.SaisieParamPlanning;
using Lanlavik.GC.GestionCom.Expeditions.SaisieAssistantRepartitionRemiseQuantitative;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // Rules of part 015's screen views, run without a display.
    public class GestionComViewsTests
    {
        [Fact]
        public void The_planning_settings_view_validates_through_the_planning_rules()
        {
            var planning = new ParamPlanning
            {
                PremierJourTravail = DayOfWeek.Monday,
                HeureDebut = new TimeSpan(9, 0, 0),
                HeureFin = new TimeSpan(8, 0, 0),
            };
            planning.JoursTravail.Add(DayOfWeek.Monday);
            var view = new ParamPlanningView { Entity = planning };
            var result = ParamPlanningView.ParamPlanningViewInstance.Validate(view);
            Assert.True(result.IsNotSuccess);
            Assert.Contains(result.Violations, v => v.PropertyName == "HeureFin");
        }

        [Fact]
        public void The_tier_roles_view_keeps_the_roles_but_lets_the_depot_flag_change()
        {
            var view = new RolesTiersView { Entity = new RolesTiers { EstClient = false, EstDepot = false } };
            view.EstClient = true;
            view.EstDepot = true;
            Assert.False(view.Entity.EstClient);
            Assert.True(view.Entity.EstDepot);
        }

        [Fact]
        public void A_discount_line_takes_its_amount_with_tax_from_its_own_amount_and_leaves_the_other_lines_alone()
        {
            var autre = new RepartitionRemiseQuantitativeDetailUIView { Entity = new RepartitionRemiseQuantitativeDetailUI { RemiseHT = 50, RemiseTTC = 0, TVARemise = new TVA { Taux = 20 } } };
            var ligne = new RepartitionRemiseQuantitativeDetailUIView { Entity = new RepartitionRemiseQuantitativeDetailUI { TVARemise = new TVA { Taux = 20 } } };

            ligne.RemiseHT = 100;

            Assert.Equal(120m, ligne.RemiseTTC);
            Assert.Equal(0m, autre.RemiseTTC);
        }
    }
}
