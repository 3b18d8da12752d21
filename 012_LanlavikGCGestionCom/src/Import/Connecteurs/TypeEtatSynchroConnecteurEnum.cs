using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs
{
    /// <summary>
    /// Enumère les états possibles de la synchronisation d'un connecteur.
    /// </summary>
    [EnumDescription("ReferenceResources.GCGestCom.TypeEtatSynchroConnecteur")]
    public enum TypeEtatSynchroConnecteurEnum
    {
        /// <summary>
        /// Aucune erreur.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("AUCUN", "AUCUN")]
        AucuneErreur,
        /// <summary>
        /// Erreur à traiter.
        /// </summary>
        [EnumMember]
        [EnumValueDescription("ATRAI", "ATRAI")]
        ErreurATraiter,
        // Named by the connector rules (part 013); no file shows its code.
        [EnumMember] [EnumValueDescription("Inconnu", "Inconnu")] Inconnu,
        // named by callers; no file shows its code (the state once an error is dealt with)
        [EnumMember] Ok = AucuneErreur,
        // named by the connector settings screen (its state icon); no file shows their codes: the names stand as the codes
        [EnumMember] [EnumValueDescription("Synchro", "Synchro")] Synchro = Inconnu + 1,
        [EnumMember] [EnumValueDescription("EnCours", "EnCours")] EnCours
    }
}
