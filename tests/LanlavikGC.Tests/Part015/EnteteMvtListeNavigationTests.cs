using System;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock;
using Xunit;

namespace LanlavikGC.Tests.Part015
{
    // The stock entries' navigation list, run without a display and without a server.
    public class EnteteMvtListeNavigationTests
    {
        [Fact]
        public void The_navigation_list_copies_only_the_header_of_a_saved_entry_onto_the_shown_one()
        {
            var liste = new EnteteMvtListeNavigationModule();
            var affichee = new EnteteMvtListe { Id = Guid.NewGuid(), NrPiece = 1, Libelle = "Avant", AppliOrigineSaisie = ERPApplicationEnum.Cuve };
            var vue = liste.Ajouter(affichee);

            var enregistree = new EnteteMvtListe { Id = Guid.NewGuid(), NrPiece = 2, Libelle = "Après", Dt = new DateTime(2026, 3, 1), AppliOrigineSaisie = ERPApplicationEnum.GC };
            liste.Modifier(vue, enregistree);

            Assert.Same(affichee, vue.Entity);
            Assert.Equal(new object[] { enregistree.Id, 2, "Après", new DateTime(2026, 3, 1) }, new object[] { affichee.Id, affichee.NrPiece, affichee.Libelle, affichee.Dt });
            Assert.Equal(ERPApplicationEnum.Cuve, affichee.AppliOrigineSaisie);
            Assert.Same(vue, liste.CurrentItem);
        }
    }
}
