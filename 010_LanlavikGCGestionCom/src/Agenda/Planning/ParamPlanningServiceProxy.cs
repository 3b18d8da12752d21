/*
 * Binds ServiceProviderHelper to IParamPlanningService and adds no members of its own.
 */
namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
	public class ParamPlanningServiceProxy : Lanlavik.ServiceModel.ServiceProviderHelper<IParamPlanningService>
	{
	}
}
