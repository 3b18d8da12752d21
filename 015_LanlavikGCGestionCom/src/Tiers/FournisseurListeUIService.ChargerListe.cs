// GC's own client service (Lanlavik GC client), written from its caller (the supplier works module, which loads the suppliers
// of a saved filter by their ids): the suppliers of these ids, with no extra information, through the same cache feed.
using System;
using System.Collections.Generic;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public partial class FournisseurListeUIService
    {
        public BusinessResult<List<FournisseurListe>> ChargerListe(IEnumerable<Guid> listeId)
        {
            return ChargerListe(listeId, InfosAChargerClientFournisseurListeEnum.Aucune);
        }
    }
}
