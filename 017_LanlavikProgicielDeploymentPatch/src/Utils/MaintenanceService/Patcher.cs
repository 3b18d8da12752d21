using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Lanlavik.Progiciel.Deployment.Patch.Installer;
using Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService
{
    /// <summary>
    /// Applies the update described in a configuration folder (Install.xml and its packages).
    /// The folder's patch.tmp records the revisions applied, which are never applied again, the
    /// services stopped for the update and the sessions whose programs were ended.
    /// </summary>
    public static class Patcher
    {
        public static void Patch(bool isSilent, string configDirectoryPath, IEnumerable<string> parameters,
            string applicationPath, bool isForced, bool isScheduled, bool launchPostPatchProcess,
            string startingApplicationPath)
        {
            // A scheduled run has nobody to answer a prompt.
            isSilent = isSilent || isScheduled;
            var errorManager = new PatchErrorManager();
            var temporaryFileHelper = new TemporaryFileHelper(configDirectoryPath);
            var pendingRevisions = new List<int>();
            try
            {
                var installDescription = InstallDescription.Load(configDirectoryPath, applicationPath);
                var appliedRevisions = temporaryFileHelper.GetAllAppliedRevisions();
                pendingRevisions = installDescription.LayerPaths.Values
                    .SelectMany(package => package.LayerDescription.Patches)
                    .Select(patch => patch.Revision)
                    .Where(revision => !appliedRevisions.Contains(revision))
                    .Distinct().OrderBy(revision => revision).ToList();

                if (pendingRevisions.Count == 0)
                {
                    Trace.TraceInformation(ResourceHelper.GetString("NoRevisionToApply"));
                }
                else
                {
                    ApplyRevisions(installDescription, pendingRevisions, temporaryFileHelper, isSilent, isForced,
                        errorManager);
                }

                // The post-installation process: the calling application is started again, with
                // the command line's remaining parameters.
                if (launchPostPatchProcess && !errorManager.HasErrors && !string.IsNullOrEmpty(startingApplicationPath))
                {
                    Process.Start(startingApplicationPath, string.Join(" ", parameters ?? Enumerable.Empty<string>()));
                }
            }
            catch (Exception ex)
            {
                errorManager.AddGenericError(new PatchOperationException(
                    string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("UpdateFailed"), ex.Message),
                    "UpdateFailed", ex));
            }

            if (!isSilent && (pendingRevisions.Count > 0 || errorManager.HasErrors))
            {
                ShowResult(errorManager);
            }
        }

        /// <summary>
        /// Once the application's programs and services are out of the way, each revision's files
        /// are copied, revision by revision in ascending order over every layer, and the revision
        /// is recorded. The services stopped for the update are started again in every case.
        /// </summary>
        private static void ApplyRevisions(InstallDescription installDescription, List<int> pendingRevisions,
            TemporaryFileHelper temporaryFileHelper, bool isSilent, bool isForced, PatchErrorManager errorManager)
        {
            try
            {
                if (!ProcessUtils.ManageProcessesAndServicesRunning(installDescription, temporaryFileHelper, isSilent,
                    isForced, errorManager))
                {
                    throw new PatchOperationException(ResourceHelper.GetString("ServicesNotStopped"),
                        "ServicesNotStopped");
                }

                foreach (var revision in pendingRevisions)
                {
                    foreach (var layer in installDescription.LayerPaths)
                    {
                        foreach (var file in layer.Value.LayerDescription.Patches
                            .Where(patch => patch.Revision == revision)
                            .SelectMany(patch => patch.TargetedFiles))
                        {
                            var targetDirectory = Path.GetFullPath(Path.Combine(layer.Key.FullName, file.TargetPath));
                            Directory.CreateDirectory(targetDirectory);
                            File.Copy(Path.Combine(layer.Value.PackageDirectory.FullName, file.Source),
                                Path.Combine(targetDirectory, Path.GetFileName(file.Source)), true);
                        }
                    }

                    temporaryFileHelper.AddRevisions(revision);
                    Trace.TraceInformation(ResourceHelper.GetString("RevisionApplied"), revision);
                }
            }
            catch (Exception ex)
            {
                errorManager.AddGenericError(ex as PatchOperationException ?? new PatchOperationException(
                    string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("UpdateFailed"), ex.Message),
                    "UpdateFailed", ex));
            }

            ProcessUtils.StartServices(temporaryFileHelper.GetServicesToReboot(), errorManager);
        }

        private static void ShowResult(PatchErrorManager errorManager)
        {
            MessageBox.Show(errorManager.HasErrors
                    ? string.Join(Environment.NewLine, errorManager.Errors.Select(error => error.Message))
                    : ResourceHelper.GetString("UpdateDone"),
                ResourceHelper.GetString("Update"), MessageBoxButtons.OK,
                errorManager.HasErrors ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }
}
