using System;
using System.Collections.Generic;
using System.IO;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Runtime.InteropServices;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.ServiceModel;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Common.Interop
{
    using Application = Lanlavik.Progiciel.Windows.Application; // Lanlavik.Application is a namespace
    /// <summary>
    /// Classe d'interopérabilité vers IntegrerMaj
    /// </summary>
    public class IntegrerMajInterop : InteropServiceBase
    {
        /// <summary>
        /// This manager calls back into .NET to integrate reference-data update files.
        /// </summary>
        private const string ClassNameInterop = "TMAJDonneesInteropManager";

        /// <summary>
        /// Commande pour intégrer les données des mises à jour dans le dossier
        /// </summary>
        private const string CommandIntegrerDonneesRef = "CommandIntegrerDonneesRef";

        /// <summary>
        /// Constructeur
        /// </summary>
        public IntegrerMajInterop()
        {
            //Récupération connecteur pour utilisation des méthodes delphi dans le fournisseur
            InteropObject interopConnector = new InteropObject();
            //Chargement du connecteur sur la classe TMAJDonneesInteropManager
            interopConnector.TypeName = IntegrerMajInterop.ClassNameInterop;
            interopConnector.DllName = NativeFormManagers.DllName;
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
            if (e == null)
            {
                throw new ArgumentNullException(@"e");
            }

            // Case-insensitive match, as in the other callbacks.
            if (e.Command.Equals(IntegrerMajInterop.CommandIntegrerDonneesRef, StringComparison.OrdinalIgnoreCase))
            {
                InfosContext infosContext = new InfosContext();
                string cheminRepertoireXml = null;
                string applicationId = null;

                // Arguments are separated by semicolons: the XML directory comes first, then the
                // application code, both optional. For example, "C:\maj;APP" gives directory
                // "C:\maj" and application "APP".
                string[] parameters = e.Arguments.Split(';');
                if (parameters.Length > 0)
                {
                    // 1er : Chemin du répertoire xml à traiter
                    if (!string.IsNullOrEmpty(parameters[0]))
                    {
                        cheminRepertoireXml = parameters[0];
                    }
                    // 2ème : Code Application BO
                    if (parameters.Length > 1 && !string.IsNullOrEmpty(parameters[1]))
                    {
                        applicationId = parameters[1];
                    }
                }

                // Infos context WCF
                infosContext.Application = EnumHelper.GetResourceId(applicationId);
                infosContext.Version = Application.Current.ReleaseInformation;

                // With no directory given, nothing is integrated and no file is deleted.
                if (!string.IsNullOrEmpty(cheminRepertoireXml))
                {
                    List<FichierMAJ> listeFichiers = IntegrerMajRules.LectureFichiers(cheminRepertoireXml);
                    if (listeFichiers.Count > 0)
                    {
                        // The service is called only when files were read; otherwise
                        // BusinessResult stays unset.
                        e.BusinessResult = ServiceProviderHelper<IIntegrerMajService>.Instance.IntegrerFichiers(listeFichiers, infosContext);
                    }

                    // The XML files are deleted whether or not integration succeeded, and even
                    // when the list was empty.
                    foreach (var xmlFile in Directory.GetFiles(cheminRepertoireXml, "*.xml"))
                    {
                        File.Delete(xmlFile);
                    }
                }
            }
        }
    }
}
