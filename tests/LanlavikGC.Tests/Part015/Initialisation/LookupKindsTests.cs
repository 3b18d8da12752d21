using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Lanlavik.GC.GestionCom.Compta.Lookup.TVA;
using Lanlavik.Runtime;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Xunit;

namespace LanlavikGC.Tests.Part015.Initialisation
{
    // The lookup kinds that the GC opens by id, registered by the screen assemblies' initializers.
    public class LookupKindsTests
    {
        private static readonly string[] AssembliesUI = { "GC.GestionCom.UI", "GC.ComptaMat.UI", "GC.Common.UI", "CFGIP.General.UI" };

        // The user, where no display runs: types a rate in the lookup and confirms.
        private sealed class SaisieTaux : UIPresenterBase
        {
            public override DialogResult? ShowLookup(object module, object screen)
            {
                ((TauxTvaLookupModule)module).SelectText("20");
                return DialogResult.OK;
            }
        }

        private static void InitialiserAssembliesUI()
        {
            foreach (string nom in AssembliesUI)
            {
                InitializerAttribute.InitializeAssembly(Assembly.Load(nom));
            }
        }

        [Fact]
        public void A_kind_opens_its_own_module_with_the_callers_handlers_and_Show_gives_back_the_key_chosen()
        {
            InitialiserAssembliesUI();
            var helper = LookupHelper.CreateHelper();
            helper.KindId = "GC.GestionCom.TauxTva";
            helper.SetPresenter(new SaisieTaux());
            object ouvert = null;
            TauxTvaLookupModule.LookupEvents[helper].Initialize += (s, e) => ouvert = s;

            IList cles = helper.Show();

            Assert.IsType<TauxTvaLookupModule>(ouvert);
            Assert.Equal(new decimal?[] { 20m }, cles.Cast<decimal?>().ToArray());
        }

        [Fact]
        public void Every_kind_id_the_GC_files_name_but_the_cellar_programs_is_registered_once_the_initializers_ran()
        {
            InitialiserAssembliesUI();
            var enregistres = (IDictionary)typeof(LookupHelper).GetField("Lookups", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            string racine = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(racine, "LanlavikGC.sln")))
            {
                racine = Path.GetDirectoryName(racine.TrimEnd(Path.DirectorySeparatorChar));
            }
            // a kind id set on a helper or asked for by id, or one of the constants of 015's LookupKind
            var appel = new Regex("(?:KindId\\s*=\\s*|GetKind\\(|static readonly string \\w+ = )\"(?:id=)?([^\";]+)");
            var kinds = Directory.GetDirectories(racine).Where(d => Regex.IsMatch(Path.GetFileName(d), "^(0\\d\\d_|GC\\.Common\\.UI$)"))
                .SelectMany(d => Directory.GetFiles(d, "*.cs", SearchOption.AllDirectories))
                .SelectMany(f => appel.Matches(File.ReadAllText(f)).Cast<Match>()
                    .Where(m => !m.Value.StartsWith("static", StringComparison.Ordinal) || Path.GetFileName(f) == "LookupKind.cs").Select(m => m.Groups[1].Value))
                .Where(k => !k.StartsWith("GC.Cuverie.", StringComparison.Ordinal)).Distinct().ToList();

            Assert.Equal(23, kinds.Count);
            Assert.Empty(kinds.Where(k => !enregistres.Contains(k)));
        }
    }
}
