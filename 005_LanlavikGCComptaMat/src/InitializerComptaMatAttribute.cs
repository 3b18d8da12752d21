using System.Reflection;
using Lanlavik.GC.ComptaMat.Parametre.Lookup;
using Lanlavik.Runtime;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.LookupKinds;

[assembly: Lanlavik.GC.ComptaMat.InitializerComptaMat]

namespace Lanlavik.GC.ComptaMat
{
    /// <summary>
    /// Runs for the assembly at initialization and registers the lookup kinds whose modules the
    /// assembly holds.
    /// </summary>
    internal sealed class InitializerComptaMatAttribute : InitializerAttribute
    {
        public override void Initialize(Assembly assembly)
        {
            // Les codes EBacchus (familles vins et alcools)
            LookupHelper.Register("GC.ComptaMat.EBacchus", LookupKindModule.Lookup<EBacchusLookupModule>());
        }
    }
}
