// Missing from the first commit, written from its callers (part 006 SynchronisationERPDAL's document loader,
// SynchronisationERPService, SynchroERPRules): the rest of a synchronised document line (see SynchroCuveElement.cs).
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    public partial class DocumentSynchro
    {
        [DataMember] public EntreeSortieEnum Sens { get; set; }
        [DataMember] public TypeDocumentEnum TypeDocument { get; set; }
        [DataMember] public Guid? CuveeId { get; set; }
        [DataMember] public DateTime DateDocumentDetail { get; set; }
        [DataMember] public Guid DocumentDetailId { get; set; }
        [DataMember] public Guid DocumentId { get; set; }
        [DataMember] public Guid FamPdtId { get; set; }
        [DataMember] public Guid? MillesimeId { get; set; }
        [DataMember] public Guid MvtStockId { get; set; }
        [DataMember] public Guid ProduitId { get; set; }
        [DataMember] public Guid? DepotDestinationId { get; set; }
        /// <summary>True when the packaging product is housed (stored in the cellar as bottle lots).</summary>
        [DataMember] public bool Loge { get; set; }
        [DataMember] public Guid ConditionnementId { get; set; }
        [DataMember] public Guid LotId { get; set; }
    }
}
