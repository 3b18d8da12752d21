// GC's import transformation (Lanlavik GC), written from the import wizards of part 015 that list it: puts the value in capitals (Majuscule, by default) or in small letters.
namespace Lanlavik.GC.Common.Import
{
    public class CaseTransformation : TransformationBase
    {
        public CaseTransformation()
        {
            TypeTransformation = "Case";
            Description = "CaseDescription";
        }

        public bool Majuscule { get; set; } = true;

        public override string Execute(string valeur)
        {
            if (valeur == null) return null;
            return Majuscule ? valeur.ToUpper(System.Globalization.CultureInfo.CurrentCulture) : valeur.ToLower(System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
