using Lanlavik.Data;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Divers
{
    /// <summary>
    /// VAT situation code with its label. Code is the key.
    /// </summary>
    [DataContract]
    public class SituationTVA
    {
        [DataMember]
        [Key]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
