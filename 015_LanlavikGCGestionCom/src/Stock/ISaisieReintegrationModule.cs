/*
 * Reports whether the reintegrated goods were drawn under acquitté status.
 */
using Lanlavik.CFGIP.General.Divisions;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface ISaisieReintegrationModule
    {
        #region Proprietes
        bool EstPreleveEnAcquitte { get; }
        #endregion
    }
}
