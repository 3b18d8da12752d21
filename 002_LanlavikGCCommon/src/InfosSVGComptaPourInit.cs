using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Classe contenant Le chemin du SVG Compta et le code dossier du dossier à initialiser.
    /// </summary>
    [DataContract]
    public class InfosSVGComptaPourInit
    {
        /// <summary>
        /// Chemin du SVG
        /// </summary>
        [DataMember]
        public string CheminSVG { get; set; }
        /// <summary>
        /// Code du dossier à initilaiser
        /// </summary>
        [DataMember]
        public string CodeDossier { get; set; }
    }
}
