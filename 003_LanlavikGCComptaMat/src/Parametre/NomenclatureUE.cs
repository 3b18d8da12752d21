using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    /// <summary>
    /// Typage Nomenclature UE
    /// </summary>
    [DataContract(Namespace = "")]
    public class NomenclatureUE
    {
        #region Propriétés

        /// <summary>
        /// Code UE
        /// </summary>
        [DataMember(Order = 0)]
        public string Code { get; set; }

        /// <summary>
        /// Libelle UE
        /// </summary>
        [DataMember(Order = 1)]
        public string Libelle { get; set; }

        #endregion
    }
}
