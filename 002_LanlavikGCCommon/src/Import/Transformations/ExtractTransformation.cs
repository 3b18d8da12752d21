// GC's import transformation (Lanlavik GC), written from the import wizards of part 015 that list it: keeps the part of the value at rank Position (0 first) once cut at Separateur (a space by default).
namespace Lanlavik.GC.Common.Import
{
    public class ExtractTransformation : TransformationBase
    {
        public ExtractTransformation()
        {
            TypeTransformation = "Extract";
            Description = "ExtractDescription";
        }

        public char Separateur { get; set; } = ' ';
        public int Position { get; set; }

        public override string Execute(string valeur)
        {
            if (string.IsNullOrEmpty(valeur)) return valeur;
            string[] parties = valeur.Split(Separateur);
            return Position >= 0 && Position < parties.Length ? parties[Position] : string.Empty;
        }
    }
}
