/*
 * Data access helpers for stock: loading container volumes for a business movement detail,
 * zero-stock checks for a product or a depot, deleting empty stock rows of a depot, listing
 * non-commercialised lots whose stock is all zero after a delay, and picking a packaging product
 * from stock rows. Each method opens its own GCDataAccessSession bound to a BusinessResult and
 * runs one SQL command filtered by the current domain from GCService.RenvoyerDomaine. It completes
 * the session only when that result reports success, so the session is disposed without Complete
 * on failure.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Entities.GC.ComptaMat;
using Lanlavik.GC.Entities.GC.GestionCom;
using Lanlavik.GC.Entities.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Rules.Risque;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using static Lanlavik.GC.Common.CommonCst;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
  public static partial class StockDAL
  {
    private enum RecalculActionEnum
    {
      Etape1Update,
      Etape2Insert
    }

    /// <summary>
    /// Breakdown levels for a stock consultation; Aucun sits last, so the implicit numeric values
    /// of the three earlier members stay 0, 1 and 2.
    /// </summary>
    private enum DetailVentillationConsultStock
    {
      TousLesEnfants,
      DetailParDepot,
      TousLesProduits,
      // Appended: StockDAL's consultation reads it (no breakdown).
      Aucun
    }

    /// <summary>
    /// Reads every container row linked to one movement detail in the current domain and maps it to
    /// a MvtStockMetierDetailContenant. Rows come back in the order the server returns them, and no
    /// matching row gives an empty list.
    /// </summary>
    public static List<MvtStockMetierDetailContenant> ChargerMvtStockMetierDetail(Guid mouvementMetierDetailId, BusinessResult brChargement)
    {
      List<MvtStockMetierDetailContenant> retour = new List<MvtStockMetierDetailContenant>();

      using (GCDataAccessSession session = new GCDataAccessSession(brChargement, typeof(StockDAL)))
      {
        using (DataAccessCommand command = session.CreateSqlCommand("SELECT MvtStockMetierDetailId, ContenantId, Volume, DomaineId FROM GCGestCom.MvtStockMetierDetailContenant WHERE DomaineId = @DOMAINEID AND MvtStockMetierDetailId = @MvtStockMetierDetailId"))
        {
          command.SetParam(ParametresSQLStock.MvtStockMetierDetailContenant.MvtStockMetierDetailId.ParameterName, mouvementMetierDetailId);
          command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

          using (DataAccessReaderResult reader = command.ExecuteReader())
          {
            while (reader.Read())
            {
              MvtStockMetierDetailContenant mvtMetierDetailContenant = new MvtStockMetierDetailContenant();
              // A NULL column falls back to Guid.Empty or 0 rather than throwing, so callers can
              // see empty ids or zero volumes.
              mvtMetierDetailContenant.MvtStockMetierDetailId = reader.LitDataReader<Guid>("MvtStockMetierDetailId", Guid.Empty);
              mvtMetierDetailContenant.ContenantId = reader.LitDataReader<Guid>("ContenantId", Guid.Empty);
              mvtMetierDetailContenant.Volume = reader.LitDataReader<decimal>("Volume", 0);

              retour.Add(mvtMetierDetailContenant);
            }
          }
        }

        if (brChargement.IsSuccess == true)
          session.Complete();
      }

      return retour;
    }

    private class VentilationStockVinAlc
    {
      public string CondiCode { get; set; }
      public string UniteStockId { get; set; }
      public decimal Volume { get; set; }
      public bool Loge { get; set; }
      public double? QtColis { get; set; }
      public ConsultStockElement ConsultStockElement { get; set; }
      public ConsultStockDetail consultStockDetail { get; set; }
      public Guid? DepotId { get; set; }
      public Guid? EmplacementId { get; set; }
    }

    // Ce type permet de faire passer l'ID de stock sous forme string ou Guid.
    // C'est moche, mais nous devons gerer du off cuve pour afficher l'historique
    private class VentilationId
    {
      public string IdString { get; set; }
      public Guid? IdTechnique { get; set; }
      public Guid? DepotId { get; set; }
      public Guid? EmplacementId { get; set; }
    }

    /// <summary>
    /// Adds the physical, BR sale, BC sale and BC purchase quantities of all stock rows of the
    /// product, all with a plus sign. For example, sums of 10, 2, 3 and 1 give 16. GROUP BY
    /// ProduitId yields no row when the product has no stock at all, so Value stays null in that
    /// case, unlike a real total of 0.
    /// </summary>
    public static BusinessResult<double?> ControleStockAZeroPourProduit(Guid produitId)
    {
      const string SELECT = " SELECT"
                        + " ( Sum(QuantitePhysique)+Sum(QuantiteBRVente)+Sum(QuantiteBCVente)+Sum(QuantiteBCAchat) )AS Somme"
                        + " FROM GCGestCom.Stock "
                        + " WHERE DomaineId = @DOMAINEID AND ProduitId=@PRODUITID"
                        + " GROUP BY ProduitId";

      BusinessResult<double?> retour = new BusinessResult<double?>();
      retour.Value = null;

      using (GCDataAccessSession session = new GCDataAccessSession(retour, typeof(StockDAL)))
      {
        using (DataAccessCommand command = session.CreateSqlCommand(SELECT))
        {
          command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
          command.SetParam("PRODUITID", produitId);

          using (DataAccessReaderResult reader = command.ExecuteReader())
          {
            // GetNullableValue keeps a NULL total as null, so null here also means the aggregate
            // itself was NULL.
            if (reader.Read())
              retour.Value = reader.GetNullableValue<double>("Somme");
          }
        }

        if (retour.IsSuccess)
          session.Complete();
      }

      return retour;
    }

    /// <summary>
    /// Returns true when no stock row of the depot has a non-zero available quantity, computed as
    /// physical minus BR sale minus BC sale plus BC purchase. For example, 10 - 2 - 3 + 1 gives 6,
    /// which makes the result false. Only the first offending row is read, and its product code and
    /// quantity come back through the out parameters. Both stay 0 and "" when the check passes.
    /// </summary>
    public static BusinessResult<Boolean> ControleStockZero(Guid depotId, out double qteDispo, out string codeProduit)
    {
      const string SELECT = " SELECT"
                        + " P.Code as Artic, S.QuantitePhysique - S.QuantiteBRVente - S.QuantiteBCVente + S.QuantiteBCAchat as QtDispo"
                        + " FROM GCGestCom.Stock S"
                        + " JOIN GCGestCom.Produit P ON S.DomaineId=P.DomaineId AND S.ProduitId=P.Id " //Pour afficher message plus info
                        + " WHERE S.DomaineId = @DOMAINEID AND S.DepotId = @DEPOTID"
                        + " and (S.QuantitePhysique - S.QuantiteBCVente - S.QuantiteBRVente + S.QuantiteBCAchat) <> 0";

      // The session reports errors into this plain result, which is merged into the Boolean result
      // after the session closes, so callers see both the answer and any failure.
      BusinessResult retour = new BusinessResult();
      BusinessResult<Boolean> retourControleZero = new BusinessResult<Boolean>();
      retourControleZero.Value = true;
      qteDispo = 0;
      codeProduit = "";

      using (GCDataAccessSession session = new GCDataAccessSession(retour, typeof(StockDAL)))
      {
        using (DataAccessCommand command = session.CreateSqlCommand(SELECT))
        {
          command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
          command.SetParam("DEPOTID", depotId);

          using (DataAccessReaderResult reader = command.ExecuteReader())
          {
            if (reader.Read())
            {
              qteDispo = reader.GetValue<double>("QtDispo");
              codeProduit = reader.GetStringValue("Artic");
              retourControleZero.Value = false;
            }
          }
        }

        if (retour.IsSuccess)
          session.Complete();
      }
      retourControleZero.Merge(retour);

      return retourControleZero;
    }

    /// <summary>
    /// Deletes only the depot's stock rows whose four quantity columns are all exactly zero; rows
    /// with any non-zero quantity remain.
    /// </summary>
    public static BusinessResult SupprimerStockSurDepot(Guid depotId)
    {
      const string DELETE = "delete from GCGestCom.stock"
                        + " WHERE DomaineId = @DOMAINEID AND DepotId = @DEPOTID"
                        + " and  QuantitePhysique = 0 and QuantiteBRVente = 0 and QuantiteBCVente = 0 and QuantiteBCAchat = 0";
      BusinessResult retour = new BusinessResult();

      using (GCDataAccessSession session = new GCDataAccessSession(retour, typeof(StockDAL)))
      {
        using (DataAccessCommand command = session.CreateSqlCommand(DELETE))
        {
          // ExecuteNonQuery runs inside the GCDataAccessSessionDelete scope, which receives the
          // session, command, schema, table and depot id and is disposed right after the delete.
          using (new GCDataAccessSessionDelete(session, command, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.Stock, depotId))
          {
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("DEPOTID", depotId);
            command.ExecuteNonQuery();
          }
        }

        if (retour.IsSuccess)
          session.Complete();
      }

      return retour;
    }

    /// <summary>
    /// Lists lots of the non-commercialised type with Visibilite 0 that are registered for
    /// commercialisation and whose waiting period has ended by dtTransfert. Every one of their
    /// stock rows must also have zero quantities. The waiting period is the larger of the wine's
    /// NbMoisAvantCommercialisation and the configured delay, added in months to DtTirage. For
    /// example, 9 against 15 gives 15 months.
    /// </summary>
    public static BusinessResult<List<Guid>> DonnerLotNonCommercialisableAZero(DateTime dtTransfert)
    {
      BusinessResult<List<Guid>> retour = new BusinessResult<List<Guid>>();
      retour.Value = new List<Guid>();

      using (GCDataAccessSession session = new GCDataAccessSession(retour, typeof(StockDAL)))
      {
        // The command starts with empty text because the statement is built below and assigned to
        // CommandText before execution.
        using (DataAccessCommand command = session.CreateSqlCommand(""))
        {
          StringBuilder request = new StringBuilder();
          request.AppendLine("WITH CTE_LOT(DomaineId, LotId) AS (");
          request.AppendLine("SELECT L.DomaineId, L.Id ");
          request.AppendLine("FROM GCGestCom.Lot L ");
          // These inner joins keep only stock rows whose product reaches a VinAlc through its
          // family, so the HAVING clause sees only those rows.
          request.AppendLine("INNER JOIN GCGestCom.Stock S  on L.DomaineId = S.DomaineId and L.id = S.LotId");
          request.AppendLine("INNER JOIN GCGestCom.Produit P  on P.DomaineId = S.DomaineId and P.id = S.ProduitId");
          request.AppendLine("INNER JOIN GCGestCom.FamPdt F  on F.DomaineId = P.DomaineId and F.Id = P.FamPdtId");
          request.AppendLine("INNER JOIN GCComptaMat.VinAlc V  on V.DomaineId = F.DomaineId and V.Id = F.VinAlcId");
          request.AppendLine("WHERE L.DomaineId = @DomaineId AND (L.TypeCommercialisationId = @TypeCommercialisation_NonCom) AND L.Visibilite=0 ANd L.EstInscritComptaMatCommercialisation = 1");
          request.AppendLine(" AND DATEADD(MONTH, CASE WHEN V.NbMoisAvantCommercialisation > @NBMOISCOMPTAMAT THEN V.NbMoisAvantCommercialisation ELSE @NBMOISCOMPTAMAT END, L.DtTirage) <= @DTREFERENCE");
          request.AppendLine("GROUP BY L.DomaineId, L.Id");
          request.AppendLine("HAVING SUM(CASE WHEN S.QuantitePhysique <> 0 OR S.QuantiteBCVente <> 0 OR S.QuantiteBRVente <> 0 OR S.QuantiteBCAchat <> 0 THEN 1 ELSE 0 END) = 0");
          request.AppendLine(")");
          request.AppendLine("SELECT LotId ");
          request.AppendLine("FROM CTE_LOT");
          // The NOT EXISTS check repeats the zero test over every stock row of the lot, including
          // rows the CTE joins dropped. A lot with a non-zero row on a product without a family or
          // VinAlc is therefore excluded too.
          request.AppendLine("WHERE CTE_LOT.DomaineId=@DOMAINEID AND NOT EXISTS(SELECT * FROM GCGestCom.Stock S WHERE S.DomaineId= CTE_LOT.DomaineId AND S.LotId = CTE_LOT.LotId AND (S.QuantitePhysique<> 0 OR S.QuantiteBCVente <> 0 OR S.QuantiteBRVente <> 0 OR S.QuantiteBCAchat <> 0) )");

          command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
          command.SetParam("TypeCommercialisation_NonCom", StockCst.TypeCommercialisation.NonCom.GetNumericValue());
          command.SetParam("NBMOISCOMPTAMAT", ParametreCst.ParametreRegistreCave.Delai15MoisInscriptionCommercialisableComptaMat);
          command.SetParam("@DTREFERENCE", dtTransfert);

          command.CommandText = request.ToString();

          using (DataAccessReaderResult reader = command.ExecuteReader())
          {
            while (reader.Read())
              retour.Value.Add(reader.GetGuidValue("LotId"));
          }
        }

        if (retour.IsSuccess)
          session.Complete();
      }

      return retour;
    }

    /// <summary>
    /// Returns the packaging product id of one stock row that matches the company, depot, product,
    /// rights holding and fiscal state. Its packaging product must have the requested volume and
    /// loge flag, Visibilite 0, and the row must have zero physical quantity. Value stays null when
    /// nothing matches.
    /// </summary>
    public static BusinessResult<Guid?> RenvoyerConditionnementSelonCritere(Guid societeId, Guid depotId, Guid produitId, string detentionDroitId, string etatFiscalLogeId, decimal centilisation, bool estLoge)
    {
      BusinessResult<Guid?> retour = new BusinessResult<Guid?>();
      retour.Value = null;

      using (GCDataAccessSession session = new GCDataAccessSession(retour, typeof(StockDAL)))
      {
        using (DataAccessCommand command = session.CreateSqlCommand(""))
        {
          StringBuilder request = new StringBuilder();

          // TOP 1 has no ORDER BY, so when several rows match, the query does not fix which
          // packaging id is returned.
          request.AppendLine("SELECT TOP 1 S.CondiProduitId ");
          request.AppendLine("FROM GCGestCom.Stock S ");
          request.AppendLine("INNER JOIN GCGestCom.Produit condi on S.DomaineId = condi.DomaineId and S.CondiProduitId = condi.Id ");
          request.AppendLine("WHERE S.DomaineId = @DomaineId ");
          request.AppendLine("AND S.SocieteId = @SOCIETEID ");
          request.AppendLine("AND S.DepotId = @DEPOTID ");
          request.AppendLine("AND S.ProduitId = @PRODUITID ");
          request.AppendLine("AND S.DetentionDroitId = @DETENTIONDROITID ");
          request.AppendLine("AND S.EtatFiscalLogeId = @ETATFISCALLOGEID ");
          request.AppendLine("AND condi.Volume = @CENTILISATION ");
          request.AppendLine("AND condi.EstLoge = @ESTLOGE ");
          request.AppendLine("AND condi.Visibilite = 0 ");
          request.AppendLine("AND S.QuantitePhysique = 0");

          // The parameters are set after CommandText is assigned and before execution; only their
          // presence at ExecuteReader matters.
          command.CommandText = request.ToString();

          command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
          command.SetParam("SOCIETEID", societeId);
          command.SetParam("DEPOTID", depotId);
          command.SetParam("PRODUITID", produitId);
          command.SetParam("DETENTIONDROITID", detentionDroitId);
          command.SetParam("ETATFISCALLOGEID", etatFiscalLogeId);
          command.SetParam("CENTILISATION", centilisation);
          command.SetParam("ESTLOGE", estLoge);

          using (DataAccessReaderResult reader = command.ExecuteReader())
          {
            if (reader.Read())
              retour.Value = reader.GetGuidValue("CondiProduitId");
          }
        }

        if (retour.IsSuccess)
          session.Complete();
      }

      return retour;
    }
  }
}
