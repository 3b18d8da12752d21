/*
 * Declares a one-operation WCF contract that returns every TypeComptaEcritureQte as a list inside
 * a BusinessResult, with no filter argument.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Xml.Serialization;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Compta
{
	[ServiceContract]
	[StandardFaults]
	public interface ITypeComptaEcritureQteService : IServiceBase
	{
		[OperationContract]
		BusinessResult<List<TypeComptaEcritureQte>> ChargerListeTypeComptaEcritureQte();
	}
}
