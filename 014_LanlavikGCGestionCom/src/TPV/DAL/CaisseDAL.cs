/*
 * Data access for point-of-sale tills (TPV caisses): registering and deleting a till per site,
 * opening and closing cash days with one row per company, reading cash-movement totals, and
 * recording monthly closures with their grand totals. Each public method opens its own
 * GCDataAccessSession tied to a BusinessResult, binds parameterised SQL scoped by the domain from
 * GCService.RenvoyerDomaine, and calls Complete only while that result still reports success. Some
 * loaders hand off in sequence: a site id is resolved to a till id, then to its latest day id,
 * then to the full day with its company rows and movements, each step in a separate session. The
 * monthly-closure writers call private helpers that open their own sessions for the per-company
 * rows, and merge those helpers' results into the outer result before deciding whether to
 * complete.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.Reglements.DAL;
using Lanlavik.GC.GestionCom.Tiers.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

#nullable disable
namespace Lanlavik.GC.GestionCom.TPV.DAL
{
  /// <summary>
  /// Stateless helper: it declares no fields, so every call depends only on its arguments, the
  /// current domain and the database contents.
  /// </summary>
  public static class CaisseDAL
  {
    /// <summary>
    /// Inserts one till row for a site. When caisse.Id is null or empty it is replaced by a new
    /// Guid before the insert, so afterwards the caller's object carries the id that was stored.
    /// </summary>
    public static void Ajouter(TPVCaisse caisse, BusinessResult gestionErreurs)
    {
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("INSERT INTO GCGestCom.TPVCaisse (Id, SiteId, DomaineId, EtatSynchroId) VALUES(@CAISSEID, @SITEID, @DOMAINEID, @ETATSYNCHROID)"))
        {
          // The id must be generated before the parameters are filled; RemplirParametresSQLCaisse
          // reads caisse.Id, so generating it later would bind no id for the new row.
          if (GuidHelper.IsNullOrEmpty(caisse.Id))
            caisse.Id = Guid.NewGuid();
          // Binds @CAISSEID, @SITEID and @DOMAINEID; @ETATSYNCHROID is not covered by that helper
          // and is bound on the next line from the enum's data value.
          CaisseDAL.RemplirParametresSQLCaisse(caisse, sqlCommand);
          sqlCommand.SetParam(ParametresSQLCommun.EtatSynchro.EtatSynchroId.ParameterName, EnumHelper.GetDataValue<EtatSynchro>(caisse.EtatSynchroId));
          sqlCommand.ExecuteNonQuery();
        }
        // Same closing rule as every method here: Complete is reached only when no error was
        // recorded in gestionErreurs during the session; otherwise the session is disposed without
        // it.
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
    }

    /// <summary>
    /// Returns the till of a site within the current domain, or null when the site has none. Only
    /// the first row read is used, and SiteId is copied from the argument rather than read from the
    /// database.
    /// </summary>
    public static TPVCaisse ChargerParSiteId(Guid siteId, BusinessResult gestionErreurs)
    {
      TPVCaisse tpvCaisse = (TPVCaisse) null;
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("SELECT Id, EtatSynchroId FROM GCGestCom.TPVCaisse WHERE SiteId = @SITEID AND DomaineId = @DOMAINEID"))
        {
          sqlCommand.SetParam(ParametresSQLTiers.Site.SiteId.ParameterName, (object) siteId);
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
            {
              tpvCaisse = new TPVCaisse();
              tpvCaisse.Id = LectureEtConversionDonnees.LitDataReader<Guid>((IDataRecord) dataAccessReaderResult, "Id", Guid.Empty);
              tpvCaisse.SiteId = siteId;
              // EtatSynchroId is read as text, with an empty string standing in for a database
              // null, and then turned back into the EtatSynchro enum by EnumHelper.GetValueOfEnum.
              string str = LectureEtConversionDonnees.LitDataReader<string>((IDataRecord) dataAccessReaderResult, "EtatSynchroId", string.Empty);
              tpvCaisse.EtatSynchroId = EnumHelper.GetValueOfEnum<EtatSynchro>(str);
            }
          }
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return tpvCaisse;
    }

    /// <summary>
    /// Tells whether a till is open by looking at its most recent cash day only; a till with no
    /// cash day at all yields false.
    /// </summary>
    public static bool EstOuverte(Guid id, BusinessResult gestionErreurs)
    {
      bool flag = false;
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        // TOP 1 with ORDER BY Dt DESC makes the latest day decide. Example: a day dated the 3rd
        // that is closed and a day dated the 4th that is open give true; if the 4th were closed
        // the result would be false whatever the 3rd holds.
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("SELECT TOP 1 EstOuverte  FROM GCGestCom.TPVJourneeCaisse  WHERE DomaineId = @DOMAINEID AND TPVCaisseId= @CAISSEID  ORDER BY Dt DESC"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, (object) id);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
              flag = LectureEtConversionDonnees.LitDataReader<bool>((IDataRecord) dataAccessReaderResult, "EstOuverte", false);
          }
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return flag;
    }

    /// <summary>
    /// Removes a till and every row that carries its id, all through one session that is completed
    /// only when the four deletes leave gestionErreurs successful.
    /// </summary>
    public static void SupprimerParId(Guid id, BusinessResult gestionErreurs)
    {
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        // Order matters: cash movements, then per-company day rows, then days, and the till row
        // last, so dependent rows carrying TPVCAISSEID are gone before the till they refer to.
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("DELETE FROM GCGestCom.TPVMvtEspece WHERE DomaineId = @DOMAINEID AND TPVCAISSEID = @CAISSEID"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, (object) id);
          sqlCommand.ExecuteNonQuery();
        }
        // Per-company rows of each cash day of this till, keyed by TPVCAISSEID like the movements
        // above.
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("DELETE FROM GCGestCom.TPVJourneeCaisseSociete WHERE DomaineId = @DOMAINEID AND TPVCAISSEID = @CAISSEID"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, (object) id);
          sqlCommand.ExecuteNonQuery();
        }
        // Cash days of the till; by now neither movements nor company rows for this till remain.
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("DELETE FROM GCGestCom.TPVJourneeCaisse WHERE DomaineId = @DOMAINEID AND TPVCAISSEID = @CAISSEID"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, (object) id);
          sqlCommand.ExecuteNonQuery();
        }
        // The till row itself is matched on its primary column ID, unlike the three previous
        // deletes which filter on TPVCAISSEID.
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("DELETE FROM GCGestCom.TPVCaisse WHERE DomaineId = @DOMAINEID AND ID = @CAISSEID"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, (object) id);
          sqlCommand.ExecuteNonQuery();
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
    }

    /// <summary>
    /// Lists every till of the current domain. The result's Value is set to an empty list before
    /// the query, so callers get an empty list, not null, when the domain has no till or the query
    /// fails.
    /// </summary>
    public static BusinessResult<List<TPVCaisse>> ChargerListeCaisse()
    {
      BusinessResult<List<TPVCaisse>> caisseBusinessResult = new BusinessResult<List<TPVCaisse>>();
      caisseBusinessResult.Value = new List<TPVCaisse>();
      string sqlCommandText = "SELECT t.Id, t.SiteId, t.DomaineId, t.EtatSynchroId FROM GCGestCom.TPVCaisse t WHERE t.DomaineId = @DOMAINEID";
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) caisseBusinessResult, typeof (CaisseDAL)))
      {
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam("@DOMAINEID", (object) GCService.RenvoyerDomaine());
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            // One TPVCaisse per row, built by RenvoyerCaisseAPartirDataReader, so each item
            // carries only Id and SiteId.
            while (((DataAccessReader) dataAccessReaderResult).Read())
              caisseBusinessResult.Value.Add(CaisseDAL.RenvoyerCaisseAPartirDataReader((IDataReader) dataAccessReaderResult));
          }
        }
        if (caisseBusinessResult.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return caisseBusinessResult;
    }

    /// <summary>
    /// Binds the three parameters of the till insert. A null or empty id is bound as a Guid? with
    /// no value instead of the Guid itself; the domain always comes from GCService.RenvoyerDomaine,
    /// never from the object.
    /// </summary>
    private static void RemplirParametresSQLCaisse(
      TPVCaisse caisse,
      DataAccessCommand command)
    {
      command.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, !GuidHelper.IsNullOrEmpty(caisse.Id) ? (object) caisse.Id : (object) new Guid?());
      command.SetParam(ParametresSQLTiers.Site.SiteId.ParameterName, !GuidHelper.IsNullOrEmpty(caisse.SiteId) ? (object) caisse.SiteId : (object) new Guid?());
      command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
    }

    /// <summary>
    /// Maps one till row; only Id and SiteId are read, each falling back to Guid.Empty when the
    /// column is null, and every other property keeps the value TPVCaisse's constructor gives it.
    /// </summary>
    private static TPVCaisse RenvoyerCaisseAPartirDataReader(IDataReader dataReader)
    {
      return new TPVCaisse()
      {
        Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty),
        SiteId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "SiteId", Guid.Empty)
      };
    }

    /// <summary>
    /// Derives mtTheorique from the counted amount mtConstate and the payment-type cash movement
    /// recorded for the site, company and day. mtConstate is an input despite its name; only
    /// mtTheorique is an output. When no movement matches, mtTheorique equals mtConstate.
    /// </summary>
    public static void RenvoyerMtTheoriqueEtMtConstateCaisse(
      Guid siteId,
      Guid societeId,
      DateTime date,
      out decimal mtTheorique,
      decimal mtConstate,
      BusinessResult br)
    {
      // An out parameter must be assigned on every path; this sets 0 so the value is defined
      // before the query runs.
      mtTheorique = 0M;
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(br, typeof (CaisseDAL)))
      {
        // The join to TPVCaisse lets the filter use the site, since movements store only the till
        // id; Dt must match exactly, so date and time parts both count.
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("SELECT mvt.Mt, mvt.TPVMvtEspeceSensId FROM GCGestCom.TPVMvtEspece mvt INNER JOIN GCGestCom.TPVCaisse c ON c.DomaineId=mvt.DomaineId AND c.Id = mvt.TPVCaisseId WHERE mvt.DomaineId = @DOMAINEID AND c.SiteId = @SITEID AND mvt.Dt = @DT AND mvt.SocieteId = @SOCIETEID AND mvt.TypeMvtEspeceId = @TYPEMVTESPECEID"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, (object) societeId);
          sqlCommand.SetParam(ParametresSQLTPV.Caisse.SiteId.ParameterName, (object) siteId);
          sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.Dt.ParameterName, (object) date);
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          // Restricts the movements to the Reglement type, bound as that enum member's data value.
          sqlCommand.SetParam(ParametresSQLReglement.TypeMvtEspece.TypeMvtEspeceId.ParameterName, EnumHelper.GetDataValue<ReglementCst.TypeMvtEspece>(ReglementCst.TypeMvtEspece.Reglement));
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            // Only the first matching row is read; any further movements for the same key do not
            // change the result.
            if (((DataAccessReader) dataAccessReaderResult).Read())
            {
              // A null direction is read as Entree, so a movement without a direction is
              // subtracted.
              ReglementCst.SensMvtEspece mvtEspece = LectureEtConversionDonnees.LitDataReaderEnum<ReglementCst.SensMvtEspece>((IDataRecord) dataAccessReaderResult, "TPVMvtEspeceSensId", ReglementCst.SensMvtEspece.Entree);
              mtTheorique = LectureEtConversionDonnees.LitDataReader<decimal>((IDataRecord) dataAccessReaderResult, "Mt", 0M);
              // Entree subtracts the movement and any other direction adds it. Example: mtConstate
              // 500 with an Entree movement of 120 gives mtTheorique 380; the same 120 in the
              // other direction gives 620.
              if (mvtEspece == ReglementCst.SensMvtEspece.Entree)
                mtTheorique = mtConstate - mtTheorique;
              else
                mtTheorique = mtConstate + mtTheorique;
            }
            else
              mtTheorique = mtConstate;
          }
        }
        if (br.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
    }

    /// <summary>
    /// Opens a cash day: inserts the TPVJourneeCaisse row, then one TPVJourneeCaisseSociete row per
    /// company in the day's list, all in one session completed only when every insert succeeded.
    /// </summary>
    public static void AjouterJourneeCaisse(
      TPVJourneeCaisse journeeCaisse,
      BusinessResult gestionErreurs)
    {
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("INSERT INTO GCGestCom.TPVJourneeCaisse (Id, TPVCaisseId, DomaineId, Dt, EstOuverte, DtSystemeOuverture, CollaborateurOuvTiersId, EtatSynchroId) VALUES (@JOURNEECAISSEID, @CAISSEID, @DOMAINEID, @DT, @ESTOUVERTE, CURRENT_TIMESTAMP, @COLLABORATEURID, @ETATSYNCHROID) "))
        {
          // Generated before any insert because the company rows below copy journeeCaisse.Id as
          // their TPVJourneeCaisseId.
          if (GuidHelper.IsNullOrEmpty(journeeCaisse.Id))
            journeeCaisse.Id = Guid.NewGuid();
          // The day is always stored as open regardless of what the caller set, and the caller's
          // object is updated to match; the opening timestamp is the server's CURRENT_TIMESTAMP,
          // not a client clock.
          journeeCaisse.EstOuverte = true;
          CaisseDAL.RemplirParametreSQLJourneeCaisse(journeeCaisse, sqlCommand);
          sqlCommand.SetParam(ParametresSQLCommun.EtatSynchro.EtatSynchroId.ParameterName, EnumHelper.GetDataValue<EtatSynchro>(journeeCaisse.EtatSynchroId));
          sqlCommand.ExecuteNonQuery();
        }
        // foreach on a null ListeJourneeCaisseSociete throws, so callers must supply a list,
        // possibly empty; an empty list inserts the day row alone.
        foreach (TPVJourneeCaisseSociete journeeCaisseSociete in (List<TPVJourneeCaisseSociete>) journeeCaisse.ListeJourneeCaisseSociete)
        {
          // A fresh command per company gives each insert its own parameter set.
          using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("INSERT INTO GCGestCom.TPVJourneeCaisseSociete (TPVCaisseId, TPVJourneeCaisseId, SocieteId, DomaineId, MtOuvertureTheorique) VALUES (@CAISSEID, @JOURNEECAISSEID, @SOCIETEID, @DOMAINEID, @MTOUVERTURETHEORIQUE) "))
          {
            // When SocieteId is null or empty it falls back to the attached Societe object's Id,
            // which then must be present.
            if (GuidHelper.IsNullOrEmpty(journeeCaisseSociete.SocieteId))
              journeeCaisseSociete.SocieteId = journeeCaisseSociete.Societe.Id;
            // The till and day ids are copied from the parent and overwrite whatever the company
            // row held, keeping the child consistent with the day just inserted.
            journeeCaisseSociete.CaisseId = journeeCaisse.CaisseId;
            journeeCaisseSociete.JourneeCaisseId = journeeCaisse.Id;
            CaisseDAL.RemplirParametreSQLJourneeCaisseSociete(journeeCaisseSociete, sqlCommand);
            sqlCommand.ExecuteNonQuery();
          }
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
    }

    /// <summary>
    /// Resolves the site to its till id in a first session, closes that session, and then delegates
    /// to ChargerDerniereJourneeCaisse. Returns null when the site has no till; if several till
    /// rows matched, only the first read is used.
    /// </summary>
    public static TPVJourneeCaisse ChargerDerniereJourneeCaisseParSiteId(
      Guid siteId,
      BusinessResult gestionErreurs)
    {
      Guid guid = Guid.Empty;
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("SELECT Id FROM GCGestCom.TPVCaisse WHERE DomaineId = @DOMAINEID AND SiteId = @SITEID"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTiers.Site.SiteId.ParameterName, (object) siteId);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
              guid = LectureEtConversionDonnees.LitDataReader<Guid>((IDataRecord) dataAccessReaderResult, "Id", Guid.Empty);
          }
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      // Each delegated call opens its own session with the same gestionErreurs, so an error from
      // the lookup above still travels with the result.
      if (!GuidHelper.IsNullOrEmpty(guid))
        return CaisseDAL.ChargerDerniereJourneeCaisse(guid, gestionErreurs);
      return (TPVJourneeCaisse) null;
    }

    /// <summary>
    /// Takes a till id, finds its most recent cash day by Dt, and returns that day fully loaded by
    /// ChargerJourneeCaisseParId, or null when the till has no day.
    /// </summary>
    public static TPVJourneeCaisse ChargerDerniereJourneeCaisse(
      Guid id,
      BusinessResult gestionErreurs)
    {
      Guid guid = Guid.Empty;
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        // Same TOP 1 by Dt DESC ordering as EstOuverte, so both methods look at the same latest
        // day.
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("SELECT TOP 1 Id FROM GCGestCom.TPVJourneeCaisse WHERE DomaineId = @DOMAINEID AND TPVCaisseId= @CAISSEID ORDER BY Dt DESC"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, (object) id);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
              guid = LectureEtConversionDonnees.LitDataReader<Guid>((IDataRecord) dataAccessReaderResult, "Id", Guid.Empty);
          }
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      if (!GuidHelper.IsNullOrEmpty(guid))
        return CaisseDAL.ChargerJourneeCaisseParId(guid, gestionErreurs);
      return (TPVJourneeCaisse) null;
    }

    /// <summary>
    /// Returns the earliest cash day across the tills of a site, ordered by Dt ascending. Value
    /// stays unset when the site has no day; the company rows and movements are not loaded here,
    /// only the day row.
    /// </summary>
    public static BusinessResult<TPVJourneeCaisse> ChargerPremiereJourneeCaisseParSiteId(
      Guid siteId)
    {
      BusinessResult<TPVJourneeCaisse> journeeCaisseBusinessResult = new BusinessResult<TPVJourneeCaisse>();
      string sqlCommandText = "";
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) journeeCaisseBusinessResult, typeof (CaisseDAL)))
      {
        // The join to TPVCaisse is what restricts the days to the site, since days store only the
        // till id.
        sqlCommandText = "SELECT TOP 1 TPVJourneeCaisse.Id, TPVJourneeCaisse.TPVCaisseId,  TPVJourneeCaisse.Dt, TPVJourneeCaisse.DtSystemeOuverture,  TPVJourneeCaisse.DtSystemeCloture, TPVJourneeCaisse.EstOuverte,  TPVJourneeCaisse.CollaborateurOuvTiersId, TPVJourneeCaisse.CollaborateurCloTiersId FROM GCGestCom.TPVJourneeCaisse INNER JOIN GCGestCom.TPVCaisse caisse  ON caisse.DomaineId=TPVJourneeCaisse.DomaineId AND caisse.Id = TPVJourneeCaisse.TPVCaisseId  WHERE caisse.DomaineId = @DOMAINEID and caisse.SiteId = @SiteId ORDER BY Dt ASC";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText))
        {
          // The literal names "@DOMAINEID" and "@SiteId" must match the placeholders in the text
          // above exactly as written.
          sqlCommand.SetParam("@DOMAINEID", (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam("@SiteId", (object) siteId);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
              journeeCaisseBusinessResult.Value = CaisseDAL.RenvoyerJourneeCaisseAPartirDataReader(dataAccessReaderResult);
          }
        }
        if (journeeCaisseBusinessResult.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return journeeCaisseBusinessResult;
    }

    /// <summary>
    /// Loads a cash day in three queries: the day row, its per-company rows, then its cash
    /// movements, each movement attached to the company row whose SocieteId matches. Returns null
    /// when the day id does not exist in the current domain.
    /// </summary>
    public static TPVJourneeCaisse ChargerJourneeCaisseParId(
      Guid journeeCaisseId,
      BusinessResult gestionErreurs)
    {
      TPVJourneeCaisse journeeCaisse = (TPVJourneeCaisse) null;
      TPVJourneeCaisseSociete caisseSocieteAPartirDataReader = (TPVJourneeCaisseSociete) null;
      TPVMvtEspece mvtEspeceACharger = (TPVMvtEspece) null;
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("SELECT Id, TPVCaisseId, Dt, DtSystemeOuverture, DtSystemeCloture, EstOuverte, CollaborateurOuvTiersId, CollaborateurCloTiersId FROM GCGestCom.TPVJourneeCaisse WHERE DomaineId = @DOMAINEID AND Id = @JOURNEECAISSEID"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.JourneeCaisseId.ParameterName, (object) journeeCaisseId);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
              journeeCaisse = CaisseDAL.RenvoyerJourneeCaisseAPartirDataReader(dataAccessReaderResult);
          }
        }
        // The company query runs only when the day row was found; otherwise the method returns
        // null without further reads.
        if (journeeCaisse != null)
        {
          using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("SELECT TPVCaisseId, TPVJourneeCaisseId, SocieteId FROM GCGestCom.TPVJourneeCaisseSociete WHERE DomaineId = @DOMAINEID AND TPVJourneeCaisseId = @JOURNEECAISSEID"))
          {
            sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
            sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.JourneeCaisseId.ParameterName, (object) journeeCaisseId);
            using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
            {
              while (((DataAccessReader) dataAccessReaderResult).Read())
              {
                // Each company row carries only its three ids; amounts are not read here.
                caisseSocieteAPartirDataReader = CaisseDAL.RenvoyerJourneeCaisseSocieteAPartirDataReader((IDataReader) dataAccessReaderResult);
                ((List<TPVJourneeCaisseSociete>) journeeCaisse.ListeJourneeCaisseSociete).Add(caisseSocieteAPartirDataReader);
              }
            }
          }
        }
        // Movements are read only when at least one company row exists, because each movement is
        // placed in a company row's ListeMvtEspece.
        if (journeeCaisse != null && journeeCaisse.ListeJourneeCaisseSociete != null && ((List<TPVJourneeCaisseSociete>) journeeCaisse.ListeJourneeCaisseSociete).Count > 0)
        {
          using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("SELECT Id, TPVCaisseId, TPVJourneeCaisseId, SocieteId, TPVMvtEspeceSensId, Dt, Mt, Libelle, CollaborateurTiersId, TypeMvtEspeceId FROM GCGestCom.TPVMvtEspece WHERE DomaineId = @DOMAINEID AND TPVJourneeCaisseId = @JOURNEECAISSEID "))
          {
            sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
            sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.JourneeCaisseId.ParameterName, (object) journeeCaisseId);
            using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
            {
              while (((DataAccessReader) dataAccessReaderResult).Read())
              {
                mvtEspeceACharger = new TPVMvtEspece();
                // The lambda compares against mvtEspeceACharger, which is reassigned on each row
                // just before Find runs, so every movement goes to the company row whose SocieteId
                // equals its own.
                mvtEspeceACharger = MvtEspeceDAL.RenvoyerMvtEspeceAPartirDataReader((IDataReader) dataAccessReaderResult);
                ((List<TPVJourneeCaisseSociete>) journeeCaisse.ListeJourneeCaisseSociete).Find((Predicate<TPVJourneeCaisseSociete>) (c => GuidHelper.IsEqual(c.SocieteId, mvtEspeceACharger.SocieteId))).ListeMvtEspece.Add(mvtEspeceACharger);
              }
            }
          }
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return journeeCaisse;
    }

    /// <summary>
    /// Closes a cash day: marks it closed with the server timestamp and the closing collaborator,
    /// then stores each company's counted closing amount, all in one session completed only if
    /// every update succeeds.
    /// </summary>
    public static void ModifierJourneeCaisse(
      TPVJourneeCaisse journeeCaisse,
      BusinessResult gestionErreurs)
    {
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("UPDATE GCGestCom.TPVJourneeCaisse SET DtSystemeCloture = CURRENT_TIMESTAMP, EstOuverte = @ESTOUVERTE, CollaborateurCloTiersId = @COLLABORATEURID WHERE DomaineId = @DOMAINEID AND Id = @JOURNEECAISSEID "))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.JourneeCaisseId.ParameterName, (object) journeeCaisse.Id);
          // False is bound as a constant, so the day is closed whatever journeeCaisse.EstOuverte
          // holds.
          sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.EstOuverte.ParameterName, (object) false);
          // The same @COLLABORATEURID parameter used for the opening collaborator on insert here
          // carries CollaborateurIdClo into CollaborateurCloTiersId.
          sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.CollaborateurId.ParameterName, (object) journeeCaisse.CollaborateurIdClo);
          sqlCommand.ExecuteNonQuery();
        }
        // Company rows are matched by domain, day and SocieteId; a company in the list without a
        // stored row updates nothing. A null list throws at the foreach.
        foreach (TPVJourneeCaisseSociete journeeCaisseSociete in (List<TPVJourneeCaisseSociete>) journeeCaisse.ListeJourneeCaisseSociete)
        {
          using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("UPDATE GCGestCom.TPVJourneeCaisseSociete SET MtClotureConstate = @MTCLOTURECONSTATE WHERE DomaineId = @DOMAINEID AND TPVJourneeCaisseId = @JOURNEECAISSEID AND SocieteId = @SOCIETEID "))
          {
            sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
            sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.JourneeCaisseId.ParameterName, (object) journeeCaisse.Id);
            sqlCommand.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, (object) journeeCaisseSociete.SocieteId);
            sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisseSociete.MtClotureConstate.ParameterName, (object) journeeCaisseSociete.MtClotureConstate);
            sqlCommand.ExecuteNonQuery();
          }
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
    }

    private static void RemplirParametreSQLJourneeCaisse(
      TPVJourneeCaisse journeeCaisse,
      DataAccessCommand command)
    {
      command.SetParam(ParametresSQLTPV.JourneeCaisse.JourneeCaisseId.ParameterName, !GuidHelper.IsNullOrEmpty(journeeCaisse.Id) ? (object) journeeCaisse.Id : (object) new Guid?());
      command.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, !GuidHelper.IsNullOrEmpty(journeeCaisse.CaisseId) ? (object) journeeCaisse.CaisseId : (object) new Guid?());
      command.SetParam(ParametresSQLTPV.JourneeCaisse.Dt.ParameterName, (object) journeeCaisse.Dt);
      command.SetParam(ParametresSQLTPV.JourneeCaisse.EstOuverte.ParameterName, (object) journeeCaisse.EstOuverte);
      command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
      command.SetParam(ParametresSQLTPV.JourneeCaisse.CollaborateurId.ParameterName, !GuidHelper.IsNullOrEmpty(journeeCaisse.CollaborateurIdOuv) ? (object) journeeCaisse.CollaborateurIdOuv : (object) new Guid?());
    }

    /// <summary>
    /// Binds the company-row parameters. The two amounts are bound only when they have a value; ids
    /// follow the same empty-to-Guid? rule as the other fill helpers.
    /// </summary>
    private static void RemplirParametreSQLJourneeCaisseSociete(
      TPVJourneeCaisseSociete journeeCaisseSociete,
      DataAccessCommand command)
    {
      command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
      command.SetParam(ParametresSQLTPV.Caisse.CaisseId.ParameterName, !GuidHelper.IsNullOrEmpty(journeeCaisseSociete.CaisseId) ? (object) journeeCaisseSociete.CaisseId : (object) new Guid?());
      command.SetParam(ParametresSQLTPV.JourneeCaisse.JourneeCaisseId.ParameterName, !GuidHelper.IsNullOrEmpty(journeeCaisseSociete.JourneeCaisseId) ? (object) journeeCaisseSociete.JourneeCaisseId : (object) new Guid?());
      command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, !GuidHelper.IsNullOrEmpty(journeeCaisseSociete.SocieteId) ? (object) journeeCaisseSociete.SocieteId : (object) new Guid?());
      if (journeeCaisseSociete.MtOuvertureTheorique.HasValue)
        command.SetParam(ParametresSQLTPV.JourneeCaisseSociete.MtOuvertureTheorique.ParameterName, (object) journeeCaisseSociete.MtOuvertureTheorique);
      // Early return when no closing amount: the remaining statement is the last step of this
      // helper.
      if (!journeeCaisseSociete.MtClotureConstate.HasValue)
        return;
      command.SetParam(ParametresSQLTPV.JourneeCaisseSociete.MtClotureConstate.ParameterName, (object) journeeCaisseSociete.MtClotureConstate);
    }

    /// <summary>
    /// Maps a day row via DataReaderHelper. The two collaborator ids fall back to new Guid() when
    /// the columns are null, for instance before a day is closed; the company list is not filled
    /// here.
    /// </summary>
    private static TPVJourneeCaisse RenvoyerJourneeCaisseAPartirDataReader(
      DataAccessReaderResult dataReaderResult)
    {
      return new TPVJourneeCaisse()
      {
        Id = DataReaderHelper.GetGuidValue((IDataReader) dataReaderResult, "Id"),
        Dt = DataReaderHelper.GetValue<DateTime>((IDataReader) dataReaderResult, "Dt"),
        EstOuverte = DataReaderHelper.GetValue<bool>((IDataReader) dataReaderResult, "EstOuverte"),
        CaisseId = DataReaderHelper.GetGuidValue((IDataReader) dataReaderResult, "TPVCaisseId"),
        CollaborateurIdOuv = DataReaderHelper.GetValue<Guid>((IDataReader) dataReaderResult, "CollaborateurOuvTiersId", new Guid()),
        CollaborateurIdClo = DataReaderHelper.GetValue<Guid>((IDataReader) dataReaderResult, "CollaborateurCloTiersId", new Guid())
      };
    }

    /// <summary>
    /// Maps a company row to its three ids, each falling back to Guid.Empty on null; ListeMvtEspece
    /// is filled later by ChargerJourneeCaisseParId.
    /// </summary>
    private static TPVJourneeCaisseSociete RenvoyerJourneeCaisseSocieteAPartirDataReader(
      IDataReader dataReader)
    {
      return new TPVJourneeCaisseSociete()
      {
        CaisseId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "TPVCaisseId", Guid.Empty),
        JourneeCaisseId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "TPVJourneeCaisseId", Guid.Empty),
        SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "SocieteId", Guid.Empty)
      };
    }

    /// <summary>
    /// Lists the sites that have a till in the current domain. The inner join yields one row per
    /// till, so a site with two tills appears twice in the returned list; a site without a till
    /// does not appear.
    /// </summary>
    public static List<Site> ChargerListeSiteCaisse(BusinessResult br)
    {
      List<Site> siteList = new List<Site>();
      Site site = (Site) null;
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(br, typeof (CaisseDAL)))
      {
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand("SELECT site.Id, site.Nom, site.Code, site.EstSiteCentral, site.EstSiteDistant FROM GCGestCom.Site site INNER JOIN GCGestCom.TPVCaisse caisse ON caisse.DomaineId=site.DomaineId AND caisse.SiteId = site.Id WHERE site.DomaineId = @DOMAINEID"))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            while (((DataAccessReader) dataAccessReaderResult).Read())
            {
              // A new Site per row; null Nom or Code stay null and null flags read as false.
              site = new Site();
              site.Id = LectureEtConversionDonnees.LitDataReader<Guid>((IDataRecord) dataAccessReaderResult, "Id", Guid.Empty);
              site.Nom = LectureEtConversionDonnees.LitDataReader<string>((IDataRecord) dataAccessReaderResult, "Nom", (string) null);
              site.Code = LectureEtConversionDonnees.LitDataReader<string>((IDataRecord) dataAccessReaderResult, "Code", (string) null);
              site.EstSiteCentral = LectureEtConversionDonnees.LitDataReader<bool>((IDataRecord) dataAccessReaderResult, "EstSiteCentral", false);
              site.EstSiteDistant = LectureEtConversionDonnees.LitDataReader<bool>((IDataRecord) dataAccessReaderResult, "EstSiteDistant", false);
              siteList.Add(site);
            }
          }
        }
        if (br.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return siteList;
    }

    /// <summary>
    /// Checks whether the site has a till by handing the site id, the SiteId parameter definition
    /// and the query to AdministrationBDD.ExisterElementDansTable.
    /// </summary>
    public static bool ExisterParSiteId(Guid siteId, BusinessResult br)
    {
      return AdministrationBDD.ExisterElementDansTable<Guid>(siteId, (DbParameter) ParametresSQLTPV.Caisse.SiteId, "SELECT SiteId FROM GCGestCom.TPVCaisse WHERE SiteId = @SITEID AND DomaineId = @DOMAINEID", br);
    }

    /// <summary>
    /// Tells whether any cash day still open falls between dtDebut and dtFin, both inclusive, for
    /// the given company. Value is simply whether the query returned a row.
    /// </summary>
    public static BusinessResult<bool> ExisteCaisseOuverte(
      DateTime dtDebut,
      DateTime dtFin,
      Guid entrepriseFacturanteId)
    {
      BusinessResult<bool> existeCaisseOuverte = new BusinessResult<bool>();
      // The join on domain, till and day ties the company filter to the same day. Example: with
      // dtDebut the 1st and dtFin the 31st, an open day dated the 31st at midnight counts, while
      // one later on the 31st does not, since Dt is compared as a full date and time.
      string sqlCommandText = "SELECT TOP(1) JC.Id FROM GCGestCom.TPVJourneeCaisse JC INNER JOIN GCGestCom.TPVJourneeCaisseSociete JCS ON JCS.DomaineId = JC.DomaineId AND JCS.TPVCaisseId = JC.TPVCaisseId AND JCS.TPVJourneeCaisseId = JC.Id WHERE JC.DomaineId=@DomaineId AND JC.EstOuverte = 1 AND JC.Dt >= @DtDebut AND JC.Dt <= @DtFin AND JCS.SocieteId = @SocieteId";
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) existeCaisseOuverte, typeof (CaisseDAL)))
      {
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.DtDebut.ParameterName, (object) dtDebut);
          sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.DtFin.ParameterName, (object) dtFin);
          sqlCommand.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, (object) entrepriseFacturanteId);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
            existeCaisseOuverte.Value = ((DataAccessReader) dataAccessReaderResult).Read();
        }
        if (existeCaisseOuverte.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return existeCaisseOuverte;
    }

    /// <summary>
    /// Returns the date of the most recent cash day whose EstOuverte equals the requested flag,
    /// optionally limited to a site; DateTime.Today is returned when none matches.
    /// </summary>
    public static DateTime ChargerDerniereDateCaisse(
      bool estOuverte,
      Guid? siteId,
      BusinessResult br)
    {
      DateTime dateTime = DateTime.Today;
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(br, typeof (CaisseDAL)))
      {
        string commandText = "SELECT TOP 1 JC.Dt FROM GCGestCom.TPVJourneeCaisse JC ";
        // The join and the site filter below are added under the same test so the alias C is
        // defined whenever it is used. Example: with a site the text becomes SELECT ... JOIN ...
        // WHERE ... AND C.SiteId = @SITEID ORDER BY JC.Dt DESC; without one, both pieces are left
        // out.
        if (siteId.HasValue)
          commandText += "INNER JOIN GCGestCom.TPVCaisse C on C.DomaineId=JC.DomaineId AND C.Id = JC.TPVCaisseId ";
        string str = commandText + "WHERE JC.DomaineId = @DOMAINEID AND EstOuverte = @ESTOUVERTE ";
        if (siteId.HasValue)
          str += "AND C.SiteId = @SITEID ";
        string sqlCommandText = str + "ORDER BY JC.Dt DESC ";
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.EstOuverte.ParameterName, (object) estOuverte);
          // @SITEID is bound only when the text references it.
          if (siteId.HasValue)
            sqlCommand.SetParam(ParametresSQLTPV.Caisse.SiteId.ParameterName, (object) siteId);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
              dateTime = LectureEtConversionDonnees.LitDataReader<DateTime>((IDataRecord) dataAccessReaderResult, "Dt", DateTime.Today);
          }
        }
        if (br.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return dateTime;
    }

    /// <summary>
    /// Two modes: with no date it asks whether the site has any open day at all; with a date it
    /// returns the EstOuverte flag of the day at exactly that Dt. Returns false when nothing
    /// matches.
    /// </summary>
    public static bool EstOuverteCaisseParSiteId(
      Guid siteId,
      DateTime? dateCaisseOuverte,
      BusinessResult br)
    {
      bool flag = false;
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(br, typeof (CaisseDAL)))
      {
        string commandText = "SELECT TOP 1 jc.EstOuverte FROM GCGestCom.TPVJourneeCaisse jc INNER JOIN GCGestCom.TPVCaisse c ON c.DomaineId=jc.DomaineId AND c.Id = jc.TPVCaisseId WHERE jc.DomaineId = @DOMAINEID AND c.SiteId = @SITEID";
        // Without a date the filter is EstOuverte = 1, so any row found reads true; with a date,
        // the flag read can be either value.
        string sqlCommandText = (!dateCaisseOuverte.HasValue ? commandText + " AND jc.EstOuverte = 1" : commandText + " AND jc.Dt = @DT");
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam(ParametresSQLTPV.Caisse.SiteId.ParameterName, (object) siteId);
          if (dateCaisseOuverte.HasValue)
            sqlCommand.SetParam(ParametresSQLTPV.JourneeCaisse.Dt.ParameterName, (object) dateCaisseOuverte.Value);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
              flag = LectureEtConversionDonnees.LitDataReader<bool>((IDataRecord) dataAccessReaderResult, "EstOuverte", false);
          }
        }
        if (br.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return flag;
    }

    /// <summary>
    /// Closes an existing monthly closure by setting the collaborator, the server timestamp and the
    /// sync state on the row keyed by domain, till and MoisAnnee. Value tells whether any row was
    /// updated.
    /// </summary>
    public static BusinessResult<bool> ModifierClotureTPVClotureMensuelle(
      TPVClotureMensuelle clotureMensuelle)
    {
      BusinessResult<bool> clotureMensuelleBusinessResult = new BusinessResult<bool>();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) clotureMensuelleBusinessResult, typeof (CaisseDAL)))
      {
        string sqlCommandText = "UPDATE GCGestCom.TPVClotureMensuelle SET CollaborateurId = @CollaborateurId, DtSystemeCloture = CURRENT_TIMESTAMP, EtatSynchroId = @EtatSynchroId WHERE DomaineId = @DomaineId AND TPVCaisseId = @TPVCaisseId AND MoisAnnee = @MoisAnnee";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam("@CollaborateurId", (object) clotureMensuelle.CollaborateurId);
          sqlCommand.SetParam("@EtatSynchroId", (object) EnumHelper.GetDataValue<EtatSynchro>(clotureMensuelle.EtatSynchroId));
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam("@TPVCaisseId", (object) clotureMensuelle.TPVCaisseId);
          sqlCommand.SetParam("@MoisAnnee", (object) clotureMensuelle.MoisAnnee);
          // CommandResult is the affected-row count; zero, for a month with no row yet, gives
          // Value false.
          clotureMensuelleBusinessResult.Value = sqlCommand.ExecuteNonQuery().CommandResult > 0;
        }
        if (clotureMensuelleBusinessResult.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return clotureMensuelleBusinessResult;
    }

    /// <summary>
    /// Inserts a monthly closure already stamped as closed, then its per-company totals. The
    /// company rows are written by AjouterTPVClotureMensuelleSociete in its own session, and the
    /// outer session completes only when both steps succeeded.
    /// </summary>
    public static BusinessResult AjouterClotureTPVClotureMensuelle(
      TPVClotureMensuelle clotureMensuelle)
    {
      BusinessResult gestionErreurs = new BusinessResult();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        string str = "INSERT INTO GCGestCom.TPVClotureMensuelle (DomaineId, TPVCaisseId, MoisAnnee, CollaborateurId, DtSystemeCloture, EtatSynchroId)  VALUES (@DomaineId, @TPVCaisseId, @MoisAnnee, @CollaborateurId, CURRENT_TIMESTAMP, @EtatSynchroId) ";
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand(str))
        {
          sqlCommand.SetParam("@CollaborateurId", (object) clotureMensuelle.CollaborateurId);
          sqlCommand.SetParam("@EtatSynchroId", (object) EnumHelper.GetDataValue<EtatSynchro>(clotureMensuelle.EtatSynchroId));
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam("@TPVCaisseId", (object) clotureMensuelle.TPVCaisseId);
          sqlCommand.SetParam("@MoisAnnee", (object) clotureMensuelle.MoisAnnee);
          sqlCommand.ExecuteNonQuery();
        }
        // Company rows are attempted only after the header insert succeeded.
        if (((BusinessResult) gestionErreurs).IsSuccess)
          gestionErreurs.Merge(CaisseDAL.AjouterTPVClotureMensuelleSociete(clotureMensuelle));
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return gestionErreurs;
    }

    /// <summary>
    /// Updates the sync state of an existing monthly closure and, only when that row exists,
    /// upserts its per-company totals. A month with no header row leaves Value false and writes no
    /// company rows.
    /// </summary>
    public static BusinessResult<bool> ModifierGrandsTotauxTPVClotureMensuelle(
      TPVClotureMensuelle clotureMensuelle)
    {
      BusinessResult<bool> clotureMensuelleBusinessResult = new BusinessResult<bool>();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) clotureMensuelleBusinessResult, typeof (CaisseDAL)))
      {
        string sqlCommandText = "UPDATE GCGestCom.TPVClotureMensuelle SET EtatSynchroId = @EtatSynchroId WHERE DomaineId = @DomaineId AND TPVCaisseId = @TPVCaisseId AND MoisAnnee = @MoisAnnee";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam("@CollaborateurId", (object) clotureMensuelle.CollaborateurId);
          sqlCommand.SetParam("@EtatSynchroId", (object) EnumHelper.GetDataValue<EtatSynchro>(clotureMensuelle.EtatSynchroId));
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam("@TPVCaisseId", (object) clotureMensuelle.TPVCaisseId);
          sqlCommand.SetParam("@MoisAnnee", (object) clotureMensuelle.MoisAnnee);
          clotureMensuelleBusinessResult.Value = sqlCommand.ExecuteNonQuery().CommandResult > 0;
        }
        // Value true means the header update touched a row; only then are the company totals
        // written.
        if (clotureMensuelleBusinessResult.IsSuccess && clotureMensuelleBusinessResult.Value)
          ((BusinessResult) clotureMensuelleBusinessResult).Merge((BusinessResult) CaisseDAL.ModifierTPVClotureMensuelleSociete(clotureMensuelle));
        if (clotureMensuelleBusinessResult.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return clotureMensuelleBusinessResult;
    }

    /// <summary>
    /// Inserts a monthly closure header without collaborator or closing timestamp, unlike
    /// AjouterClotureTPVClotureMensuelle, then its per-company totals through
    /// AjouterTPVClotureMensuelleSociete. The month queries further down tell these two kinds of
    /// header apart by whether DtSystemeCloture is null.
    /// </summary>
    public static BusinessResult AjouterGrandsTotauxTPVClotureMensuelle(
      TPVClotureMensuelle clotureMensuelle)
    {
      BusinessResult gestionErreurs = new BusinessResult();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        string str = "INSERT INTO GCGestCom.TPVClotureMensuelle (DomaineId, TPVCaisseId, MoisAnnee, EtatSynchroId)  VALUES (@DomaineId, @TPVCaisseId, @MoisAnnee, @EtatSynchroId) ";
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand(str))
        {
          sqlCommand.SetParam("@EtatSynchroId", (object) EnumHelper.GetDataValue<EtatSynchro>(clotureMensuelle.EtatSynchroId));
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam("@TPVCaisseId", (object) clotureMensuelle.TPVCaisseId);
          sqlCommand.SetParam("@MoisAnnee", (object) clotureMensuelle.MoisAnnee);
          sqlCommand.ExecuteNonQuery();
        }
        // As in AjouterClotureTPVClotureMensuelle, the company rows are attempted only after the
        // header insert succeeded and their errors are merged in.
        if (((BusinessResult) gestionErreurs).IsSuccess)
          gestionErreurs.Merge(CaisseDAL.AjouterTPVClotureMensuelleSociete(clotureMensuelle));
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return gestionErreurs;
    }

    /// <summary>
    /// Writes the per-company totals of a monthly closure as upserts, reusing one command for every
    /// company in the list and stopping at the first failure.
    /// </summary>
    private static BusinessResult<bool> ModifierTPVClotureMensuelleSociete(
      TPVClotureMensuelle laClotureMensuelle)
    {
      BusinessResult<bool> businessResult = new BusinessResult<bool>();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) businessResult, typeof (CaisseDAL)))
      {
        string sqlCommandText = "UPDATE GCGestCom.TPVClotureMensuelleSociete SET GrandTotal = @GrandTotal, GrandTotalPerpetuel = @GrandTotalPerpetuel,  GrandTotalPeriodique = @GrandTotalPeriodique WHERE DomaineId = @DomaineId AND TPVClotureMensuelleTPVCaisseId = @TPVClotureMensuelleTPVCaisseId AND SocieteId = @SocieteId AND TPVClotureMensuelleMoisAnnee = @TPVClotureMensuelleMoisAnnee ";
        // One batch per company: the UPDATE runs first and, when @@ROWCOUNT shows it touched no
        // row, the INSERT adds the row. Example: a company already stored for that till and month
        // gets its totals replaced; a new company gets a row inserted.
        string str1 = sqlCommandText + "IF @@ROWCOUNT = 0 " + "BEGIN " + "insert into GCGestCom.TPVClotureMensuelleSociete " + "(DomaineId, TPVClotureMensuelleTPVCaisseId, SocieteId, TPVClotureMensuelleMoisAnnee, GrandTotal, GrandTotalPerpetuel, GrandTotalPeriodique) " + "values " + "(@DomaineId, @TPVClotureMensuelleTPVCaisseId, @SocieteId, @TPVClotureMensuelleMoisAnnee, @GrandTotal, @GrandTotalPerpetuel, @GrandTotalPeriodique) " + "end ";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(str1))
        {
          foreach (TPVClotureMensuelleSociete clotureMensuelleSociete in (List<TPVClotureMensuelleSociete>) laClotureMensuelle.TPVClotureMensuelleSociete)
          {
            // Each company starts from an empty parameter collection, so all seven values are
            // bound afresh for that company.
            sqlCommand.Parameters.Clear();
            sqlCommand.SetParam("@GrandTotal", (object) clotureMensuelleSociete.GrandTotal);
            sqlCommand.SetParam("@GrandTotalPerpetuel", (object) clotureMensuelleSociete.GrandTotalPerpetuel);
            sqlCommand.SetParam("@GrandTotalPeriodique", (object) clotureMensuelleSociete.GrandTotalPeriodique);
            sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
            sqlCommand.SetParam("@TPVClotureMensuelleTPVCaisseId", (object) laClotureMensuelle.TPVCaisseId);
            sqlCommand.SetParam("@SocieteId", (object) clotureMensuelleSociete.SocieteId);
            sqlCommand.SetParam("@TPVClotureMensuelleMoisAnnee", (object) laClotureMensuelle.MoisAnnee);
            // Value is overwritten on every pass, so after the loop it reflects the last company
            // only; with an empty list it is never assigned.
            businessResult.Value = sqlCommand.ExecuteNonQuery().CommandResult > 0;
            // Breaking at the first failure leaves later companies unwritten, and the session is
            // then not completed.
            if (!businessResult.IsSuccess)
              break;
          }
        }
        if (businessResult.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return businessResult;
    }

    /// <summary>
    /// Inserts one TPVClotureMensuelleSociete row per company of the closure with the same
    /// single-command, clear-and-rebind loop as the upsert helper, stopping at the first failure.
    /// </summary>
    private static BusinessResult AjouterTPVClotureMensuelleSociete(
      TPVClotureMensuelle laClotureMensuelle)
    {
      BusinessResult gestionErreurs = new BusinessResult();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        string str = "INSERT INTO GCGestCom.TPVClotureMensuelleSociete (DomaineId, TPVClotureMensuelleTPVCaisseId, SocieteId, TPVClotureMensuelleMoisAnnee, GrandTotal, GrandTotalPerpetuel, GrandTotalPeriodique)  VALUES (@DomaineId, @TPVClotureMensuelleTPVCaisseId, @SocieteId, @TPVClotureMensuelleMoisAnnee, @GrandTotal, @GrandTotalPerpetuel, @GrandTotalPeriodique) ";
        using (DataAccessCommand sqlCommand = ((DataAccessSessionBase) gcDataAccessSession).CreateSqlCommand(str))
        {
          foreach (TPVClotureMensuelleSociete clotureMensuelleSociete in (List<TPVClotureMensuelleSociete>) laClotureMensuelle.TPVClotureMensuelleSociete)
          {
            sqlCommand.Parameters.Clear();
            sqlCommand.SetParam("@GrandTotal", (object) clotureMensuelleSociete.GrandTotal);
            sqlCommand.SetParam("@GrandTotalPerpetuel", (object) clotureMensuelleSociete.GrandTotalPerpetuel);
            sqlCommand.SetParam("@GrandTotalPeriodique", (object) clotureMensuelleSociete.GrandTotalPeriodique);
            sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
            sqlCommand.SetParam("@TPVClotureMensuelleTPVCaisseId", (object) laClotureMensuelle.TPVCaisseId);
            sqlCommand.SetParam("@SocieteId", (object) clotureMensuelleSociete.SocieteId);
            sqlCommand.SetParam("@TPVClotureMensuelleMoisAnnee", (object) laClotureMensuelle.MoisAnnee);
            sqlCommand.ExecuteNonQuery();
            // After a failure the remaining companies are skipped and the session is not
            // completed, so the caller sees the error through the merged result.
            if (!((BusinessResult) gestionErreurs).IsSuccess)
              break;
          }
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return gestionErreurs;
    }

    /// <summary>
    /// Maps a monthly closure header; CollaborateurId is read as nullable, since headers inserted
    /// by AjouterGrandsTotauxTPVClotureMensuelle carry none.
    /// </summary>
    private static TPVClotureMensuelle CreerTPVClotureMensuelleDepuisDataAccessReaderResult(
      DataAccessReaderResult reader)
    {
      return new TPVClotureMensuelle()
      {
        MoisAnnee = DataReaderHelper.GetValue<DateTime>((IDataReader) reader, "MoisAnnee"),
        CollaborateurId = DataReaderHelper.GetNullableValue<Guid>((IDataReader) reader, "CollaborateurId"),
        TPVCaisseId = DataReaderHelper.GetGuidValue((IDataReader) reader, "TPVCaisseId")
      };
    }

    /// <summary>
    /// The three totals are read as decimal and converted to double to fit the properties of
    /// TPVClotureMensuelleSociete.
    /// </summary>
    private static TPVClotureMensuelleSociete CreerTPVClotureMensuelleSocieteDepuisDataAccessReaderResult(
      DataAccessReaderResult reader)
    {
      return new TPVClotureMensuelleSociete()
      {
        SocieteId = DataReaderHelper.GetGuidValue((IDataReader) reader, "SocieteId"),
        GrandTotal = (double) DataReaderHelper.GetValue<Decimal>((IDataReader) reader, "GrandTotal"),
        GrandTotalPerpetuel = (double) DataReaderHelper.GetValue<Decimal>((IDataReader) reader, "GrandTotalPerpetuel"),
        GrandTotalPeriodique = (double) DataReaderHelper.GetValue<Decimal>((IDataReader) reader, "GrandTotalPeriodique")
      };
    }

    /// <summary>
    /// Returns the latest month already closed for the site, where DtSystemeCloture is set, or a
    /// null Value when the site has no closed month.
    /// </summary>
    public static BusinessResult<DateTime?> ChargerMoisDerniereClotureParSiteId(
      Guid siteId)
    {
      BusinessResult<DateTime?> dateTimeBusinessResult = new BusinessResult<DateTime?>();
      dateTimeBusinessResult.Value = new DateTime?();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) dateTimeBusinessResult, typeof (CaisseDAL)))
      {
        string sqlCommandText = "SELECT TOP(1) MoisAnnee  FROM GcGestCom.TPVClotureMensuelle TPVClotureMEnsuelle INNER JOIN GCGestCom.TPVCaisse caisse  ON caisse.DomaineId=TPVClotureMensuelle.DomaineId AND caisse.Id = TPVClotureMensuelle.TPVCaisseId  WHERE caisse.DomaineId=@DomaineId AND caisse.SiteId=@SiteId AND DtSystemeCloture IS NOT NULL  ORDER BY MoisAnnee DESC";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam("@SiteId", (object) siteId);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            // TOP(1) returns at most one row, so the loop runs at most once.
            while (((DataAccessReader) dataAccessReaderResult).Read())
              dateTimeBusinessResult.Value = new DateTime?(DataReaderHelper.GetValue<DateTime>((IDataReader) dataAccessReaderResult, "MoisAnnee"));
          }
        }
        if (dateTimeBusinessResult.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return dateTimeBusinessResult;
    }

    /// <summary>
    /// Returns the earliest month when premier is true, or the latest when false, among closed
    /// months of tills on any of the listed sites; Value is null when none qualify.
    /// </summary>
    public static BusinessResult<DateTime?> ChargerMoisPremiereOuDerniereCloturePourListeSiteId(
      List<Guid> listeSiteId,
      bool premier)
    {
      BusinessResult<DateTime?> dateTimeBusinessResult = new BusinessResult<DateTime?>();
      dateTimeBusinessResult.Value = new DateTime?();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) dateTimeBusinessResult, typeof (CaisseDAL)))
      {
        string sqlCommandText = "SELECT TOP(1) MoisAnnee  FROM GcGestCom.TPVClotureMensuelle TPVClotureMEnsuelle INNER JOIN GCGestCom.TPVCaisse caisse  ON caisse.DomaineId=TPVClotureMensuelle.DomaineId AND caisse.Id = TPVClotureMensuelle.TPVCaisseId  INNER JOIN @SITESID AS SitesId ON SitesId.DomainId = caisse.DomaineId AND SitesId.Value = caisse.SiteId  WHERE caisse.DomaineId=@DomaineId AND DtSystemeCloture IS NOT NULL  ORDER BY MoisAnnee ";
        // The ORDER BY at the end of the text is completed here. Example: closed months January,
        // March and June give January with premier true and June with premier false.
        string str = !premier ? sqlCommandText + "DESC" : sqlCommandText + "ASC";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(str))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          // The site list is sent as a table-valued parameter named @SITESID, built by
          // SQLHelperGC; the query joins it on its DomainId and Value columns.
          sqlCommand.SetParam((DataAccessTableParameterBase) SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid((IEnumerable<Guid>) listeSiteId, "@SITESID"));
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
              dateTimeBusinessResult.Value = new DateTime?(DataReaderHelper.GetValue<DateTime>((IDataReader) dataAccessReaderResult, "MoisAnnee"));
          }
        }
        if (dateTimeBusinessResult.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return dateTimeBusinessResult;
    }

    /// <summary>
    /// Returns the latest month whose closure is still in progress for the site, where
    /// DtSystemeCloture is null, or a null Value when none.
    /// </summary>
    public static BusinessResult<DateTime?> ChargerMoisClotureEncoursParSiteId(
      Guid siteId)
    {
      BusinessResult<DateTime?> dateTimeBusinessResult = new BusinessResult<DateTime?>();
      dateTimeBusinessResult.Value = new DateTime?();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) dateTimeBusinessResult, typeof (CaisseDAL)))
      {
        string sqlCommandText = "SELECT TOP(1) MoisAnnee  FROM GcGestCom.TPVClotureMensuelle TPVClotureMEnsuelle INNER JOIN GCGestCom.TPVCaisse caisse  ON caisse.DomaineId=TPVClotureMensuelle.DomaineId AND caisse.Id = TPVClotureMensuelle.TPVCaisseId  WHERE caisse.DomaineId=@DomaineId AND caisse.SiteId=@SiteId AND DtSystemeCloture IS NULL  ORDER BY MoisAnnee DESC";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam("@SiteId", (object) siteId);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            while (((DataAccessReader) dataAccessReaderResult).Read())
              dateTimeBusinessResult.Value = new DateTime?(DataReaderHelper.GetValue<DateTime>((IDataReader) dataAccessReaderResult, "MoisAnnee"));
          }
        }
        if (dateTimeBusinessResult.IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return dateTimeBusinessResult;
    }

    /// <summary>
    /// Loads the latest monthly closure of a till by MoisAnnee, closed or not, together with its
    /// per-company totals; Value stays null when the till has no closure.
    /// </summary>
    public static BusinessResult<TPVClotureMensuelle> ChargerDerniereTPVClotureMensuelleParCaisseId(
      Guid tpvCaisseId)
    {
      BusinessResult<TPVClotureMensuelle> businessResult = new BusinessResult<TPVClotureMensuelle>();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) businessResult, typeof (CaisseDAL)))
      {
        string sqlCommandText1 = "SELECT TOP 1 MoisAnnee, CollaborateurId, TPVCaisseId  FROM GcGestCom.TPVClotureMensuelle WHERE DomaineId=@DomaineId AND TPVCaisseId=@TPVCaisseId  order by MoisAnnee desc";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText1))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam("@TPVCaisseId", (object) tpvCaisseId);
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            if (((DataAccessReader) dataAccessReaderResult).Read())
              businessResult.Value = CaisseDAL.CreerTPVClotureMensuelleDepuisDataAccessReaderResult(dataAccessReaderResult);
          }
        }
        // The company rows are read only when a header was found.
        if (businessResult.Value != null)
        {
          string sqlCommandText2 = "SELECT SocieteId, GrandTotal, GrandTotalPerpetuel, GrandTotalPeriodique, TPVClotureMensuelleTPVCaisseId, TPVClotureMensuelleMoisAnnee  FROM GcGestCom.TPVClotureMensuelleSociete  WHERE DomaineId=@DomaineId AND TPVClotureMensuelleMoisAnnee=@TPVClotureMensuelleMoisAnnee and TPVClotureMensuelleTPVCaisseId = @TPVClotureMensuelleTPVCaisseId";
          using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText2))
          {
            sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
            // The key is taken from the header just read, so the company rows belong to the same
            // till and month.
            sqlCommand.SetParam("@TPVClotureMensuelleMoisAnnee", (object) businessResult.Value.MoisAnnee);
            sqlCommand.SetParam("@TPVClotureMensuelleTPVCaisseId", (object) businessResult.Value.TPVCaisseId);
            using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
            {
              while (((DataAccessReader) dataAccessReaderResult).Read())
                businessResult.Value.TPVClotureMensuelleSociete.Add(CaisseDAL.CreerTPVClotureMensuelleSocieteDepuisDataAccessReaderResult(dataAccessReaderResult));
            }
          }
          if (businessResult.IsSuccess)
            ((DataAccessSessionBase) gcDataAccessSession).Complete();
        }
      }
      return businessResult;
    }

    /// <summary>
    /// Recomputes GrandTotalPeriodique for one company and till over an accounting period, as a
    /// running sum of the monthly GrandTotal starting at the start month. Example: GrandTotal 100,
    /// 50 and 30 for three consecutive months give GrandTotalPeriodique 100, 150 and 180.
    /// </summary>
    public static BusinessResult MAJGrandTotalPeriodique(
      ExoComptaSocie exercice,
      Guid caisseId,
      DateTime dtPremierCloture)
    {
      // A null exercice is rejected before any session is opened.
      Requires.NotNull<ExoComptaSocie>(exercice, nameof (exercice));
      BusinessResult gestionErreurs = new BusinessResult();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession(gestionErreurs, typeof (CaisseDAL)))
      {
        // The anchor picks the start month by month and year only; each recursive step joins the
        // row for the month after the previous one and adds its GrandTotal, bounded by the start
        // date and the end of the period. A month with no row ends the chain, so later months are
        // not updated. The cast keeps the recursive column's type identical to the anchor's, which
        // SQL Server requires in a recursive CTE.
        string sqlCommandText = "WITH Periode(DomaineId,SocieteId,CaisseId,DateCloture,ValeurPeriodique)AS( SELECT tms.DomaineId, tms.SocieteId, tms.TPVClotureMensuelleTPVCaisseId, tms.TPVClotureMensuelleMoisAnnee, tms.GrandTotal FROM GCGestCom.TPVClotureMensuelleSociete tms WHERE MONTH(tms.TPVClotureMensuelleMoisAnnee) = MONTH(@DATEDEBUT) AND YEAR(tms.TPVClotureMensuelleMoisAnnee) = YEAR(@DATEDEBUT)AND tms.SocieteId = @SOCIETEID AND tms.TPVClotureMensuelleTPVCaisseId = @CAISSEID AND tms.DomaineId= @DOMAINEID UNION ALL SELECT p.DomaineId, p.SocieteId, p.CaisseId, tms.TPVClotureMensuelleMoisAnnee, cast((tms.GrandTotal + p.ValeurPeriodique) AS decimal(15, 4)) FROM GCGestCom.TPVClotureMensuelleSociete tms INNER JOIN Periode as p ON MONTH(DATEADD(month, 1, p.DateCloture)) = MONTH(tms.TPVClotureMensuelleMoisAnnee) AND YEAR(DATEADD(month, 1, p.DateCloture)) = YEAR(tms.TPVClotureMensuelleMoisAnnee) WHERE tms.SocieteId = p.SocieteId AND tms.TPVClotureMensuelleTPVCaisseId = p.CaisseId AND tms.TPVClotureMensuelleMoisAnnee <= @DATEFINEXERCICE AND tms.TPVClotureMensuelleMoisAnnee >= @DATEDEBUT AND tms.DomaineId= p.DomaineId)  UPDATE GCGestCom.TPVClotureMensuelleSociete SET GCGestCom.TPVClotureMensuelleSociete.GrandTotalPeriodique = p.ValeurPeriodique FROM Periode p, GCGestCom.TPVClotureMensuelleSociete tms  WHERE p.DateCloture = tms.TPVClotureMensuelleMoisAnnee AND tms.SocieteId = p.SocieteId AND tms.TPVClotureMensuelleTPVCaisseId = p.CaisseId AND tms.DomaineId= p.DomaineId";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          sqlCommand.SetParam("@SOCIETEID", (object) exercice.SocieteId);
          sqlCommand.SetParam("@CAISSEID", (object) caisseId);
          // The start date is exercice.DtDebut when DateHelper.ComparesDates returns a positive
          // value for it against dtPremierCloture, otherwise dtPremierCloture.
          sqlCommand.SetParam("@DATEDEBUT", (object) (DateHelper.ComparesDates(exercice.DtDebut, new DateTime?(dtPremierCloture), DateComparisonType.DateTime) > 0 ? exercice.DtDebut : dtPremierCloture));
          sqlCommand.SetParam("@DATEFINEXERCICE", (object) exercice.DtFin);
          sqlCommand.ExecuteReader();
        }
        if (((BusinessResult) gestionErreurs).IsSuccess)
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
      }
      return gestionErreurs;
    }

    /// <summary>
    /// Returns, for each company and till pair, the month of its first monthly closure, taken as
    /// the minimum MoisAnnee among its company rows in the current domain.
    /// </summary>
    public static BusinessResult<IEnumerable<TPVDatePremiereClotureMensuelle>> ChargerListeDatePremierClotureMensuelParSocieteEtCaisse()
    {
      BusinessResult<IEnumerable<TPVDatePremiereClotureMensuelle>> businessResult = new BusinessResult<IEnumerable<TPVDatePremiereClotureMensuelle>>();
      List<TPVDatePremiereClotureMensuelle> premiereClotureMensuelleList = new List<TPVDatePremiereClotureMensuelle>();
      using (GCDataAccessSession gcDataAccessSession = new GCDataAccessSession((BusinessResult) businessResult, typeof (CaisseDAL)))
      {
        // GROUP BY yields one row per company and till pair, so the list holds no duplicates of a
        // pair.
        string sqlCommandText = "SELECT tms.SocieteId,tms.TPVClotureMensuelleTPVCaisseId,Min(tms.TPVClotureMensuelleMoisAnnee) AS DateCloture FROM GCGestCom.TPVClotureMensuelleSociete tms WHERE tms.DomaineId = @DOMAINEID  GROUP BY tms.SocieteId,tms.TPVClotureMensuelleTPVCaisseId";
        using (DataAccessCommand sqlCommand = gcDataAccessSession.CreateSqlCommand(sqlCommandText))
        {
          sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, (object) GCService.RenvoyerDomaine());
          using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader())
          {
            while (((DataAccessReader) dataAccessReaderResult).Read())
            {
              TPVDatePremiereClotureMensuelle clotureMensuelle = new TPVDatePremiereClotureMensuelle()
              {
                EntrepriseFacturanteId = DataReaderHelper.GetGuidValue((IDataReader) dataAccessReaderResult, "SocieteId"),
                CaisseId = DataReaderHelper.GetGuidValue((IDataReader) dataAccessReaderResult, "TPVClotureMensuelleTPVCaisseId"),
                DateCloture = DataReaderHelper.GetValue<DateTime>((IDataReader) dataAccessReaderResult, "DateCloture")
              };
              premiereClotureMensuelleList.Add(clotureMensuelle);
            }
          }
        }
        if (businessResult.IsSuccess)
        {
          // The list becomes Value only on success; after a failure Value is left unassigned.
          businessResult.Value = (IEnumerable<TPVDatePremiereClotureMensuelle>) premiereClotureMensuelleList;
          ((DataAccessSessionBase) gcDataAccessSession).Complete();
        }
      }
      return businessResult;
    }
  }
}
