using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.GRC
{
    /// <summary>
    /// Autre
    /// </summary>
    [DataContract]
    public class AutreGRC : EvenementGRC
    {
        /// <summary>
        /// Sens de l'autre
        /// </summary>
        [DataMember]
        public GRCSensAutreEnum SensAutre { get; set; }

        /// <summary>
        /// Date de l'autre
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }

        /// <summary>
        /// Type de l'autre
        /// </summary>
        [DataMember]
        public GRCTypeAutreEnum TypeAutre { get; set; }

    }
}
