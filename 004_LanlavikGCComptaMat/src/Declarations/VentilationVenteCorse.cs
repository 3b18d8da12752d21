/*
 * Defines the integer codes 0 to 4 for the VentilationVenteCorse categories, with Indeterminee as
 * 0.
 */
namespace Lanlavik.GC.ComptaMat.Declarations
{
    internal static class VentilationVenteCorse
    {
        internal const int Indeterminee = 0;

        internal const int MiseEnMarcheCorse = 1;

        internal const int VersEACorse = 2;

        internal const int DAANonCorse = 3;

        internal const int DSA_CRDPayante = 4;
    }
}
