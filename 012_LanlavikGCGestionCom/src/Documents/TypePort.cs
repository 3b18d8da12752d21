/*
 * Reference entry for a port type, keyed by its string Code and carrying a Libelle.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class TypePort
    {
        [DataMember]
        [Lanlavik.Data.KeyAttribute]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
