using System;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Motifs pour les justifications d'écart de registre
    /// </summary>
    [Flags]
    public enum JustifEcartRegistreEnum
    {
        /// <summary>
        /// Flags, with None, 0, meaning no motive. Inconnu, 64, is an ordinary bit and can be set
        /// together with known motives, e.g. Manipulation | Inconnu = 4 + 64 = 68.
        /// </summary>
        None = 0,

        /// <summary>
        /// Bouteille non comptabilisée en sortie (autre dépot)
        /// </summary>
        EntreeSortie = 1,

        /// <summary>
        /// Pas d'écart car il s'agit d'un embouteillage
        /// </summary>
        Embouteillage = 2,

        /// <summary>
        /// Il s'agit d'une manipulation (habillage, intégration, désintégration)
        /// </summary>
        Manipulation = 4,

        /// <summary>
        /// N'appartient pas au vignoble
        /// </summary>
        VSI = 8,

        /// <summary>
        /// N'appartient pas au négoce
        /// </summary>
        VCI = 16,

        /// <summary>
        /// Pas d'écart car une détention ne pose pas de problème pour le registre
        /// </summary>
        Detention = 32,

        /// <summary>
        /// Origine None of the rest
        /// </summary>
        Inconnu = 64,
        // named by callers; no file shows its code
        Ad = 128,
        Aucun = 256,
        Dv = 512,
        Ex = 1024,
        Tp = 2048,
        Tr = 4096,
        Tv = 8192,
        // named by the GC/excise stock justification (015's JustificationStockGcComptaMat screen); no file shows its codes (the next free flags)
        RegCapsule = 16384,
        RegCavedOrdinaire = 32768,
        RegCvi = 65536,
        RegInterFictif = 131072,
        RegLocAlc = 262144,
        RegInconnu = 524288,
    }
}
