// GC's own UI entity (Lanlavik GC client): the data that the DetailConditionnement screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom;

namespace Lanlavik.GC.GestionCom.Expeditions
{
    public partial class DetailConditionnementUI
    {
        public Lanlavik.GC.GestionCom.Produits.Conditionnement Conditionnement { get; set; }
        public System.Nullable<double> Quantite { get; set; }
        public Lanlavik.GC.GestionCom.Expeditions.ExpeditionCst.UniteTransportEnum UniteTransporteur { get; set; }
    }
}
