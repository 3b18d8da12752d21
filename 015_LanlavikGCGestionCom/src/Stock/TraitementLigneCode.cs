/*
 * Says how a code line is handled: reset to zero, loaded, or left alone.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    public enum TraitementLigneCode
    {
        RemiseAZero = 0,
        Chargement = 1,
        Aucun = 2
    }
}
