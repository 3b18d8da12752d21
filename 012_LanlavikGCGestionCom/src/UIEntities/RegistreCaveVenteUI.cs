// GC's own UI entity (Lanlavik GC client): the data that the RegistreCaveVente screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Stock.SaisieRegistreCaveVente
{
    public partial class RegistreCaveVenteUI
    {
        public RegistreCaveVente RegistreCaveVente { get; set; }
    }
}
