// Missing from the first commit, written from its caller (part 014 DepotService.RenvoyerEntrFiscLookup): the lookup of one
// bonded warehouse, as ChargerListeEntrFiscLookup builds each (null when none).
using System;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public partial class EntrFiscService
    {
        public EntrFiscLookup ChargerEntrFiscLookupParId(Guid entrFiscId, out BusinessResult businessResult)
        {
            return ChargerListeEntrFiscLookup(out businessResult).FirstOrDefault(l => l.Id == entrFiscId);
        }
    }
}
