using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Lanlavik.Runtime;
using Lanlavik.Windows;

namespace Lanlavik.GC.Client
{
    /// <summary>
    /// Démarrage du client GC : fait la part du shell qui chargeait les écrans GC. Exécute les initialiseurs des
    /// assemblies d'écrans et lance les initialisations de domaine qu'ils inscrivent, puis ouvre l'écran dont la ligne de commande nomme le proxy de formulaire
    /// ou le formulaire (/Ecran:&lt;nom complet du type du proxy ou du formulaire&gt;), et se termine quand cet écran se ferme.
    /// </summary>
    public static class GCClient
    {
        /// <summary>Les assemblies d'écrans GC que le shell chargeait (et celle de la plateforme, dont les types de lookup servent au GC).</summary>
        private static readonly string[] AssembliesUI = { "GC.GestionCom.UI", "GC.ComptaMat.UI", "GC.Common.UI", "CFGIP.General.UI" };

        private const string OptionEcran = "/Ecran:";

        [STAThread]
        public static int Main(string[] args)
        {
            string ecran = args.Where(a => a.StartsWith(OptionEcran, StringComparison.OrdinalIgnoreCase))
                               .Select(a => a.Substring(OptionEcran.Length)).FirstOrDefault();
            if (string.IsNullOrEmpty(ecran))
            {
                Console.Error.WriteLine("Usage : GCClient.exe " + OptionEcran + "<nom complet du type du proxy de formulaire ou du formulaire>");
                return 2;
            }

            Console.WriteLine("Serveur GC : http://" + ConfigurationManager.AppSettings["GCServer.Adresse"] + ":" + ConfigurationManager.AppSettings["GCServer.Port"] + "/");
            // the GC's application, as the shell made it: its interop folder (GCApplication, part 001)
            new Lanlavik.GC.Common.GCApplication();
            List<Assembly> assemblies = AssembliesUI.Select(Assembly.Load).ToList();
            foreach (Assembly assembly in assemblies)
            {
                InitializerAttribute.InitializeAssembly(assembly);
            }
            Lanlavik.GC.Common.InitDomaineApplicatifManager.InitialiserDomaines();

            Type typeEcran = TrouverType(assemblies, ecran);
            bool estProxy = typeEcran != null && !typeEcran.IsAbstract && typeof(UIFormProxyBase).IsAssignableFrom(typeEcran);
            if (!estProxy && !(typeEcran != null && !typeEcran.IsAbstract && EstFormulaire(typeEcran, assemblies)))
            {
                Console.Error.WriteLine("Écran inconnu : " + ecran + " n'est ni un proxy de formulaire ni un formulaire des assemblies GC.");
                return 3;
            }

            OuvrirEcran(typeEcran, estProxy);
            return 0;
        }

        /// <summary>Un formulaire des assemblies d'écrans, que le shell ouvrait de ses menus sans proxy (à part : il charge WPF).</summary>
        private static bool EstFormulaire(Type type, List<Assembly> assemblies)
        {
            return typeof(Lanlavik.Progiciel.Windows.UIForm).IsAssignableFrom(type) && assemblies.Contains(type.Assembly);
        }

        /// <summary>Crée l'application WPF et ses ressources, puis montre modal le formulaire du proxy, ou le formulaire lui-même.</summary>
        private static void OuvrirEcran(Type typeEcran, bool estProxy)
        {
            var application = new System.Windows.Application { ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown };
            ChargerRessources(application);
            if (estProxy)
            {
                ((UIFormProxyBase)Activator.CreateInstance(typeEcran, true)).ShowDialog();
            }
            else
            {
                ((Lanlavik.Progiciel.Windows.UIForm)Activator.CreateInstance(typeEcran, true)).ShowDialog();
            }
            application.Shutdown();
        }

        /// <summary>
        /// Met dans les ressources de l'application celles que le shell y chargeait et que les écrans prennent : le thème (son remplaçant,
        /// stubs/IW.Windows), les styles de GC.GestionCom.UI et ses chaînes (Strings).
        /// </summary>
        private static void ChargerRessources(System.Windows.Application application)
        {
            application.Resources.MergedDictionaries.Add(new System.Windows.ResourceDictionary { Source = new Uri("pack://application:,,,/IW.Windows;component/Lanlavik.Windows.Themes/Theme.xaml") });
            application.Resources.MergedDictionaries.Add(new System.Windows.ResourceDictionary { Source = new Uri("pack://application:,,,/GC.GestionCom.UI;component/Resources/Dictionnaries/GestComres.xaml") });
            application.Resources["Strings"] = new Lanlavik.Windows.Controls.UILocalizationDictionary
            {
                Source = new Uri("pack://application:,,,/GC.GestionCom.UI;component/Localization/Strings.xaml"),
                MessagesSource = new Uri("pack://application:,,,/GC.GestionCom.UI;component/Localization/Messages.xaml")
            };
        }

        /// <summary>Cherche le type dans les assemblies d'écrans et celles qu'elles référencent.</summary>
        private static Type TrouverType(IEnumerable<Assembly> assemblies, string nom)
        {
            var vues = new HashSet<string>();
            var aVoir = new Queue<Assembly>(assemblies);
            while (aVoir.Count > 0)
            {
                Assembly assembly = aVoir.Dequeue();
                if (!vues.Add(assembly.FullName))
                {
                    continue;
                }
                Type type = assembly.GetType(nom, false);
                if (type != null)
                {
                    return type;
                }
                foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                {
                    try
                    {
                        aVoir.Enqueue(Assembly.Load(reference));
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                    }
                }
            }
            return null;
        }
    }
}
