using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Assistance
{
    /// <summary>
    /// Dto permettant de mettre à jour l'indication bib d'une capsule
    /// </summary>
    [DataContract]
    public class MettreAJourBibBtCapsuleInterop
    {
        /// <summary>
        /// Identifiant de la capsule (peut correspondre à l'identifiant de la pce).
        /// </summary>
        [DataMember]
        public String CapsuleId { get; set; }
        /// <summary>
        /// Identifiant du conditionnement.
        /// </summary>
        [DataMember]
        public String ConditionnementId { get; set; }
        /// <summary>
        /// Indication si la capsule est une bib.
        /// </summary>
        [DataMember]
        public Boolean EstBib { get; set; }
    }
}
