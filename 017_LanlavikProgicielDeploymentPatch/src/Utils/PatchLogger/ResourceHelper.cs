using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger
{
    /// <summary>
    /// The installer's messages, in French and in English. ForcedCulture, when set, chooses the
    /// language; otherwise the current UI culture does. French cultures get French, every other
    /// culture English.
    /// </summary>
    public static class ResourceHelper
    {
        private static readonly Dictionary<string, string[]> Strings = new Dictionary<string, string[]>
        {
            // key: { French, English }
            { "Update", new[] { "Mise à jour", "Update" } },
            { "ApplicationStillRunning", new[] {
                "Une application en cours d'exécution empêche la mise à jour.",
                "An application still running prevents the update." } },
            { "ApplicationWithNameStillRunning", new[] {
                "L'application {0} est toujours en cours d'exécution. Fermez-la puis réessayez.",
                "The application {0} is still running. Close it and retry." } },
            { "ServiceStillRunning", new[] {
                "Le service suivant est toujours en cours d'exécution :{0}",
                "The following service is still running:{0}" } },
            { "ServicesNotStopped", new[] {
                "Tous les services de l'application n'ont pas pu être arrêtés.",
                "Not every service of the application could be stopped." } },
            { "ErrorStartingService", new[] {
                "Le service {0} n'a pas pu être redémarré : {1}",
                "The service {0} could not be restarted: {1}" } },
            { "SubstituedPathFound", new[] {
                "Le dossier {0} est un lecteur substitué de {1}.",
                "The folder {0} is a substituted drive for {1}." } },
            { "FailedAtQueryingSubstPath", new[] {
                "La recherche du chemin substitué a échoué : {0}",
                "Looking up the substituted path failed: {0}" } },
            { "RevisionApplied", new[] { "Révision {0} appliquée.", "Revision {0} applied." } },
            { "NoRevisionToApply", new[] {
                "Aucune révision à appliquer.", "No revision to apply." } },
            { "UpdateFailed", new[] { "La mise à jour a échoué : {0}", "The update failed: {0}" } },
            { "UpdateDone", new[] { "La mise à jour est terminée.", "The update is done." } },
        };

        public static CultureInfo ForcedCulture { get; set; }

        public static string GetString(string key)
        {
            var culture = ForcedCulture ?? Thread.CurrentThread.CurrentUICulture;
            return Strings[key][culture.TwoLetterISOLanguageName == "fr" ? 0 : 1];
        }
    }
}
