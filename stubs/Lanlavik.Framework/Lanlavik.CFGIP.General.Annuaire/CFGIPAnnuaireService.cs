// Stand-in for the maker's CFGIP directory service (Lanlavik.CFGIP.General.Annuaire.CFGIPAnnuaireService): the base
// that each software derives to say whether a user must change the password of the document store (GED).
using System;

namespace Lanlavik.CFGIP.General.Annuaire
{
    public abstract partial class CFGIPAnnuaireService
    {
        public abstract bool DoitChangerMotDePasseGED(Guid userId);
    }
}
