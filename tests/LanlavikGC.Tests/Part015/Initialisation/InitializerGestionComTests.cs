using System.Collections;
using System.Linq;
using System.Reflection;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom;
using Lanlavik.Runtime;
using Xunit;

namespace LanlavikGC.Tests.Part015.Initialisation
{
    public class InitializerGestionComTests
    {
        private static IList Liste(System.Type type, string champ)
        {
            return (IList)type.GetField(champ, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void The_screens_assembly_initializers_run_once_and_register_the_domain_and_the_rights_extension()
        {
            Assembly ui = Assembly.Load("GC.GestionCom.UI");

            InitializerAttribute.InitializeAssembly(ui);
            InitializerAttribute.InitializeAssembly(ui);

            Assert.Single(Liste(typeof(InitDomaineApplicatifManager), "_domaines").OfType<InitDomaineApplicatifGestionCom>());
            Assert.Single(Liste(typeof(DroitsExtensionsManager), "_listeDroitsExtension").OfType<DroitsExtensionRegistreDeCave>());
        }
    }
}
