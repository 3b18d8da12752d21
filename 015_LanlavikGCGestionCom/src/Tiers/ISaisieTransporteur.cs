/*
 * Lets callers put focus on the denomination field of the carrier entry.
 */
namespace Lanlavik.GC.GestionCom.Tiers
{
    public interface ISaisieTransporteur
    {
        #region Méthodes

        void MettreFocusSurDenomination();
        #endregion
    }
}
