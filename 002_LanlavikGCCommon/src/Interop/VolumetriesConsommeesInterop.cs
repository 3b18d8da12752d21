using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité des volumétries consommées.
    ///</summary>
    [DataContract]
    public class VolumetriesConsommeesInterop
    {
        /// <summary>
        /// Nombre de bouteilles actuellement saisies sur la totalité des dossiers
        /// </summary>
        [DataMember]
        public int NombreBouteilles { get; set; }

        /// <summary>
        /// Nombre de terminaux actuellement distants sur la totalité des dossiers
        /// </summary>
        [DataMember]
        public int NombreSitesDistants { get; set; }

        /// <summary>
        /// Nombre de TPV Réseau non distants actuellement utilisés sur la totalité des dossiers.
        /// </summary>
        [DataMember]
        public int NombreTPVReseauNonDistant { get; set; }
    }
}
