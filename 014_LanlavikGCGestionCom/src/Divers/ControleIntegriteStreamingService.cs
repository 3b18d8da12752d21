/*
 * Builds an integrity-check snapshot by loading several record lists through
 * ControleIntegriteService with the caller's filter. Each load's outcome is merged into one
 * BusinessResult. The assembled ControleIntegriteGlobal is then serialized with
 * DataContractSerializer into a MemoryStream for a streaming WCF client. Ownership of that stream
 * passes from resultWrite to response once: the finally block disposes resultWrite only if the
 * handoff never happened, and an OperationCompleted handler disposes response after WCF has sent
 * it. Three loads (TPV settlements, deleted documents, processing reports) end the method early on
 * failure; the others only record their error and let serialization go on.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common.Divers.Integrite;
using Lanlavik.GC.GestionCom.Divers.Integrite;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.GC.GestionCom.Divers
{
    public class ControleIntegriteStreamingService : ServiceBase, IControleIntegriteStreamingService, IServiceBase
    {
        /// <summary>
        /// Returns a response whose Br holds every merged outcome. On an early return the Stream is
        /// still empty; otherwise it holds the serialized ControleIntegriteGlobal positioned at its
        /// start.
        /// </summary>
        public ControleIntegriteChargerStreamResponse ChargerControleIntegriteAvecFiltre(ControleIntegriteChargerParameters controleIntegriteChargerParameters)
        {
            Requires.NotNull<ControleIntegriteChargerParameters>(controleIntegriteChargerParameters, "controleIntegriteChargerParameters");
            // Holds the object that the OperationCompleted handler disposes; it is set only at a
            // handoff point.
            ControleIntegriteChargerStreamResponse response = null;
            // Owns the buffer until the handoff; the finally block uses its nullness to decide
            // whether disposal falls to this method.
            ControleIntegriteChargerStreamResponse resultWrite = null;

            try
            {
                resultWrite = new ControleIntegriteChargerStreamResponse
                {
                    Br = new BusinessResult(),
                    Stream = new MemoryStream()
                };
                // OperationContext.Current is null when the method runs outside a WCF operation;
                // then no handler is registered, and disposing the response falls to the caller.
                OperationContext currentContext = OperationContext.Current;
                if (currentContext != null)
                {
                    // The stream must stay open until WCF has finished sending it, so disposal
                    // waits for OperationCompleted instead of happening in this method. The
                    // closure reads response when the event fires, so it sees the value set
                    // before the method returns.
                    currentContext.OperationCompleted += ((sender, args) =>
                   {
                       // Stays null if an exception escaped before any handoff, in which case the
                       // finally block has already disposed resultWrite.
                       if (response != null)
                       {
                           response.Dispose();
                       }
                   }
                       );
                }
                var controleIntegriteGlobal = new ControleIntegriteGlobal();
                ControleIntegriteService controleIntegriteService = new ControleIntegriteService();

                // The document list is added before its result is checked. Because Merge
                // accumulates into Br, a failure here is only caught by the IsSuccess test after
                // the next load.
                var retLDocument = controleIntegriteService.ChargerListeControleIntegriteDocument(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                controleIntegriteGlobal.ListeControleIntegriteDocument.AddRange(retLDocument.Value);
                resultWrite.Br.Merge(retLDocument);

                var retLIReg = ControleIntegriteService.ChargerListeControleIntergriteReglementsTPV(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                resultWrite.Br.Merge(retLIReg);
                // On failure the Br is returned with an empty stream, and resultWrite is cleared
                // so the finally block leaves disposal to the OperationCompleted handler.
                if (!resultWrite.Br.IsSuccess)
                {
                    response = resultWrite;
                    resultWrite = null;
                    return response;
                }

                if (retLIReg.Value.Count > 0)
                {
                    controleIntegriteGlobal.ListeControleIntegriteReglement.AddRange(retLIReg.Value);
                }

                var retLDocSup = ControleIntegriteService.ChargerListeControleIntegriteDocumentSupprime(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                resultWrite.Br.Merge(retLDocSup);
                if (!resultWrite.Br.IsSuccess)
                {
                    response = resultWrite;
                    resultWrite = null;
                    return response;
                }

                if (retLDocSup.Value.Count > 0)
                {
                    controleIntegriteGlobal.ListeControleIntegriteDocumentSupprime.AddRange(retLDocSup.Value);
                }

                var retLRDT = ControleIntegriteService.ChargerListeControleIntegriteRapportDeTraitement(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                resultWrite.Br.Merge(retLRDT);
                if (!resultWrite.Br.IsSuccess)
                {
                    response = resultWrite;
                    resultWrite = null;
                    return response;
                }

                if (retLRDT.Value.Count > 0)
                {
                    controleIntegriteGlobal.ListeControleIntegriteRapportDeTraitement.AddRange(retLRDT.Value);
                }

                // This load, like the sync and refund loads below, adds its values unconditionally
                // and never stops the method; a failure only ends up in Br.
                var retLTPVMvtEspece = ControleIntegriteService.ChargerListeControleIntegriteTPVMvtEspece(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                controleIntegriteGlobal.ListeControleIntegriteTPVMvtEspece.AddRange(retLTPVMvtEspece.Value);
                resultWrite.Br.Merge(retLTPVMvtEspece);

                var retListeControleIntegriteJournalisationFusionClient = ControleIntegriteService.ChargerListeControleIntegriteJournalisationFusionClient(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                resultWrite.Br.Merge(retListeControleIntegriteJournalisationFusionClient);
                // This load and the history loads below add values only when their own call
                // succeeded, so a failed load leaves its list empty while later loads still run.
                if (retListeControleIntegriteJournalisationFusionClient.IsSuccess)
                {
                    controleIntegriteGlobal.ListeControleIntegriteJournalisationFusionClient.AddRange(retListeControleIntegriteJournalisationFusionClient.Value);
                }
                
                var retLHistOpDoc = ControleIntegriteService.ChargerListeControleIntegriteHistoriqueOperationDocument(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                resultWrite.Br.Merge(retLHistOpDoc);
                if(retLHistOpDoc.IsSuccess)
                {
                    controleIntegriteGlobal.ListeControleIntegriteHistoriqueOperationDocument.AddRange(retLHistOpDoc.Value);
                }

                var retLHistOpDocDetail = ControleIntegriteService.ChargerListeControleIntegriteHistoriqueOperationDocDetail(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                resultWrite.Br.Merge(retLHistOpDocDetail);
                if (retLHistOpDocDetail.IsSuccess)
                {
                    controleIntegriteGlobal.ListeControleIntegriteHistoriqueOperationDocDetail.AddRange(retLHistOpDocDetail.Value);
                }

                var retLHistOpSurPropDoc = ControleIntegriteService.ChargerListeControleIntegriteHistoriqueOperationSurProprieteDocument(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                resultWrite.Br.Merge(retLHistOpSurPropDoc);
                if (retLHistOpSurPropDoc.IsSuccess)
                {
                    controleIntegriteGlobal.ListeControleIntegriteHistoriqueOperationSurPropriDocument.AddRange(retLHistOpSurPropDoc.Value);
                }

                var retLHistOpSurPropDocDetail = ControleIntegriteService.ChargerListeControleIntegriteHistoriqueOperationSurProprieteDocDetail(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                resultWrite.Br.Merge(retLHistOpSurPropDocDetail);
                if (retLHistOpSurPropDocDetail.IsSuccess)
                {
                    controleIntegriteGlobal.ListeControleIntegriteHistoriqueOperationSurPropriDocDetail.AddRange(retLHistOpSurPropDocDetail.Value);
                }

                var retSyncEn = ControleIntegriteService.ChargerListeControleIntegriteSyncEn(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                controleIntegriteGlobal.ListeControleIntegriteSyncEn.AddRange(retSyncEn.Value);
                resultWrite.Br.Merge(retSyncEn);

                var retSyncLi = ControleIntegriteService.ChargerListeControleIntegriteSyncLi(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                controleIntegriteGlobal.ListeControleIntegriteSyncLi.AddRange(retSyncLi.Value);
                resultWrite.Br.Merge(retSyncLi);

                var retListeControleIntegriteTPVRemboursement = ControleIntegriteService.ChargerListeControleIntegriteTPVRemboursement(controleIntegriteChargerParameters.ControleIntegriteFiltre);
                controleIntegriteGlobal.ListeControleIntegriteTPVRemboursement.AddRange(retListeControleIntegriteTPVRemboursement.Value);
                resultWrite.Br.Merge(retListeControleIntegriteTPVRemboursement);
                
                // The serializer is bound to ControleIntegriteGlobal, so the client must read the
                // stream back as that same data contract type.
                DataContractSerializer dts = new DataContractSerializer(typeof(ControleIntegriteGlobal));
                dts.WriteObject(resultWrite.Stream, controleIntegriteGlobal);
                resultWrite.Stream.Flush();
                // Rewinds the buffer so WCF streams from the first byte; left at the end, the
                // reader would get no data.
                resultWrite.Stream.Position = 0;
                // Handoff: from here the OperationCompleted handler owns disposal, and the finally
                // block does nothing.
                response = resultWrite;
                resultWrite = null;
            }
            finally
            {
                if (resultWrite != null)
                {
                    // Reached only when no handoff to response happened, so the buffer is
                    // released here rather than leaked.
                    resultWrite.Dispose();
                }
            }

            // A response can reach here with a failed Br from one of the non-stopping loads, yet
            // still carry a full serialized stream.
            return response;
        }
    }
}
