// Missing from the first commit, written from its caller (part 014 InitialisationService): the physical (file) name of a
// dossier's database, taken from the dossier's full path.
using System.Linq;

namespace Lanlavik.GC.Common.Utilitaire.Rules
{
    public static class RoutineBDDRules
    {
        // no file shows this form; chosen: the characters a Windows file name cannot hold
        private const string CaracteresInterdits = "\\/:*?\"<>|";

        /// <summary>Le chemin complet du dossier, chaque caractère interdit dans un nom de fichier remplacé par '_'.</summary>
        public static string DonneNomPhysique(string cheminCompletDossier)
        {
            Requires.NotNull(cheminCompletDossier, "cheminCompletDossier");
            return new string(cheminCompletDossier.Select(c => CaracteresInterdits.IndexOf(c) >= 0 ? '_' : c).ToArray());
        }
    }
}
