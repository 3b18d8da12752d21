// GC's own constants (Lanlavik GC client): the natures of a payment's allocation lines (MvtAffectation.NatureMvt), as the
// connector's reception summary and the till's payment entry name them. No file shows their codes: their names stand as
// the codes.
namespace Lanlavik.GC.GestionCom.Reglements
{
    public static partial class ReglementCst
    {
        /// <summary>Natures of a payment's allocation lines.</summary>
        public static class MvtNatureCode
        {
            public const string AffectationRglt = "AffectationRglt";
            public const string TropRegle = "TropRegle";
            public const string TropPeuRegle = "TropPeuRegle";
        }
    }
}
