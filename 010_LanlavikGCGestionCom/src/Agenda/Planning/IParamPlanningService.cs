/*
 * Declares the WCF contract for planning parameters. It can load and save a ParamPlanning and
 * switch the display of agenda tasks on or off, and each result comes back in a BusinessResult.
 */
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Agenda.Planning
{
	[ServiceContract]
	[StandardFaults]
	public interface IParamPlanningService : IServiceBase
	{
		[OperationContract]
		BusinessResult<ParamPlanning> ChargerParamPlanning();
		[OperationContract]
		BusinessResult SauverParamPlanning(ParamPlanning paramPlanning);

        [OperationContract]
        BusinessResult ModifierVisibiliteTachesAgenda(bool estAffichageTachesActif);
	}
}
