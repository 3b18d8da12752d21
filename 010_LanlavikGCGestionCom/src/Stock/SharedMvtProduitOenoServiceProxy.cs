/*
 * Binds SharedServiceProviderHelper to IMvtProduitOenoService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedMvtProduitOenoServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<IMvtProduitOenoService>
	{
    }
}
