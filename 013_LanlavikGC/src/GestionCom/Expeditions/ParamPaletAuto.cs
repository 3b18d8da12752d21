using System;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Classe des paramètres de palettisation automatique.
    /// </summary>
    public class ParamPaletAuto
    {
        /// <summary>
        /// Obtient ou défini le premier numéro des palettes à créer.
        /// </summary>
        public int NrDebut { get; set; }

        /// <summary>
        /// Obtient ou défini la quantité de colis par palette.
        /// </summary>
        public int QtParPal { get; set; }

        /// <summary>
        /// Obtient ou défini l'identifiant de la palette.
        /// </summary>
        public Guid PaletteId { get; set; }
        
        /// <summary>
        /// Obtient ou défini la tare de la palette (ou conditionnement). 
        /// </summary>
        public decimal Tare { get; set; }
    }
}
