// GC's import transformation (Lanlavik GC), written from the import wizards of part 015 that list it: the default value (valeur par défaut), given when the value is empty.
namespace Lanlavik.GC.Common.Import
{
    public class VPDTransformation : TransformationBase
    {
        public VPDTransformation()
        {
            TypeTransformation = "VPD";
            Description = "VPDDescription";
        }

        public string ValeurParDefaut { get; set; }

        public override string Execute(string valeur)
        {
            return string.IsNullOrEmpty(valeur) ? (ValeurParDefaut ?? string.Empty) : valeur;
        }
    }
}
