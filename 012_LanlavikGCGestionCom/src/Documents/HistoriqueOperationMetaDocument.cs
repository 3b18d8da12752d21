/*
 * History operation that carries a snapshot of a document header.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class HistoriqueOperationMetaDocument : HistoriqueOperationMeta
    {
        [DataMember]
        public HistoriqueEtatDocument HistoriqueDocument { get; set; }
    }
}
