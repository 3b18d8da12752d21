// Part 006 InterventionService.SynchroniserCoupage reads the blend a cellar element to synchronise carries.
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.SynchronisationERP
{
    public partial class SynchroCuveElement
    {
        [DataMember] public CoupageSynchro CoupageSynchro { get; set; }
    }
}
