using System.Linq;
using Lanlavik.Diagnostics;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Télémétrie des usages. Le service de télémétrie de l'éditeur n'est pas repris ici : les
    /// évènements et mesures sont écrits dans la trace de l'application.
    /// </summary>
    public static class AppInsightHelper
    {
        public static void EnvoyerEvenement(AppInsightInformation information)
        {
            Trace.WriteLine("Evenement " + information.NomEvenement + Proprietes(information.DicoProprieteValeur), TraceLevel.Info);
        }

        public static void EnvoyerMetrique(AppInsightMetrique metrique)
        {
            Trace.WriteLine("Metrique " + metrique.NomMetrique + " = " + metrique.ValeurMetrique + Proprietes(metrique.DicoProprieteValeur), TraceLevel.Info);
        }

        private static string Proprietes(System.Collections.Generic.IDictionary<string, string> proprietes)
        {
            return proprietes == null || proprietes.Count == 0 ? string.Empty : " (" + string.Join(", ", proprietes.Select(p => p.Key + "=" + p.Value)) + ")";
        }
    }
}
