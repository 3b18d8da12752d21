// GC's import engine (Lanlavik GC), written from the import wizards of part 015: reads the source file's lines into
// the engine and names the destination file beside the program (no file shows where: chosen
// <program folder>/Import/<source file name>.txt).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Lanlavik.Data;

namespace Lanlavik.GC.Common.Import
{
    public static partial class FichierSourceCSV
    {
        public static BusinessResult LireContenuFichierSource(string cheminApplication, ImportDonneesManager moteurImport)
        {
            BusinessResult resultat = new BusinessResult();
            if (moteurImport == null || string.IsNullOrEmpty(moteurImport.CheminFichier) || !File.Exists(moteurImport.CheminFichier))
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.ErreurLectureFichier, BusinessErrorResCommon.ErreursImport.FichierInexistant);
                return resultat;
            }
            List<string[]> lignes = new List<string[]>();
            try
            {
                using (CSVDataReader lecteur = new CSVDataReader(moteurImport.CheminFichier, CultureInfo.CurrentCulture, Encoding.Default))
                {
                    lecteur.FieldSeparator = CommonCst.ImportOptionCSV.SeparateurChampsCSV;
                    bool premiere = true;
                    while (lecteur.Read())
                    {
                        if (premiere && moteurImport.AvecEnTete)
                        {
                            premiere = false;
                            continue;
                        }
                        premiere = false;
                        lignes.Add(lecteur.Fields);
                    }
                }
            }
            catch (IOException)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.FichierEnCoursUtilisation, BusinessErrorResCommon.ErreursImport.FichierEnCoursUtilisation);
                return resultat;
            }
            if (lignes.Count == 0)
            {
                resultat.AddError(BusinessErrorKindsCommon.ErreursImport.FichierCibleVide, BusinessErrorResCommon.ErreursFormatFichierImport.FichierCibleVide);
            }
            moteurImport.LignesSource.Clear();
            moteurImport.LignesSource.AddRange(lignes);
            string dossier = Path.Combine(cheminApplication ?? string.Empty, "Import");
            Directory.CreateDirectory(dossier);
            moteurImport.CheminFichierDestination = Path.Combine(dossier, Path.GetFileNameWithoutExtension(moteurImport.CheminFichier) + ".txt");
            return resultat;
        }
    }
}
