// Missing from the first commit, written from its caller (part 014 InitialisationService): the folder of the files that
// initialise a database (its SQL scripts, TABLES.TXT and the tables' XML files).
using System;
using System.IO;

namespace Lanlavik.GC.Common
{
    public static partial class InitialisationDossierRules
    {
        // no file shows this folder's name; chosen
        private const string DossierFichiersXml = "XML";

        /// <summary>Le répertoire des fichiers d'initialisation, sous celui du service ; vide s'il n'existe pas.</summary>
        public static string CheminFichiersXml()
        {
            string chemin = Path.Combine(Environment.CurrentDirectory, DossierFichiersXml);
            return Directory.Exists(chemin) ? chemin : string.Empty;
        }
    }
}
