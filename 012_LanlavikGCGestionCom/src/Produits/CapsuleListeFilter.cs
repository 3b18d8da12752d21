using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Classe contenant les filtres de la liste déroulante des capsules.
    /// </summary>
    [DataContract]
    public class CapsuleListeFilter
    {
        /// <summary>
        /// Type de la capsule
        /// </summary>
        [DataMember]
        public CapsuleListeCst.TypeCapsuleListeEnum TypeCapsule { get; set; }

        /// <summary>
        /// Centilisation (implantation)
        /// </summary>
        [DataMember]
        public decimal? Centilisation { get; set; }

        /// <summary>
        /// Listes des couleurs de capsule à afficher dans la liste.
        /// Si la liste est vide ou nulle (null) il n'y a pas de filtre sur la couleur de la capsule
        /// </summary>
        [DataMember]
        public List<string> ListeCouleurCapsule { get; set; }

        /// <summary>
        /// Affichage du code de la capsule.
        /// </summary>
        [DataMember]
        public bool AfficherCode { get; set; }

        /// <summary>
        /// Indique si l'on doit filtrer sur les capsules confort qui possèdent un plastique.
        /// Si EstBib n'est pas renseigné on ne fait pas de filtre sur le plastique confort
        /// </summary>
        [DataMember]
        public bool? EstBib { get; set; }
    }
}
