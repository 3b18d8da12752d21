/*
 * Carries the pallet entry dialog's input, and returns the edited palletisation to the caller when
 * the dialog closes with Ok.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public class ParamPalet
    {
        public PalettisationUI PalettisationUI { get; set; }

        public List<ColisageUI> ListeColisNonPal { get; set; }

        /// <summary>
        /// In creation mode, a non-empty id presets the pallet, capacity and tare; otherwise a
        /// single existing pallet is used.
        /// </summary>
        public Guid PaletteId { get; set; }
        public Double CapaciteTheorique { get; set; }
        public Decimal Tare { get; set; }

        public ExpeditionCst.ModeSaisiePaletEnum ModeSaisiePalet { get; set; }

        /// <summary>
        /// Liste avec les palettisations à modifier en cluster.
        /// </summary>
        public List<PalettisationUI> ListePaletUINavigation { get; set; }
    }
}
