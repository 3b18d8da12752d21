/*
 * Loads the data printed for one sugar melt (fonte de sucre). A header query also totals the sugar
 * quantity of the melt's detail lines, and a separate query returns those detail lines one by one.
 * Each method limits its query to the current domain and the given id and converts the reader into
 * a named DataTable. The table is returned in a BusinessResult, and the method's own session is
 * completed, only when the result reports success. The two methods share no state and can be
 * called in either order.
 */
using System;
using System.Data;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe d'accès aux données pour la recherche dans l'impression fonte de sucre.
    /// </summary>
    public static class ImpressionFonteSucreDAL
    {
        #region ImpressionFonteSucre

        /// <summary>
        /// Méthode qui permet de charger les donnée de fonte de sucre.
        /// </summary>
        /// <param name="fonteSucreId">L'identifiant du fonte de sucre à charger.</param>
        /// <returns>Résultat du traitement.</returns>
        public static BusinessResult<DataTable> ChargerDonneesFonteSucre(Guid fonteSucreId)
        {
            // The session is given this result, and its IsSuccess decides below whether the
            // session is completed and the table is returned.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (DataAccessSession session = new Common.GCDataAccessSession(result, typeof(ImpressionFonteSucreDAL)))
            {
                DataTable table = new DataTable();
                table.Locale = System.Globalization.CultureInfo.InvariantCulture;

                StringBuilder request = new StringBuilder();
                // QuantiteTotalSucre sums Quantite over the melt's detail lines. Every other
                // column is repeated in the GROUP BY, so one melt gives one row. Example: two
                // detail lines of 12 and 8 give a single row with QuantiteTotalSucre 20.
                request.Append("SELECT Commun.RenvoyerLibelle(n.ResourceId, @PAYSID, @LANGUEID) as Nom, f.NrPiece as Nr, f.Dt as Dt, f.VolumeVinUtilise as VolumeVinUtilise, d.Code as DepotCode, d.Nom as DepotLib, f.VolumeFonteKgSucre as VolumeFonteKgSucre, f.DetentionDroitId as DetentionDroit, l.NrLot, mi.Code as Millesime, f.EtatFiscalLogeId as EtatFiscalLoge, cu.Code as CuveeCode, cu.Libelle as CuveeLibelle, origine.Code as ContenantOrigine,destination.Code as ContenantDestination, p.Code as ProduitCode, p.LibelleCourt as ProduitLibelle, pliqueur.Code as ProduitLiqueurCode, pliqueur.LibelleCourt as ProduitLiqueurLibelle, c.Commentaire as Observations, SUM(fd.Quantite) as QuantiteTotalSucre ");
                request.Append("from GCGestCom.FonteSucre f ");
                // Because the detail join is inner, a melt with no detail line returns no row at
                // all.
                request.Append("inner join GCGestCom.FonteSucreDetail fd on f.Id = fd.FonteSucreId AND F.DomaineId = fd.DomaineId ");
                request.Append("inner join GCGestCom.MvtStock m on f.DomaineId = m.DomaineId and f.MvtStockId = m.Id ");
                request.Append("inner join GCGestCom.MvtStockNature n on m.MvtStockNatureId = n.Id ");
                // The comment is a left join, so Observations is null when the melt has no
                // comment.
                request.Append("left outer join GCGestCom.FonteSucreCommentaire c on f.DomaineId = c.DomaineId and f.Id = c.FonteSucreId ");
                request.Append("inner join GCGestCom.Produit p on p.DomaineId = f.DomaineId and f.ProduitId = p.Id ");
                request.Append("inner join GCGestCom.Produit pliqueur on p.DomaineId = f.DomaineId and f.ProduitLiqueurId = pliqueur.Id ");
                request.Append("left outer join GCGestCom.Cuvee cu on cu.DomaineId = f.DomaineId and f.CuveeId = cu.Id ");
                // Depot, both products and both containers are inner joins and must exist. Cuvée,
                // lot and millésime are optional and come back null when absent.
                request.Append("inner join GCGestCom.Depot d on d.DomaineId = f.DomaineId and d.Id = f.DepotId ");
                request.Append("left outer join GCGestCom.Lot l on d.DomaineId = l.DomaineId and l.Id = f.LotId ");
                request.Append("left outer join GCComptaMat.Millesime mi on mi.DomaineId = f.DomaineId and mi.Id = f.MillesimeId ");
                request.Append("inner join Cuverie.Contenant origine on origine.DomaineId = f.DomaineId and origine.Id = f.ContenantOrigineId ");
                request.Append("inner join Cuverie.Contenant destination on destination.DomaineId = f.DomaineId and destination.Id = f.ContenantDestinationId ");
                request.Append("WHERE f.DomaineId = @DOMAINEID AND f.Id = @FONTESUCREID ");
                // Any non-aggregated column added to the SELECT must also be listed here, or SQL
                // Server rejects the query. For the same reason the label call is repeated with
                // the same parameters.
                request.Append("GROUP BY Commun.RenvoyerLibelle(n.ResourceId, @PAYSID, @LANGUEID), f.NrPiece, F.Dt, f.VolumeVinUtilise, d.Code, d.Nom, f.VolumeFonteKgSucre, f.DetentionDroitId, l.NrLot, mi.Code , f.EtatFiscalLogeId , cu.Code , cu.Libelle , origine.Code,destination.Code , p.Code , p.LibelleCourt , pliqueur.Code , pliqueur.LibelleCourt , c.Commentaire ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("DOMAINEID", Common.GCService.RenvoyerDomaine());
                    // PAYSID and LANGUEID are used only by the label call that produces Nom.
                    cmd.SetParam("PAYSID", Common.GCService.RenvoyerPaysClient());
                    cmd.SetParam("LANGUEID", Common.GCService.RenvoyerLangueClient());
                    cmd.SetParam("FONTESUCREID", fonteSucreId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        table = Lanlavik.GC.Common.DataTableRules.ConvertDataReaderToDataTable(dr, "TableFonteSucre");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = table;
                }
            }
            return result;
        }


        /// <summary>
        /// Méthode qui permet de charger les données de détails de fonte de sucre.
        /// </summary>
        /// <param name="fonteSucreId">L'identifiant du fonte de sucre à charger.</param>
        /// <returns>Résultat du traitement.</returns>
        internal static BusinessResult<DataTable> ChargerDonneesFonteSucreDetail(Guid fonteSucreId)
        {
            // Returns one row per detail line of the melt, with depot, product, quantity and
            // optional lot. These are the lines whose quantities the header query sums, though a
            // line whose depot or product is missing is dropped here.
            BusinessResult<DataTable> result = new BusinessResult<DataTable>();
            using (DataAccessSession session = new Common.GCDataAccessSession(result, typeof(ImpressionFonteSucreDAL)))
            {
                DataTable table = new DataTable();
                table.Locale = System.Globalization.CultureInfo.InvariantCulture;

                StringBuilder request = new StringBuilder();
                request.Append("select depo.Code as DepotCode, depo.Nom as DepotLibelle, ");
                request.Append("p.Code as ProduitCode, p.LibelleCourt as ProduitLibelle, f.Quantite , l.NrLot ");
                request.Append("from GCGestCom.FonteSucreDetail f ");
                request.Append("inner join GCGestCom.Depot depo on f.DomaineId = depo.DomaineId and f.DepotId = depo.Id ");
                request.Append("inner join GCGestCom.Produit p on f.DomaineId = p.DomaineId and f.ProduitId = p.Id ");
                request.Append("left outer join GCGestCom.Lot l on f.DomaineId = l.DomaineId and f.LotId = l.Id ");
                request.Append("WHERE f.DomaineId = @DOMAINEID AND f.FonteSucreId = @FONTESUCREID ");
                using (DataAccessCommand cmd = session.CreateSqlCommand(request.ToString()))
                {
                    cmd.SetParam("DOMAINEID", Common.GCService.RenvoyerDomaine());
                    cmd.SetParam("FONTESUCREID", fonteSucreId);
                    using (DataAccessReaderResult dr = cmd.ExecuteReader())
                    {
                        table = Lanlavik.GC.Common.DataTableRules.ConvertDataReaderToDataTable(dr, "TableFonteSucreDetail");
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value = table;
                }
            }
            return result;
        }

        #endregion ImpressionFonteSucre
    }
}
