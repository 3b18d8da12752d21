/*
 * Lets callers put focus on the code field of the billing company entry.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface ISaisieEntrepriseFacturante
    {
        #region Méthodes

        void MettreFocusSurCode();
        #endregion
    }
}
