/*
 * Lets callers ask a harvest import screen to print its grid.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    public interface IImportRecolte
    {
        void ImprimerGrille();
    }
}
