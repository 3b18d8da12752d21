using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Gestion;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    #region ModeGestionLotRegistreCaveEnum

    /// <summary>
    /// Modes de gestion des lots du registre des caves
    /// </summary>
    [EnumDescription("ReferenceResources.GCComptaMat.ModeGestionLotRegistreCave")]
    public enum ModeGestionLotRegistreCaveEnum
    {
        /// <summary>
        /// Gestion personnalisée
        /// (pas de gestion des numéros de lot)
        /// </summary>
        [EnumValueDescription("PERSO", "PERSO")]
        Personnalise,

        /// <summary>
        /// Gestion automatique
        /// (gestion des numéros de lots)
        /// </summary>
        [EnumValueDescription("AUTO", "AUTO")]
        Automatique,
        // No file shows the codes of the members below: their names stand as their codes.
        [EnumValueDescription("ParLot", "ParLot")] ParLot,
        // named by callers; no file shows its code
        [EnumValueDescription("Manuel", "Manuel")] Manuel,
        ParVariete,
        // named by the wine/alcohol record (the mode outside the batch one); no file shows its code
        [EnumValueDescription("Standard", "Standard")] Standard,
        // named by callers (the saleable-stock transfer: champagne lots); no file shows its code
        [EnumValueDescription("CePro", "CePro")] CePro,
        // named by the start-up inventory wizard (one lot per bottling); no file shows its code
        [EnumValueDescription("Individuel", "Individuel")] Individuel,
        // named by the re-entry line (015: a lot must be given); no file shows its code: its name stands as its code, the next free value
        [EnumValueDescription("Obligatoire", "Obligatoire")] Obligatoire = 8,
        // named by the wine and alcohol family entry (lots managed by the cellar register, or on their own); no file shows their
        // codes, their names stand as their codes (free values)
        [EnumValueDescription("Gerer", "Gerer")] Gerer = 9,
        [EnumValueDescription("Autonome", "Autonome")] Autonome = 10,
        // Appended: named by the repackaging entry (015); no file shows their values: the next free ones.
        [EnumValueDescription("Aucun", "Aucun")] Aucun = 11,
        // named by the cellar register sales entry (015); no file shows its code: its name stands as its code, the next free value
        [EnumValueDescription("Oui", "Oui")] Oui = 12,
    }

    #endregion
}
