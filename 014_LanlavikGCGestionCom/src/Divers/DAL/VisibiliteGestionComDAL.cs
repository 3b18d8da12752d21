/*
 * Computes menu visibility flags for the current domain. Most methods run one SQL query inside a
 * GCDataAccessSession built around the result, read a single integer, and complete the session
 * only when the result has no error. The domain id comes from GCService.RenvoyerDomaine on every
 * call. The depot, location, lot and cuvee flags start true, and the detention-right and fiscal
 * flags start false. The fiscal flag loads stock parameters through ParamStockDAL instead of
 * querying directly.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;
using System.Text;

namespace Lanlavik.GC.GestionCom.Divers.DAL
{
  public static class VisibiliteGestionComDAL
  {
    public static BusinessResult<bool> RenvoyerVisibiliteDepot()
    {
      // Starts true, so the flag stays visible if the reader returns no row.
      var estMenuVisible = new BusinessResult<bool> { Value = true };
      using (var dataAccessSession = new GCDataAccessSession(estMenuVisible, typeof(VisibiliteGestionComDAL)))
      {
        // Counts the domain's depots. The flag needs more than one: one depot gives false, two
        // give true.
        using ( var command = dataAccessSession.CreateSqlCommand(@" SELECT count(Id) 
                                                                    FROM GCGestCom.Depot 
                                                                    WHERE DomaineId = @DOMAINEID"))
        {
          command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
          using (var dataReader = command.ExecuteReader())
          {
            if (dataReader.Read())
            {
              estMenuVisible.Value = (int)dataReader[0] > 1;
            }
          }
        }
        
        // The session is completed only on success, so a failed query leaves it uncompleted when
        // it is disposed.
        if (estMenuVisible.IsSuccess)
          dataAccessSession.Complete();
      }
      return estMenuVisible;
    }

    public static BusinessResult<bool> RenvoyerVisibiliteEmplacement()
    {
      var estMenuVisible = new BusinessResult<bool> { Value = true };
      using (var dataAccessSession = new GCDataAccessSession(estMenuVisible, typeof(VisibiliteGestionComDAL)))
      {
        // IF EXISTS always yields one row holding 1 or 0, so a single location in the domain is
        // enough to make the flag true.
        using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(@"IF EXISTS (SELECT Id FROM GcGestCom.Emplacement WHERE DomaineId = @DOMAINEID)SELECT 1 ELSE SELECT 0") )
        {
          // The shared parameter name must match the @DOMAINEID placeholder in the query text.
          command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
          using ( var dataReader = command.ExecuteReader())
          {
            if (dataReader.Read())
              estMenuVisible.Value = (int)dataReader[0] == 1;
          }
        }
        if (estMenuVisible.IsSuccess)
          dataAccessSession.Complete();
      }
      return estMenuVisible;
    }

    public static BusinessResult<bool> RenvoyerVisibiliteLot()
    {
      var estMenuVisible = new BusinessResult<bool> { Value = true };
      using (var dataAccessSession = new GCDataAccessSession(estMenuVisible, typeof(VisibiliteGestionComDAL)))
      {
        var requete = new StringBuilder();
        // The two TOP 1 selects joined by UNION ALL let EXISTS succeed when either a qualifying
        // product or a qualifying product family is found.
        requete.AppendLine(@"IF EXISTS(");
        requete.AppendLine(@"SELECT TOP 1 Id FROM GcGestCom.Produit");
        // A product counts when it has stock managed by lot or a lot indication, unless its type
        // is the excluded one.
        requete.AppendLine(@"WHERE DomaineId = @DOMAINEID AND  (TypeProduitId <> @TYPEPRODUITID_V AND (GestionStockLot = 1 OR IndicationLot = 1))");
        requete.AppendLine(@"UNION ALL");
        requete.AppendLine(@"SELECT TOP 1 Id FROM GcGestCom.FamPdt");
        requete.AppendLine(@"WHERE DomaineId = @DomaineId AND (FamPdt.StockDetailLotVrac =1 OR StockDetailLotTirBou=1)");
        requete.AppendLine(@") SELECT 1 ELSE SELECT 0");
        using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(requete.ToString()))
        {
          command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
          // Products of this type are ignored by the product check even when their lot flags are
          // set.
          command.SetParam("@TYPEPRODUITID_V", ParametreCst.TypeProduit.ProduitVinAlcVrac);

          using (var dataReader = command.ExecuteReader())
          {
            if (dataReader.Read())
              estMenuVisible.Value = (int)dataReader[0] == 1;
          }
        }
        if( estMenuVisible.IsSuccess )
          dataAccessSession.Complete();
      }
      return estMenuVisible;
    }

    public static BusinessResult<bool> RenvoyerVisibiliteEtatFiscalLoge()
    {
      // Starts false and stays false when the parameters are null or fail to load.
      var estVisible = new BusinessResult<bool> { Value = false };
      var messagerieParamStock = new BusinessResult();
      // Load errors are reported through messagerieParamStock and merged into the returned result
      // on the next line.
      ParamStock paramStock = ParamStockDAL.ChargerParamStock(messagerieParamStock);
      estVisible.Merge(messagerieParamStock);
      if (paramStock != null && estVisible.IsSuccess)
        estVisible.Value = paramStock.StockPhyBtParFisca;
      return estVisible;
    }

    public static BusinessResult<bool> RenvoyerVisibiliteDetentionDroit()
    {
      var estMenuVisible = new BusinessResult<bool> { Value = false };
      using (var dataAccessSession = new GCDataAccessSession(estMenuVisible, typeof(VisibiliteGestionComDAL)))
      {
        // Counts distinct non-null detention rights in the domain's stock. The flag needs more
        // than one, so stock that all shares a single right gives false.
        using (var command = dataAccessSession.CreateSqlCommand(@"SELECT COUNT(DISTINCT(DetentionDroitId)) FROM GCGestCom.Stock WHERE DetentionDroitId is not null AND DomaineId = @DOMAINEID")) 
        {
          command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

          using (var dataReader = command.ExecuteReader())
          {
            if (dataReader.Read())
              estMenuVisible.Value = (int)dataReader[0] > 1;
          }
        }
        if (estMenuVisible.IsSuccess)
          dataAccessSession.Complete();
      }
      return estMenuVisible;
    }

    public static BusinessResult<bool> RenvoyerVisibiliteCuvee()
    {
      var estMenuVisible = new BusinessResult<bool> { Value = true };
      using (var dataAccessSession = new GCDataAccessSession(estMenuVisible, typeof(VisibiliteGestionComDAL)))
      {
        // True as soon as any product family of the domain has cuvee stock detail enabled.
        var requete = @"IF EXISTS (SELECT fp.Id FROM GCGestCom.FamPdt fp WHERE fp.DomaineId = @DOMAINEID AND fp.StockDetailCuvee = 1) SELECT 1 ELSE SELECT 0";
        using (var command = dataAccessSession.CreateSqlCommand(requete))
        {
          command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());

          using (var dataReader = command.ExecuteReader())
          {
            if (dataReader.Read())
              estMenuVisible.Value = dataReader.GetInt32(0) == 1;
          }
        }
        if (estMenuVisible.IsSuccess)
          dataAccessSession.Complete();
      }
      return estMenuVisible;
    }
  }
}
