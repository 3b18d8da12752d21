// GC's own UI entity (Lanlavik GC client): the data that the ParamCaisseSD screen edits, written from what its view and
// callers in part 015 read and write.
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamTPVSD
{
    public partial class ParamCaisseSDUI
    {
        public bool? ActiverClavierVisuel { get; set; }
        public string NomPortCom { get; set; }
        public bool? UtiliseAfficheur { get; set; }
        public ParamLienBalance LienBalanceParametres { get; set; }
        public string NomImprimanteTicket { get; set; }
        public string NomImprimanteFacture { get; set; }
    }
}
