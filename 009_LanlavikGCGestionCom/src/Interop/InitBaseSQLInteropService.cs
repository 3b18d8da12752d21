/*
 * Handles requests sent from the native side to set up or maintain a database. Each request comes
 * as a command name with ';'-separated arguments. Integration commands read the software type and
 * an import file path, then call IInitialisationService.InitialiserBase. Other commands refresh
 * SQL users, refresh reference data, or recode a folder through ITiersService, which may first
 * switch ClientContext to another database. Errors go back through e.BusinessResult, mostly only
 * when there are violations or the call fails.
 */
namespace Lanlavik.GC.GestionCom.Interop
{
    using System;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.Diagnostics;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.Common.Divers;
    using Lanlavik.GC.GestionCom;
    using Lanlavik.GC.GestionCom.Divers;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Interop des initialisations de bases
    /// </summary>
    public class InitBaseSQLInteropService : InteropServiceBase
    {
        /// <summary>
        /// Nom de la class d'interop (Delphi)
        /// </summary>
        private const string ClassNameInterop = "TInitBaseSQL";

        /// <summary>
        /// Commande d'interop pour l'initialisation de la base
        /// </summary>
        private const string CommandIntegrerDonneesRef = "CommandIntegrerDonneesRef";

        /// <summary>
        /// Commande d'interop pour l'initialisation de la base
        /// </summary>
        private const string CommandIntegrerDonneesRefSuivantTypeLogiciel = "CommandIntegrerDonneesRefSuivantTypeLogiciel";

        /// <summary>
        /// Commande d'interop pour mettre a jour les utilisateurs
        /// </summary>
        private const string CommandMiseAJourUtilisateursSQL = "CommandMiseAJourUtilisateursSQL";

        /// <summary>
        /// Commande d'interop pour la recodification d'un dossier
        /// </summary>
        private const string CommandRecodifDossier = "CommandRecodifDossier";

        /// <summary>
        /// Commande d'interop pour la recodification d'un dossier (Initialisation site distant)
        /// </summary>
        private const string CommandRecodifDossierInitSiteDistant = "CommandRecodifDossierInitSiteDistant";

        /// <summary>
        /// Commande d'interop pour actualiser les donnees de reference
        /// </summary>
        private const string CommandActualiserDonneesDeReference = "CommandActualiserDonneesDeReference";

        /// <summary>
        /// Gestion des messages provenant de Delphi
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        protected override void CallFromNativeWorld(object sender, Lanlavik.ComponentModel.CallBackEventArgs e)
        {
            // Stops at once if no event arguments were supplied, before any member of e is read.
            Requires.NotNull(e, "e");

            // Both integration commands build one InitialisationInformation and differ only in how
            // the software type is read from the arguments.
            if (e.Command.Equals(CommandIntegrerDonneesRef, StringComparison.OrdinalIgnoreCase) || e.Command.Equals(CommandIntegrerDonneesRefSuivantTypeLogiciel, StringComparison.OrdinalIgnoreCase))
            {
                InitialisationInformation initInformation = new InitialisationInformation();
                string[] arguments = e.Arguments.Split(';');
                if (e.Command.Equals(CommandIntegrerDonneesRefSuivantTypeLogiciel, StringComparison.OrdinalIgnoreCase))
                {
                    // For this command the second argument picks the type: "VIGNE" in any case
                    // gives GestionVigne and any other value gives GestionCommerciale; with a
                    // single argument LogicielType keeps its default.
                    if (arguments != null && arguments.Count() > 1)
                    {
                        if (arguments[1].Equals("VIGNE", StringComparison.OrdinalIgnoreCase))
                        {
                            initInformation.LogicielType = CommonCst.LogicielGC.GestionVigne;
                        }
                        else
                        {
                            initInformation.LogicielType = CommonCst.LogicielGC.GestionCommerciale;
                        }
                    }
                }
                else
                {
                    string typeLogiciel;

                    // With three parts the layout is path;database name;software name, and
                    // otherwise path;software name. For example "dossier;Isavigne" gives
                    // typeLogiciel "Isavigne".
                    if(arguments.Count() == 3)
                    {
                        initInformation.NomBDD = arguments[1];
                        typeLogiciel = arguments[2];
                    }
                    else
                    {
                        typeLogiciel = arguments[1];
                    }

                    // The match is case-sensitive, so "isavigne" matches no case and LogicielType
                    // keeps its default; Isavigne, Elitvin and Vinifera map to GestionVigne and
                    // the others to GestionCommerciale.
                    switch (typeLogiciel)
                    {
                        case "Isafact":
                            initInformation.LogicielType = CommonCst.LogicielGC.GestionCommerciale;
                            break;
                        case "Isavigne":
                            initInformation.LogicielType = CommonCst.LogicielGC.GestionVigne;
                            break;
                        case "Elitvin":
                            initInformation.LogicielType = CommonCst.LogicielGC.GestionVigne;
                            break;
                        case "Vinifera":
                            initInformation.LogicielType = CommonCst.LogicielGC.GestionVigne;
                            break;
                        case "Isasite":
                            initInformation.LogicielType = CommonCst.LogicielGC.GestionCommerciale;
                            break;
                        case "BellatroETA":
                            initInformation.LogicielType = CommonCst.LogicielGC.GestionCommerciale;
                            break;
                        case "BellatroTPV":
                            initInformation.LogicielType = CommonCst.LogicielGC.GestionCommerciale;
                            break;
                    }
                }

                // The first argument is the path of the files to import, for both integration
                // commands.
                string[] args = e.Arguments.Split(';');
                if (args != null && args.Any())
                {
                    initInformation.CheminFichierAImporter = args[0];
                    // InitialiserDossierSD is set on every integration request before
                    // InitialiserBase is called.
                    initInformation.InitialiserDossierSD = true;
                    var resFlux = ServiceProviderHelper<IInitialisationService>.Instance.InitialiserBase(initInformation);
                    // A result is passed back only when it has violations, so a clean run leaves
                    // e.BusinessResult untouched.
                    if (resFlux.HasViolations())
                    {
                        e.BusinessResult = resFlux;
                    }
                }
                else
                {
                    var resErreur = new BusinessResult();
                    resErreur.Violations.Add(BusinessErrorKindsGestionCom.Initialisation.FileDataManagerErrors, BusinessViolationLevel.Alert, "Le chemin des fichiers XML n'est pas renseigné.");
                    e.BusinessResult = resErreur;
                }                
            }
            else if (e.Command.Equals(CommandMiseAJourUtilisateursSQL, StringComparison.Ordinal))
            {
                BusinessResult res;
                ServiceProviderHelper<IInitialisationService>.Instance.MiseAJourUtilisateursSQL(out res);
                if (res.HasViolations())
                {
                    e.BusinessResult = res;
                }
            }

            // This starts a new if chain, so it is tested after the branches above whatever they
            // did. The result of ActualiserDonneesDeReference is always passed back, even when it
            // has no violations.
            if (e.Command.Equals(CommandActualiserDonneesDeReference, StringComparison.OrdinalIgnoreCase))
            {
                BusinessResult res;
                ServiceProviderHelper<IInitialisationService>.Instance.ActualiserDonneesDeReference(out res);
                e.BusinessResult = res;
            }
            // Commande pour la recodification d'un dossier
            // Exemple de parametre : 8c037963-5d17-4873-b494-62ad43b88194;D
            else if (e.Command.Equals(CommandRecodifDossier, StringComparison.InvariantCultureIgnoreCase) || e.Command.Equals(CommandRecodifDossierInitSiteDistant, StringComparison.InvariantCultureIgnoreCase))
            {
                // The layout is folder id;new folder code, plus a database name in third place for
                // the remote-site variant.
                string[] args = e.Arguments.Split(';');
                if (args != null && args.Count() > 1)
                {

                    // Dans le cas de l'initialisation sur un site distant, on affectue la modification de la base de donnée
                    if (e.Command.Equals(CommandRecodifDossierInitSiteDistant, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The database is switched before RecodifierDossier runs, so the recoding
                        // works on the remote site's base named in the third argument.
                        ClientContext.Current.DataBaseName = args[2];
                    }
                    
                    string codeDossier = args[1];
                    // new Guid throws a FormatException when the first argument is not a GUID.
                    Guid id = new Guid(args[0]);

                    BusinessResult res = new BusinessResult();
                    ServiceProviderHelper<ITiersService>.Instance.RecodifierDossier(id, codeDossier, res);
                    // Only a failed recoding sends a result back to the native side.
                    if (!res.IsSuccess)
                    {
                        e.BusinessResult = res;
                    }
                }
            }
        }
    }
}
