/*
 * Serializable product entry with a Guid key, a short label LibCourt and a Code, all exchanged as
 * data members.
 */
using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract]
    public class ProduitComptaMat
    {
        [DataMember]
        [Key]
        public Guid Id { get; set; }

        [DataMember]
        public string LibCourt { get; set; }

        [DataMember]
        public string Code { get; set; }
    }
}
