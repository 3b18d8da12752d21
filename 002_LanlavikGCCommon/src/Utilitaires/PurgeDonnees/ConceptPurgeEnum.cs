using System;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Utilitaires.PurgeDonnees
{
    /// <summary>
    /// Définit la table à purger
    /// 
    /// </summary>
    [EnumDescription("Common.Utilitaires.PurgeHistorique.ConceptPurgeEnum")]
    public enum ConceptPurgeEnum
    {
        /// <summary>
        /// Only one purge target exists; its code equals its name.
        /// </summary>
        [EnumValueDescriptionAttribute("PurgeParadox", "PurgeParadox")]
        PurgeParadox,

        // named by callers (PurgeParadoxInteropService); no file shows its code
        PurgeHistorique,

        // named by the history purge screen (part 015): the company files' step; no file shows its code
        Dossier
    }
}
