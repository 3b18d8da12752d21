// Missing from the first commit, written from its callers (the Cuverie rules and services): the
// Cuverie constants, one static class per kind. The callers open it as a namespace (using
// Lanlavik.GC.Cuverie.CuverieCst). The codes of system data are their data values, which are the
// codes themselves (as in ParametreCst: "MOUT", "RAIS", "LIES").
namespace Lanlavik.GC.Cuverie.CuverieCst
{
    public static partial class TypeProduit
    {
        public static readonly string VIN = "VIN";
        public static readonly string MOUT = "MOUT";
        public static readonly string RAIS = "RAIS";
        public static readonly string LIES = "LIES";
        public static readonly string LIQTI = "LIQTI";
        public static readonly string LIQR = "LIQR";
        public static readonly string LIQCH = "LIQCH";
        public static readonly string BVD = "BVD";
        public static readonly string DRAB = "DRAB";
        public static readonly string DRAR = "DRAR";
        public static readonly string DPLC = "DPLC";
        public static readonly string RBCH = "RBCH";
        public static readonly string AUTRE = "AUTRE";
    }

    public static class Unite
    {
        public static readonly string LITRE = "LITRE";
        public static readonly string HECTOLITRE = "HECTOLITRE";
        public static readonly string KILOGRAMME = "KILOGRAMME";
    }

    public static class CategorieZoneLibre
    {
        public static readonly string ZL1 = "ZL1";
        public static readonly string ZL2 = "ZL2";
        public static readonly string ZL3 = "ZL3";
        public static readonly string ZL4 = "ZL4";
        public static readonly string ZL5 = "ZL5";
    }

    public static class TypeMateriel
    {
        public static readonly string CAVE = "CAVE";
        /// <summary>No file shows this code: the name stands for it.</summary>
        public static readonly string VENDANGE = "VENDANGE";
    }

    public static class ProfilCourbes
    {
        /// <summary>Number of criteria a curve profile holds (Critere1Id ... Critere5Id).</summary>
        public const int NbCriteresParProfil = 5;
    }

    /// <summary>Number formats of quantities.</summary>
    public static class FormatTextDecimal
    {
        public static readonly string ZERO_DECIMALES = "0";
        public static readonly string DEUX_DECIMALES = "0.00";
        public static readonly string QUATRE_DECIMALES = "0.0000";
        public static readonly string SIX_DECIMALES = "0.000000";
    }

    /// <summary>Number of decimals of quantities.</summary>
    public static partial class NbDecimales
    {
        public const int FORMAT_PAR_DEFAUT = 2;
        public const int ZERO_DECIMALE = 0;
        public const int DEUX_DECIMALES = 2;
        public const int QUATRE_DECIMALES = 4;
        public const int SIX_DECIMALES = 6;
    }
}
