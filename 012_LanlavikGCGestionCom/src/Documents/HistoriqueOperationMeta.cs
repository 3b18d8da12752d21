/*
 * Adds no members and serves as the common base of the document and line snapshot operations.
 */
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    [DataContract]
    public class HistoriqueOperationMeta : HistoriqueOperation
    {
    }
}
