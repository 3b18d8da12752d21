using System;
using System.Collections.Generic;
using System.IO;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Divers.DAL;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.GC.GestionCom.Divers
{
    public class ArchiveExerciceStreamingService : ServiceBase, IArchiveExerciceStreamingService
    {
        /// <summary>
        /// Cette méthode permet de charger sous la forme d'un flux binaire les exercices de la base de données
        /// </summary>
        /// <param name="parameter">Paramètres contenant les identifiants des exercices à renvoyer</param>
        public StreamResponse ChargerListeDetail(ArchiveExerciceParameters parameter)
        {
            StreamResponse response = null;
            // The finally block disposes the response only if an exception escapes before ownership
            // passes to the local returned below; on success the variable is nulled so it
            // disposes nothing.
            StreamResponse streamResponse = new StreamResponse();
            try
            {
                streamResponse.Br = new BusinessResult();
                streamResponse.Stream = new MemoryStream();

                // We use OperationCompleted because it's called after the serialization and Dispose
                // see http://stackoverflow.com/questions/4807561/who-disposes-the-returned-stream-of-a-wcf-method-with-a-stream-as-it-s-return-val
                OperationContext.Current.OperationCompleted += (sender, args) =>
                {
                    if (response != null)
                        response.Dispose();
                };

                BusinessResult<List<ArchiveExerciceDetail>> br = ChargerListeDetailInternal(parameter.ListeExerciceId);
                streamResponse.Br.Merge(br);
                if (br.IsSuccess)
                {
                    ArchiveExerciceStreamingHelper.EcrireReponseChargerListeDetail(br.Value, streamResponse.Stream);
                    streamResponse.Stream.Flush();
                    // The stream is rewound so WCF reads it from the beginning; on failure it
                    // stays empty and the client relies on Br.
                    streamResponse.Stream.Position = 0;
                }

                // Handing over ownership here and then setting the variable to null keeps
                // the response alive for the caller.
                response = streamResponse;
                streamResponse = null;
            }
            finally
            {
                if (streamResponse != null)
                    streamResponse.Dispose();
            }

            return response;
        }

        private static BusinessResult<List<ArchiveExerciceDetail>> ChargerListeDetailInternal(List<Guid> listeExercice)
        {
            return ArchiveExerciceDAL.ChargerListeArchiveExerciceDetail(listeExercice);
        }

    }
}
