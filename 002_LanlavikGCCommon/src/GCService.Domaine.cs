using System.Configuration;

namespace Lanlavik.GC.Common
{
    public static partial class GCService
    {
        /// <summary>Nom du réglage (appSettings du serveur) qui donne l'id du domaine des données.</summary>
        public const string CleDomaineId = "DomaineId";

        /// <summary>
        /// retourner l'id du domaine (réglage DomaineId de la configuration du serveur) : les tables du GC
        /// portent une colonne DomaineId, et chaque requête ne lit et n'écrit que les lignes de ce domaine.
        /// </summary>
        public static int RenvoyerDomaine()
        {
            return int.Parse(ConfigurationManager.AppSettings[CleDomaineId]);
        }
    }
}
