// GC's own UI entity (Lanlavik GC client): the data that the ListeAdressesLivraisons screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class ListeAdressesLivraisonsUI
    {
        public List<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison> AdressesLivraisons { get; set; } = new List<Lanlavik.GC.GestionCom.Tiers.AdresseLivraison>();
    }
}
