/*
 * Contract for a module that copies its report to the clipboard.
 */
namespace Lanlavik.GC.GestionCom.Divers
{
    public interface IControleIntegriteModule
    {
        void CopierRapportDansPressePapiers();
    }
}
