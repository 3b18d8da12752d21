/*
 * Base data contract for a history operation, recording the user code, timestamp and operation
 * kind under a Guid key.
 */
using Lanlavik.GC.GestionCom.Articles;
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// DataContractSerializer accepts only the derived types listed here when a HistoriqueOperation
    /// member holds a subclass, so any new subclass must be added to this list.
    /// </summary>
    [KnownType(typeof(HistoriqueOperationMetaDocument))]
    [KnownType(typeof(HistoriqueOperationMetaDocDetail))]
    [KnownType(typeof(HistoriqueOperationMeta))]
    [KnownType(typeof(HistoriqueOperationSurProprieteDocDetail))]
    [KnownType(typeof(HistoriqueOperationSurProprieteDocument))]

    [DataContract]
    public class HistoriqueOperation
    {
        [DataMember]
        public string CodeUtilisateur { get; set; }

        [DataMember]
        public DateTime DateHeure { get; set; }

        [Lanlavik.Data.KeyAttribute]
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public TypeHistoriqueOperationEnum TypeOperation { get; set; }
    }
}
