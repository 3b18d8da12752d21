/*
 * Receives telemetry requests from the native side of the application and forwards them to
 * AppInsightHelper, either as events or as metrics. The constructor builds an InteropObject for
 * the native type named by ClassNameInterop in the shared native DLL. It then attaches the
 * callback handler, loads the object and registers it as this service's connector. Each callback
 * carries a command name and a serialized argument string. The command picks a private method that
 * deserializes the arguments into an interop object, copies its name, value and properties into a
 * managed object, and sends it. Failures in either path are only traced and never thrown back to
 * the native caller.
 */
using Lanlavik.Application.Client;
using Lanlavik.CO;
using Lanlavik.ComponentModel;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using System;
using Diagnostics = Lanlavik.Diagnostics;

namespace Lanlavik.GC.Common.Interop
{
    public class AppInsightInteropService : InteropServiceBase
    {
        private const string ClassNameInterop = "TAppInsightInteropManager";
        private const string CommandEnvoyerEvenement = "EnvoyerEvenement";
        private const string CommandEnvoyerMetrique = "EnvoyerMetrique";

        public AppInsightInteropService() : base()
        {
            InteropObject interopObject = new InteropObject
            {
                TypeName = ClassNameInterop,
                DllName = NativeFormManagers.DllName,
            };

            interopObject.CallFromNativeWorld += this.CallFromNativeWorld;
            interopObject.Load();
            this.SetNativeWorldConnector(interopObject);
        }

        /// <summary>
        /// Command names are compared ordinally, so case must match exactly. Unknown commands are
        /// ignored silently. Requires.NotNull checks only e, so a null Command would still throw at
        /// the first Equals.
        /// </summary>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            Requires.NotNull(e, "e");
            if (e.Command.Equals(CommandEnvoyerEvenement, StringComparison.Ordinal))
            {
                EnvoyerEvenement(e.Arguments);
                return;
            }
            if (e.Command.Equals(CommandEnvoyerMetrique, StringComparison.Ordinal))
            {
                EnvoyerMetrique(e.Arguments);
            }
        }

        /// <summary>
        /// Unlike EnvoyerEvenement, there is no empty-argument check here. A null or empty string
        /// goes straight into Deserialize, and any exception it raises ends in the catch and is
        /// only traced.
        /// </summary>
        private static void EnvoyerMetrique(string arguments)
        {
            try
            {
                AppInsightMetriqueInterop appInsightMetriqueInterop = SerializeHelper.Deserialize<AppInsightMetriqueInterop>(arguments);
                AppInsightMetrique appInsightMetrique = new AppInsightMetrique
                {
                    NomMetrique = appInsightMetriqueInterop.NomMetrique,
                    ValeurMetrique = appInsightMetriqueInterop.ValeurMetrique
                };

                // If a property name appears twice, the first value is kept and later ones are
                // dropped, because Add would throw on a duplicate key. For example, (Ecran, A)
                // followed by (Ecran, B) yields Ecran=A. A null ListePropriete or Items throws and
                // is traced by the catch.
                foreach (AppInsightInformationProprieteInterop appInsightInformationProprieteInterop in appInsightMetriqueInterop.ListePropriete.Items)
                {
                    if (!appInsightMetrique.DicoProprieteValeur.ContainsKey(appInsightInformationProprieteInterop.NomPropriete))
                    {
                        appInsightMetrique.DicoProprieteValeur.Add(appInsightInformationProprieteInterop.NomPropriete, appInsightInformationProprieteInterop.Valeur);
                    }
                }

                AppInsightHelper.EnvoyerMetrique(appInsightMetrique);
            }
            catch (Exception ex)
            {
                Diagnostics.Trace.Write(ex.Message, Diagnostics.TraceLevel.Error);
            }
        }

        private static void EnvoyerEvenement(string arguments)
        {
            // Null or empty arguments are dropped before deserialization, so neither an event nor
            // a trace entry is produced.
            if (string.IsNullOrEmpty(arguments))
            {
                return;
            }
            try
            {
                AppInsightInformationInterop appInsightInformationInterop = SerializeHelper.Deserialize<AppInsightInformationInterop>(arguments);
                AppInsightInformation appInsightInformation = new AppInsightInformation
                {
                    NomEvenement = appInsightInformationInterop.NomEvenement
                };

                // Duplicate property names keep the first value, as in the metric path.
                foreach (AppInsightInformationProprieteInterop appInsightInformationProprieteInterop in appInsightInformationInterop.ListePropriete.Items)
                {
                    if (!appInsightInformation.DicoProprieteValeur.ContainsKey(appInsightInformationProprieteInterop.NomPropriete))
                    {
                        appInsightInformation.DicoProprieteValeur.Add(appInsightInformationProprieteInterop.NomPropriete, appInsightInformationProprieteInterop.Valeur);
                    }
                }

                AppInsightHelper.EnvoyerEvenement(appInsightInformation);
            }
            catch (Exception ex)
            {
                Diagnostics.Trace.Write(ex.Message, Diagnostics.TraceLevel.Error);
            }
        }
    }
}
