// Missing from the first commit, written from its caller (part 014 InitialisationService): where a dossier's VALDICO
// reference database is delivered (a backup beside the dossier's initialisation archive) and the label it is restored under.
using System.IO;

namespace Lanlavik.GC.Common
{
    public static partial class ApplicationRules
    {
        // no file shows this suffix; chosen
        private const string SuffixeValdico = "_VALDICO";

        /// <summary>La sauvegarde VALDICO du dossier, dans le répertoire d'initialisation de l'application.</summary>
        public static string DonnerCheminBakValdico(string cheminApplication, string codeDossier)
        {
            return Path.Combine(DonnerCheminInit(cheminApplication), codeDossier + SuffixeValdico + ".bak");
        }

        /// <summary>L'étiquette du jeu de données VALDICO du dossier.</summary>
        public static string DonnerDataSetLabelValdico(string cheminPathData, string codeDossier)
        {
            return DonnerDataSetLabel(cheminPathData, codeDossier + SuffixeValdico);
        }
    }
}
