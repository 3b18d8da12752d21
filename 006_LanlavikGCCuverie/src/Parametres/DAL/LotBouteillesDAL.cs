/*
 * Reads and writes bottle lots, each stored as a Cuverie.Contenant row plus a
 * Cuverie.LotBouteilles row keyed by DomaineId and ContenantId, where the contenant id is the lot
 * id. Each method opens a GCDataAccessSession on a BusinessResult, runs parameterised SQL that
 * carries the current domain id, and calls Complete only while that result is still successful.
 * Creation goes through ContenantDAL before the lot row is inserted. Deletion removes the lot row
 * before ContenantDAL removes the contenant, and both happen inside one session. Loaders either
 * delegate the common contenant columns to ContenantDAL or read them from a join.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Common.DAL;
using System;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
  /// <summary>
  /// Classe LotBouteillesDAL.
  /// </summary>
  public static class LotBouteillesDAL
  {
    /// <summary>
    /// Charger une lotBouteille par son ID.
    /// </summary>
    /// <param name="lotBouteilleId">ID de la lotBouteille.</param>
    /// <param name="br">Resultat BusinessResult.</param>
    /// <returns>instance de LotBouteille renseignée.</returns>
    public static LotBouteilles ChargerLotBouteilleParId(Guid lotBouteilleId, BusinessResult br)
    {
      // The common contenant columns are loaded first through ContenantDAL, which reports problems
      // in the caller's br. The lot columns are read only if that step left br successful;
      // otherwise whatever ContenantDAL returned is passed back unchanged.
      LotBouteilles lotBouteille = ContenantDAL.ChargerContenantParId<LotBouteilles>(lotBouteilleId, br);
      if (br.IsSuccess)
      {
        using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotBouteillesDAL)))
        {
          // Only the lot-specific columns are selected here, because the shared contenant fields
          // were already filled by the call above.
          string sbAchercher = @"SELECT lb.CondiBtId, lb.LotId, lb.Quantite, lb.TypeLotBouteillesId FROM Cuverie.LotBouteilles lb " +
                              "WHERE (lb.DomaineId = @DOMAINEID) AND (lb.ContenantId = @CONTENANTID)";

          using (DataAccessCommand command = session.CreateSqlCommand(sbAchercher))
          {
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
            command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.ContenantId.ParameterName, lotBouteilleId));

            using (DataAccessReaderResult reader = command.ExecuteReader())
            {
              // At most one row is expected per domain and contenant id, and only the first row
              // read is used.
              if (reader.Read())
              {
                lotBouteille.CondiBtId = DataReaderHelper.GetValue<Guid>(reader, "CondiBtId");
                lotBouteille.LotId = DataReaderHelper.GetValue<Guid>(reader, "LotId");
                lotBouteille.Quantite = DataReaderHelper.GetValue<int>(reader, "Quantite");
                // TypeLotBouteillesId is read as a string and mapped to TypeLotBouteillesEnum by
                // EnumHelper.
                lotBouteille.TypeLotBouteilles = EnumHelper.GetValueOfEnum<TypeLotBouteillesEnum>(DataReaderHelper.GetStringValue(reader, "TypeLotBouteillesId"));
              }
              else
              {
                // A contenant that exists without a matching LotBouteilles row makes the method
                // return null even though br is still successful, so callers must test for null as
                // well as br.IsSuccess.
                lotBouteille = null;
              }
            }
          }

          // The session is completed only when neither ContenantDAL nor the query flagged br as
          // failed.
          if (br.IsSuccess)
          {
            session.Complete();
          }
        }
      }

      return lotBouteille;
    }

    /// <summary>
    /// Mettre a jour une lotBouteille.
    /// </summary>
    /// <param name="lotBouteilles">LotBouteilles existant à mettre à jour.</param>
    /// <param name="lotBouteillesExistantId">LotBouteilles qu'on veut mettre à jour.</param>
    /// <returns>BuissnessResult.</returns>
    public static BusinessResult MettreAJourLotBouteilles(LotBouteilles lotBouteilles, Guid lotBouteillesExistantId)
    {
      // Fails fast on a null argument, before any SQL is built or any session is opened.
      Requires.NotNull(lotBouteilles, "lotBouteilles");
      BusinessResult br = new BusinessResult();

      // Capacity is added to the stored value rather than replaced. A contenant at 600 updated
      // with Capacite 150 ends at 750, and a negative Capacite lowers it.
      string sbAmettreAJourContenant = @"UPDATE Cuverie.Contenant SET  " +
                                       "Capacite = Capacite+@CAPACITE " +
                                       "WHERE (DomaineId = @DOMAINEID) AND " +
                                       "(Id = @CONTENANTID) ;";

      // Quantity is incremented the same way: 100 bottles plus a Quantite of 25 gives 125.
      string sbAmettreAJourLotBouteilles = " UPDATE Cuverie.LotBouteilles SET " +
                                           "Quantite=Quantite+@QUANTITE" +
                                           " WHERE DomaineId=@DOMAINEID" +
                                           " AND ContenantId=@CONTENANTID";

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotBouteillesDAL)))
      {
        // Both updates target lotBouteillesExistantId, not lotBouteilles.Id. They run in the same
        // session, so a single Complete covers both.
        using (DataAccessCommand contenantCommand = session.CreateSqlCommand(sbAmettreAJourContenant))
        {
          contenantCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.LotBouteilles.ContenantId.ParameterName, lotBouteillesExistantId));
          contenantCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          contenantCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.Capacite.ParameterName, lotBouteilles.Capacite));
          contenantCommand.ExecuteNonQuery();
        }

        using (DataAccessCommand lotBouteillesCommand = session.CreateSqlCommand(sbAmettreAJourLotBouteilles))
        {
          lotBouteillesCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.LotBouteilles.ContenantId.ParameterName, lotBouteillesExistantId));
          lotBouteillesCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          lotBouteillesCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.LotBouteilles.Quantite.ParameterName, lotBouteilles.Quantite));
          // The affected row count is not examined by this method.
          lotBouteillesCommand.ExecuteNonQuery();
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }

        // The result is returned from inside the using block, and the session is still disposed on
        // the way out, whether or not Complete was called.
        return br;
      }
    }

    /// <summary>
    /// Ajouter un LotBouteilles UC==> AjouterLotBouteilles.
    /// </summary>
    /// <param name="lotBouteilles">Nouveau LotBouteilles.</param>
    /// <returns>BusinessResult.</returns>
    public static BusinessResult AjouterLotBouteilles(LotBouteilles lotBouteilles)
    {
      BusinessResult br = new BusinessResult();
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotBouteillesDAL)))
      {
        // The contenant row is inserted first, in the same session, so the LotBouteilles row below
        // can use lotBouteilles.Id as its ContenantId. If that insert fails, the lot row is not
        // written and the session is not completed.
        ContenantDAL.AjouterContenant(lotBouteilles, br);

        if (br.IsSuccess)
        {
          string chaineChampsLotBouteilles = "INSERT INTO Cuverie.LotBouteilles(" +
                                     "ContenantId, " +
                                     "DomaineId, " +
                                     "CondiBtId, " +
                                     "Quantite, " +
                                     "LotId, " +
                                     "TypeLotBouteillesId) " +
                                     "VALUES (@CONTENANTID, @DOMAINEID, @CONDIBTID, @QUANTITE, @LOTID, @TYPELOTBOUTEILLESID)";

          using (DataAccessCommand commandCollageTete = session.CreateSqlCommand(chaineChampsLotBouteilles))
          {
            // ContenantId takes lotBouteilles.Id, the same key as the contenant row; the load
            // methods join or filter the two tables on that key.
            commandCollageTete.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.LotBouteilles.ContenantId.ParameterName, lotBouteilles.Id));
            commandCollageTete.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
            commandCollageTete.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.LotBouteilles.CondiBtId.ParameterName, lotBouteilles.CondiBtId));
            commandCollageTete.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.LotBouteilles.Quantite.ParameterName, lotBouteilles.Quantite));
            commandCollageTete.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.LotBouteilles.LotId.ParameterName, lotBouteilles.LotId));
            // The enum is written through EnumHelper.GetDataValue as the value that the loaders
            // read back from TypeLotBouteillesId and convert with GetValueOfEnum.
            commandCollageTete.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.LotBouteilles.TypeLotBouteillesId.ParameterName,
                                              EnumHelper.GetDataValue<TypeLotBouteillesEnum>(lotBouteilles.TypeLotBouteilles)));
            commandCollageTete.ExecuteNonQuery();
          }
        }

        // This is reached even when the contenant insert failed, in which case Complete is
        // skipped.
        if (br.IsSuccess)
        {
          session.Complete();
        }

        return br;
      }
    }

    /// <summary>
    /// Charger un LotBouteilles par code.
    /// </summary>
    /// <param name="codeLotBouteilles">code.</param>
    /// <returns>une instance de LotBouteilles rempli.</returns>
    public static BusinessResult<LotBouteilles> ChargerLotBouteillesParCode(string codeLotBouteilles)
    {
      BusinessResult<LotBouteilles> br = new BusinessResult<LotBouteilles>();
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotBouteillesDAL)))
      {
        // Code lives on Cuverie.Contenant, so the lot is found by joining on DomaineId and
        // ContenantId. DtPremUti is the only contenant column loaded besides the id, so Code,
        // Capacite and the other contenant fields are not filled on the returned object.
        const string SQL = "SELECT L.ContenantId, L.CondiBtId, L.Quantite, L.LotId, L.TypeLotBouteillesId, C.DtPremUti " +
                           "FROM Cuverie.LotBouteilles L " +
                           "INNER JOIN Cuverie.Contenant C ON C.DomaineId = L.DomaineId AND C.Id = L.ContenantId " +
                           "WHERE L.DomaineId = @DOMAINEID AND C.Code = @CODE ";
        using (DataAccessCommand command = session.CreateSqlCommand(SQL))
        {
          command.SetParam("@DomaineId", GC.Common.GCService.RenvoyerDomaine());
          command.SetParam(ParametresSQLParametres.Contenant.Code.ParameterName, codeLotBouteilles);
          using (DataAccessReaderResult dataReader = command.ExecuteReader())
          {
            // Only the first matching row is used. When no lot has that code, br.Value is not
            // assigned by this method and br can still be successful.
            if (dataReader.Read())
            {
              LotBouteilles lotBouteilles = new LotBouteilles();

              // The contenant id becomes the lot's Id, matching the key used on insert.
              lotBouteilles.Id = dataReader.LitDataReader<Guid>("ContenantId", Guid.Empty);
              lotBouteilles.CondiBtId = dataReader.LitDataReader<Guid>("CondiBtId", Guid.Empty);
              lotBouteilles.Quantite = dataReader.LitDataReader<int>("Quantite", 0);
              lotBouteilles.LotId = dataReader.LitDataReader<Guid>("LotId", Guid.Empty);
              lotBouteilles.TypeLotBouteilles =
                EnumHelper.GetValueOfEnum<TypeLotBouteillesEnum>(DataReaderHelper.GetStringValue(dataReader, "TypeLotBouteillesId"));
              lotBouteilles.DtPremUti = dataReader.LitDataReader<DateTime?>("DtPremUti", null);

              br.Value = lotBouteilles;
            }
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      return br;
    }

    /// <summary>
    /// Supprimer un lot de bouteille par son id.
    /// </summary>
    /// <param name="lotBouteillesId">Id du lot de bouteille a supprimer.</param>
    /// <returns>BusinessResult.</returns>
    public static BusinessResult SupprimerLotBouteillesParId(Guid lotBouteillesId)
    {
      BusinessResult br = new BusinessResult();
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotBouteillesDAL)))
      {
        // The lot row is deleted before the contenant row, the reverse of the insertion order in
        // AjouterLotBouteilles.
        string chaineDelete = "DELETE FROM Cuverie.LotBouteilles WHERE DomaineId = @DOMAINEID" +
                              " AND ContenantId = @LOTBOUTEILLESID";
        using (DataAccessCommand deleteLotBouteillesCommand = session.CreateSqlCommand(chaineDelete))
        {
          using (new GCDataAccessSessionDelete(session, deleteLotBouteillesCommand, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.LotBouteilles, lotBouteillesId))
          {
            deleteLotBouteillesCommand.SetParam("@DomaineId", GC.Common.GCService.RenvoyerDomaine());
            deleteLotBouteillesCommand.SetParam("@LOTBOUTEILLESID", lotBouteillesId);
            deleteLotBouteillesCommand.ExecuteNonQuery();
          }
        }

        if (br.IsSuccess)
        {
          // The contenant is removed in the same session only if deleting the lot row left br
          // successful, so Complete depends on both steps.
          ContenantDAL.SupprimerContenantParId(lotBouteillesId, br);
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }

        return br;
      }
    }

    /// <summary>
    /// Contrôler s'il existe déjà un lot de bouteilles avec ces caractéristiques.
    /// </summary>
    /// <param name="lotId">lot Id.</param>
    /// <param name="condiBtId">condiblt Id.</param>
    /// <returns>boolean.</returns>
    public static BusinessResult<Dictionary<bool, Guid?>> ControlerLotBouteillesCondiBtEtCode(Guid lotId, Guid condiBtId)
    {
      // The result maps a single key to a value: true with the ContenantId of an existing lot for
      // this LotId and CondiBtId pair, or false with null. For example, if lot L is already
      // bottled with conditioning C as contenant X, the dictionary is {true: X}.
      BusinessResult<Dictionary<bool, Guid?>> br = new BusinessResult<Dictionary<bool, Guid?>>();
      // The dictionary is created before the session opens, so br.Value is non-null even if no
      // entry gets added.
      br.Value = new Dictionary<bool, Guid?>();
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotBouteillesDAL)))
      {
        const string SQL = "SELECT LO.ContenantId FROM Cuverie.LotBouteilles LO " +
                           " WHERE LO.DomaineId = @DOMAINEID AND LO.LotId = @LOTID AND LO.CondiBtId = @CONDIBTID ";
        using (DataAccessCommand command = session.CreateSqlCommand(SQL))
        {
          command.SetParam("@DomaineId", GC.Common.GCService.RenvoyerDomaine());
          command.SetParam(ParametresSQLParametres.LotBouteilles.CondiBtId.ParameterName, condiBtId);
          command.SetParam(ParametresSQLParametres.LotBouteilles.LotId.ParameterName, lotId);
          using (DataAccessReaderResult dataReader = command.ExecuteReader())
          {
            // Only the first matching row is read, so a duplicated pair still yields a single
            // entry.
            if (dataReader.Read())
            {
              br.Value.Add(true, dataReader.GetValue<Guid>("ContenantId"));
            }
            else
            {
              br.Value.Add(false, null);
            }
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }

        return br;
      }
    }

    /// <summary>
    /// Vérifier si le code de contenant existe dans la table Cuverie.LotBouteilles.
    /// Retourner le compteur utilisé.
    /// </summary>
    /// <param name="codeLotBouteille">Code du contenant des bouteilles.</param>
    /// <param name="compteur">Compteur du code contenant des bouteilles.</param>
    /// <returns>Lot Bouteille existant.</returns>
    public static BusinessResult<bool> ExisterCodeContenant(string codeLotBouteille, out int compteur)
    {
      BusinessResult<bool> br = new BusinessResult<bool>();
      bool exist = false;
      // compteur is assigned up front because an out parameter must be set on every path. It stays
      // 0 when the code does not exist or when no numeric suffix is found.
      compteur = 0;
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotBouteillesDAL)))
      {
        StringBuilder sbAchercher = new StringBuilder();
        // The first query only tests for an exact match of the code among contenants that are
        // bottle lots.
        sbAchercher.Append("select C.Code from Cuverie.LotBouteilles L ");
        sbAchercher.Append("INNER JOIN Cuverie.Contenant C ON L.DomaineId = C.DomaineId AND L.ContenantId = C.Id ");
        sbAchercher.Append("WHERE C.DomaineId= @DOMAINEID AND C.Code = @CODE ");
        using (DataAccessCommand command = session.CreateSqlCommand(sbAchercher.ToString()))
        {
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GC.Common.GCService.RenvoyerDomaine()));
          command.Parameters.Add(SqlParameterHelper.GetParameter("@CODE", codeLotBouteille));

          using (DataAccessReaderResult reader = command.ExecuteReader())
          {
            if (reader.Read())
            {
              exist = true;
            }
          }
        }

        // The suffix scan runs only when the exact code exists.
        if (exist)
        {
          StringBuilder sbAcherhcher = new StringBuilder();
          sbAcherhcher.Append("select C.Code from Cuverie.LotBouteilles L ");
          sbAcherhcher.Append("INNER JOIN Cuverie.Contenant C ON L.DomaineId = C.DomaineId AND L.ContenantId = C.Id ");
          // The second query gathers every bottle-lot code beginning with the searched code, so
          // numbered variants are included.
          sbAcherhcher.Append("WHERE C.DomaineId= @DOMAINEID AND C.Code LIKE @CODE ");

          using (DataAccessCommand command = session.CreateSqlCommand(sbAcherhcher.ToString()))
          {
            command.SetParam("@DomaineId", GC.Common.GCService.RenvoyerDomaine());
            command.Parameters.Add(SqlParameterHelper.GetParameter("@CODE", codeLotBouteille + "%"));

            using (DataAccessReaderResult reader = command.ExecuteReader())
            {
              List<int> compteurs = new List<int>();
              while (reader.Read())
              {
                // The counter is the text after the last underscore, when it parses as an int. For
                // code LB, the rows LB, LB_1, LB_3 and LB_x give the suffixes 1 and 3, because LB
                // has no underscore and x fails to parse, so compteur becomes 3.
                var code = (string)reader[0];
                var lastIndexOf = code.LastIndexOf("_", StringComparison.OrdinalIgnoreCase);
                if (lastIndexOf != -1)
                {
                  code = code.Substring(lastIndexOf + 1);
                  int compteurConteneur;
                  if (int.TryParse(code, out compteurConteneur))
                  {
                    compteurs.Add(compteurConteneur);
                  }
                }
              }

              // Max is only taken on a non-empty list, because Enumerable.Max throws on an empty
              // sequence of int.
              if (!EnumerableHelper.IsNullOrEmpty(compteurs))
              {
                compteur = compteurs.Max();
              }
            }
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      // br.Value is set after the session closes and reflects only the exact-match test, not
      // whether a counter was found.
      br.Value = exist;
      return br;
    }

    /// <summary>
    /// Méthode retournant tous les lots de bouteilles.
    /// </summary>
    /// <returns>la liste des lots de bouteilles</returns>
    public static BusinessResult<List<LotBouteilles>> ChargerLotsBouteilles()
    {
      BusinessResult<List<LotBouteilles>> br = new BusinessResult<List<LotBouteilles>>();
      List<LotBouteilles> list = new List<LotBouteilles>();

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotBouteillesDAL)))
      {
        // The inner join with VueContenantIdEstSurUnPlan keeps a lot only when that view has a row
        // for its contenant, and the results come ordered by Code.
        const string SQL = "SELECT cont.Id, cont.EtatOrigineId, cont.BatimentId, cont.SocieteId, cont.FournisseurId, " +
                           "cont.DepotId, cont.Code, cont.Capacite, cont.DtPremUti, cont.DtReforme, cont.Stockage, cont.Vinification, cont.Observations, " +
                           "lotBout.CondiBtId, lotBout.LotId, lotBout.Quantite, lotBout.TypeLotBouteillesId, surPlan.EstSurUnPlan " +
                           "FROM Cuverie.Contenant cont " +
                           "INNER JOIN Cuverie.LotBouteilles lotBout ON (lotBout.DomaineId = cont.DomaineId) AND (lotBout.ContenantId = cont.Id) " +
                           "INNER JOIN Cuverie.VueContenantIdEstSurUnPlan surPlan ON (surPlan.DomaineId = cont.DomaineId) AND (surPlan.Id = cont.Id) " +
                           "WHERE (cont.DomaineId = @DOMAINEID) " +
                           "ORDER BY cont.Code";

        using (DataAccessCommand command = session.CreateSqlCommand(SQL))
        {
          command.SetParam("DOMAINEID", CVInfos.RenvoyerDomaineId());

          using (DataAccessReaderResult reader = command.ExecuteReader())
          {
            while (reader.Read())
            {
              // ContenantDAL builds the object and fills the shared contenant columns from the
              // current reader row; the lot columns are then added on top.
              LotBouteilles lot = ContenantDAL.ChargerContenantDepuisDataReader<LotBouteilles>(reader);

              lot.CondiBtId = DataReaderHelper.GetValue<Guid>(reader, "CondiBtId");
              lot.LotId = DataReaderHelper.GetValue<Guid>(reader, "LotId");
              lot.Quantite = DataReaderHelper.GetValue<int>(reader, "Quantite");
              lot.TypeLotBouteilles = EnumHelper
                .GetValueOfEnum<TypeLotBouteillesEnum>(DataReaderHelper.GetStringValue(reader, "TypeLotBouteillesId"));

              list.Add(lot);
            }
          }

          // br.Value is an empty list, not null, when the domain has no bottle lots.
          br.Value = list;
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }

        return br;
      }
    }

    /// <summary>
    /// Mettre a jour la date de premiere utilisation du contenant du lot Bouteilles.
    /// </summary>
    /// <param name="lotBouteilles">LotBouteilles existant à mettre à jour.</param>
    /// <returns>BuissnessResult.</returns>
    public static BusinessResult MettreAJourDatePremiereUtilisationLotBouteilles(LotBouteilles lotBouteilles)
    {
      Requires.NotNull(lotBouteilles, "lotBouteilles");
      BusinessResult br = new BusinessResult();

      string sbAmettreAJourContenant = @"UPDATE Cuverie.Contenant ";

      // DtPremUti is overwritten, unlike the additive updates in MettreAJourLotBouteilles, and
      // only the Contenant row is touched.
      sbAmettreAJourContenant += "SET DtPremUti = " +
                                 "@DTPREMUTI ";
      sbAmettreAJourContenant += "WHERE (DomaineId = @DOMAINEID) AND " +
                                 "(Id = @CONTENANTID);";

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(LotBouteillesDAL)))
      {
        using (DataAccessCommand contenantCommand = session.CreateSqlCommand(sbAmettreAJourContenant))
        {
          contenantCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Contenant.DtPremUti.ParameterName, lotBouteilles.DtPremUti));
          // The contenant is identified by lotBouteilles.Id, the key shared by the contenant and
          // the lot.
          contenantCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.LotBouteilles.ContenantId.ParameterName, lotBouteilles.Id));
          contenantCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          contenantCommand.ExecuteNonQuery();
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }

        return br;
      }
    }
  }
}
