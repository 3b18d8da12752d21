using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Pour échanger avec la couche IHM/Dal pour la validation des n° d'empreinte sur le dernier affichage de la DRM
    /// </summary>
    [DataContract]
    public class DRMPlageTitreMouvement
    {

        /// <summary>
        /// Write a description of DAAPrevalides property here.
        /// </summary>
        [DataMember]
        public string DAAPrevalides { get; set; }
        /// <summary>
        /// Write a description of DSAPrevalides property here.
        /// </summary>
        [DataMember]
        public string DSAPrevalides { get; set; }
        /// <summary>
        /// Write a description of Empreintes property here.
        /// </summary>
        [DataMember]
        public string Empreintes { get; set; }
        /// <summary>
        /// Write a description of GammaSecours property here.
        /// </summary>
        [DataMember]
        public string GammaSecours { get; set; }
        /// <summary>
        /// Write a description of NbDAAPrevalides property here.
        /// </summary>
        [DataMember]
        public int NbDAAPrevalides { get; set; }
        /// <summary>
        /// Write a description of NbDSAPrevalides property here.
        /// </summary>
        [DataMember]
        public int NbDSAPrevalides { get; set; }
        /// <summary>
        /// Write a description of NbEmpreintes property here.
        /// </summary>
        [DataMember]
        public int NbEmpreintes { get; set; }

    }
}
