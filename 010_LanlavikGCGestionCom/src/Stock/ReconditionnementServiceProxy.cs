/*
 * Binds ServiceProviderHelper to IReconditionnementService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class ReconditionnementServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IReconditionnementService>
	{
	}
}
