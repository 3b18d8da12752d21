/*
 * Two enums: an internal backward/forward navigation direction and three public URL kinds.
 */
namespace Lanlavik.GC.GestionCom.Import.PartenaireCodeOnLine
{
    internal enum DirectionNavigation
    {
        Precedent,
        Suivant
    }

    public enum CodeOnLineTypeURL
    {
        Appairage,
        Token,
        SiteCodeOnLine
    }
}
