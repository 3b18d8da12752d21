/*
 * Settings provider that forwards every read, write, reset and upgrade to a
 * ParameterConfigFileProvider bound to a per-client file in the all-users application directory.
 * The file name comes from the CLIENTNAME environment variable, falling back to COMPUTERNAME and
 * then to a fixed placeholder. Each remote session or machine therefore gets its own
 * Application.Common.<name>.config file.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Security.Permissions;
using Lanlavik.Configuration;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Configuration;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Provider personnalise pour la gestion des parametres de l'application connectee
    /// </summary>
    public class GCComputerConnectedApplicationProvider : ParameterProviderBase
    {
        /// <summary>
        /// The path is computed once, when this instance is built, so later changes to the
        /// environment do not move the file.
        /// </summary>
        private ParameterProviderBase _innerProvider = new ParameterConfigFileProvider(ComputerConnectedApplicationFilePath, true);

        /// <summary>
        /// Retourne le chemin d'accés physique au fichier de configuration de la machine.
        /// </summary>
        public static string ComputerConnectedApplicationFilePath
        {
            get
            {
                var clientContextName = string.Empty;
				
                // A SecurityException while reading the variables is traced and then covered by
                // the placeholder fallback below; it is not rethrown.
                try
                {
                    // recup du NOM_CLIENT widows pour XP et supérieure
                    clientContextName = Environment.GetEnvironmentVariable("CLIENTNAME");
                    if (string.IsNullOrEmpty(clientContextName))
                    {
                        //NOM_SESSION pour 2000 et ME
                        clientContextName = Environment.GetEnvironmentVariable("COMPUTERNAME");                            
                    }
                }
                catch (System.Security.SecurityException securityEx)
                {
                    Trace.WriteLine(securityEx.Message, TraceLevel.Error);
                    Trace.WriteLine(securityEx.StackTrace, TraceLevel.Error);
                }

                // si le nom de session est vide
                if (string.IsNullOrEmpty(clientContextName))
                {
                    // Keeps the file name well formed when neither variable is set or readable.
                    clientContextName = "Nom_Machine_Absent";
                }

                //Fichier de la machine
                return Path.Combine(ComputerInformations.AllUsersComputerApplicationDirectoryPath, string.Format(CultureInfo.InvariantCulture, "Application.Common.{0}.config", clientContextName));

            }
        }
        
        /// <summary>
        /// The LinkDemand for FullTrust applies to direct callers of this override and of the other
        /// overrides that carry the same attribute.
        /// </summary>
        [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
        public override SettingsPropertyValue GetPreviousVersion(SettingsContext context, SettingsProperty property)
        {
            return _innerProvider.GetPreviousVersion(context, property);
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            return _innerProvider.GetPropertyValues(context, collection);
        }

        [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
        public override void Reset(SettingsContext context)
        {
            _innerProvider.Reset(context);
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            _innerProvider.SetPropertyValues(context, collection);
        }

        [PermissionSet(SecurityAction.LinkDemand, Name="FullTrust")]
        public override void Upgrade(SettingsContext context, SettingsPropertyCollection properties)
        {
            _innerProvider.Upgrade(context, properties);
        }
    }
}
