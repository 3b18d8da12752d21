using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Mode de fonctionnement de la balance
    /// </summary>
    [EnumDescription("GestionCom.TPV.AffichageAttenteBalanceForm")]
    public enum ModeFonctionnementBalanceEnum
    {
        /// <summary>
        /// Aucun mode
        /// </summary>
        [EnumValueDescription("Sans", "S")]
        Sans,

        /// <summary>
        /// Mode automatique
        /// </summary>
        [EnumValueDescription("Auto", "A")]
        Automatique,

        /// <summary>
        /// Mode manuel
        /// </summary>
        [EnumValueDescription("Manuelle", "M")]
        Manuel,

        // Named by the till's UI rules (TPVUIRules): other names of Sans and Automatique, and the mode when the scale is set but
        // the customer display's port cannot be reached (no file shows its code: chosen "P").
        Aucune = Sans,
        BalanceEnLecture = Automatique,
        [EnumValueDescription("PortComInaccessible", "P")]
        PortComInaccessible = 3,

        // Named by the scale's waiting window: the operator refused to go on once the link failed (it closes the window
        // with Cancel), and the mode where the weight is asked on demand (an Ok with no weight is kept). No file shows
        // their codes: chosen "R" and "D".
        [EnumValueDescription("Refuse", "R")]
        Refuse = 4,
        [EnumValueDescription("Dde", "D")]
        Dde = 5,

        // Named by the scales status window (AffichageEtatBalanceModule/Form): its Ok keeps the standard mode, its Cancel the
        // manual mode, its fallback button the former mode, and the form reads PasDeBalance as "plug in a virtual scale".
        // No file shows their codes: chosen "T", "N", "O" and "B".
        [EnumValueDescription("ModeStd", "T")]
        ModeStd = 6,
        [EnumValueDescription("ModeManuel", "N")]
        ModeManuel = 7,
        [EnumValueDescription("AncienMode", "O")]
        AncienMode = 8,
        [EnumValueDescription("PasDeBalance", "B")]
        PasDeBalance = 9,

        // Named by the till ticket (SaisieTicketModule): the scale read (LectureBalance, and a line weighed on it: Balance) as
        // Automatique, a weight keyed in after the scale was let go (LectureManuelle) as Manuel, a weight asked when a
        // weighed product is rung up with none (Saisie) as Dde, and a line weighed with no scale (Aucun) as Sans. A scale that
        // also rings up (Multifonctionnel) and a line whose weighing is not known (Inconnu) are modes of their own; no file
        // shows their codes: chosen "F" and "I".
        LectureBalance = Automatique,
        Balance = Automatique,
        LectureManuelle = Manuel,
        Saisie = Dde,
        Aucun = Sans,
        [EnumValueDescription("Multifonctionnel", "F")]
        Multifonctionnel = 10,
        [EnumValueDescription("Inconnu", "I")]
        Inconnu = 11,
    }
}
