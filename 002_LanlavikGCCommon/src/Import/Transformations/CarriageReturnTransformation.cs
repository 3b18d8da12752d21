// GC's import transformation (Lanlavik GC), written from the import wizards of part 015 that list it: the line breaks in the value are put as spaces (chosen: no file shows what it gives).
namespace Lanlavik.GC.Common.Import
{
    public class CarriageReturnTransformation : TransformationBase
    {
        public CarriageReturnTransformation()
        {
            TypeTransformation = "CarriageReturn";
            Description = "CarriageReturnDescription";
        }

        public override string Execute(string valeur)
        {
            if (valeur == null) return null;
            return valeur.Replace("\r\n", " ").Replace('\r', ' ').Replace('\n', ' ');
        }
    }
}
