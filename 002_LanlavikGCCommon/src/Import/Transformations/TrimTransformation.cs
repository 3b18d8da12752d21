// GC's import transformation (Lanlavik GC), written from the import wizards of part 015 that list it: takes out the spaces at both ends of the value.
namespace Lanlavik.GC.Common.Import
{
    public class TrimTransformation : TransformationBase
    {
        public TrimTransformation()
        {
            TypeTransformation = "Trim";
            Description = "TrimDescription";
        }

        public override string Execute(string valeur)
        {
            return valeur == null ? null : valeur.Trim();
        }
    }
}
