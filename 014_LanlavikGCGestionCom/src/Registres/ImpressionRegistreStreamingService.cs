// Missing from the first commit, written from its callers (part 005's register print, through IImpressionRegistreStreamingService,
// part 004): the lines of the entries/exits, bottling and other registers of a period. No file of the first commit shows how
// they are read from the movements; as the DRM print's lines (ImpressionDRMService), the service answers with an error saying so
// and an empty list, rather than registers of its own invention.
using System.Collections.Generic;
using System.IO;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Registres
{
    public class ImpressionRegistreStreamingService : ServiceBase, IImpressionRegistreStreamingService
    {
        /// <summary>The message of a register's lines that no file shows how to read.</summary>
        internal const string LectureRegistreIndisponible = "ComptaMat.Registres.Erreur.ImpressionRegistre.LectureIndisponible";

        public ImpressionRegistreStreamResponse ChargerRegistreESIterations(ImpressionRegistreESParameters parametres)
        {
            return RepondreLignesIndisponibles();
        }

        public ImpressionRegistreStreamResponse ChargerRegistreEmboutIterations(ImpressionRegistreEmboutParameters parametres)
        {
            return RepondreLignesIndisponibles();
        }

        public ImpressionRegistreStreamResponse ChargerRegistreAutresIterations(ImpressionRegistreAutresParameters parametres)
        {
            return RepondreLignesIndisponibles();
        }

        private static ImpressionRegistreStreamResponse RepondreLignesIndisponibles()
        {
            var businessResult = new BusinessResult();
            businessResult.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ManqueInfoRegistre, LectureRegistreIndisponible);
            var stream = new MemoryStream();
            ImpressionRegistreStreamingHelper.EcrireReponseChargerRegistre(stream, new List<ImpressionMvtComptaMatDetail>());
            stream.Position = 0;
            return new ImpressionRegistreStreamResponse { Br = businessResult, Stream = stream };
        }
    }
}
