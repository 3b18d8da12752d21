using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Sujet pour le module GRC
    /// </summary>
    [DataContract]
    public class SujetGRC
    {
        #region Attributs et Accesseurs

        #region Clef primaire [DataMember]
        /// <summary>
        /// Identifiant du Sujet GRC [DataMember]
        /// </summary>
        [Key]
        [DataMember]
        public String Id { get; set; }
        #endregion

        #region Libellé de la fiche [DataMember]
        /// <summary>
        /// Libellé de la fiche [DataMember]
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }
        #endregion

        #endregion
    }
}
