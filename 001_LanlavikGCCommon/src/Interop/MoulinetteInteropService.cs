/*
 * Runs the native side's moulinette commands through .NET services. The constructor loads a
 * connector for the native manager type from the shared native DLL and subscribes
 * CallFromNativeWorld, so the native code drives this class by sending a command name with string
 * arguments. The callback dispatches on that name: two execute variants and the report command
 * turn any violations into a text result, while the client variant returns a BusinessResult built
 * by RecupererParametrageMail. That method re-saves the messaging parameters, runs the post-Delphi
 * moulinette, then re-saves them once more.
 */
using System;

using Lanlavik.ComponentModel;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Runtime.InteropServices.Serialization;
using Lanlavik.Data.Messaging;
using Lanlavik.Progiciel.Messaging;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Moulinette;

namespace Lanlavik.GC.Common.Interop
{
    /// <summary>
    /// Classe d'interopérabilité vers MoulinetteInteropService
    /// </summary>
    public class MoulinetteInteropService : InteropServiceBase
    {
        /// <summary>
        /// Native type name the connector loads, paired with the shared DLL name.
        /// </summary>
        private const string ClassNameInterop = "TMoulinetteInteropManager";

        /// <summary>
        /// Commande pour exécuter la moulinette
        /// </summary>
        private const string CommandExecuterMoulinette = "ExecuterMoulinette";
        private const string CommandExecuterMoulinettePostDelphi = "ExecuterMoulinettePostDelphi";
        private const string CommandExecuterMoulinettePostDelphiClient = "ExecuterMoulinettePostDelphiClient";
        private const string CommandExecuterMoulinetteRapportTraitement = "ExecuterMoulinetteRapportTraitement";
        /// <summary>
        /// Constructeur
        /// </summary>
        public MoulinetteInteropService()
        {
            //Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
            InteropObject interopConnector = new InteropObject();
            //Chargement du connecteur sur la classe TMoulinetteInteropManager
            interopConnector.TypeName = MoulinetteInteropService.ClassNameInterop;
            interopConnector.DllName = NativeFormManagers.DllName;
            // The handler is attached before Load and SetNativeWorldConnector, so it is in place
            // before the connector is loaded and registered.
            interopConnector.CallFromNativeWorld += CallFromNativeWorld;

            interopConnector.Load();
            this.SetNativeWorldConnector(interopConnector);
        }

        /// <summary>
        /// Méthode exécutée par la partie native lorsque le connecteur est lancé en mode Callback
        /// </summary>
        /// <param name="sender">L'émetteur de l'événement</param>
        /// <param name="e">Les arguements de l'événements</param>
        protected override void CallFromNativeWorld(object sender, CallBackEventArgs e)
        {
            // string.Equals with no comparison argument is ordinal and case-sensitive. A command
            // that matches no branch leaves e unchanged.
            if (e.Command.Equals(CommandExecuterMoulinette))
            {
                BusinessResult moulResult = new BusinessResult();
                var infosMoulinette = SerializeHelper.Deserialize<InfosMoulinette>(e.Arguments);
                moulResult.Merge(ServiceProviderHelper<IMoulinetteInteropManagerService>.Instance.ExecuterMoulinette(infosMoulinette));

                if (moulResult.HasViolations())
                {
                    foreach (var viol in moulResult.Violations)
                    {
                        if (string.IsNullOrEmpty(e.Result))
                        {
                            // Only the first violation carries its first argument. For violations
                            // A (argument X) then B, e.Result becomes "A : X\nB".
                            e.Result = viol.Message + " : " + viol.Arguments[0]?.ToString();
                        }
                        else
                        {
                            e.Result = e.Result + "\n" + viol.Message;
                        }

                    }
                }
                else
                {
                    // With no violations the result is a single space rather than an empty string.
                    e.Result = " ";
                }
            }

            else if (e.Command.Equals(CommandExecuterMoulinettePostDelphi))
            {
                BusinessResult moulResult = new BusinessResult();
                var infosMoulinette = SerializeHelper.Deserialize<InfosMoulinette>(e.Arguments);
                moulResult.Merge(ServiceProviderHelper<IMoulinetteInteropManagerService>.Instance.ExecuterMoulinettePostDelphi(infosMoulinette));

                if (moulResult.HasViolations())
                {
                    foreach (var viol in moulResult.Violations)
                    {
                        if (string.IsNullOrEmpty(e.Result))
                        {
                            e.Result = viol.Message + " : " + viol.Arguments[0]?.ToString();
                        }
                        else
                        {
                            e.Result = e.Result + "\n" + viol.Message;
                        }

                    }
                }
                else
                {
                    e.Result = " ";
                }
            }
            else if (e.Command.Equals(CommandExecuterMoulinettePostDelphiClient))
            {
                // Only this branch returns a BusinessResult; it does not set e.Result.
                e.BusinessResult = RecupererParametrageMail(e);
            }

            else if (e.Command.Equals(CommandExecuterMoulinetteRapportTraitement))
            {
                MoulinetteRapportTraitementInterop param = SerializeHelper.Deserialize<MoulinetteRapportTraitementInterop>(e.Arguments);

                BusinessResult businessResult = new BusinessResult();
                // Guid.Parse throws FormatException if either id in the arguments is not a valid
                // GUID.
                businessResult.Merge(ServiceProviderHelper<IMoulinetteControleIntegriteRapportDeTraitementService>.
                    Instance.SauverMoulinetteControleIntegriteRapportDeTraitement(Guid.Parse(param.SocieteId), Guid.Parse(param.SiteId), param.EstSiteCentral));

                if (businessResult.HasViolations())
                {
                    foreach (var viol in businessResult.Violations)
                    {
                        if (string.IsNullOrEmpty(e.Result))
                        {
                            e.Result = viol.Message + " : " + viol.Arguments[0]?.ToString();
                        }
                        else
                        {
                            e.Result = e.Result + "\n" + viol.Message;
                        }
                    }
                }
                else
                {
                    // A single space signals no violations, as in the other execute branches.
                    e.Result = " ";
                }
            }
        }

        /// <summary>
        /// Parameters are re-saved around the post-Delphi moulinette, and every step's outcome goes
        /// into one merged result. Each step after the first runs only while the merged result is
        /// still a success.
        /// </summary>
        private BusinessResult RecupererParametrageMail(CallBackEventArgs e)
        {
            BusinessResult globalResult = new BusinessResult();
            // Ré-initialisation des paramètres pour le transfert mail
            var paramEmail = ReenregistrerParametrages();

            globalResult.Merge(paramEmail);
            // The moulinette runs only if the first re-save succeeded, returned a list, and that
            // list is empty. A null list or one with entries skips the rest of the steps.
            if (globalResult.IsSuccess && paramEmail.Value != null && paramEmail.Value.Count == 0)
            {
                // Ré-enregistrement des paramètres de la moulinette après réinitialisation des paramètres pour le transfert mail
                BusinessResult moulResult = new BusinessResult();
                // The arguments are deserialized here rather than up front, so an unused payload
                // is never parsed.
                var infosMoulinette = SerializeHelper.Deserialize<InfosMoulinette>(e.Arguments);
                moulResult.Merge(ServiceProviderHelper<IMoulinetteInteropManagerService>.Instance.ExecuterMoulinettePostDelphi(infosMoulinette));
                globalResult.Merge(moulResult);
                if (globalResult.IsSuccess)
                {
                    // This second re-save runs only when the first re-save and the moulinette both
                    // succeeded.
                    var paramMail = ReenregistrerParametrages();
                    globalResult.Merge(paramMail);
                }
            }

            return globalResult;
        }

        /// <summary>
        /// Procédure pour remettre les paramètres de config mail à jour pour les paramètres du transit mail de la moulinette.
        /// </summary>
        private BusinessResult<System.Collections.Generic.List<MessagingParameter>> ReenregistrerParametrages()
        {
            // The data provider is resolved through the lazily created ObjectContext of
            // InteropServiceBase.
            var parametres = InstanceFor(MessagingParametersDataProvider.DefautDescription).GetMessagingParameters();

            if (parametres.IsSuccess && parametres.Value != null)
            {
                foreach (var param in parametres.Value)
                {
                    var result = InstanceFor(MessagingParametersDataProvider.DefautDescription).UpdateMessagingParameter(param);
                    // Each update result is merged into the list result that is returned. A
                    // failure on any single parameter then shows in the caller's IsSuccess check,
                    // while the remaining parameters are still updated.
                    parametres.Merge(result);
                }
            }

            return parametres;
        }
    }
}
