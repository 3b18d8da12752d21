/*
 * Binds ServiceProviderHelper to ICampagneCommunicationService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
	public class CampagneCommunicationServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<ICampagneCommunicationService>
	{
	}
}
