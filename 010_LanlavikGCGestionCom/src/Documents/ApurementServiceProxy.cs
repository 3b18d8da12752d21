/*
 * Binds ServiceProviderHelper to IApurementService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Documents
{
	public class ApurementServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IApurementService>
	{
	}
}
