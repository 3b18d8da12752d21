// Missing from the first commit, written from its callers (part 013 DocumentTransformation's synchronised-document
// conversions, part 006 SynchronisationERPService): the commercial document and the bottle lots a cellar element carries.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Parametres;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    public partial class SynchroCuveElement
    {
        [DataMember] public DocumentSynchro DocumentSynchro { get; set; }
        [DataMember] public List<LotBouteilles> LotBouteilles { get; set; }
    }

    /// <summary>A commercial stock movement (document line) to bring into the cellar.</summary>
    [DataContract]
    public partial class DocumentSynchro
    {
        [DataMember] public Guid SocieteId { get; set; }
        [DataMember] public DateTime DateDocument { get; set; }
        [DataMember] public Guid? TiersId { get; set; }
        /// <summary>Depot the goods come from (name as the callers spell it).</summary>
        [DataMember] public Guid? DepotOrignieId { get; set; }
        [DataMember] public decimal Volume { get; set; }
        [DataMember] public Guid MvtStockDetailId { get; set; }
    }
}
