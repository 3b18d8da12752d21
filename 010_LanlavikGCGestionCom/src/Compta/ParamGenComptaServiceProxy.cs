/*
 * Binds ServiceProviderHelper to IParamGenComptaService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Compta
{
	public class ParamGenComptaServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamGenComptaService>
	{
	}
}
