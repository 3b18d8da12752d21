/*
 * Declares a WCF contract to save and load document editions through one DocumentEditionParameter,
 * and to check whether a definitive edition exists for a document or a societe.
 */
using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Documents
{
    [ServiceContract]
    [StandardFaults]
    public interface IDocumentEditionStreamingService : IServiceBase
    {
        [OperationContract]
        ResponseBase SauverEdition(DocumentEditionParameter parameter);

        /// <summary>
        /// Returns a StreamResponse instead of a BusinessResult, so the edition content comes back
        /// as a stream.
        /// </summary>
        [OperationContract]
        StreamResponse ChargerEdition(DocumentEditionParameter parameter);

        [OperationContract]
        BusinessResult<bool> ExisteEditionDefinitive(Guid documentId);

        [OperationContract]
        BusinessResult<bool> ExisteAuMoinsUneEditionDefinitiveSurSociete(Guid societeId);
    }
}
