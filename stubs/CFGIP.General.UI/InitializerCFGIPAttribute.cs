// Stands in for the platform's screens assembly initializer (CFGIP.General.UI): run with the GC's screen assemblies, it
// registers the platform's lookup kinds that the GC opens by id (the towns by postal code and by name).
using System.Reflection;
using Lanlavik.CFGIP.General.Parametres.Tiers.Lookup;
using Lanlavik.Runtime;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Lookups.LookupKinds;

[assembly: Lanlavik.CFGIP.General.InitializerCFGIP]

namespace Lanlavik.CFGIP.General
{
    internal sealed class InitializerCFGIPAttribute : InitializerAttribute
    {
        public override void Initialize(Assembly assembly)
        {
            LookupHelper.Register(CityLookupModule.PostalCodeKind, LookupKindModule.Lookup<CityLookupModule>());
            LookupHelper.Register(CityLookupModule.CityKind, LookupKindModule.Lookup<CityLookupModule>());
        }
    }
}
