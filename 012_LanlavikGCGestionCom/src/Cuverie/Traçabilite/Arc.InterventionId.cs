// Member written by TraçabiliteDAL: the intervention that carries the arc's movement.
using System;
using System.Runtime.Serialization;

namespace Lanlavik.GC.Cuverie.Traçabilite
{
    public partial class Arc
    {
        [DataMember] public Guid InterventionId { get; set; }
    }
}
