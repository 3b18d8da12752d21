/*
 * Declares a WCF contract that loads GestionComDonneesRef reference data for a list of entity ids.
 * Errors are reported through an out BusinessResult.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Data;

namespace Lanlavik.GC.GestionCom
{
	[ServiceContract]
	[StandardFaults]
	public interface IGestionComDataProviderService : IServiceBase
	{
		[OperationContract]
		GestionComDonneesRef ChargerDonneesReference(List<string> listeIdEntite, out BusinessResult businessResult);
	}
}
