/*
 * Binds ServiceProviderHelper to IParamEDISocieteService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Expeditions
{
	public class ParamEDISocieteServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamEDISocieteService>
	{
	}
}
