using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.GC.GestionCom.Entities.Expeditions;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Xunit;

namespace LanlavikGC.Tests.Part015.Expeditions
{
    // The shipment selection's criteria as its filter command hands them to the document interop service: a new selection's
    // defaults, unset dates as nulls, the id lists, the fair codes and the unset flags as false.
    public class SelectionExpeditionUIViewTests
    {
        [Fact]
        public void The_criteria_of_a_new_selection_go_to_the_interop_with_their_dates_lists_and_codes()
        {
            var selection = new SelectionExpeditionUI();
            SelectionExpeditionUIView.ValoriserParDefautProprietePOCO(selection);
            Guid client = Guid.NewGuid();
            selection.ListeClientId.Add(client);
            selection.DateLivraisonDebut = new DateTime(2024, 3, 1);
            selection.EstAvecFacture = false;
            selection.ZoneAlphaNumListe.Add("A1");
            selection.ZoneAlphaNumListe.Add(string.Empty);

            var interop = SelectionExpeditionUIView.VersSelectionExpeditionInterop(selection, new List<string> { "SALON24", null });

            Assert.True(interop.EstAvecBonLivraison);
            Assert.False(interop.EstAvecFacture);
            Assert.True(interop.Comptabilises && interop.NonComptabilises);
            Assert.False(interop.DateLivraisonDebut.EstNull);
            Assert.Equal(new DateTime(2024, 3, 1), interop.DateLivraisonDebut.DateValeur);
            Assert.True(interop.DateLivraisonFin.EstNull);
            Assert.Equal(client, interop.ListeClientId.Items.Single().GetGuid);
            Assert.Empty(interop.ListeDepotId.Items);
            Assert.Equal(new[] { "A1" }, interop.ZoneAlphaNumListe.Items.Select(i => i.Valeur));
            Assert.Equal(new[] { "SALON24" }, interop.ListeFoireCode.Items.Select(i => i.Valeur));
        }

        [Fact]
        public void Unset_flags_are_sent_as_false()
        {
            var interop = SelectionExpeditionUIView.VersSelectionExpeditionInterop(new SelectionExpeditionUI(), null);

            Assert.False(interop.EstAvecBonCommande);
            Assert.False(interop.EstDocSansNrExpedition);
            Assert.Empty(interop.ListeFoireCode.Items);
        }
    }
}
