// GC's own UI entity (Lanlavik GC client): the data that the OptimisationFraisPortResultat screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class OptimisationFraisPortResultatUI
    {
        public System.Guid TransporteurId { get; set; }
        public string CodeTransporteur { get; set; }
        public string LibelleTransporteur { get; set; }
        public double TotalTTC { get; set; }
        public double TotalHT { get; set; }
        public System.Nullable<double> PuTTC { get; set; }
        public System.Nullable<double> PuHT { get; set; }
        public System.Nullable<double> Frais { get; set; }
        public string Infos { get; set; }
        public System.Nullable<int> Position { get; set; }
        public System.Nullable<double> Quantite { get; set; }
    }
}
