/*
 * Overrides the GED password-change check so it returns false for every user.
 */
using Lanlavik.CFGIP.General.Annuaire;

namespace Lanlavik.GC.GestionCom.Divers
{    public class GCAnnuaireService : CFGIPAnnuaireService
    {
        public override bool DoitChangerMotDePasseGED(System.Guid userId)
        {
            return false;
        }
    }
}
