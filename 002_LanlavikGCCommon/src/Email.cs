using System;
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Adresse email
    /// </summary>
    [DataContract]
    public class Email
    {
        /// <summary>Property Id</summary>
        /// <returns>Id</returns>
        [Data.Key]
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Property Adresse</summary>
        /// <returns>Adresse</returns>
        [DataMember]
        public string Adresse { get; set; }

        /// <summary>Property Defaut</summary>
        /// <returns>Defaut</returns>
        [DataMember]
        public bool Defaut { get; set; }
    }
}
