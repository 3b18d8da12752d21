/*
 * A code and label pair for a container format, marked as keyed by its Code string rather than by
 * a generated Guid.
 */
using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    [DataContract]
    public class CodeOnLineFormatContenant
    {
        [DataMember]
        [Key]
        public string Code { get; set; }

        [DataMember]
        public string Libelle { get; set; }
    }
}
