using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Assistance
{
    /// <summary>
    /// Dto permettant de mettre à jour les types de capsules
    /// </summary>
    [DataContract]
    public class MettreAJourTypesCapsulesInterop
    {
        /// <summary>
        /// Code du type de capsule original : "ALL" pour modifier tous les types.
        /// </summary>
        [DataMember(Order = 0)]
        public String TypeCapsuleOrigine { get; set; }

        /// <summary>
        /// Code du type de capsule destination : "ALL" si le but est de supprimer le type de capsule.
        /// </summary>
        [DataMember(Order = 1)]
        public String TypeCapsuleDestination { get; set; }

        /// <summary>
        /// Liste des capsules id.
        /// </summary>
        [DataMember(Order = 2)]
        public String ListeCodesCapsules { get; set; }
    }
}
