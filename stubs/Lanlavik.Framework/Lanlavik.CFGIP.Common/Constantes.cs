// Stands in for the maker's CFGIP constants (Lanlavik.CFGIP.Common.Constantes) that the communes update names: the names
// of the two files it sends (the same as the GC's own CommonCst names, which the update looks for first), their extension,
// the extension a sent file is renamed with, and the files' field separator. Chosen (no file shows them): ".bak" and ';'.
namespace Lanlavik.CFGIP.Common
{
    public static partial class Constantes
    {
        public static readonly string NomFichierModificationCommunes = "Changement_Noms_Communes.csv";
        public static readonly string NomFichierModificationCodePostaux = "Changement_CodesPostaux.csv";
        public static readonly string ExtensionFichierCSV = ".csv";
        public static readonly string ExtensionFichierBAK = ".bak";
        public static readonly char SeparateurChampsCSV = ';';
    }
}
