using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Container pour l'interface qui interagit avec le service des QrCode
    /// </summary>
    [DataContract(Namespace = "")]
    public class QrCodeParametre
    {
        /// <summary>Property ChaineACodifier</summary>
        /// <returns>ChaineACodifier</returns>
        [XmlElement]
        [DataMember]
        public string ChaineACodifier { get; set; }

        /// <summary>Property CheminGeneration</summary>
        /// <returns>CheminGeneration</returns>
        [XmlElement]
        [DataMember]
        public string CheminGeneration { get; set; }
    }
}
