/*
 * Binds SharedServiceProviderHelper to ITravailAFaconService and declares no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class SharedTravailAFaconServiceProxy : Lanlavik.ServiceModel.SharedServiceProviderHelper<ITravailAFaconService>
	{
	}
}
