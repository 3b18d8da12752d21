/*
 * Declares a one-operation WCF contract that records, from the doitEnvoyerParamSD flag, whether
 * sending parameters to the central site is recommended.
 */
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Divers
{
	[ServiceContract]
	[StandardFaults]
	public interface ISaisieDecentraliseeService : IServiceBase
	{
		[OperationContract]
		BusinessResult MettreAJourEnvoiParamRecommandePourSiteCentral(bool doitEnvoyerParamSD);
	}
}
