using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.Karnott
{
    /// <summary>
    /// Error building in Json
    /// </summary>
    [DataContract()]
    public class ErrorKarnott
    {
        /// <summary>
        /// Domain name
        /// </summary>
        [DataMember(Name = "domain")]
        public string Domain { get; set; }

        /// <summary>
        /// Field name
        /// </summary>
        [DataMember(Name = "field")]
        public string Field { get; set; }

        /// <summary>
        /// Error message
        /// </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }

        /// <summary>
        /// Error Accronym
        /// </summary>
        [DataMember(Name = "reason")]
        public string Reason { get; set; }
    }
}
