// Missing from the first commit, written from its callers (ImpressionDRMService.ChargerDRMIterations, for part 005's DRM print):
// the DRM's blocked wines (VINBQ). Read as the first commit's blocked-wine DAL reads them (SaisieVinBloqueDAL.ChargerListeVinBloquePdt:
// GCGestCom.VinBloque, blockings BLOCA and releases DEBLO, the warehouse of its depot and company in GCGestCom.DepotSociete, the
// vintage code in GCComptaMat.Millesime) and taken to the wine through the product's family (GCGestCom.Produit.FamPdtId,
// GCGestCom.FamPdt.VinAlcId, as the Stock DALs join them): per wine, vintage and kind of blocking, the volume still blocked
// before the month (blockings less releases), blocked in the month and released in the month, up to the declaration's last
// day. A row with the three volumes nil is left out; the sort criteria of the list are not worked out.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class ImpressionDRMService
    {
        private static List<DRMBalanceIterationVINBQ> ChargerVinsBloques(Guid entrFiscId, DateTime dtDebut, DateTime dtFin, List<VinAlc> listeVinAlc,
            bool selectionAvanceeVinAlc, List<Guid> listeSelectionVinAlc, BusinessResult businessResult)
        {
            var iterations = new List<DRMBalanceIterationVINBQ>();
            using (var session = new GCDataAccessSession(businessResult, typeof(ImpressionDRMService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT F.VinAlcId, M.Code AS Millesime, VB.TypeDeBlocageId,"
                    + " SUM(CASE WHEN VB.Dt < @DTDEBUT THEN (CASE WHEN VB.TypeActionId = @DEBLOCAGE THEN -VB.Volume ELSE VB.Volume END) ELSE 0 END) AS VolDebut,"
                    + " SUM(CASE WHEN VB.Dt >= @DTDEBUT AND VB.TypeActionId = @BLOCAGE THEN VB.Volume ELSE 0 END) AS VolBloque,"
                    + " SUM(CASE WHEN VB.Dt >= @DTDEBUT AND VB.TypeActionId = @DEBLOCAGE THEN VB.Volume ELSE 0 END) AS VolDebloque"
                    + " FROM GCGestCom.VinBloque VB"
                    + " INNER JOIN GCGestCom.DepotSociete DS ON DS.DomaineId = VB.DomaineId AND DS.DepotId = VB.DepotId AND DS.SocieteId = VB.SocieteId"
                    + " INNER JOIN GCGestCom.Produit P ON P.DomaineId = VB.DomaineId AND P.Id = VB.ProduitId"
                    + " INNER JOIN GCGestCom.FamPdt F ON F.DomaineId = P.DomaineId AND F.Id = P.FamPdtId"
                    + " LEFT JOIN GCComptaMat.Millesime M ON M.DomaineId = VB.DomaineId AND M.Id = VB.MillesimeId"
                    + " WHERE VB.DomaineId = @DOMAINEID AND DS.EntrFiscId = @ENTRFISCID AND VB.Dt <= @DTFIN AND F.VinAlcId IS NOT NULL"
                    + " AND VB.TypeActionId IN (@BLOCAGE, @DEBLOCAGE)"
                    + " GROUP BY F.VinAlcId, M.Code, VB.TypeDeBlocageId"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("DTDEBUT", dtDebut);
                    command.SetParam("DTFIN", dtFin);
                    command.SetParam("BLOCAGE", EnumHelper.GetDataValue(ParametreCst.TypeActionEnum.Blocage));
                    command.SetParam("DEBLOCAGE", EnumHelper.GetDataValue(ParametreCst.TypeActionEnum.Deblocage));
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            Guid vinAlcId = (Guid)lecteur["VinAlcId"];
                            VinAlc vinAlc = listeVinAlc.Find(v => v.Id == vinAlcId);
                            iterations.Add(new DRMBalanceIterationVINBQ
                            {
                                VinAlcId = vinAlcId,
                                VinAlcCode = vinAlc?.Code,
                                VinAlcLib = vinAlc?.Libelle,
                                OrdreTri = vinAlc?.OrdreTri ?? 0,
                                CodeInterprof = vinAlc?.CodeInterProf,
                                Millesime = lecteur["Millesime"] as string,
                                TypeBlocage = (lecteur["TypeDeBlocageId"] as string)?.Trim(),
                                VolEffBloqueDebut = Volume(lecteur["VolDebut"]),
                                VolEffBloque = Volume(lecteur["VolBloque"]),
                                VolEffDebloque = Volume(lecteur["VolDebloque"]),
                            });
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            List<Guid> selection = listeSelectionVinAlc ?? new List<Guid>();
            return iterations
                .Where(i => i.VolEffBloqueDebut != 0 || i.VolEffBloque != 0 || i.VolEffDebloque != 0)
                .Where(i => !selectionAvanceeVinAlc || selection.Count == 0 || (i.VinAlcId.HasValue && selection.Contains(i.VinAlcId.Value)))
                .OrderBy(i => i.OrdreTri).ThenBy(i => i.VinAlcCode).ThenBy(i => i.Millesime).ToList();
        }

        private static decimal Volume(object valeur)
        {
            return valeur is DBNull || valeur == null ? 0m : Convert.ToDecimal(valeur);
        }
    }
}
