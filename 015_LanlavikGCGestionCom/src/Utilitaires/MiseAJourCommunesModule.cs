/*
 * Imports commune and postal-code change files that are dropped as CSV into an import folder for
 * each dossier. Execute builds the folder path and creates the folder when it is absent. It hands
 * the file list to InternalMiseAJourCommunes only when a matching CSV is present, the user answers
 * Yes and the backup check returns false. That method parses both CSVs into MajCommuneInterop rows
 * and streams each file to the address-update service. If every step succeeded, it sends the
 * parsed rows to the tiers service and archives the folder's CSVs as BAK files. Errors travel as
 * merged BusinessResult values, and the first failure stops the later steps.
 */
namespace Lanlavik.GC.GestionCom.Utilitaires
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.ServiceModel;
    using System.Windows;
    using System.Windows.Controls;
    using Lanlavik.Data;
    using Lanlavik.Diagnostics;
    using Lanlavik.Diagnostics.Exceptions;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Interop;
    using Lanlavik.GC.GestionCom.Interop;
    using Lanlavik.ServiceModel;
    using Lanlavik.CFGIP.General.Tiers;
    using Lanlavik.ServiceModel.Streaming;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Prototype.CFGIP;
    using SocieteInteropServiceProxy = Lanlavik.GC.Common.Interop.SocieteInteropServiceProxy;

    /// <summary>
    /// Module de mise à jour des communes
    /// </summary>
    public class MiseAJourCommunesModule : IModuleProxy
    {
        /// <summary>
        /// Execution du module
        /// </summary>
        /// <param name="param">Paramètres</param>
        /// <returns>Paramètres</returns>
        public object Execute(object param)
        {
            // The path nests four segments: program folder, import root, current dossier code,
            // then the commune-update subfolder, so each dossier has its own drop folder.
            DirectoryInfo directory = new DirectoryInfo(System.IO.Path.Combine(((ApplicationBase)Lanlavik.Progiciel.Windows.Application.Current).ProgramPath, System.IO.Path.Combine(CommonCst.DossierImport.NomDossierRacineImports, System.IO.Path.Combine(InfosDossierUIContext.DefaultContext.CodeDossier, CommonCst.DossierMAJCommunes))));

            if (directory.Exists)
            {
                // Only the top level of the folder is scanned, using a wildcard on the CSV
                // extension constant.
                FileInfo[] listeFichiersCSV = directory.GetFiles("*" + CommonCst.ExtensionFichier.FichierCSV);

                if (!EnumerableHelper.IsNullOrEmpty(listeFichiersCSV))
                {
                    // Either of the two expected names is enough to offer the update, and the name
                    // test ignores case.
                    FileInfo fichierCreationCommunes = listeFichiersCSV.FirstOrDefault(x => string.Equals(x.Name, CommonCst.NomFichierModificationCommunes, StringComparison.OrdinalIgnoreCase) || string.Equals(x.Name, CommonCst.NomFichierModificationCodePostaux, StringComparison.OrdinalIgnoreCase));
                    if (fichierCreationCommunes != null)
                    {
                        string messageInformationMajCommune = ApplicationResources.Instance.GetString("Common.EntreeApplication.MiseAJourNouvellesCommunes");
                        if (DialogBox.ShowMessage(messageInformationMajCommune, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            // The update runs only when this check returns false; a true result,
                            // like a No answer, falls through to the null return.
                            if (!SocieteInteropServiceProxy.Instance.VerifierSvgObligatoireAvantTraitement())
                            {
                                return InternalMiseAJourCommunes(directory, listeFichiersCSV);
                            }
                        }
                    }
                }
            }
            else
            {
                // A missing folder is created so files can be dropped in later, but nothing is
                // processed on this call.
                directory.Create();
            }
            // Null is returned on every path that skips the update, including a declined prompt.
            return null;
        }

        private static BusinessResult InternalMiseAJourCommunes(DirectoryInfo directory, FileInfo[] listeFichiersCSV)
        {
            BusinessResult br = new BusinessResult();
            // Parsing runs before any file is sent, so an unreadable CSV stops the import before
            // the server is called.
            BusinessResult<List<MajCommuneInterop>> nouvellesCommunesMaJ = AlimenterMajCommuneInterop(listeFichiersCSV);
            br.Merge(nouvellesCommunesMaJ);

            if (!br.IsSuccess)
            {
                return br;
            }

            // The communes file is sent before the postal-codes file, and the second send happens
            // only when everything so far succeeded; a null response, or one without Br, adds
            // nothing to the result.
            ResponseBase reponse = MettreAJourParFichier(listeFichiersCSV, CFGIP.Common.Constantes.NomFichierModificationCommunes);
            if (reponse != null && reponse.Br != null)
            {
                br.Merge(reponse.Br);
            }

            if (!br.IsSuccess)
            {
                return br;
            }

            reponse = MettreAJourParFichier(listeFichiersCSV, CFGIP.Common.Constantes.NomFichierModificationCodePostaux);
            if (reponse != null && reponse.Br != null)
            {
                br.Merge(reponse.Br);
            }

            if (br.IsSuccess)
            {
                // The rows parsed at the start from both files go out in a single call, and only
                // after both sends succeeded.
                TiersInteropServiceProxy.Instance.MajCommunes(nouvellesCommunesMaJ.Value);
                //RDST-RC-34603 - Affichage du message spécifique en DEC saisi sur le site central
                if (InfosDossierUIContext.DefaultContext.PossedeOptionSaisieDecActive && InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("Common.EntreeApplication.MiseAJourCommunesSiteCentral"), MessageBoxButton.OK);
                }

                // Archiving runs last, so it is skipped whenever any earlier step failed.
                RenommerEtSupprimerFichiersApresModifications(directory);
            }

            return br;
        }

        /// <summary>
        /// Sends one file to the server as a stream and then gives it back its expected name, so it
        /// is archived only once every step has succeeded.
        /// Returns null when no file matches the name, so the caller merges nothing.
        /// </summary>
        private static ResponseBase MettreAJourParFichier(FileInfo[] listeFichiersCSV, string constanteNomFichier)
        {
            ResponseBase reponse = null;

            try
            {
                // SelectionnerFichier has already moved the file to a GUID-suffixed name, so the
                // stream below reads from that new path.
                FileInfo fichierCreationCommunes = SelectionnerFichier(listeFichiersCSV, constanteNomFichier);

                if (fichierCreationCommunes != null)
                {
                    // The stream is read-only and is closed by the using block before the rename
                    // below, because a file held open cannot be moved.
                    using (FileStream texteFluxFichier = new FileStream(fichierCreationCommunes.FullName, FileMode.Open, FileAccess.Read))
                    {
                        MajAdresseTiersStreamParameters parametresFlux = new MajAdresseTiersStreamParameters();
                        parametresFlux.InStream = texteFluxFichier;

                        // The server receives the constant name, not the temporary GUID-suffixed
                        // one.
                        parametresFlux.NomFichier = constanteNomFichier;
                        reponse = ServiceProviderHelper<IMAJAdresseStreamingService>.Instance.MettreAJourAdressesParFichierStreaming(parametresFlux);
                    }

                    // This replaces the temporary file name inside the full path with
                    // constanteNomFichier, which removes the GUID suffix added by
                    // SelectionnerFichier.
                    RenommerFichierEnBak(fichierCreationCommunes, fichierCreationCommunes.Name, constanteNomFichier);
                }
            }
            catch (IOException ex)
            {
                // Any IOException in the try, such as the CSV being open in another program, is
                // logged, shown to the user and returned as a business error, so the caller stops.
                Trace.Write(ex, TraceLevel.Error);
                DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Erreur.MiseAJourCommunesAdressesTiers.FichierCSVDejaOuvert"), MessageBoxButton.OK);
                reponse = new ResponseBase();
                reponse.Br = new BusinessResult();
                reponse.Br.AddError(BusinessErrorKindsGestionCom.MajCommunesAdressesTiers.FichierCSVDejaOuvert, BusinessErrorResGestionCom.MajCommunesAdressesTiers.FichierCSVDejaOuvert, new object[0]);
            }

            return reponse;
        }

        private static void RenommerEtSupprimerFichiersApresModifications(DirectoryInfo directory)
        {
            FileInfo[] fichiersBak = directory.GetFiles("*" + CFGIP.Common.Constantes.ExtensionFichierBAK);
            foreach (FileInfo fichier in fichiersBak)
            {
                // Age is measured from last access, not creation, and TimeSpan.Days counts whole
                // days: a file last read 30 days and 23 hours ago is kept, while one read 31 days
                // ago is deleted.
                TimeSpan lastUsed = DateTime.Now - fichier.LastAccessTime;
                if (lastUsed.Days > 30)
                {
                    fichier.Delete();
                }
            }

            // Every CSV still in the folder is archived, including files whose names matched
            // neither expected name.
            FileInfo[] fichiersTraites = directory.GetFiles("*" + CFGIP.Common.Constantes.ExtensionFichierCSV);
            foreach (FileInfo fichier in fichiersTraites)
            {
                // The extension text is swapped for the BAK extension, and an existing BAK with
                // the same name is overwritten.
                RenommerFichierEnBak(fichier, fichier.Extension, CFGIP.Common.Constantes.ExtensionFichierBAK);
            }
        }

        private static void RenommerFichierEnBak(FileInfo fichier, string sourceARemplacer, string destinationRemplacement)
        {
            // The new path is built by text replacement over the whole full path, so every
            // occurrence of sourceARemplacer is substituted.
            string nomFichierRenomme = string.Copy(fichier.FullName).Replace(sourceARemplacer, destinationRemplacement);

            if (File.Exists(nomFichierRenomme))
            {
                // File.Move throws when the target already exists, so any file at the target path
                // is deleted first.
                File.Delete(nomFichierRenomme);
            }

            File.Move(fichier.FullName, nomFichierRenomme);
        }

        private static FileInfo SelectionnerFichier(FileInfo[] fichiersATraiter, string nomFichier)
        {
            List<FileInfo> listeFichiers = new List<FileInfo>();
            FileInfo fichierCreationCommunes = null;

            // Sélectionner au moins un fichier csv pour les communes
            foreach (FileInfo fichier in fichiersATraiter)
            {
                // Both the extension and the full name must match, ignoring case.
                if (string.Equals(fichier.Extension, CFGIP.Common.Constantes.ExtensionFichierCSV, StringComparison.OrdinalIgnoreCase) && string.Equals(fichier.Name, nomFichier, StringComparison.OrdinalIgnoreCase))
                {
                    listeFichiers.Add(fichier);
                }
            }

            FileInfo retour = null;
            if (!EnumerableHelper.IsNullOrEmpty(listeFichiers))
            {
                // When several entries match, the one with the latest CreationTime is kept.
                if (listeFichiers.Count > 1)
                {
                    fichierCreationCommunes = listeFichiers.OrderByDescending(fichier => fichier.CreationTime).Cast<FileInfo>().First();
                }
                else
                {
                    fichierCreationCommunes = listeFichiers[0];
                }

                string fileNameFichierCreationCommunes = Path.GetFileNameWithoutExtension(fichierCreationCommunes.Name);
                // A new GUID is appended to the name without extension, so communes.csv becomes
                // communes, then the 36-character GUID text, then .csv; the same replacement
                // applies wherever that base name appears in the path.
                string nomFichierRenomme = string.Copy(fichierCreationCommunes.FullName).Replace(fileNameFichierCreationCommunes, fileNameFichierCreationCommunes + Guid.NewGuid().ToString());

                if (File.Exists(nomFichierRenomme))
                {
                    File.Delete(nomFichierRenomme);
                }

                File.Move(fichierCreationCommunes.FullName, nomFichierRenomme);
                // A new FileInfo is returned because the moved file no longer exists at the
                // original path; null is returned when nothing matched.
                retour = new FileInfo(nomFichierRenomme);
            }

            return retour;
        }

        /// <summary>
        /// Importer les lignes des csv fichiers import
        /// </summary>
        /// <param name="fichiersATraiter">le tableau de fichier</param>
        /// <returns>Business Result</returns>
        private static BusinessResult<List<MajCommuneInterop>> AlimenterMajCommuneInterop(FileInfo[] fichiersATraiter)
        {
            BusinessResult<List<MajCommuneInterop>> br = new BusinessResult<List<MajCommuneInterop>>();
            br.Value = new List<MajCommuneInterop>();

            BusinessResult<List<MajCommuneInterop>> majCommunesInterop = RenseignerCommuneInterop(fichiersATraiter, CommonCst.NomFichierModificationCommunes);
            br.Merge(majCommunesInterop);

            // Values are appended only while the combined result is still successful, and the
            // second file is still read after a first failure so that its errors are merged too.
            if (br.IsSuccess)
            {
                br.Value.AddRange(majCommunesInterop.Value);
            }

            majCommunesInterop = RenseignerCommuneInterop(fichiersATraiter, CommonCst.NomFichierModificationCodePostaux);
            br.Merge(majCommunesInterop);
            if (br.IsSuccess)
            {
                br.Value.AddRange(majCommunesInterop.Value);
            }

            return br;
        }

        /// <summary>
        /// Retourner une majCommunesInterop
        /// </summary>
        /// <param name="fichiersATraiter">les fichiers a traiter</param>
        /// <param name="constanteNomFichier">le nom de fichier a traiter</param>
        /// <returns> Une liste majCommunesInterop</returns>
        private static BusinessResult<List<MajCommuneInterop>> RenseignerCommuneInterop(FileInfo[] fichiersATraiter, string constanteNomFichier)
        {
            BusinessResult<List<MajCommuneInterop>> br = new BusinessResult<List<MajCommuneInterop>>();
            br.Value = new List<MajCommuneInterop>();

            // A missing file is not an error: the result stays successful with an empty list.
            FileInfo fichierCreationCommunes = fichiersATraiter.FirstOrDefault(x => string.Equals(x.Name, constanteNomFichier, StringComparison.OrdinalIgnoreCase));
            if (fichierCreationCommunes != null)
            {
                try
                {
                    using (CSVDataReader reader = new CSVDataReader(fichierCreationCommunes.FullName, CultureInfo.CurrentCulture))
                    {
                        reader.FieldSeparator = CFGIP.Common.Constantes.SeparateurChampsCSV;
                        // The first row is treated as column headers and is not returned by Read.
                        reader.FirstLineIsColumnNames = true;

                        // The two files have different layouts, so the name picks which columns
                        // map to which fields; a name matching neither leaves the list empty.
                        if (string.Equals(constanteNomFichier, CommonCst.NomFichierModificationCommunes, StringComparison.OrdinalIgnoreCase))
                        {
                            while (reader.Read())
                            {
                                MajCommuneInterop interop = new MajCommuneInterop();
                                // In the communes file, fields 2 and 3 give the old and new
                                // commune name, and field 4 serves as both old and new postal
                                // code, so only the name changes.
                                interop.AncienNomCommune = reader.Fields[2];
                                interop.NouveauNomCommune = reader.Fields[3];
                                interop.AncienCodePostal = reader.Fields[4];
                                interop.NouveauCodePostal = reader.Fields[4];
                                br.Value.Add(interop);
                            }
                        }
                        else if (string.Equals(constanteNomFichier, CommonCst.NomFichierModificationCodePostaux, StringComparison.OrdinalIgnoreCase))
                        {
                            while (reader.Read())
                            {
                                MajCommuneInterop interop = new MajCommuneInterop();
                                // In the postal-codes file, field 1 serves as both old and new
                                // name, and fields 2 and 3 give the old and new postal code.
                                interop.AncienNomCommune = reader.Fields[1];
                                interop.NouveauNomCommune = reader.Fields[1];
                                interop.AncienCodePostal = reader.Fields[2];
                                interop.NouveauCodePostal = reader.Fields[3];
                                br.Value.Add(interop);
                            }
                        }
                    }
                }
                catch (IOException ex)
                {
                    // An IOException while reading is logged, shown and added as an error. Rows
                    // read before it stay in Value, but the caller drops them because the result
                    // is no longer successful.
                    Trace.Write(ex, TraceLevel.Error);
                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Erreur.MiseAJourCommunesAdressesTiers.FichierCSVDejaOuvert"), MessageBoxButton.OK);
                    br.AddError(BusinessErrorKindsGestionCom.MajCommunesAdressesTiers.FichierCSVDejaOuvert, BusinessErrorResGestionCom.MajCommunesAdressesTiers.FichierCSVDejaOuvert, new object[] { });
                }
            }

            return br;
        }
    }
}
