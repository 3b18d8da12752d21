using System;
using System.IO;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;
using Lanlavik.GC.GestionCom.Documents.DAL;

namespace Lanlavik.GC.GestionCom.Documents
{
    /// <summary>
    /// Service de gestion de stream de l'entité Edition
    /// </summary>
    public class DocumentEditionStreamingService : ServiceBase, IDocumentEditionStreamingService
    {
        /// <summary>
        /// Charger l'Edition
        /// </summary>
        /// <param name="parameter">Paramètres système (date, langue, devise, dossier, rôle...)</param>
        /// <returns>Stream de l'Edition</returns>
        public StreamResponse ChargerEdition(DocumentEditionParameter parameter)
        {
            StreamResponse response = null;
            if (parameter != null)
            {
                StreamResponse sr = null;
                try
                {
                    sr = new StreamResponse
                    {
                        Br = new BusinessResult()
                    };
                    // The handler disposes the response only after WCF has finished sending it;
                    // disposing earlier would close the stream before it is written.
                    OperationContext.Current.OperationCompleted += delegate { if (response != null)response.Dispose();};
                    BusinessResult<byte[]> brEdition = ChargerEdition(parameter.DocumentId);
                    sr.Br.Merge(brEdition);
                    if (brEdition.IsSuccess && (brEdition.Value != null))
                    {
                        // The stream is rewound to 0 after writing, otherwise the reader would
                        // start at the end and send nothing.
                        sr.Stream = new MemoryStream();
                        sr.Stream.Write(brEdition.Value, 0, brEdition.Value.Length);
                        sr.Stream.Flush();
                        sr.Stream.Position = 0;
                    }
                    // Ownership passes to response and sr is cleared so the finally block only
                    // disposes a response left half-built by an exception.
                    response = sr;
                    sr = null;
                }
                finally
                {
                    if (sr != null)
                    {
                        sr.Dispose();
                    }
                }
            }
            // A null parameter returns null, not a response carrying an error.
            return response;
        }

        /// <summary>
        /// Charge l'édition PDF d'un document donné
        /// </summary>
        /// <param name="documentId">Id du document auquel on souhaite charger le PDF</param>
        /// <returns>Message indiquant l'état de la procedure</returns>
        public static BusinessResult<byte[]> ChargerEdition(Guid documentId)
        {
            return DocumentEditionDAL.ChargerEdition(documentId);
        }

        /// <summary>
        /// Sauvegarde l'Edition
        /// </summary>
        /// <param name="parameter">Paramètres système (date, langue, devise, dossier, rôle...)</param>
        /// <returns>Message indiquant l'état de la procedure</returns>
        public ResponseBase SauverEdition(DocumentEditionParameter parameter)
        {
            ResponseBase response = new ResponseBase();
            if (parameter != null)
            {
                // The edition is read from the incoming stream; a null parameter returns a
                // response with no result set.
                response.Br = SauverEdition(DocumentEditionStreamingHelper.LireParametreSauver(parameter.InStream));
            }
            return response;
        }
        
        /// <summary>
        /// Sauvegarde l'édition passée en paramètre
        /// </summary>
        /// <param name="documentEdition">Donnée sur le document à sauvegarder</param>
        /// <returns>Message indiquant l'état de la procédure</returns>
        public static BusinessResult SauverEdition(DocumentEdition documentEdition)
        {
            return DocumentEditionDAL.SauverDocumentEdition(documentEdition);
        }

        /// <summary>
        /// BL-128385 - On vérifie s'il existe une édition ou une réédition pour un document donné
        /// </summary>
        /// <param name="documentId">Id du document auquel on souhaite charger le PDF</param>
        /// <returns>Présence d'une édition</returns>
        public BusinessResult<bool> ExisteEditionDefinitive(Guid documentId)
        {
            return DocumentEditionDAL.ExisteEditionDefinitive(documentId);
        }

        /// <summary>
        /// BL-128385 - On vérifie s'il existe au moins une édition définitive pour une société donnée
        /// </summary>
        /// <param name="societeId">Id de la société</param>
        /// <returns>Présence d'une édition</returns>
        public BusinessResult<bool> ExisteAuMoinsUneEditionDefinitiveSurSociete(Guid societeId)
        {
            return DocumentEditionDAL.ExisteAuMoinsUneEditionDefinitiveSurSociete(societeId);
        }
    }
}
