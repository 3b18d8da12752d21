/*
 * Connects company-level operations to a native module. The constructor loads the interop object
 * named by the class-name constant, hooks its callback and registers it as the connector, so the
 * singleton proxy can call out. Native callbacks are ignored. The two public methods send a
 * command with an empty argument; one discards the reply and one turns it into a boolean.
 */
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Windows;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Permet de dialoguer avec le Delphi
    /// </summary>
    public class SocieteInteropService : InteropServiceBase, ISocieteInteropService
    {
        private const string ClassNameInterop = "TSocieteInteropManager";

        private const string CommandSauverDossierZip = "SauverDossierZip";
        private const string CommandVerifierSvgObligatoireAvantTraitement = "VerifierSvgObligatoireAvantTraitement";

        public SocieteInteropService()
        {
            var concreteInteropService = new InteropObject { TypeName = ClassNameInterop, DllName = NativeFormManagers.DllName };

            concreteInteropService.CallFromNativeWorld += CallFromNativeWorld;

            concreteInteropService.Load();

            SetNativeWorldConnector(concreteInteropService);
        }


        /// <inheritdoc/>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
        }


        /// <inheritdoc/>
        public void SauverDossierZip()
        {
            ExecuteToNativeWorld(CommandSauverDossierZip, "");
        }


        /// <inheritdoc/>
        public bool VerifierSvgObligatoireAvantTraitement()
        {
            // The reply is compared case-insensitively with the yes code, so any other reply,
            // including an empty one, gives false.
            return string.Equals(ExecuteToNativeWorld(CommandVerifierSvgObligatoireAvantTraitement, string.Empty), CommonCst.CODE_OUI, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
