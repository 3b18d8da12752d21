// Missing from the first commit, written from its callers (part 013 ImportApportsRules, part 006 SynchronisationERPService):
// the imported grape-delivery slip a cellar element to synchronise stands for.
using System.Runtime.Serialization;
using Lanlavik.GC.Cuverie.Interventions.Import;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    public partial class SynchroCuveElement
    {
        [DataMember] public BonApportImport ImportApport { get; set; }
    }
}
