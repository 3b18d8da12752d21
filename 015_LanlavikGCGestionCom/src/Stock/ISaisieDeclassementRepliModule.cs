/*
 * Reports whether the declassement entry is a repli with a derived product.
 */
using Lanlavik.CFGIP.General.Divisions;

namespace Lanlavik.GC.GestionCom.Stock
{
    public interface ISaisieDeclassementRepliModule
    {
        #region Proprietes
        bool EstRepliAvecProduitDerive { get; }
        #endregion
    }
}
