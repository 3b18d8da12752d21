// Stands in for the maker's Lanlavik.Math: rounding by kind (Math.Round(Math.RoundKind.X, value,
// decimals)), and, since files in Lanlavik.* namespaces reach it as plain "Math", the System.Math
// functions they call through it.
using SM = System.Math;

namespace Lanlavik
{
    public static partial class Math
    {
        public enum RoundKind
        {
            Default, Standard, Normal, Commercial, Arithmetic, Jurisprudence, Round, Nearest,
            Mathematician, ToNearest, Up, ArrondiSuperieur, Ceiling, Floor, Truncate, Wine, Round_Good_Usual,
            RoundNearest, MidpointAwayFromZero, RoundFloor, RoundDown, RoundUp, AwayFromZero, ToLeast, ForceUp,
            ClassicalRound, // half away from zero (default branch below)
            ToEven // banker's rounding, a midpoint to the even digit (KarnottUIRules)
        }

        public static decimal Round(RoundKind kind, decimal value, int decimals)
        {
            decimal facteur = (decimal)SM.Pow(10, decimals);
            switch (kind)
            {
                case RoundKind.Floor:
                case RoundKind.RoundFloor:
                case RoundKind.ToLeast:
                case RoundKind.RoundDown: return SM.Floor(value * facteur) / facteur;
                case RoundKind.Up:
                case RoundKind.RoundUp:
                case RoundKind.ArrondiSuperieur:
                case RoundKind.ForceUp:
                case RoundKind.Ceiling: return SM.Ceiling(value * facteur) / facteur;
                case RoundKind.Truncate: return SM.Truncate(value * facteur) / facteur;
                case RoundKind.Mathematician:
                case RoundKind.ToNearest:
                case RoundKind.ToEven: return SM.Round(value, decimals, System.MidpointRounding.ToEven);
                default: return SM.Round(value, decimals, System.MidpointRounding.AwayFromZero);
            }
        }

        public static double Round(RoundKind kind, double value, int decimals) { return (double)Round(kind, (decimal)value, decimals); }

        public static double Round(double value) { return SM.Round(value); }
        public static decimal Round(decimal value) { return SM.Round(value); }
        public static double Round(double value, int decimals) { return SM.Round(value, decimals); }
        public static decimal Round(decimal value, int decimals) { return SM.Round(value, decimals); }
        public static int Abs(int value) { return SM.Abs(value); }
        public static long Abs(long value) { return SM.Abs(value); }
        public static double Abs(double value) { return SM.Abs(value); }
        public static decimal Abs(decimal value) { return SM.Abs(value); }
        public static int Min(int a, int b) { return SM.Min(a, b); }
        public static double Min(double a, double b) { return SM.Min(a, b); }
        public static decimal Min(decimal a, decimal b) { return SM.Min(a, b); }
        public static int Max(int a, int b) { return SM.Max(a, b); }
        public static double Max(double a, double b) { return SM.Max(a, b); }
        public static decimal Max(decimal a, decimal b) { return SM.Max(a, b); }
        public static double Floor(double value) { return SM.Floor(value); }
        public static decimal Floor(decimal value) { return SM.Floor(value); }
        public static double Truncate(double value) { return SM.Truncate(value); }
        public static decimal Truncate(decimal value) { return SM.Truncate(value); }
        public static int Sign(int value) { return SM.Sign(value); }
        public static int Sign(double value) { return SM.Sign(value); }
        public static int Sign(decimal value) { return SM.Sign(value); }
    }
}
