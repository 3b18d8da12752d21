namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using Lanlavik.Data;
    using Lanlavik.Diagnostics;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;
    using Lanlavik.Progiciel.Data;
    using Lanlavik.Progiciel.Licence.InternalProtection;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Host;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Security;

    /// <summary>
    /// Méthodes lourdes ou/et partagées dématérialisation.
    /// </summary>
    public static class DematerialisationUIRules
    {
        /// <summary>
        /// Vérifie si le paramètre Saisi est du Port via Portail EDI Prodouane.
        /// </summary>
        /// <param name="param">Paramètre fiscal.</param>
        /// <returns>Retourne True si le DRM est du Port via Portail EDI Prodouane, False sinon.</returns>
        public static Boolean EstPortailProdouane(ParamEntrFisc param)
        {
            // A null parameter, or a return that is not filed electronically, gives false before
            // the portal type is read. Both the plain and the protected-service portal types count
            // as the customs portal.
            return param != null && param.EstDematDRM && (param.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.PortailEdiProdouane || param.PortailDematDRM == ParametreCst.TypeDRMPortailDemat.PortailEdiProdouaneServiceProtege);
        }

        /// <summary>
        /// Traite le rapport d'erreurs de la dématérialisation.
        /// </summary>
        /// <param name="brPrincipal">BRPrincipal.</param>
        /// <param name="brFichierDemat">BRFichierDemat.</param>
        /// <param name="rapportErreur">Rapport d'erreur.</param>
        /// <param name="drmDefinitive">Détermine si la déclaration est enregistré ou pas.</param>
        /// <param name="estControleParametres">indique si on est en controle de paramètres, et du coup faire apparaître les boutons Fermer et Réimpoter sans effet.</param>
        /// <returns>Un booléen indiquant si on doit supprimer les fichier XML adn et XML dematerialisation.</returns>
        public static Boolean TraiterRapportErreur(BusinessResult brPrincipal, BusinessResult brFichierDemat, RapportErreurDematerialisation rapportErreur, Boolean drmDefinitive, Boolean estControleParametres)
        {
            Boolean effacerFichierDem;

            // A null report and an empty report are handled the same way: no dialog is shown, and
            // only the merged success decides whether the files are deleted.
            if (rapportErreur != null && rapportErreur.Erreurs.Any())
            {
                DialogHostButton buttons;

                // During a parameter check, Reimport is left out of the dialog, so the user can
                // only continue or cancel.
                if (estControleParametres)
                {
                    buttons = DialogHostButton.Continue | DialogHostButton.Cancel;
                }
                else
                {
                    buttons = DialogHostButton.Continue | DialogHostButton.Reimport | DialogHostButton.Cancel;
                }

                DialogResult resultDialog = RapportErreurDematerialisationFormProxy.Instance.ShowDialog(rapportErreur, buttons);

                // Continue only counts when no error in the report is blocking. A blocking error,
                // or any other button, falls through to the branches below even when the user
                // pressed Continue.
                if (resultDialog == DialogResult.Continue && !rapportErreur.Erreurs.Any(x => x.Bloquant))
                {
                    brPrincipal.Merge(brFichierDemat);
                    effacerFichierDem = !brPrincipal.IsSuccess;
                }
                else if (drmDefinitive)
                {
                    // For a final return that was not continued, the file-level result is never
                    // merged into brPrincipal, and the files are always deleted whatever its
                    // outcome.
                    effacerFichierDem = true;
                }
                else
                {
                    brPrincipal.Merge(brFichierDemat);
                    // For a non-final return, the results are merged first. The files are kept
                    // only if the merge succeeded, the user did not ask to reimport, and this is
                    // not a parameter check.
                    effacerFichierDem = !brPrincipal.IsSuccess || resultDialog == DialogResult.Reimport || estControleParametres;
                }
            }
            else
            {
                brPrincipal.Merge(brFichierDemat);
                effacerFichierDem = !brPrincipal.IsSuccess;
            }

            return effacerFichierDem;
        }

        /// <summary>
        /// Renvoi chemin du fichier d'erreur.
        /// </summary>
        private static String DonnerCheminErreur
        {
            get
            {
                // Every occurrence of "Client" in the application path is replaced, not only the
                // last folder. For example, C:\App\Client\ becomes C:\App\EXPORT\. The trace file
                // name is fixed, so each call writes over the previous trace.
                return Path.Combine(Application.Current.ApplicationPath.Replace("Client", "EXPORT"), "DematErreurTrace.TXT");
            }
        }

        /// <summary>
        /// Génére le fichier d'erreur.
        /// </summary>
        /// <param name="fichierEnErreur">Fichier renvoyé par le service de dématérialisation.</param>
        public static void GenererFichierErreur(Byte[] fichierEnErreur)
        {
            try
            {
                // Write failures are only traced and never rethrown, so a missing or read-only
                // export folder does not stop the filing. Exception types other than the four
                // caught below are not handled here.
                File.WriteAllBytes(DonnerCheminErreur, fichierEnErreur);
            }
            catch (IOException ex)
            {
                LoguerErreurFichierErreurDemat(ex.Message);
            }
            catch (UnauthorizedAccessException uae)
            {
                LoguerErreurFichierErreurDemat(uae.Message);
            }
            catch (NotSupportedException nse)
            {
                LoguerErreurFichierErreurDemat(nse.Message);
            }
            catch (SecurityException se)
            {
                LoguerErreurFichierErreurDemat(se.Message);
            }
        }

        /// <summary>
        /// Logue une erreur lors de la gestion du fichier d'erreur de la dématérialisation.
        /// </summary>
        /// <param name="messageException">Message de l'exception.</param>
        private static void LoguerErreurFichierErreurDemat(String messageException)
        {
            Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "Gestion du fichier d'erreur de la dématérialisation : {0}", messageException), TraceLevel.Error);
        }

        /// <summary>
        /// Efface le fichier d'erreur.
        /// </summary>
        public static void EffacerFichierErreur()
        {
            String cheminErreur = DonnerCheminErreur;

            // Deleting a file that is absent is skipped. If the file is locked or access is
            // denied, it is traced and the file stays in place.
            if (File.Exists(cheminErreur))
            {
                try
                {
                    File.Delete(cheminErreur);
                }
                catch (IOException ioe)
                {
                    LoguerErreurFichierErreurDemat(ioe.Message);
                }
                catch (UnauthorizedAccessException uae)
                {
                    LoguerErreurFichierErreurDemat(uae.Message);
                }
                catch (NotSupportedException nse)
                {
                    LoguerErreurFichierErreurDemat(nse.Message);
                }
            }
        }

        /// <summary>
        ///  Permet de convertir la liste DRMLibCielBordeauxUI en DRMBalanceIterationMAJLIBCIEL.
        /// </summary>
        /// <param name="listeDRMLibCielBordeauxUI">Liste de DRMLibCielBordeauxUI.</param>
        /// <returns>DRMBalanceIterationMAJLIBCIEL list.</returns>
        public static List<DRMBalanceIterationMAJLIBCIEL> DRMLibCielBordeauxUIVersIteration(List<DRMLibCielBordeauxUI> listeDRMLibCielBordeauxUI)
        {
            Requires.NotNull(listeDRMLibCielBordeauxUI, "listeDRMLibCielBordeauxUI");

            List<DRMBalanceIterationMAJLIBCIEL> results = new List<DRMBalanceIterationMAJLIBCIEL>();
            DRMBalanceIterationMAJLIBCIEL objDRMBalanceIterationMAJLIBCIEL;

            foreach (DRMLibCielBordeauxUI objDRMLibCiel in listeDRMLibCielBordeauxUI)
            {
               // One entry is made per input item, in the same order. The label currently sent
               // becomes the old label, so an empty input list gives an empty result.
               objDRMBalanceIterationMAJLIBCIEL = new DRMBalanceIterationMAJLIBCIEL() 
               { 
                   VinAlcId = objDRMLibCiel.VinAlcId, 
                   AncienLibelleCiel = objDRMLibCiel.DRMDematLibelleCiel, 
                   NouveauLibelleCiel = objDRMLibCiel.NouveauLibelleCiel 
               };

               results.Add(objDRMBalanceIterationMAJLIBCIEL);
            }

            return results;
        }

        /// <summary>
        /// Permet d'affecter les paramètres à la boîte de dialogue de sélection du fichier à recharger.
        /// </summary>
        /// <param name="openFileDialog">Dialogue de sélection de fichier.</param>
        public static void DonnerParamSelectionFichierARecharger(System.Windows.Forms.FileDialog openFileDialog)
        {
            Requires.NotNull(openFileDialog, "openFileDialog");

            // The dialog starts in the export root folder under the program path, which differs
            // from the Client-to-EXPORT path used for the trace file.
            openFileDialog.InitialDirectory = Path.Combine(Application.Current.ProgramPath, Path.Combine(new String[] { CommonCst.DossierExport.NomDossierRacineExport }));
            openFileDialog.Title = ApplicationResources.Instance.GetString("ComptaMat.Declarations.ImpressionDRMForm.RechargerFichierTitre");
            openFileDialog.DefaultExt = CommonCst.ExtensionFichier.FichierXML;
            openFileDialog.Filter = ApplicationResources.Instance.GetString("Common.Import.Transformations.FormatFichierXML");
        }

        /// <summary>
        /// Vérifier si le poste actif est un poste interne pour le Traitement WebService.
        /// </summary>
        /// <returns>Result.</returns>
        public static BusinessResult<Boolean> EstPosteInternePourTraitementWebService()
        {
            BusinessResult<bool> result = InternalLicenceProvider.IsEmployeeMachine(true);
            // The result from the employee-machine check has this one error kind removed, so an
            // unregistered computer does not show up as an error to callers. Other errors stay in
            // the result.
            result.Clear(FrameworkBusinessErrorKinds.ProtectionRef.InternalLicenceRef.NotRegisteredEmployeeComputer);
            return result;
        }
    }
}
