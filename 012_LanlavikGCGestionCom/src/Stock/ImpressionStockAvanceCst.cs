// Column widths of the advanced stock printout (grid pixels), by kind of column, that part 015's generator gives.
namespace Lanlavik.GC.GestionCom.Stock
{
    public static partial class ImpressionStockAvanceCst
    {
        // no file shows these values; chosen
        public const int TAILLE_COLONNE_CODECOURT = 60;
        public const int TAILLE_COLONNE_CODE = 90;
        public const int TAILLE_COLONNE_LIBELLE = 180;
        public const int TAILLE_COLONNE_QTE = 90;
        public const int TAILLE_COLONNE_LAP = 90;
    }
}
