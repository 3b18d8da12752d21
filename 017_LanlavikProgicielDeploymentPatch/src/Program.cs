/*
 * Runs a patch installer: Main turns the raw arguments into CommandLineOptions, applies any forced
 * culture so resource strings come out localized, and passes the options, with defaults filled in,
 * to Patcher.Patch. ProcessUtils finds the processes and services running from the install's layer
 * directories, including any path DriveHelper maps them to, then waits for, prompts about or kills
 * those processes and stops the services. Stopped services, sessions of killed processes and
 * revisions go into TemporaryFileHelper's patch.tmp, whose getters parse them back. Non-fatal
 * problems are recorded through PatchErrorManager instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Lanlavik.Progiciel.Deployment.Patch.Utils.MaintenanceService;
using Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger;

namespace Lanlavik.Progiciel.Deployment.Patch.Installer
{
    /// <summary>
    /// Holds the process entry point; the culture is applied before Patcher.Patch runs so every
    /// resource message of the patch run uses it.
    /// </summary>
    class Program
    {
        #region Méthodes privées

        /// <summary>
        /// Windows Forms, used here for the message boxes shown to the user, expects the main
        /// thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            var commandLineOptions = new CommandLineOptions(args);
            TrySetCurrentCultureFromArgument(commandLineOptions.CultureInfo);

            // Missing options get defaults: the configuration directory falls back to the current
            // working directory, both application paths to empty strings, and absent parameters
            // stay null rather than becoming an empty sequence; each parameter is passed on as its
            // ToString text.
            Patcher
                .Patch(commandLineOptions.QuietMode,
                    commandLineOptions.ConfigDirectoryPath ?? Directory.GetCurrentDirectory(),
                    commandLineOptions.Parameters != null
                        ? commandLineOptions.Parameters.ToArray().Select(param => param.ToString())
                        : null,
                    commandLineOptions.ApplicationPath ?? string.Empty, commandLineOptions.ForcedMode,
                    commandLineOptions.ScheduledInstallation, commandLineOptions.LaunchPostPatchProcess,
                    commandLineOptions.StartingApplicationPath ?? string.Empty);
        }

        /// <summary>
        /// Applies a culture name such as "fr-FR" to ResourceHelper.ForcedCulture and to the
        /// thread's UI culture; the formatting culture (CurrentCulture) is left alone. A null or
        /// empty name changes nothing, and a name the framework doesn't know raises
        /// CultureNotFoundException, which is only traced, so the installer carries on in its
        /// default culture.
        /// </summary>
        private static void TrySetCurrentCultureFromArgument(string cultureparam)
        {
            if (!string.IsNullOrEmpty(cultureparam))
            {
                try
                {
                    var culture = CultureInfo.GetCultureInfo(cultureparam);
                    ResourceHelper.ForcedCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
                catch (CultureNotFoundException ex)
                {
                    Trace.Write(ex);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Command-line switches of the installer; each public field carries a CommandLineOption
    /// attribute with its short switch name, and the constructor hands the raw arguments to
    /// CommandLineOptionsBase. Flags are marked Value = true, while path and culture options are
    /// plain strings, which Main treats as not given when null.
    /// </summary>
    public class CommandLineOptions : CommandLineOptionsBase
    {
        [CommandLineOption(Description = "Mode silencieux (n'affiche pas de fenêtre de mises à jour)", Short = "Q",
            Value = true)] public bool QuietMode;

        [CommandLineOption(Description = "Chemin de l'application appelante.", Short = "App")]
        public string ApplicationPath;

        [CommandLineOption(Description = "Chemin de l'application appelante.", Short = "Dir")]
        public string ConfigDirectoryPath;

        [CommandLineOption(Description = "Mode forcée (Force la fermeture des application)", Short = "F",
            Value = true)] public bool ForcedMode;

        [CommandLineOption(Description = "Lancement de la mise à jour par une tâche planifiée", Short = "Planned",
            Value = true)] public bool ScheduledInstallation;

        [CommandLineOption(Description = "Culture forcée par l'application appelante.", Short = "Cul")]
        public string CultureInfo;

        [CommandLineOption(Description = "Lancement des processus post-installation", Short = "PostPatch",
            Value = true)] public bool LaunchPostPatchProcess;

        [CommandLineOption(Description = "Lancement des processus post-installation", Short = "StartApp")]
        public string StartingApplicationPath;

        public CommandLineOptions(string[] args) : base(args)
        {
        }
    }


    /// <summary>
    /// Utility class to manage windows processes and services
    /// </summary>
    static class ProcessUtils
    {
        #region Methods

        /// <summary>
        /// Collects the directories to watch (each layer's target directory, every existing
        /// directory named by a patch's TargetedFiles relative to it, and any substituted path) and
        /// returns the services that are Running or Paused and whose host executable sits directly
        /// in one of them. The match is on the host's own folder: with C:\App watched, a host at
        /// C:\App\bin\svc.exe is kept only if C:\App\bin was added as a patch target.
        /// </summary>
        public static List<WindowsService> GetApplicationRunningServices(InstallDescription installDescription,
            PatchErrorManager patchErrorManager)
        {
            List<DirectoryInfo> directories = new List<DirectoryInfo>();
            List<WindowsService> runningServices = new List<WindowsService>();

            foreach (var installItem in installDescription.LayerPaths)
            {
                var targetDirectory = installItem.Key;
                // The layer directory itself is added without an existence check, unlike the patch
                // target directories below.
                if (!directories.ContainsDirectory(targetDirectory))
                {
                    directories.Add(targetDirectory);
                }

                foreach (var patch in installItem.Value.LayerDescription.Patches)
                {
                    foreach (var target in patch.TargetedFiles)
                    {
                        // TargetPath is combined with the layer directory and normalized by
                        // GetFullPath, so a relative target like "..\Shared" resolves to a sibling
                        // folder; targets that don't exist on disk are not watched.
                        var patchTargetDir = new DirectoryInfo(Path.GetFullPath(Path.Combine(targetDirectory.FullName,
                            target.TargetPath)));
                        if (patchTargetDir.Exists && !directories.ContainsDirectory(patchTargetDir))
                        {
                            directories.Add(patchTargetDir);
                        }
                    }
                }

                // A failing substituted-path lookup is recorded as a generic error and the next
                // layer is still processed, so one failing lookup doesn't abort the search.
                try
                {
                    LookForSubstituedServicePath(patchErrorManager, directories, targetDirectory);
                }
                catch (Exception ex)
                {
                    string message = string.Format(CultureInfo.InvariantCulture,
                        ResourceHelper.GetString("FailedAtQueryingSubstPath"), ex.ToString());
                    patchErrorManager.AddGenericError(new PatchOperationException(message,
                        "FailedAtQuerySubstring"));
                }
            }

            // Services in any other state, such as Stopped or StopPending, are ignored, and a
            // service with no known host executable path can't be matched to a directory.
            foreach (var service in WindowsService.GetServices())
            {
                if (new[]
                {
                    ServiceControllerStatus.Running,
                    ServiceControllerStatus.Paused
                }.Contains(service.Status))
                {
                    var path = service.ActualHostProcessExecutablePath;
                    if (!string.IsNullOrEmpty(path))
                    {
                        DirectoryInfo pathDirectoryInfo = new DirectoryInfo(Path.GetDirectoryName(path));
                        if (directories.ContainsDirectory(pathDirectoryInfo))
                        {
                            runningServices.Add(service);
                        }
                    }
                }
            }

            return runningServices;
        }

        /// <summary>
        /// Asks DriveHelper for the path the target directory maps to; when it differs from the
        /// directory's own full name, ignoring case, the finding is recorded through the error
        /// manager and that directory, if it exists, is watched too, so services started from it
        /// are still found. Exceptions are left to the caller.
        /// </summary>
        private static void LookForSubstituedServicePath(PatchErrorManager patchErrorManager, List<DirectoryInfo> directories, DirectoryInfo targetDirectory)
        {

            var substituedPath = DriveHelper.TryGetPathFromRegistry(targetDirectory.FullName);
            if (substituedPath != null &&
                !string.Equals(substituedPath, targetDirectory.FullName, StringComparison.OrdinalIgnoreCase))
            {
                patchErrorManager.AddGenericError(new PatchOperationException(
                    string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("SubstituedPathFound"),
                        targetDirectory.ToString(), substituedPath),
                    "SubstituedPathFound"));
                var substituedDirInfo = new DirectoryInfo(substituedPath);
                if (substituedDirInfo.Exists && !directories.ContainsDirectory(substituedDirInfo))
                {
                    directories.Add(substituedDirInfo);
                }
            }
        }

        /// <summary>
        /// Compares full paths ignoring case after trimming trailing slashes and backslashes, so
        /// "C:\App\" and "c:\app" count as the same directory; the watch list uses it to avoid
        /// adding a directory twice.
        /// </summary>
        private static bool ContainsDirectory(this List<DirectoryInfo> directories, DirectoryInfo comparedDirectory)
        {
            return directories.Any(dir => string.Equals(dir.FullName.TrimEnd(new[] {'/', '\\'}),
                comparedDirectory.FullName.TrimEnd(new[] {'/', '\\'}), StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Builds one process list across all layers: each layer directory is scanned, then its
        /// substituted path if any; both helpers fill the same list, so processes found for earlier
        /// layers are kept.
        /// </summary>
        internal static List<Process> GetApplicationsRunningProcesses(InstallDescription installDescription,
            PatchErrorManager patchErrorManager)
        {
            List<Process> runningProcess = new List<Process>();


            foreach (var installItem in installDescription.LayerPaths)
            {
                var targetDir = installItem.Key;
                var packageDescription = installItem.Value;

                GetRunningProcessFromDir(runningProcess, targetDir, packageDescription);

                runningProcess = TryGetSubstituteProcess(patchErrorManager, runningProcess, targetDir,
                    packageDescription);
            }

            return runningProcess;
        }

        private static void GetRunningProcessFromDir(List<Process> runningProcess, DirectoryInfo targetDir,
            PackageDescription packageDescription)
        {
            // Every .exe below the target directory, at any depth, is a candidate; for the layer
            // named exactly "Services" (ordinal comparison) the parent directory is also searched
            // recursively for the RadicalApplication name followed by ".Application.exe".
            var executableNames = targetDir.EnumerateFiles("*.exe", SearchOption.AllDirectories)
                .Select(E => E.FullName).ToList();

            if (string.Equals(packageDescription.LayerDescription.Layer, "Services", StringComparison.Ordinal))
            {
                executableNames.AddRange(targetDir.Parent.EnumerateFiles(
                    packageDescription.LayerDescription.RadicalApplication + ".Application.exe",
                    SearchOption.AllDirectories).Select(E => E.FullName));
            }


            // Processes are matched by the full path of their main module; reading MainModule
            // throws for processes that can't be inspected, and those are treated as not matching.
            foreach (Process process in Process.GetProcesses().Where(process =>
            {
                try
                {
                    return executableNames.Any(execName => string.Equals(execName, process.MainModule.FileName,
                        StringComparison.OrdinalIgnoreCase));
                }
                catch
                {
                    return false;
                }
            }))
            {
                if (!runningProcess.Contains(process))
                {
                    runningProcess.Add(process);
                }
            }
        }

        /// <summary>
        /// Same registry lookup as for services: when the directory maps to another existing path,
        /// that path's executables are scanned too and the finding is recorded; any exception is
        /// recorded with the "FailedAtQueryingSubstPath" code instead of propagating. The list
        /// passed in is filled in place and returned.
        /// </summary>
        private static List<Process> TryGetSubstituteProcess(PatchErrorManager patchErrorManager,
            List<Process> runningProcess, DirectoryInfo targetDir, PackageDescription packageDescription)
        {
            try
            {
                var substituedPath = DriveHelper.TryGetPathFromRegistry(targetDir.FullName);
                if (substituedPath != null &&
                    !string.Equals(substituedPath, targetDir.FullName, StringComparison.OrdinalIgnoreCase))
                {
                    patchErrorManager.AddGenericError(new PatchOperationException(
                        string.Format(CultureInfo.InvariantCulture, ResourceHelper.GetString("SubstituedPathFound"),
                            targetDir.ToString(), substituedPath),
                        "SubstituedPathFound"));
                    var substituedDirInfo = new DirectoryInfo(substituedPath);
                    if (substituedDirInfo.Exists)
                    {
                        GetRunningProcessFromDir(runningProcess, substituedDirInfo,
                            packageDescription);
                    }
                }
            }
            catch (Exception ex)
            {
                string message = string.Format(CultureInfo.InvariantCulture,
                    ResourceHelper.GetString("FailedAtQueryingSubstPath"), ex.ToString());
                patchErrorManager.AddGenericError(new PatchOperationException(message,
                    "FailedAtQueryingSubstPath"));
            }

            return runningProcess;
        }

        /// <summary>
        /// Frees the install directories before patching: processes running from them are handled
        /// one by one, then the affected services are stopped. Forced mode kills a blocking
        /// process, silent mode waits and fails after the timeout, and otherwise the user is asked
        /// to close it. Returns true when every service stop succeeded, and only then are the
        /// services' host processes awaited; false means at least one service couldn't be stopped.
        /// </summary>
        internal static bool ManageProcessesAndServicesRunning(InstallDescription installDescription, TemporaryFileHelper temporaryServiceFileHelper, bool isSilent, bool isForced,
            PatchErrorManager patchErrorManager)
        {
            var currentAppServicesToReboot = GetApplicationRunningServices(installDescription, patchErrorManager);
            var runningProcessByPath = new List<Process>();
            runningProcessByPath.AddRange(GetApplicationsRunningProcesses(installDescription, patchErrorManager));


            // some processes can be hosting of the installer's service
            // we need to avoid killing them to let the installer run through its interface
            // it will stop and start the dependent service of the affected application
            foreach (var process in runningProcessByPath.Where(process =>
            {
                // If the main module can't be read, the process is left out and is neither waited
                // for nor killed.
                try
                {
                    return !currentAppServicesToReboot.Any(service =>
                        string.Equals(service.ActualHostProcessExecutablePath, process.MainModule.FileName,
                            StringComparison.OrdinalIgnoreCase));
                }
                catch
                {
                    return false;
                }
            }))
            {
                // Forced mode takes precedence when both the forced and silent flags are set.
                if (isForced)
                {
                    DisposeBlockingProcess(process, temporaryServiceFileHelper);
                }
                else if (isSilent)
                {
                    WaitBlockingProcess(process);
                }
                else
                {
                    WaitAndPromptUserForBlockingProcess(process);
                }
            }

            // Service hosts were excluded from the process handling above, so they are shut down
            // here through the service stop instead of being killed.
            var allServicesToReStart = StopServices(currentAppServicesToReboot, temporaryServiceFileHelper);
            if (allServicesToReStart)
            {
                WaitForClosingHosts(currentAppServicesToReboot);
            }

            return allServicesToReStart;
        }

        /// <summary>
        /// Gives each service's host process up to 30 seconds to exit after the stop and throws a
        /// "ServiceStillRunning" PatchOperationException naming the service when it hasn't. A host
        /// that is already gone surfaces as ArgumentException or InvalidOperationException and is
        /// skipped.
        /// </summary>
        private static void WaitForClosingHosts(List<WindowsService> currentAppServicesToReboot)
        {
            foreach (var service in currentAppServicesToReboot)
            {
                try
                {
                    var host = Process.GetProcessById(service.HostProcessId);
                    if (!host.HasExited)
                    {
                        host.WaitForExit(30000);
                        host.Refresh();

                        if (!host.HasExited)
                        {
                            throw new PatchOperationException(
                                string.Format(CultureInfo.InvariantCulture,
                                    ResourceHelper.GetString("ServiceStillRunning"),
                                    Environment.NewLine + service.DisplayName), "ServiceStillRunning");
                        }
                    }
                }
                catch (Win32Exception ex)
                {
                    // Win32 error 5 (access denied) or 299 (partial copy) means the host exists
                    // but can't be inspected from this process, so its exit is polled by id
                    // instead; any other Win32 error propagates.
                    if (ex.NativeErrorCode == 5 || ex.NativeErrorCode == 299)
                    {
                        if (!WaitForUnaccessibleProcessToClose(service.HostProcessId))
                        {
                            throw new PatchOperationException(
                                string.Format(CultureInfo.InvariantCulture,
                                    ResourceHelper.GetString("ServiceStillRunning"),
                                    Environment.NewLine + service.DisplayName), "ServiceStillRunning");
                        }
                    }
                    else
                    {
                        throw;
                    }
                }
                catch (ArgumentNullException)
                {
                    // ArgumentNullException derives from ArgumentException, so it is caught and
                    // rethrown here first to keep the next handler from treating it as an exited
                    // process.
                    throw;
                }
                catch (ArgumentException)
                {
                    //Process has already exited
                }
                catch (InvalidOperationException)
                {
                    //Process has already exited
                }
            }
        }

        /// <summary>
        /// Each pass tries to read the process's main module: error 5 or 299 means the process
        /// still exists, so the flag is set back to true and polling goes on; ArgumentException or
        /// InvalidOperationException means it has exited, the flag stays false, the loop ends and
        /// true is returned. When the timer completes first, the loop breaks with the flag still
        /// true and false is returned.
        /// </summary>
        private static bool WaitForUnaccessibleProcessToClose(int processId)
        {
            var isProcesOver = true;
            // we let 20 seconds for the process to shut down before continuing
            var timeout = Task.Delay(20000);
            do
            {
                // time elapsed
                if (timeout.IsCompleted)
                {
                    break;
                }

                isProcesOver = false;

                try
                {
                    // test whether the process connected to the service is still there
                    var filepath = Process.GetProcessById(processId).MainModule.FileName;
                }
                catch (Win32Exception ex)
                {
                    // the process is still there but cannot be accessed, keep waiting
                    if (ex.NativeErrorCode == 5 || ex.NativeErrorCode == 299)
                    {
                        isProcesOver = true;
                    }
                }
                catch (ArgumentException)
                {
                    //Process has already exited
                }
                catch (InvalidOperationException)
                {
                    //Process has already exited
                }
            } while (isProcesOver);

            return !isProcesOver;
        }

        /// <summary>
        /// Interactive wait: the first check allows 30 seconds and each retry 5 more, plus a
        /// one-second pause before the exit state is refreshed. While the process is alive a
        /// Retry/Cancel box naming it is shown on the default desktop; Retry loops again, and
        /// Cancel or any other result aborts with an "ApplicationStillRunning"
        /// PatchOperationException.
        /// </summary>
        private static void WaitAndPromptUserForBlockingProcess(Process process)
        {
            bool isRetried;
            bool isFirstCheck = true;
            string processDisplayName = CreateApplicationDisplayString(process);
            do
            {
                isRetried = false;
                process.WaitForExit(isFirstCheck ? 30000 : 5000);
                isFirstCheck = false;
                Thread.Sleep(1000);
                process.Refresh();


                if (!process.HasExited)
                {
                    // When no name could be built, the generic message is shown instead of the one
                    // formatted with the process name.
                    DialogResult result = MessageBox.Show(
                        string.IsNullOrEmpty(processDisplayName)
                            ? ResourceHelper.GetString("ApplicationStillRunning")
                            : string.Format(ResourceHelper.GetString("ApplicationWithNameStillRunning"), processDisplayName),
                        ResourceHelper.GetString("Update"), MessageBoxButtons.RetryCancel, MessageBoxIcon.Exclamation,
                        MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
                    if (result != DialogResult.Cancel && result == DialogResult.Retry)
                    {
                        isRetried = true;
                    }
                    else
                    {
                        throw new PatchOperationException(ResourceHelper.GetString("ApplicationStillRunning"),
                            "ApplicationStillRunning");
                    }
                }
            } while (isRetried);
        }

        /// <summary>
        /// Builds a label from the process name and its main window title, e.g. "notepad :
        /// notes.txt - Notepad", or just the name when there is no title; an empty string comes
        /// back when the process details can't be read, for example after it has exited.
        /// </summary>
        private static string CreateApplicationDisplayString(Process process)
        {
            string processName = string.Empty;
            try
            {
                processName = process.ProcessName +
                              (string.IsNullOrEmpty(process.MainWindowTitle)
                                  ? ""
                                  : " : " + process.MainWindowTitle);
            }
            catch (Exception)
            {
                // process information is not available, ignore
            }

            return processName;
        }

        /// <summary>
        /// Silent-mode wait: one 30-second wait and a one-second pause, then the refreshed state
        /// decides; a process still alive aborts the patch with an "ApplicationStillRunning"
        /// exception because no user can be asked.
        /// </summary>
        private static void WaitBlockingProcess(Process process)
        {
            process.WaitForExit(30000);
            Thread.Sleep(1000);
            process.Refresh();

            if (!process.HasExited)
            {
                throw new PatchOperationException(ResourceHelper.GetString("ApplicationStillRunning"),
                    "ApplicationStillRunning");
            }
        }

        /// <summary>
        /// Forced mode: the process's session id is recorded in the temporary file, then the kill
        /// gets 30 seconds plus a one-second pause, and a survivor aborts the patch. A process that
        /// has already exited is left alone.
        /// </summary>
        private static void DisposeBlockingProcess(Process process, TemporaryFileHelper temporaryFileHelper)
        {
            process.Refresh();
            if (!process.HasExited)
            {
                // Recording before Kill means the entry is written even if the kill or the wait
                // throws; GetSessionsWhichNeedsRestart reads these ids back.
                temporaryFileHelper.AddSessionToRestart((uint) process.SessionId);
                process.Kill();
                process.WaitForExit(30000);
                Thread.Sleep(1000);
                process.Refresh();
                if (!process.HasExited)
                {
                    throw new PatchOperationException(ResourceHelper.GetString("ApplicationStillRunning"),
                        "ApplicationStillRunning");
                }
            }
        }

        /// <summary>
        /// Stops each service not already Stopped or StopPending, first through its
        /// ServiceController and, if that throws, through ServiceControllerHelper. A stop that was
        /// issued then gets 60 seconds to reach Stopped, and only then is the name written to the
        /// temporary file. The result is true only when every attempted stop succeeded; services
        /// already stopped or stopping count as successes and are not recorded.
        /// </summary>
        private static bool StopServices(List<WindowsService> servicesToReboot,
            TemporaryFileHelper temporaryServiceFileHelper)
        {
            var allServicesAreRunning = true;
            foreach (WindowsService service in servicesToReboot)
            {
                bool serviceStoppingHasSucceeded = true;
                service.Refresh();
                if (service.Status != ServiceControllerStatus.Stopped &&
                    service.Status != ServiceControllerStatus.StopPending)
                {
                    try
                    {
                        service.Controller.Stop();
                    }
                    catch
                    {
                        // stopping through the service controller failed, fall back on the maintenance helper
                        try
                        {
                            ServiceControllerHelper.StopService(service.ServiceName);
                        }
                        catch
                        {
                            serviceStoppingHasSucceeded = false;
                        }
                    }

                    if (serviceStoppingHasSucceeded)
                    {
                        try
                        {
                            service.Controller.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 60));
                            // Only services confirmed Stopped are recorded, so the list
                            // GetServicesToReboot reads back holds services this code actually
                            // stopped.
                            temporaryServiceFileHelper.AddServicesToReboot(service.ServiceName);
                        }
                        catch
                        {
                            serviceStoppingHasSucceeded = false;
                        }
                    }

                    if (!serviceStoppingHasSucceeded)
                    {
                        allServicesAreRunning = false;
                    }
                }
            }

            return allServicesAreRunning;
        }

        /// <summary>
        /// Starts each service that isn't Running or StartPending, trying the ServiceController
        /// first and ServiceControllerHelper second; when both fail, the error is recorded with the
        /// "ErrorStartingService" code and the result becomes false instead of an exception. After
        /// a start request it waits up to 20 seconds for Running, and that wait's timeout exception
        /// is not caught here.
        /// </summary>
        internal static bool StartServices(List<WindowsService> servicesToReboot, PatchErrorManager errorManager)
        {
            var allServicesAreRestarted = true;
            foreach (WindowsService service in servicesToReboot)
            {
                service.Refresh();
                if (service.Status != ServiceControllerStatus.Running &&
                    service.Status != ServiceControllerStatus.StartPending)
                {
                    try
                    {
                        service.Controller.Start();
                    }
                    catch
                    {
                        // starting through the service controller failed, fall back on the maintenance helper
                        try
                        {
                            ServiceControllerHelper.StartService(service.ServiceName);
                        }
                        catch (Exception ex)
                        {
                            errorManager.AddGenericError(new PatchOperationException(
                                string.Format(CultureInfo.InvariantCulture,
                                    ResourceHelper.GetString("ErrorStartingService"), service.ServiceName,
                                    ex.Message), "ErrorStartingService", ex));
                            allServicesAreRestarted = false;
                        }
                    }

                    // The flag covers all services so far, so once one service has failed, later
                    // services are started without this wait.
                    if (allServicesAreRestarted)
                    {
                        service.Controller.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 20));
                    }
                }
            }

            return allServicesAreRestarted;
        }

        #endregion
    }

    /// <summary>
    /// Reads and writes patch.tmp in the given directory, a text file where the Add methods keep
    /// one line per key: "Services=" lists stopped service names, "Sessions=" session ids of killed
    /// processes and "Revisions=" revision numbers, separated by ';', e.g. "Services=SvcA;SvcB".
    /// Each Add call reads the file and rewrites it in full.
    /// </summary>
    class TemporaryFileHelper
    {
        private const string ServiceFile = "patch.tmp";
        private const string ServiceEntryName = "Services=";
        private const string SessionEntryName = "Sessions=";
        private const string RevisionsEntryName = "Revisions=";

        /// <summary>
        /// FileInfo caches its state, so Refresh runs on every access to keep Exists and the other
        /// properties in step with the disk after this class creates or deletes the file.
        /// </summary>
        internal FileInfo CurrentFile
        {
            get
            {
                _currentFile.Refresh();
                return _currentFile;
            }
        }

        private readonly FileInfo _currentFile;

        internal TemporaryFileHelper(string directory)
        {
            _currentFile = new FileInfo(Path.Combine(directory, ServiceFile));
        }

        /// <summary>
        /// Deletes patch.tmp if present, dropping every recorded service, session and revision at
        /// once.
        /// </summary>
        internal void DeleteTemporaryFile()
        {
            if (CurrentFile.Exists)
            {
                CurrentFile.Delete();
            }
        }

        /// <summary>
        /// Creates an empty file only when none exists, leaving earlier content in place; the Add
        /// methods call it so the read that follows always finds a file.
        /// </summary>
        internal void CreateTemporaryFileIfNonExistant()
        {
            if (!CurrentFile.Exists)
            {
                using (CurrentFile.CreateText())
                {
                    // no need to add something in the file
                }
            }
        }

        /// <summary>
        /// Appends the revision to the first line starting with "Revisions=", compared ignoring
        /// case, or adds such a line when none exists, then rewrites every line. For example
        /// "Revisions=3" plus 5 becomes "Revisions=3;5"; the same revision added twice is stored
        /// twice.
        /// </summary>
        internal void AddRevisions(int revision)
        {
            CreateTemporaryFileIfNonExistant();
            var fileLines = File.ReadAllLines(CurrentFile.FullName);
            var revisions = fileLines.FirstOrDefault(line => line.StartsWith(RevisionsEntryName, StringComparison.OrdinalIgnoreCase));
            if (fileLines.Length > 0 && !string.IsNullOrEmpty(revisions))
            {
                // IndexOf finds the first line equal to the matched text, which is the line
                // FirstOrDefault returned.
                var lineIndex = fileLines.ToList().IndexOf(revisions);
                fileLines[lineIndex] = string.Join(";", revisions, revision);
            }
            else
            {
                var serviceList = fileLines.ToList();
                serviceList.Add(RevisionsEntryName + revision);
                fileLines = serviceList.ToArray();
            }

            using (StreamWriter fileWriter = File.CreateText(CurrentFile.FullName))
            {
                foreach (var lineToInsert in fileLines)
                {
                    fileWriter.WriteLine(lineToInsert);
                }
            }
        }

        /// <summary>
        /// Parses the "Revisions=" line back into integers; entries Convert can't parse become -1
        /// and are dropped, so "Revisions=3;x;5" gives [3, 5], and a bare "Revisions=" gives an
        /// empty list because its single empty entry fails to parse. A stored -1 is dropped as
        /// well. No file or no such line also gives an empty list.
        /// </summary>
        internal List<int> GetAllAppliedRevisions()
        {
            if (CurrentFile.Exists)
            {
                var readServices = File.ReadAllLines(CurrentFile.FullName)
                    .FirstOrDefault(line => line.StartsWith(RevisionsEntryName, StringComparison.OrdinalIgnoreCase));
                if (readServices != null)
                {
                    var revisionLine = readServices.Remove(0, RevisionsEntryName.Length).Split(new[] { ';' });
                    if (revisionLine != null && revisionLine.Any())
                    {
                        return revisionLine.Select(revision =>
                        {
                            try
                            {
                                return Convert.ToInt32(revision, CultureInfo.InvariantCulture);
                            }
                            catch (Exception)
                            {
                                return -1;
                            }

                        }).Where(result => result != -1).ToList();
                    }
                }
            }

            return new List<int>();
        }

        /// <summary>
        /// Same read-append-rewrite scheme as AddRevisions for the "Services=" line: recording
        /// "SvcB" after "Services=SvcA" yields "Services=SvcA;SvcB". StopServices calls it once a
        /// service has reached Stopped.
        /// </summary>
        internal void AddServicesToReboot(string serviceName)
        {
            CreateTemporaryFileIfNonExistant();
            var fileLines = File.ReadAllLines(CurrentFile.FullName);
            var serviceEntry = fileLines.FirstOrDefault(line =>
                line.StartsWith(ServiceEntryName, StringComparison.OrdinalIgnoreCase));
            if (fileLines.Length > 0 && !string.IsNullOrEmpty(serviceEntry))
            {
                var lineIndex = fileLines.ToList().IndexOf(serviceEntry);
                fileLines[lineIndex] = string.Join(";", serviceEntry, serviceName);
            }
            else
            {
                var serviceList = fileLines.ToList();
                serviceList.Add(ServiceEntryName + serviceName);
                fileLines = serviceList.ToArray();
            }

            using (StreamWriter fileWriter = File.CreateText(CurrentFile.FullName))
            {
                foreach (var lineToInsert in fileLines)
                {
                    fileWriter.WriteLine(lineToInsert);
                }
            }
        }

        /// <summary>
        /// Turns the names after "Services=" into WindowsService objects through
        /// WindowsService.GetServices; with no file or no such line the list is empty.
        /// </summary>
        internal List<WindowsService> GetServicesToReboot()
        {
            if (CurrentFile.Exists)
            {
                var readServices = File.ReadAllLines(CurrentFile.FullName)
                    .FirstOrDefault(line => line.StartsWith(ServiceEntryName, StringComparison.OrdinalIgnoreCase));
                if (readServices != null)
                {
                    return WindowsService.GetServices(readServices.Remove(0, ServiceEntryName.Length).Split(new[] { ';' })).ToList();
                }
            }

            return new List<WindowsService>();
        }

        /// <summary>
        /// Same scheme for the "Sessions=" line, with ids written in invariant culture; killing two
        /// processes of session 1 gives "Sessions=1;1", since duplicates are kept.
        /// </summary>
        internal void AddSessionToRestart(uint sessionId)
        {
            CreateTemporaryFileIfNonExistant();
            var fileLines = File.ReadAllLines(CurrentFile.FullName);
            var sessionsEntry = fileLines.FirstOrDefault(line =>
                line.StartsWith(SessionEntryName, StringComparison.OrdinalIgnoreCase));
            if (fileLines.Length > 0 && !string.IsNullOrEmpty(sessionsEntry))
            {
                var lineIndex = fileLines.ToList().IndexOf(sessionsEntry);
                fileLines[lineIndex] = string.Join(";", sessionsEntry, sessionId);
            }
            else
            {
                var sessionList = fileLines.ToList();
                sessionList.Add(SessionEntryName + sessionId.ToString(CultureInfo.InvariantCulture));
                fileLines = sessionList.ToArray();
            }

            using (StreamWriter fileWriter = File.CreateText(CurrentFile.FullName))
            {
                foreach (var lineToInsert in fileLines)
                {
                    fileWriter.WriteLine(lineToInsert);
                }
            }
        }

        /// <summary>
        /// Parses the ids after "Sessions=" with Convert.ToUInt32 in invariant culture; unlike
        /// revisions, entries aren't filtered, so an empty or non-numeric entry makes the
        /// conversion throw. No file or no such line gives an empty list.
        /// </summary>
        internal List<uint> GetSessionsWhichNeedsRestart()
        {
            if (CurrentFile.Exists)
            {
                var readServices = File.ReadAllLines(CurrentFile.FullName)
                    .FirstOrDefault(line => line.StartsWith(SessionEntryName, StringComparison.OrdinalIgnoreCase));
                if (readServices != null)
                {
                    return
                        readServices.Remove(0, SessionEntryName.Length)
                            .Split(new[] { ';' })
                            .Select(entry => Convert.ToUInt32(entry, CultureInfo.InvariantCulture))
                            .ToList();
                }
            }

            return new List<uint>();
        }
    }
}
