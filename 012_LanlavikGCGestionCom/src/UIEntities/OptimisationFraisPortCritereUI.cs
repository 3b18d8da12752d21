// GC's own UI entity (Lanlavik GC client): the data that the OptimisationFraisPortCritere screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class OptimisationFraisPortCritereUI
    {
        public Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum Unite { get; set; }
        public System.Nullable<Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.TypePortEnum> TypePort { get; set; }
        public System.String CpDepartement { get; set; }
        public System.Nullable<System.Double> Nombre { get; set; }
        public System.String Pays { get; set; }
        public System.Nullable<System.DateTime> DateExpedition { get; set; }
        public List<System.Guid> ListeTransporteurId { get; set; } = new List<System.Guid>();
        public System.Nullable<System.Int32> Monnaie { get; set; }
    }
}
