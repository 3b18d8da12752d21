using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Type de message instantanée.
    /// </summary>
    public class TypeMessInst : ICodeLibelle
    {
        #region / Propriétés publiques
        /// <summary>
        /// Only Id is marked as the key. Code is not used to identify the type.
        /// </summary>
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Propriété déclarée pour être en cohérence avec ICodeLibelle.
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// Propriété déclarée pour être en cohérence avec ICodeLibelle.
        /// </summary>
        public string Code { get; set; }
        #endregion
    }
}
