// Missing from the first commit, written from its caller (InventaireDAL1270, column ModelePileBarriquesId), modelled on
// TypePileBarriquesEnum: the layout of a 1270 pile of barrels. No file shows the codes: the names stand as codes.
namespace Lanlavik.GC.Cuverie.Moulinette
{
    public enum TypePileBarriquesEnum1270
    {
        Simple,
        Double,
        Pyramide,
        Quinconce,
        Palette,
        Libre,
        AutreNonDefini,
    }
}
