/*
 * Declares the WCF contract for integrity-control records. It saves records for documents, deleted
 * documents, client-merge journal entries, TPV cash movements and payments. It loads document
 * records by filter or by document Guid, or as a count of document fingerprints. Each call returns
 * a BusinessResult, typed when it carries data.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers.Integrite;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
	[ServiceContract]
	[StandardFaults]
	public interface IControleIntegriteService : IServiceBase
	{
	    [OperationContract]
	    BusinessResult SauverControleIntegriteDocument(ControleIntegriteDocument controleIntegriteDocument);

        [OperationContract]
        BusinessResult SauverControleIntegriteJournalisationFusionClient(
            ControleIntegriteJournalisationFusionClient controleIntegriteJournalisationFusionClient);
        

        [OperationContract]
        BusinessResult SauverControleIntegriteTPVMvtEspece(ControleIntegriteTPVMvtEspece controleIntegriteTPVMvtEspece);

	    [OperationContract]
	    BusinessResult SauverControleIntegriteDocumentSupprime(ControleIntegriteDocumentSupprime controleIntegriteDocumentSupprime);

	    /// <summary>
	    /// Unlike the other save operations, this one takes payments as a list, so several
	    /// ControleIntegriteReglement records travel in one call.
	    /// </summary>
	    [OperationContract]
        BusinessResult SauverControleIntegriteReglement(List<ControleIntegriteReglement> listControleIntegriteReglement);

	    [OperationContract]
        BusinessResult<List<ControleIntegriteDocument>> ChargerListeControleIntegriteDocument(ControleIntegriteFiltre filtre);

	    /// <summary>
	    /// Takes no argument; the count comes back as the int inside BusinessResult&lt;int&gt;.
	    /// </summary>
	    [OperationContract]
        BusinessResult<int> ChargerNombreEmpreintesDocuments();


	    [OperationContract]
	    BusinessResult<ControleIntegriteDocument> ChargerControleIntegritePourDocument(System.Guid documentId);
    }
}
