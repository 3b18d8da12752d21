// Missing from the first commit, written from the standard imports' modules (families and articles, containers' inventory,
// cellar settings), which read their CSV files alike: the data lines of an import file, after its header, numbered from 1;
// a refused encoding (part 013's ImportFichiersRules) or a corrupted file goes to the file's report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Import;

namespace Lanlavik.GC.GestionCom.Import
{
    /// <summary>
    /// Lecture des fichiers CSV des imports standards.
    /// </summary>
    public static class ImportFichierCSVUIRules
    {
        /// <summary>
        /// Lit les lignes de données d'un fichier CSV (après l'en-tête, numérotées à partir de 1) ; un encodage refusé ou un fichier
        /// corrompu va au rapport du fichier.
        /// </summary>
        /// <param name="listeMessages">le rapport de l'import</param>
        /// <param name="fichierInfo">le fichier</param>
        /// <param name="traiterLigne">le traitement d'une ligne (le lecteur sur la ligne, son numéro)</param>
        public static void LireLignes(List<MessageRapportErreurUI> listeMessages, FileInfo fichierInfo, Action<CSVDataReader, int> traiterLigne)
        {
            BusinessResult<Encoding> brEncodageContenu = ImportFichiersRules.VerifierEncodageContenuFichier(fichierInfo);
            if (!brEncodageContenu.IsSuccess)
            {
                foreach (BusinessViolation bv in brEncodageContenu.Violations)
                {
                    GestRapportImportModule.AjouterMessageErreurFichier(listeMessages, fichierInfo.Name, bv.Message);
                }

                return;
            }

            try
            {
                using (CSVDataReader reader = new CSVDataReader(new StreamReader(fichierInfo.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite), brEncodageContenu.Value), CultureInfo.CurrentCulture))
                {
                    int numLigne = 1;

                    reader.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;

                    // Lit la première ligne
                    reader.Read();

                    while (reader.Read())
                    {
                        traiterLigne(reader, numLigne);
                        numLigne++;
                    }
                }
            }
            catch (FormatException)
            {
                GestRapportImportModule.AjouterMessageErreurFichier(
                    listeMessages,
                    fichierInfo.Name,
                    Lanlavik.ApplicationResources.Instance.GetString(BusinessErrorResCommon.ErreursFormatFichierImport.FichierCorrompu, fichierInfo.Name));
            }
        }
    }
}
