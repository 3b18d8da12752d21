namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Mode de saise des opérations spécifiques du travail à façon
    /// </summary>
    public enum ModeSaisieTravailFaconEnum
    {
        /// <summary>
        /// Opération Réception, Transfert définitif ou Envoi pour le travail à façon
        /// </summary>
        TravailFacon,

        /// <summary>
        /// Opération Expédition, Retour temporaire ou Terminaison pour le mouvement coopérateur
        /// </summary>
        MouvementCooperateur,
        // No file shows the codes of the members below: their names stand as their codes.
        Reintegration,
        // named by callers; no file shows its code
        PassagePresRec,
        Seul,
        // named by the contract-work entry (015): the contract-work and cooperative re-entry modes, as TravailFacon and MouvementCooperateur
        ModeTravailAFacon = TravailFacon, MouvementStockTravailAFacon = TravailFacon, ModeReinegrationCooperative = MouvementCooperateur, MouvementStockReintegrationCooperative = MouvementCooperateur,
    }
}
