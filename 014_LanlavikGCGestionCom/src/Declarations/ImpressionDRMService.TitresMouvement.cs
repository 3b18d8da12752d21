// Missing from the first commit, written from its callers (ImpressionDRMService.ChargerDRMIterations, for part 005's DRM print,
// whose TITREMVT list reads DRMListeTitreIterationTITREMVT, and the first commit's e-declaration rules that take the same list
// for the ranges of accompanying documents): the movement documents (DAA/DSA/DAE) of the month. Read in the first commit's
// columns (TitreMouvementDAL: GCComptaMat.TitreMvt and TitreMvtDetail, EstAnnule, DtEnlev, NrTitreMvt, TypeTitreMvtId,
// DestNom/DestPrenom/DestAdresseId, NrProcSecours, EntrFiscId; the detail's NomenUE, DescriptionCommerciale, Quantite, Degre,
// VinAlcId; the movement lines that carry the title line, MvtComptaMatDetail.TitreMvtDetailId, for the volume and container),
// the consignee's address in AdresseDAL's table, the movement's reference and date (MvtComptaMat.PieceReference, DtReference).
// One line per title line of the warehouse's titles not cancelled removed in the month; the titles under the GAMMA fallback
// procedure (a fallback number) are given apart for the range of former numbers.
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    public partial class ImpressionDRMService
    {
        private static List<DRMListeTitreIterationTITREMVT> ChargerTitresMouvement(Guid entrFiscId, DateTime dtDebut, DateTime dtFin, List<VinAlc> listeVinAlc,
            List<string> numerosSecours, BusinessResult businessResult)
        {
            var iterations = new List<DRMListeTitreIterationTITREMVT>();
            using (var session = new GCDataAccessSession(businessResult, typeof(ImpressionDRMService)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(
                    "SELECT T.TypeTitreMvtId, T.NrTitreMvt, T.DtEnlev, T.NrProcSecours, T.DestNom, T.DestPrenom,"
                    + " A.Libelle AS DestAdresse, A.CodePostal, A.Ville, A.Pays, A.Telephone1, A.Telephone2, A.Telephone3, A.Fax1, A.EMail,"
                    + " TD.VinAlcId, TD.NomenUE, TD.DescriptionCommerciale, TD.Quantite, TD.Degre,"
                    + " L.Volume, L.TypeContenantId, L.PieceReference, L.DtReference"
                    + " FROM GCComptaMat.TitreMvt T"
                    + " INNER JOIN GCComptaMat.TitreMvtDetail TD ON TD.DomaineId = T.DomaineId AND TD.TitreMvtId = T.Id AND (TD.EstAnnule = 0 OR TD.EstAnnule IS NULL)"
                    + " LEFT JOIN GCComptaMat.AdressePostale A ON A.DomaineId = T.DomaineId AND A.Id = T.DestAdresseId"
                    + " OUTER APPLY (SELECT SUM(MD.Volume) AS Volume, MAX(MD.TypeContenantId) AS TypeContenantId, MAX(M.PieceReference) AS PieceReference,"
                    + " MAX(M.DtReference) AS DtReference FROM GCComptaMat.MvtComptaMatDetail MD"
                    + " INNER JOIN GCComptaMat.MvtComptaMat M ON M.DomaineId = MD.DomaineId AND M.Id = MD.MvtComptaMatId AND M.EstAnnule = 0"
                    + " WHERE MD.DomaineId = TD.DomaineId AND MD.TitreMvtDetailId = TD.Id) L"
                    + " WHERE T.DomaineId = @DOMAINEID AND T.EntrFiscId = @ENTRFISCID AND (T.EstAnnule = 0 OR T.EstAnnule IS NULL)"
                    + " AND T.DtEnlev >= @DTDEBUT AND T.DtEnlev < @DTFINEXCLUE"
                    + " ORDER BY T.DtEnlev, T.NrTitreMvt"))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("ENTRFISCID", entrFiscId);
                    command.SetParam("DTDEBUT", dtDebut.Date);
                    command.SetParam("DTFINEXCLUE", dtFin.Date.AddDays(1));
                    using (DataAccessReaderResult lecteur = command.ExecuteReader())
                    {
                        while (lecteur.Read())
                        {
                            Guid vinAlcId = lecteur.LitDataReader<Guid>("VinAlcId");
                            VinAlc vinAlc = listeVinAlc.Find(v => v.Id == vinAlcId);
                            string nrTitre = lecteur.LitDataReader<string>("NrTitreMvt");
                            if (!string.IsNullOrWhiteSpace(lecteur.LitDataReader<string>("NrProcSecours")))
                            {
                                numerosSecours.Add(nrTitre);
                            }
                            DateTime? dtReference = lecteur.LitDataReader<DateTime?>("DtReference");
                            iterations.Add(new DRMListeTitreIterationTITREMVT
                            {
                                TitreType = lecteur.LitDataReader<string>("TypeTitreMvtId"),
                                TitreNum = nrTitre,
                                TitreDtEnlev = lecteur.LitDataReader<DateTime>("DtEnlev"),
                                DtReference = dtReference ?? lecteur.LitDataReader<DateTime>("DtEnlev"),
                                PieceReference = lecteur.LitDataReader<string>("PieceReference"),
                                DestNom = lecteur.LitDataReader<string>("DestNom"),
                                DestPrenom = lecteur.LitDataReader<string>("DestPrenom"),
                                DestAdresse = lecteur.LitDataReader<string>("DestAdresse"),
                                DestCP = lecteur.LitDataReader<string>("CodePostal"),
                                DestVille = lecteur.LitDataReader<string>("Ville"),
                                DestPays = lecteur.LitDataReader<string>("Pays"),
                                DestTel1 = lecteur.LitDataReader<string>("Telephone1"),
                                DestTel2 = lecteur.LitDataReader<string>("Telephone2"),
                                DestTel3 = lecteur.LitDataReader<string>("Telephone3"),
                                DestFax1 = lecteur.LitDataReader<string>("Fax1"),
                                DestEMail = lecteur.LitDataReader<string>("EMail"),
                                VinAlcId = vinAlcId,
                                VinAlcNomUE = lecteur.LitDataReader<string>("NomenUE"),
                                VinAlcDescCial = lecteur.LitDataReader<string>("DescriptionCommerciale"),
                                VinAlcQuantite = lecteur.LitDataReader<double>("Quantite"),
                                VinAlcDegre = lecteur.LitDataReader<double>("Degre"),
                                VinAlcVolume = lecteur.LitDataReader<decimal>("Volume"),
                                VinAlc_OrdreTri = vinAlc?.OrdreTri ?? 0,
                                EstContenantLoge = string.Equals(lecteur.LitDataReader<string>("TypeContenantId"),
                                    ParametreCst.TypeContenant.Loge.GetDataValue(), StringComparison.OrdinalIgnoreCase),
                            });
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return iterations;
        }
    }
}
