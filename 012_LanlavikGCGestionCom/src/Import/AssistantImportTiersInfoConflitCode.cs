using System;

using System.Runtime.Serialization;
using Lanlavik.GC.GestionCom.Tiers;

namespace Lanlavik.GC.GestionCom.Import
{
    /// <summary>
    /// Classe représentant une information sur un conflit de code pour les tiers 
    /// </summary>
    [DataContract]
    public class AssistantImportTiersInfoConflitCode
    {
        #region Data members

        /// <summary>
        /// Code pour lequel s'applique le conflit
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Type de tiers a créer en cas de conflit
        /// </summary>
        [DataMember]
        public TypeTiersEnum TypeTiersACreer { get; set; }

        /// <summary>
        /// Type de tiers pour lequel le conflit a été découvert
        /// </summary>
        [DataMember]
        public TypeTiersEnum TypeTiersOrigine { get; set; }

        /// <summary>
        /// Indique si le tiers existait déjà
        /// </summary>
        [DataMember]
        public bool EstPreexistant { get; set; }

        #endregion

    }
}
