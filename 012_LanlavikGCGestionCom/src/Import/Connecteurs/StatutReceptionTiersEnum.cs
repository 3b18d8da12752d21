namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Les différents statuts possibles d'une réception de tiers issue d'un connecteur.
    /// </summary>
    public enum StatutReceptionTiersEnum
    {
        /// <summary>
        /// Pour un tiers nouveau non existant dans la base.
        /// </summary>
        Nouveau,
        /// <summary>
        /// Pour un tiers existant dans la base donc a mettre à jour.
        /// </summary>
        Maj,
        // named by callers (ReceptionDonneesTiersConnecteurRules): the update status under another name, and no status
        MAJ = Maj,
        Aucun = 2,
        // named by callers (the import of third parties); no file shows its code
        EnCoursDeTraitement = 3,
        // named by the connector's reception summary (a third party left out of the reception); no file shows its code
        NonReceptionne = 4
    }
}
