using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Compta
{
    /// <summary>
    /// Types de colonne compimentaire en comptabilité
    /// </summary>
    [DataContract]
    public class TypeComptaEcritureQte
    {
        /// <summary>
        /// Identifiant unique (clé).
        /// </summary>
        [DataMember]
        [Key]
        public string Id { get; set; }

        /// <summary>
        /// Libellé du type de colonne.
        /// </summary>
        [DataMember]
        public string Libelle { get; set; }
    }
}
