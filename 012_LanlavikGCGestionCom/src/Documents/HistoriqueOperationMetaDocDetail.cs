/*
 * History operation that carries a snapshot of one document line.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class HistoriqueOperationMetaDocDetail : HistoriqueOperationMeta
    {
        [DataMember]
        public HistoriqueEtatDocDetail HistoriqueDocDetail { get; set; }
    }
}
