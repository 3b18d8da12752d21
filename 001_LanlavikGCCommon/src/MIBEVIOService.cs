namespace Lanlavik.GC.Common
{
    /// <summary>
    /// Contrat sous lequel les services UI de GestionCom sont exportés (MEF).
    /// </summary>
    public interface MIBEVIOService
    {
    }
}
