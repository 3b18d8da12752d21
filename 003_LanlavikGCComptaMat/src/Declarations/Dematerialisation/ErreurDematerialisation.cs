using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    /// <summary>
    /// Structure d'erreur
    /// </summary>
    [DataContract]
    public class ErreurDematerialisation
    {
        /// <summary>
        /// Date du mouvement
        /// </summary>
        [DataMember]
        public DateTime? DateMouvement { get; set; }

        /// <summary>
        /// Référence du mouvement
        /// </summary>
        [DataMember]
        public string Reference { get; set; }

        /// <summary>
        /// Code produit
        /// </summary>
        [DataMember]
        public string CodeArticle { get; set; }

        /// <summary>
        /// Volume
        /// </summary>
        [DataMember]
        public decimal? Volume { get; set; }

        /// <summary>
        /// Raison du rejet
        /// </summary>
        [DataMember]
        public string RaisonRejet { get; set; }

        /// <summary>
        /// Indique si le rejet est bloquant
        /// </summary>
        [DataMember]
        public bool Bloquant { get; set; }

        /// <summary>
        /// Sens du mouvement
        /// </summary>
        [DataMember]
        public string Sens { get; set; }

        /// <summary>
        /// Id du motif de rejet, cast en tableau de string séparé par des virgules
        /// </summary>
        [DataMember]
        public string IdRaisonRejet { get; set; }
    }
}
