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
    /// (/Ecran:&lt;nom complet du type du proxy&gt;), et se termine quand cet écran se ferme.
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
                Console.Error.WriteLine("Usage : GCClient.exe " + OptionEcran + "<nom complet du type du proxy de formulaire>");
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

            Type typeProxy = TrouverType(assemblies, ecran);
            if (typeProxy == null || !typeof(UIFormProxyBase).IsAssignableFrom(typeProxy) || typeProxy.IsAbstract)
            {
                Console.Error.WriteLine("Écran inconnu : " + ecran + " n'est pas un proxy de formulaire des assemblies GC.");
                return 3;
            }

            var application = new System.Windows.Application { ShutdownMode = System.Windows.ShutdownMode.OnExplicitShutdown };
            var proxy = (UIFormProxyBase)Activator.CreateInstance(typeProxy, true);
            proxy.ShowDialog();
            application.Shutdown();
            return 0;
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
