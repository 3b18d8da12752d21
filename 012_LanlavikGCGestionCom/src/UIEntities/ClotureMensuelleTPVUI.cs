// GC's own UI entity (Lanlavik GC client): the month up to which the till's monthly closing closes, written from what
// its module in part 015 reads and writes.
using System;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ClotureMensuelleTPVUI
    {
        public DateTime MoisAnnee { get; set; }
    }
}
