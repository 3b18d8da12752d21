/*
 * Serializable quality entry in the empty XML namespace with a fixed member order: Id first, then
 * Libelle, then the EstAssocieINAO flag.
 */
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    [DataContract(Namespace = "")]
    public class QualiteAlc
    {
        [DataMember(Order = 0)]
        [Key]
        public string Id { get; set; }

        [DataMember(Order = 1)]
        public string Libelle { get; set; }

        [DataMember(Order = 2)]
        public bool EstAssocieINAO { get; set; }
    }
}
