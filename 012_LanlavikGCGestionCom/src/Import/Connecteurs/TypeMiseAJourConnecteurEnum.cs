using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère les types de mise à jour de la synchronisation à l'aide de la synchronisation du connecteur.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeMiseAJourConnecteur")]
    public enum TypeMiseAJourConnecteurEnum
    {
        /// <summary>
        /// Manuelle.
        /// </summary>
        [EnumValueDescription("Manuellement", "MAN")]
        Manuelle = 0,
        /// <summary>
        /// A l'ouverture de l'application.
        /// </summary>
        [EnumValueDescription("AOuvertureAppli", "OUVER")]
        OuvertureApplication = 1,
        // Named by the connector rules (part 013); no file shows its code.
        [EnumValueDescription("Complete", "Complete")] Complete,
        // Named by the connectors' data access (part 014); no file shows its code.
        [EnumValueDescription("EnsembleConnecteurs", "EnsembleConnecteurs")] EnsembleConnecteurs,
        // named by callers; no file shows its code
        [EnumValueDescription("AutomatiqueParRecupProgrammeeCommande", "AutomatiqueParRecupProgrammeeCommande")] AutomatiqueParRecupProgrammeeCommande
    }
}
