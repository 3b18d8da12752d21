using System;

using System.Runtime.Serialization;
using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Classe pour remonter à l'ihm la date en cours pour un mois donné et la dernière date en cours de l'historique
    /// </summary>
    // Pourquoi ? Pour vérif ouvert, clo et décl
    [DataContract]
    public class EntrFiscMoisInfo
    {
    
        /// <summary>
        /// Write a description of EntrFiscId property here.
        /// </summary>
        [DataMember, Key]
        public Guid EntrFiscId { get; set; }

        /// <summary>
        /// Write a description of Mois property here.
        /// </summary>
        [DataMember, Key]
        public DateTime Mois { get; set; }

        /// <summary>
        /// Write a description of SituationDt property here.
        /// </summary>
        [DataMember]
        public ParametreCst.SituationDt SituationDt { get; set; }
    }
}
