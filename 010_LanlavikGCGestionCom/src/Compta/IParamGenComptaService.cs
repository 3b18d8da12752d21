/*
 * Declares the WCF contract for accounting parameters. It loads the list of ParamComptaEntreprise
 * entries and the single ParamGenCompta, and saves one item of either kind per call. Results and
 * errors travel in a BusinessResult, which is typed when it carries data.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Compta
{
	[ServiceContract]
	[StandardFaults]
	public interface IParamGenComptaService : IServiceBase
	{
		[OperationContract]
		BusinessResult<List<ParamComptaEntreprise>> ChargerParamComptaEntreprise();
		[OperationContract]
		BusinessResult<ParamGenCompta> ChargerParamGenCompta();
		[OperationContract]
		BusinessResult SauverParamComptaEntreprise(ParamComptaEntreprise paramComptaEntreprise);
		[OperationContract]
		BusinessResult SauverParamGenCompta(ParamGenCompta paramGenCompta);
	}
}
