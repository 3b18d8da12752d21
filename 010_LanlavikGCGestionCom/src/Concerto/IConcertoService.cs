/*
 * Declares the two-step WCF contract for sending to Concerto. PreparerEnvoiVersConcerto turns a
 * DcaConcerto into XML bytes and a dossier reference, and EnvoyerXmlVersConcerto takes those two
 * outputs plus a signature. Both calls report through a bool return and an out BusinessResult.
 */
using System.ServiceModel;

using Lanlavik.Data;
using Lanlavik.ServiceModel;

using Lanlavik.GC.GestionCom.Concerto.Metier;

namespace Lanlavik.GC.GestionCom.Concerto
{
	[ServiceContract]
	[StandardFaults]
	public interface IConcertoService: IServiceBase
	{
		[OperationContract]
		bool PreparerEnvoiVersConcerto(DcaConcerto dca, string prefixeRefDossier, out string refDossier, out byte[] xmlDca, out BusinessResult br);

		[OperationContract]
		bool EnvoyerXmlVersConcerto(string refDossier, byte[] xmlDca, byte[] xmlSignature, ConcertoWebServiceEnum wsInvoque, out BusinessResult br);
	}
}
