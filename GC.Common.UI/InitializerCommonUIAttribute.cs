using System.Reflection;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Runtime;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.LookupKinds;

[assembly: Lanlavik.GC.Common.InitializerCommonUI]

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Runs for the assembly at initialization and registers the lookup kinds whose modules the
    /// assembly holds.
    /// </summary>
    internal sealed class InitializerCommonUIAttribute : InitializerAttribute
    {
        public override void Initialize(Assembly assembly)
        {
            // Les états de fenêtre (filtres enregistrés) d'une fenêtre, en fenêtre modale
            LookupHelper.Register("GC.Common.EtatFenetreModale", LookupKindModule.Lookup<EtatFenetreLookupModule>());
        }
    }
}
