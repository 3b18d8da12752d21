// GC's import transformation (Lanlavik GC), written from the import wizards of part 015 that list it: keeps the part of the value from Debut (0 first), Longueur characters long (to the end when not given).
namespace Lanlavik.GC.Common.Import
{
    public class SubstringTransformation : TransformationBase
    {
        public SubstringTransformation()
        {
            TypeTransformation = "Substring";
            Description = "SubstringDescription";
        }

        public int Debut { get; set; }
        public int? Longueur { get; set; }

        public override string Execute(string valeur)
        {
            if (string.IsNullOrEmpty(valeur) || Debut >= valeur.Length) return string.Empty;
            int debut = System.Math.Max(0, Debut);
            int longueur = Longueur.HasValue ? System.Math.Min(Longueur.Value, valeur.Length - debut) : valeur.Length - debut;
            return longueur <= 0 ? string.Empty : valeur.Substring(debut, longueur);
        }
    }
}
