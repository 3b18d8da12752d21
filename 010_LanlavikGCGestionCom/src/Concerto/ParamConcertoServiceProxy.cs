/*
 * Binds ServiceProviderHelper to IParamConcertoService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Concerto
{
	public class ParamConcertoServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamConcertoService>
	{
	}
}
