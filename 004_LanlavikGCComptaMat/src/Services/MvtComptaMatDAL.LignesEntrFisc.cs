// Missing from the first commit, written from its callers (part 014's DRM print and register print services): the lines of
// the non-cancelled movements of a bonded warehouse dated up to a day, each with its movement (read in the columns this DAL
// reads and writes, with the end-of-campaign mark and the taxable category that the stock sums read).
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.DAL;

namespace Lanlavik.GC.ComptaMat.Declarations.DAL
{
    public static partial class MvtComptaMatDAL
    {
        private const string FiltreLignesEntrFisc = " WHERE MD.DomaineId = @DOMAINEID AND M.EstAnnule = 0 AND MD.EntrFiscId = @ENTRFISCID AND MD.Dt <= @DTFIN";

        /// <summary>The lines of the warehouse's non-cancelled movements dated up to dtFin, in date order, each with its movement.</summary>
        public static List<MvtComptaMatDetail> ChargerLignesEntrFisc(Guid entrFiscId, DateTime dtFin, BusinessResult br)
        {
            var lignes = new List<MvtComptaMatDetail>();
            var mouvements = new Dictionary<Guid, MvtComptaMat>();
            string[] colonnesLigne = ColonnesDetail.Concat(new[] { "FinCampagne", "CategPdtImposableId" }).ToArray();
            using (var session = new GCDataAccessSession(br, typeof(MvtComptaMatDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + ComptaMatLectureEcriture.ListeColonnes("M", ColonnesEntete, NomsColonnesEntete)
                    + " FROM GCComptaMat.MvtComptaMat M WHERE M.DomaineId = @DOMAINEID AND M.Id IN (SELECT MD.MvtComptaMatId FROM GCComptaMat.MvtComptaMatDetail MD"
                    + " INNER JOIN GCComptaMat.MvtComptaMat M ON M.DomaineId = MD.DomaineId AND M.Id = MD.MvtComptaMatId" + FiltreLignesEntrFisc + ")"))
                {
                    ParametresLignesEntrFisc(command, entrFiscId, dtFin);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            MvtComptaMat mouvement = ComptaMatLectureEcriture.Lire<MvtComptaMat>(lecteur, ColonnesEntete, NomsColonnesEntete);
                            mouvements[mouvement.Id] = mouvement;
                        }
                    }
                }
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT " + ComptaMatLectureEcriture.ListeColonnes("MD", colonnesLigne)
                    + " FROM GCComptaMat.MvtComptaMatDetail MD INNER JOIN GCComptaMat.MvtComptaMat M ON M.DomaineId = MD.DomaineId AND M.Id = MD.MvtComptaMatId"
                    + FiltreLignesEntrFisc + " ORDER BY MD.Dt, MD.OrdreTri"))
                {
                    ParametresLignesEntrFisc(command, entrFiscId, dtFin);
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            MvtComptaMatDetail ligne = ComptaMatLectureEcriture.Lire<MvtComptaMatDetail>(lecteur, colonnesLigne);
                            MvtComptaMat mouvement;
                            ligne.MvtComptaMat = mouvements.TryGetValue(ligne.MvtComptaMatId, out mouvement) ? mouvement : null;
                            lignes.Add(ligne);
                        }
                    }
                }
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
            return lignes;
        }

        private static void ParametresLignesEntrFisc(DataAccessCommand command, Guid entrFiscId, DateTime dtFin)
        {
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("ENTRFISCID", entrFiscId);
            command.SetParam("DTFIN", dtFin);
        }
    }
}
