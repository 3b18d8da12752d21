using System.Reflection;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Regroup;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Runtime;

namespace Lanlavik.GC.GestionCom
{

    /// <summary>
    /// Runs for the assembly at initialization and registers the GestionCom domain initializer and
    /// the rights extension.
    /// </summary>
    internal sealed class InitializerGestionComAttribute : InitializerAttribute
    {
        public override void Initialize(Assembly assembly)
        {
            InitDomaineApplicatifManager.Register(new InitDomaineApplicatifGestionCom());
            DroitsExtensionsManager.Register(new DroitsExtensionRegistreDeCave());
        }
    }
}
