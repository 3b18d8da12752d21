/*
 * Lets a module option be attached to its owning MIBEVIOModule, which can be read or replaced.
 */
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface IOwnedModuleOption
    {
        #region Méthodes

        MIBEVIOModule OwnerModule { get; set; }
        #endregion
    }
}
