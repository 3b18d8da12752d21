/*
 * Exposes a third party's natural person, which callers can read and replace.
 */
using Lanlavik.CFGIP.General.Tiers;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface ITiersPersonnePhysique
    {
        PersonnePhysique PersonnePhysique { get; set; }
    }
}
