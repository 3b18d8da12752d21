/*
 * Empty subclass of FournisseurAncetreMvtBase that types the data provider passed to
 * CoupageTransformation.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
    public class FournisseurCoupageMvtComptaMat : FournisseurAncetreMvtBase
    {
    }
}
