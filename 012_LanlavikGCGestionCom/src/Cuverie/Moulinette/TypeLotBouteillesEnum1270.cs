// Missing from the first commit, written from its caller (InventaireDAL1270, column TypeLotBouteillesId): the kind of a 1270 lot
// of bottles; only the bottles kept after bottling (BTT_APRES_MISE) are told apart. No file shows the codes: the names stand as codes.
namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum TypeLotBouteillesEnum1270
    {
        None,
        BTT_APRES_MISE,
    }
}
