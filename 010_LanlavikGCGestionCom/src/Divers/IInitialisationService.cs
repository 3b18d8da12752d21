/*
 * Declares the WCF contract for database setup and upkeep. It initialises a base, or a named base
 * at a given path, and compares two bases by schema list, structure or table data. It also
 * refreshes SQL users and reference data, finalises an initialisation between two domaine numbers,
 * and runs the ControlerPresenseValdico check.
 */
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
	[ServiceContract]
	[StandardFaults]
	public interface IInitialisationService : IServiceBase
	{
		/// <summary>
		/// The result wraps a nullable Guid, so a successful call may still carry no id.
		/// </summary>
		[OperationContract]
		BusinessResult<System.Nullable<System.Guid>> InitialiserBase(InitialisationInformation initialisationInformation);
		[OperationContract]
		BusinessResult InitialiserBasePourTU(string nomBDD, string cheminBDD);
		[OperationContract]
		BusinessResult<string> ComparerBaseSchema(string nomBDD1, string nomBDD2, System.Collections.Generic.List<string> listeSchemas);
		[OperationContract]
		BusinessResult<string> ComparerBaseStructure(string nomBDD1, string nomBDD2, string scriptFile);
		[OperationContract]
		BusinessResult<string> ComparerBaseDonnees(string nomBDD1, string nomBDD2, string listeTable, string scriptFile);
		[OperationContract]
		void MiseAJourUtilisateursSQL(out BusinessResult br);
		[OperationContract]
		void ActualiserDonneesDeReference(out BusinessResult businessResult);
		/// <summary>
		/// This operation returns nothing and has no out BusinessResult, so the contract gives the
		/// caller no outcome for it.
		/// </summary>
		[OperationContract]
		void FinaliserInitialisationBDD(int ancienDomaine, int nouveauDomaine, string cheminApplication, string cheminPathData, string codeDossier);
		[OperationContract]
		BusinessResult ControlerPresenseValdico(string cheminApplication, string codeDossier);
	}
}
