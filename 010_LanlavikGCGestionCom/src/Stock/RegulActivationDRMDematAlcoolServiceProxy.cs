/*
 * Binds ServiceProviderHelper to IRegulActivationDRMDematAlcoolService and adds no members of its
 * own.
 */
namespace Lanlavik.GC.GestionCom.Stock
{
	public class RegulActivationDRMDematAlcoolServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IRegulActivationDRMDematAlcoolService>
	{
	}
}
