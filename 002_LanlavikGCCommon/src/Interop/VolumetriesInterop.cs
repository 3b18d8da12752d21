using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common.Interop
{
    ///<summary>
    ///Classe d'interopérabilité des volumétries autorisées.
    ///</summary>
    [DataContract]
    public class VolumetriesInterop
    {
        /// <summary>
        /// Nombre de bouteilles maximum autorisé
        /// </summary>
        [DataMember]
        public int NombreMaxBouteilles { get; set; }

        /// <summary>
        /// Nombre de terminals distants maximum
        /// </summary>
        [DataMember]
        public int NombreMaxSitesDistants { get; set; }

        /// <summary>
        /// Nombre d'utilisateurs simultanés maximum
        /// </summary>
        [DataMember]
        public int NombreMaxUtilisateurs { get; set; }

        /// <summary>
        /// Nombre de documents maximum envoyés à Chorus Pro par période de référence
        /// </summary>
        [DataMember]
        public int NombreMaxDocumentsChorusPro { get; set; }

    }
}
