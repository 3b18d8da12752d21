// Missing from the first commit, written from its callers (part 005's register print, through IImpressionRegistreStreamingService,
// part 004): the lines of the entries/exits, bottling and other registers of a period, streamed as a list
// (ImpressionRegistreStreamingHelper). They are the warehouse's movement lines up to the period's last day
// (MvtComptaMatDAL.ChargerLignesEntrFisc) made into the register's lines by part 004's ImpressionRegistreLignesRules; a
// register that no file ties to movement lines is refused there, saying so, with an empty list.
using System.Collections.Generic;
using System.IO;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.ComptaMat.Registres
{
    public class ImpressionRegistreStreamingService : ServiceBase, IImpressionRegistreStreamingService
    {
        public ImpressionRegistreStreamResponse ChargerRegistreESIterations(ImpressionRegistreESParameters parametres)
        {
            ImpressionRegistreES demande = parametres.ImpressionRegistreES;
            var businessResult = new BusinessResult();
            List<MvtComptaMatDetail> lignes = MvtComptaMatDAL.ChargerLignesEntrFisc(demande.ImpressionRegistreCommun.EntrFiscId, demande.ImpressionRegistreCommun.DateFin, businessResult);
            return Repondre(businessResult, businessResult.IsSuccess ? ImpressionRegistreLignesRules.ConstruireLignesRegistreES(lignes, demande) : null);
        }

        public ImpressionRegistreStreamResponse ChargerRegistreEmboutIterations(ImpressionRegistreEmboutParameters parametres)
        {
            ImpressionRegistreEmbout demande = parametres.ImpressionRegistreEmbout;
            var businessResult = new BusinessResult();
            List<MvtComptaMatDetail> lignes = MvtComptaMatDAL.ChargerLignesEntrFisc(demande.ImpressionRegistreCommun.EntrFiscId, demande.ImpressionRegistreCommun.DateFin, businessResult);
            return Repondre(businessResult, businessResult.IsSuccess ? ImpressionRegistreLignesRules.ConstruireLignesRegistreEmbout(lignes, demande) : null);
        }

        public ImpressionRegistreStreamResponse ChargerRegistreAutresIterations(ImpressionRegistreAutresParameters parametres)
        {
            ImpressionRegistreAutre demande = parametres.ImpressionRegistreAutre;
            var businessResult = new BusinessResult();
            List<MvtComptaMatDetail> lignes = MvtComptaMatDAL.ChargerLignesEntrFisc(demande.ImpressionRegistreCommun.EntrFiscId, demande.ImpressionRegistreCommun.DateFin, businessResult);
            List<ImpressionMvtComptaMatDetail> resultat = null;
            if (businessResult.IsSuccess)
            {
                BusinessResult<List<ImpressionMvtComptaMatDetail>> brLignes = ImpressionRegistreLignesRules.ConstruireLignesRegistreAutre(lignes, demande);
                businessResult.Merge(brLignes);
                resultat = brLignes.Value;
            }
            return Repondre(businessResult, resultat);
        }

        private static ImpressionRegistreStreamResponse Repondre(BusinessResult businessResult, List<ImpressionMvtComptaMatDetail> lignes)
        {
            var stream = new MemoryStream();
            ImpressionRegistreStreamingHelper.EcrireReponseChargerRegistre(stream, businessResult.IsSuccess ? lignes : new List<ImpressionMvtComptaMatDetail>());
            stream.Position = 0;
            return new ImpressionRegistreStreamResponse { Br = businessResult, Stream = stream };
        }
    }
}
