/*
 * Binds ServiceProviderHelper to IParamCourrierMailingService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.GRC
{
	public class ParamCourrierMailingServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamCourrierMailingService>
	{
	}
}
