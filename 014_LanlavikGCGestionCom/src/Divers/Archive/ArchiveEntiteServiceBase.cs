namespace Lanlavik.GC.GestionCom.Divers.Archive
{
    using Lanlavik.Data;
    using Lanlavik.IO;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Classe mère des services d'archivages.
    /// </summary>
    internal abstract class ArchiveEntiteServiceBase
    {
        /// <summary>
        /// Retourne le nom de l'archive géré par le service.
        /// </summary>
        internal abstract string NomArchive
        {
            get;
        }

        /// <summary>
        /// Définit la liste des lignes pour une archive d'un service donnée.
        /// </summary>
        internal abstract BusinessResult<List<string[]>> DonnerListeLigne(ArchiveExerciceListe filtre);

        /// <summary>
        /// Archive les données dans un fichier csv.
        /// </summary>
        internal BusinessResult ArchiverVersCSV(IFileSetWriter fsWriter, ArchiveExerciceListe filtre)
        {
            BusinessResult bResult = new BusinessResult();
            BusinessResult<List<string[]>> brGet = this.DonnerListeLigne(filtre);
            bResult.Merge(brGet);
            // On a failed query no file is added, and the merged errors are returned to the
            // caller.
            if (bResult.IsSuccess)
            {
                using (Stream stream = new MemoryStream())
                {
                    using (StreamWriter sw = new StreamWriter(stream, Encoding.Default, 1024, true))
                    {
                        using (CSVDataWriter csvDataWriter = new CSVDataWriter(sw)
                        {
                            FieldSeparator = ';',
                            TextFieldDelimitor = '\"',
                            TextFieldDelimitorCondition = TextFieldDelimitorWritingCondition.OnString
                        })
                        {
                            // Each string array becomes one CSV row, separated by ';', with string
                            // fields wrapped in double quotes; the first row is the header that
                            // DonnerListeLigne places ahead of the records.
                            brGet.Value.ForEach(csvDataWriter.Write);
                        }
                    }
                    stream.Flush();
                    stream.Position = 0;
                    // The stream is rewound to position 0 so the file set reads the CSV from its
                    // start; the StreamWriter was opened with leaveOpen true, so the stream is
                    // still usable after the writers are disposed.
                    fsWriter.AddFileStream(string.Format("{0}.csv", NomArchive), stream); // Ajout du fichier dans l'élément de type IFileSetWriter
                }
            }
            return bResult;
        }
    }
}
