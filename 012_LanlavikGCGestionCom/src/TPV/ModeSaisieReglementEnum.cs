namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// How the till's payment screen takes a payment: one payment mode for the whole ticket, or several payment lines.
    /// Montant (an amount for a mode chosen on the ticket) and Simple are other names of ReglementSimple; Complet (the
    /// full entry) another name of ReglementMultiple.
    /// </summary>
    public enum ModeSaisieReglementEnum
    {
        ReglementSimple = 0,
        ReglementMultiple = 1,
        Simple = ReglementSimple,
        Montant = ReglementSimple,
        Complet = ReglementMultiple,
    }
}
