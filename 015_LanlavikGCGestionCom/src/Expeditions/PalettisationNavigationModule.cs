/*
 * Feeds a navigation list of palletisation entries from an in-memory list and refreshes a view
 * from a selected entry. The owner must set ListePaletUI before items are loaded, since LoadItems
 * simply returns that list as it stands.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class PalettisationNavigationModule : NavigationListeModule<PalettisationUI, EntityViewBase<PalettisationUI>>
    {
        public List<PalettisationUI> ListePaletUI
        { get; set; }

        protected override System.Collections.Generic.IList<PalettisationUI> LoadItems()
        {
            return this.ListePaletUI;
        }

        /// <summary>
        /// Details and identities are replaced by those of the given entity.
        /// </summary>
        protected override void MiseAJourViewSuivantUneEntite(PalettisationUI entite, EntityViewBase<PalettisationUI> view)
        {
            // Values are copied field by field onto the entity the view already holds, rather than
            // swapping view.Entity for the given object, so the view keeps its own instance.
            view.Entity.Id = entite.Id;
            view.Entity.NbPalettes = entite.NbPalettes;
            view.Entity.NrDebut = entite.NrDebut;
            view.Entity.NrFin = entite.NrFin;
            view.Entity.PaletteId = entite.PaletteId;
            view.Entity.Poids = entite.Poids;
            view.Entity.CapaciteTheorique = entite.CapaciteTheorique;
            view.Entity.Tare = entite.Tare;
            view.Entity.Commentaire = entite.Commentaire;
            view.Entity.EstPaletteStd = entite.EstPaletteStd;
            view.Entity.Details.Clear();
            view.Entity.Details.AddRange(entite.Details);
            view.Entity.PalettesIdentites.Clear();
            view.Entity.PalettesIdentites.AddRange(entite.PalettesIdentites);
        }

    }
}
