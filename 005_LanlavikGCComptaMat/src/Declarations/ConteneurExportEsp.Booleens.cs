/*
 * Carries the settings for one export: an edition type, an entity identifier, a closing date
 * range, a register filter, and one independent flag for each customs (Douane) or agriculture
 * (Agri) register.
 */
using Lanlavik.GC.ComptaMat.Parametre;
using System;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public class ConteneurExportEsp
    {
        public DeclarationCst.TypeEditionDRMEnum TypeEdition { get; set; }
        public Guid EntrFiscId { get; set; }
        /// <summary>
        /// The start and end of the closing period are plain values; nothing here checks that the
        /// start comes before the end.
        /// </summary>
        public DateTime DateDebutCloture { get; set; }
        public DateTime DateFinCloture { get; set; }
        /// <summary>
        /// This is a reference type, so it stays null until it is assigned.
        /// </summary>
        public FiltreRegistreEsp Filtre { get; set; }
        public bool EstRegDouaneMatPremiere { get; set; }
        public bool EstRegDouaneElaboration { get; set; }
        public bool EstRegDouaneProduitFini { get; set; }
        public bool EstRegAgriElaboration { get; set; }
        public bool EstRegAgriES { get; set; }
        public bool EstRegAgriPratiqueOeno { get; set; }
        public bool EstRegAgriMiseEnbouteille { get; set; }
        public bool EstRegAgriProduitOeno { get; set; }
    }
}
