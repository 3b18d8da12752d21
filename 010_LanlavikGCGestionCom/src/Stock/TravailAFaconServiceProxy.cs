/*
 * Binds ServiceProviderHelper to ITravailAFaconService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class TravailAFaconServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ITravailAFaconService>
	{
	}
}
