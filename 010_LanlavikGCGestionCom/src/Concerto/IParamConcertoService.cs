/*
 * Declares the WCF contract that loads and saves ParamConcerto. Errors come back through an out
 * BusinessResult instead of a wrapped return value.
 */
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Concerto
{
	[ServiceContract]
    [StandardFaults]
	public interface IParamConcertoService: IServiceBase
	{
		[OperationContract]
		ParamConcerto Charger(out BusinessResult br);

		[OperationContract]
		bool Sauver(ParamConcerto paramConcerto, out BusinessResult br);
	}
}
