/*
 * Reads and writes intervention models for the current domain, together with their linked
 * collaborators, service providers, colour ids and operation models split into before-movement and
 * after-movement lists. Every SQL statement is filtered or stamped with the domain id returned by
 * CVInfos.RenvoyerDomaineId(), so rows of another domain are never read, changed or deleted here.
 * Public entry points open a GCDataAccessSession and call private helpers that each open their own
 * nested session on the same BusinessResult. Each step runs only while br.IsSuccess holds, and
 * each session calls Complete only when br still reports success. Updates rewrite the model row,
 * then delete and re-insert all child rows rather than comparing old and new lists.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.GC.Cuverie.Contracts.DAL;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
  /// <summary>
  /// Classe d'accès aux données des modèles d'intervention.
  /// </summary>
  public static class ModeleInterventionDAL 
  {
		#region Operations

    /// <summary>
    /// Charge le modèle d'intervention correspondant au filtre d'identifiant spécifié.
    /// </summary>
    /// <param name="modeleInterventionId">Identifiant du modèle d'intervention à charger.</param>
    /// <param name="br">Résultat du traitement.</param>
    /// <returns>Le modèle d'intervention correspondant au filtre.</returns>
    public static ModeleIntervention ChargerModeleInterventionParId(Guid modeleInterventionId, BusinessResult br)
    {
      Requires.NotNull(br, "br");

      // Stays null when no row matches both the id and the current domain, and null is what the
      // caller gets back in that case.
      ModeleIntervention modeleIntervention = null;

      // The child loads below run inside this session, and Complete is called on it only after all
      // of them have succeeded.
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        // The domain condition means an id that belongs to another domain is treated like an
        // unknown id.
        string sql =
          "SELECT mi.Id, " +
          "       mi.Code, " +
          "       mi.Libelle, " +
          "       mi.TypeMvtId, " +
          "       mi.Observations, " +
          "       mi.DtReforme " +
          "FROM   Cuverie.ModeleIntervention mi " +
          "WHERE  (mi.DomaineId = @DOMAINEID) AND " +
          "       (mi.Id = @ID)";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Id.ParameterName, modeleInterventionId));

          using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
          {
            // Id is the table key, so at most one row is expected and only the first one is read.
            if (dataReader.Read())
            {
              modeleIntervention = ChargerModeleInterventionDepuisDataReader(dataReader);
            }
          }
        }

        // Child collections are loaded one kind at a time, and each block is skipped once br
        // reports a failure. The model is still returned in that case, possibly with only some
        // lists filled, so callers must check br before using it.
        if (br.IsSuccess && modeleIntervention != null)
        {

          List<Guid> listeUtilCollabIds = ChargerListeCollaborateurIdsParModeleInterventionId(modeleIntervention.Id, br);
          if (br.IsSuccess)
          {
            modeleIntervention.Collaborateurs.AddRange(listeUtilCollabIds);
          }
        }

        // Provider links are loaded after collaborator links; the same skip-on-failure rule
        // applies.
        if (br.IsSuccess && modeleIntervention != null)
        {

          List<Guid> listeUtilPrestataireIds = ChargerListePrestataireIdsParModeleInterventionId(modeleIntervention.Id, br);
          if (br.IsSuccess)
          {
            modeleIntervention.Prestataires.AddRange(listeUtilPrestataireIds);
          }
        }

        // Colour links are text ids, unlike the Guid lists loaded above.
        if (br.IsSuccess && modeleIntervention != null)
        {

          List<string> listeUtilCouleurIds = ChargerListeCouleurIdsParModeleInterventionId(modeleIntervention.Id, br);
          if (br.IsSuccess)
          {
            modeleIntervention.Couleurs.AddRange(listeUtilCouleurIds);
          }
        }

        // Operation models are read in two separate queries, one for each moment, so each list
        // only holds rows of its own moment.
        if (br.IsSuccess && modeleIntervention != null)
        {
          List<ModeleOperation> modelesOps = ChargerListeModelesOperationsParModeleInterventionId(modeleIntervention.Id, MomentOperationEnum.AvantMouvement, br);
          if (br.IsSuccess)
          {
            modeleIntervention.ModelesOperationsAvantMouvement.AddRange(modelesOps);
          }

          // The after-movement query is skipped if the before-movement load has failed.
          if (br.IsSuccess)
          {
            modelesOps = ChargerListeModelesOperationsParModeleInterventionId(modeleIntervention.Id, MomentOperationEnum.ApresMouvement, br);
            if (br.IsSuccess)
            {
              modeleIntervention.ModelesOperationsApresMouvement.AddRange(modelesOps);
            }
          }
        }

        // Reaching this point with br in failure leaves the session uncompleted, even though a
        // model object may still be returned.
        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      // Returns null for an unknown id, or a model whose lists may be partial when br reports a
      // failure.
      return modeleIntervention;
    }


    /// <summary>
    /// Charge tous les modèles d'interventions.
    /// </summary>
    /// <param name="br">Résultat du traitement</param>
    /// <returns>Liste des modèles d'interventions du domaine.</returns>
    public static List<ModeleIntervention> ChargerModelesInterventions(BusinessResult br)
    {
      // A null filter makes ConstruireClauseWhere return empty fragments, so the query lists every
      // model of the domain ordered by Code.
      return ChargerModelesInterventionsAvecFiltre(null,br);
    }


    /// <summary>
    /// Filtered list of the domain's models, each fully loaded with links and operation models. It
    /// makes one query for the model rows, then one query per model and per child kind. For
    /// example, 10 models cost 1 + 10 × 5 = 51 queries (collaborators, providers, colours and two
    /// operation moments).
    /// </summary>
    public static List<ModeleIntervention> ChargerModelesInterventionsAvecFiltre(ModeleInterventionLookupFilter filtre, BusinessResult br)
    {
      Requires.NotNull(br, "br");

      List<ModeleIntervention> ret = new List<ModeleIntervention>();

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        // {0} receives the optional JOIN clauses and {1} the extra AND conditions. DISTINCT is
        // needed because each joined ModeleOperation row repeats the model row: a model with three
        // operations using the filtered equipment would otherwise be listed three times.
        string sql =
          "SELECT DISTINCT mi.Id, " +
          "       mi.Code, " +
          "       mi.Libelle, " +
          "       mi.TypeMvtId, " +
          "       mi.Observations, " +
          "       mi.DtReforme " +
          "FROM   Cuverie.ModeleIntervention mi "+
          "       {0} "+
          "WHERE  (mi.DomaineId = @DomaineId) {1} " +
          "ORDER BY mi.Code";

        // ConstruireClauseWhere fills these parameters and the join builder as side effects, while
        // the WHERE fragment is its return value.
        List<SqlParameter> parametresSQLWhere = new List<SqlParameter>();
        StringBuilder jointure = new StringBuilder();
        StringBuilder sb = ConstruireClauseWhere(filtre,jointure, parametresSQLWhere);

        // Only fixed SQL fragments are formatted into the text; the filter values travel as SQL
        // parameters added just below.
        using (DataAccessCommand cmd = session.CreateSqlCommand(string.Format(System.Globalization.CultureInfo.InvariantCulture, sql, jointure.ToString(),sb.ToString())))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

          // These parameters must match the @ names written into the fragments, so adding a filter
          // case means adding both its fragment and its parameter.
          foreach (SqlParameter param in parametresSQLWhere)
          {
            cmd.Parameters.Add(param);
          }

          using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
          {
            while (dataReader.Read())
            {
              ret.Add(ChargerModeleInterventionDepuisDataReader(dataReader));
            }
          }
        }

        // Each child kind is loaded for the whole list before moving on to the next kind. A
        // failure stops the current loop and, through the br checks, every following loop.
        if (br.IsSuccess)
        {
          // On a break, the remaining models keep empty collaborator lists, and the same holds for
          // the later loops.
          foreach (ModeleIntervention mi in ret)
          {

            List<Guid> listeCollaborateurIds = ChargerListeCollaborateurIdsParModeleInterventionId(mi.Id, br);

            if (!br.IsSuccess)
            {
              break;
            }

            mi.Collaborateurs.AddRange(listeCollaborateurIds);
          }
        }

        if (br.IsSuccess)
        {
          foreach (ModeleIntervention mi in ret)
          {
            List<Guid> listePrestataireIds = ChargerListePrestataireIdsParModeleInterventionId(mi.Id, br);

            if (!br.IsSuccess)
            {
              break;
            }

            mi.Prestataires.AddRange(listePrestataireIds);
          }
        }

        if (br.IsSuccess)
        {
          foreach (ModeleIntervention mi in ret)
          {
            List<string> listeCouleurIds = ChargerListeCouleurIdsParModeleInterventionId(mi.Id, br);

            if (!br.IsSuccess)
            {
              break;
            }

            mi.Couleurs.AddRange(listeCouleurIds);
          }
        }

        // Both moments are loaded per model inside the same iteration. A failure on either moment
        // ends the loop.
        if (br.IsSuccess)
        {
          foreach (ModeleIntervention mi in ret)
          {
            List<ModeleOperation> modelesOps = ChargerListeModelesOperationsParModeleInterventionId(mi.Id, MomentOperationEnum.AvantMouvement, br);
            if (!br.IsSuccess)
            {
              break;
            }

            mi.ModelesOperationsAvantMouvement.AddRange(modelesOps);

            // Reuses the variable for the second moment. The before-movement list has already been
            // added, so the reassignment loses nothing.
            modelesOps = ChargerListeModelesOperationsParModeleInterventionId(mi.Id, MomentOperationEnum.ApresMouvement, br);
            if (!br.IsSuccess)
            {
              break;
            }
            
            mi.ModelesOperationsApresMouvement.AddRange(modelesOps);
          }
        }

        // As in the single-item load, the list is returned even after a failure, so br decides
        // whether it can be trusted.
        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
      return ret;
    }


    /// <summary>
    /// Ajout d'un modèle d'intervention
    /// </summary>
    /// <param name="modeleIntervention">ModeleIntervention</param>
    /// <param name="br">BusinessResult</param>
    public static void AjouterModeleIntervention(ModeleIntervention modeleIntervention, BusinessResult br)
    {
      Requires.NotNull(modeleIntervention, "modeleIntervention");
      Requires.NotNull(br, "br");

      // The parent row is inserted first, and the child rows below use the same
      // modeleIntervention.Id, so the caller must set Id before calling.
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        // The domain is not taken from the model object: it always comes from CVInfos, like in
        // every other statement here.
        string sql =
          "INSERT INTO Cuverie.ModeleIntervention(Id, DomaineId, Code, Libelle, TypeMvtId, Observations, mi.DtReforme)" +
          "VALUES (@ID, @DOMAINEID, @CODE, @LIBELLE, @TYPEMVTID, @OBSERVATIONS, @DTREFORME)";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Id.ParameterName, modeleIntervention.Id));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Code.ParameterName, modeleIntervention.Code));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Libelle.ParameterName, modeleIntervention.Libelle));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.TypeMvtId.ParameterName, modeleIntervention.TypeMvtId));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Observations.ParameterName, modeleIntervention.Observations));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.DtReforme.ParameterName, modeleIntervention.DtReforme));

          cmd.ExecuteNonQuery();
        }

        // Each link kind is written by its own helper; an empty list simply inserts nothing.
        if (br.IsSuccess)
        {
          AjouterLiensModeleInterventionCollaborateurs(modeleIntervention.Id, modeleIntervention.Collaborateurs, br);
        }

        if (br.IsSuccess)
        {
          AjouterLiensModeleInterventionPrestataires(modeleIntervention.Id, modeleIntervention.Prestataires, br);
        }

        if (br.IsSuccess)
        {
          AjouterLiensModeleInterventionCouleurs(modeleIntervention.Id, modeleIntervention.Couleurs, br);
        }

        // Before-movement operations are written with the AvantMouvement moment and after-movement
        // ones with ApresMouvement, so a later load puts each one back into the same list.
        if (br.IsSuccess)
        {
          foreach (ModeleOperation modeleOperation in modeleIntervention.ModelesOperationsAvantMouvement)
          {
            AjouterModeleOperation(modeleOperation, modeleIntervention.Id, MomentOperationEnum.AvantMouvement, br);
            // Stops at the first failing operation, so the operations after it are not attempted.
            if (!br.IsSuccess)
            {
              break;
            }
          }
        }

        if (br.IsSuccess)
        {
          foreach (ModeleOperation modeleOperation in modeleIntervention.ModelesOperationsApresMouvement)
          {
            AjouterModeleOperation(modeleOperation, modeleIntervention.Id, MomentOperationEnum.ApresMouvement, br);
            if (!br.IsSuccess)
            {
              break;
            }
          }
        }
        
        // Complete is reached only when the parent insert and every child insert have left br in
        // success.
        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }


    /// <summary>
    /// Modification d'un modèle d'intervention
    /// </summary>
    /// <param name="modeleIntervention">ModeleIntervention</param>
    /// <param name="br">BusinessResult</param>
    /// <returns>vrai ou faux suivant que la modification à pu s'appliquer</returns>
    public static bool ModifierModeleIntervention(ModeleIntervention modeleIntervention, BusinessResult br)
    {
      Requires.NotNull(modeleIntervention, "modeleIntervention");
      Requires.NotNull(br, "br");

      // Stays false when no row matched the id in the current domain; the child rows are then left
      // untouched.
      bool ret = false;

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        // Id and DomaineId are only used to find the row and are never changed by this update.
        string sql =
          "UPDATE Cuverie.ModeleIntervention " +
          "SET Code = @CODE, Libelle = @LIBELLE, TypeMvtId = @TYPEMVTID, Observations = @OBSERVATIONS, DtReforme = @DTREFORME " +
          "WHERE (DomaineId = @DOMAINEID) AND (Id = @ID)";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Id.ParameterName, modeleIntervention.Id));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Code.ParameterName, modeleIntervention.Code));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Libelle.ParameterName, modeleIntervention.Libelle));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.TypeMvtId.ParameterName, modeleIntervention.TypeMvtId));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Observations.ParameterName, modeleIntervention.Observations));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.DtReforme.ParameterName, modeleIntervention.DtReforme));

          // CommandResult holds the affected row count, so a model that is missing or belongs to
          // another domain gives 0 and false.
          ret = cmd.ExecuteNonQuery().CommandResult > 0;
        }

        // Child data is replaced wholesale: all existing rows of each kind are deleted, then the
        // lists held by the object are re-inserted. Any child not present in the object is
        // therefore removed from the database.
        if (ret)
        {
          // On supprime les liens avec les collabs, prestas et couleurs
          if (br.IsSuccess)
          {
            SupprimerLiensModeleInterventionCollaborateursParModeleInterventionId(modeleIntervention.Id, br);
          }

          // Puis on les recrée
          if (br.IsSuccess)
          {
            AjouterLiensModeleInterventionCollaborateurs(modeleIntervention.Id, modeleIntervention.Collaborateurs, br);
          }

          // Idem prestas
          if (br.IsSuccess)
          {
            SupprimerLiensModeleInterventionPrestatairesParModeleInterventionId(modeleIntervention.Id, br);
          }

          // Puis on les recrée
          if (br.IsSuccess)
          {
            AjouterLiensModeleInterventionPrestataires(modeleIntervention.Id, modeleIntervention.Prestataires, br);
          }
          // Idem couleurs
          if (br.IsSuccess)
          {
            SupprimerLiensModeleInterventionCouleursParModeleInterventionId(modeleIntervention.Id, br);
          }

          // Puis on les recrée
          if (br.IsSuccess)
          {
            AjouterLiensModeleInterventionCouleurs(modeleIntervention.Id, modeleIntervention.Couleurs, br);
          }

          // Suppression des modèles d'opérations
          if (br.IsSuccess)
          {
            // Removes the operation models of both moments in one call, before the two loops below
            // re-create them.
            SupprimerModelesOperationsParModeleInterventionId(modeleIntervention.Id,br);
          }

          // Puis on les recrée
          if (br.IsSuccess)
          {
            // The re-created operations keep the Ids carried by the object, so their delete must
            // come first or the inserts would collide with the existing rows.
            foreach (ModeleOperation modeleOperation in modeleIntervention.ModelesOperationsAvantMouvement)
            {
              AjouterModeleOperation(modeleOperation, modeleIntervention.Id, MomentOperationEnum.AvantMouvement, br);
              if (!br.IsSuccess)
              {
                break;
              }
            }
          }

          if (br.IsSuccess)
          {
            foreach (ModeleOperation modeleOperation in modeleIntervention.ModelesOperationsApresMouvement)
            {
              AjouterModeleOperation(modeleOperation, modeleIntervention.Id, MomentOperationEnum.ApresMouvement, br);
              if (!br.IsSuccess)
              {
                break;
              }
            }
          }
        }

        // The session can be completed even when ret is false, because a zero-row update is not a
        // failure for br.
        if (br.IsSuccess)
        {
          session.Complete();
        }

      }

      // The return value only reports whether the parent row matched; success of the child
      // rewrites has to be read from br.
      return ret;
    }


    /// <summary>
    /// Suppression d'un modèle d'intervention
    /// </summary>
    /// <param name="modeleInterventionId">Identifiant du modèle d'intervention à supprimer.</param>
    /// <param name="br">Résultat du traitement.</param>
    public static void SupprimerModeleInterventionParId(Guid modeleInterventionId, BusinessResult br)
    {
      Requires.NotNull(br, "br");

      // Children are removed before the parent row, so no link or operation row is left pointing
      // at an intervention model that no longer exists.
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        // Each link kind is deleted in its own step, and each step is skipped once an earlier one
        // has failed.
        if (br.IsSuccess)
        {
          // Suppression des liens avec collabs
          SupprimerLiensModeleInterventionCollaborateursParModeleInterventionId(modeleInterventionId,br);
        }

        if (br.IsSuccess)
        {
          // Suppression des liens avec prestas
          SupprimerLiensModeleInterventionPrestatairesParModeleInterventionId(modeleInterventionId, br);
        }

        if (br.IsSuccess)
        {
          // Suppression des liens avec couleurs
          SupprimerLiensModeleInterventionCouleursParModeleInterventionId(modeleInterventionId, br);
        }

        // Suppression des modèles d'opérations
        SupprimerModelesOperationsParModeleInterventionId(modeleInterventionId,br);

        // The parent row is deleted only if every child delete succeeded. A model id that is
        // unknown in this domain deletes nothing and does not make br fail here.
        if (br.IsSuccess)
        {
          // Suppression du modèle d'intervention
          string sql =
            "DELETE FROM Cuverie.ModeleIntervention " +
            "WHERE (DomaineId = @DOMAINEID) AND (Id = @ID)";

          using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
          {
            // The delete wrapper receives the session, the command and the schema, table and id of
            // the row being deleted. It is created before the parameters are added and disposed
            // after execution.
            using (GCDataAccessSessionDelete sessionDelete = new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.ModeleIntervention, modeleInterventionId))
            {
              cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
              cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Id.ParameterName, modeleInterventionId));

              cmd.ExecuteNonQuery();
            }
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }


    /// <summary>
    /// Vérifie l'existance du code pour un modèle d'intervention
    /// </summary>
    /// <param name="modeleIntervention">ModeleIntervention</param>
    /// <param name="br">BusinessResult</param>
    /// <returns>vrai ou faux suivant que le code pour le modele d'intervention existe ou non</returns>
    public static bool ExisterCodeModeleIntervention(ModeleIntervention modeleIntervention, BusinessResult br)
    {
      // Used to detect a duplicate code; returns true when another model of the domain already
      // uses the same code.
      Requires.NotNull(modeleIntervention, "modeleIntervention");
      Requires.NotNull(br, "br");

      bool ret = false;

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        // Id <> @ID excludes the model's own row, so modifying a model without changing its code
        // does not count as a duplicate. For a model not yet inserted, its Id matches no row and
        // every same-code row counts.
        string sql =
          "SELECT Id " +
          "FROM Cuverie.ModeleIntervention " +
          "WHERE (DomaineId = @DOMAINEID) AND (Code = @CODE) AND (Id <> @ID)";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Code.ParameterName, modeleIntervention.Code));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Id.ParameterName, modeleIntervention.Id));

          using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
          {
            // Only the existence of a first row matters, and no column is read.
            ret = dataReader.Read();
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      return ret;
    }


    /// <summary>
    /// Vérifie l'existance du libellé pour un modèle d'intervention
    /// </summary>
    /// <param name="modeleIntervention">ModeleIntervention</param>
    /// <param name="br">BusinessResult</param>
    /// <returns>vrai ou faux suivant que le libellé pour le modele d'intervention existe ou non</returns>
    public static bool ExisterLibelleModeleIntervention(ModeleIntervention modeleIntervention, BusinessResult br)
    {
      Requires.NotNull(modeleIntervention, "modeleIntervention");
      Requires.NotNull(br, "br");

      bool ret = false;

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        // Same rule as the code check, applied to Libelle: the model's own row is excluded through
        // its Id.
        string sql =
          "SELECT Id " +
          "FROM Cuverie.ModeleIntervention " +
          "WHERE (DomaineId = @DOMAINEID) AND (Libelle = @LIBELLE) AND (Id <> @ID)";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Libelle.ParameterName, modeleIntervention.Libelle));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervention.Id.ParameterName, modeleIntervention.Id));

          using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
          {
            ret = dataReader.Read();
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      return ret;
    }


    /// <summary>
    /// Permet de récupérer la date de dernière utilisation du modèle d'intervention à partir d'un modeleInterventionId
    /// </summary>
    /// <param name="modeleInterventionId">Id du modèle d'intervention</param>
    /// <param name="br">BusinessResult</param>
    /// <returns>La date de la dernière utilisation du modèle d'intervention</returns>
    public static DateTime? DonnerDateDerniereUtilisationParModeleInterventionId(Guid modeleInterventionId, BusinessResult br)
    {
      // Returns null both when the model was never used and when the id is unknown in this domain.
      Requires.NotNull(br, "br");

      DateTime? retour = null;

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        // The date comes from Cuverie.Intervention, not from the model table. MAX over no rows
        // still returns one row holding NULL.
        string sql =
          "SELECT MAX(Dt) AS DateDerniereInterv " +
          "FROM Cuverie.Intervention " +
          "WHERE (DomaineId = @DOMAINEID) AND (ModeleInterventionId = @MODELEINTERVENTIONID)";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.Intervention.ModeleInterventionId.ParameterName, modeleInterventionId));

          using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
          {
            // The aggregate always yields a row, so the value is decided by the column content
            // rather than by Read.
            if (dataReader.Read())
            {
              // A model with interventions dated on three different days gets the latest of those
              // dates, and one with none gets null.
              retour = dataReader.GetNullableValue<DateTime>("DateDerniereInterv");
            }
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      return retour;
    }


    #region Modèles d'opérations

    /// <summary>
    /// Loads the operation models of one intervention model for a single moment, in the order the
    /// database returns them, since the query has no ORDER BY. An unknown model gives an empty
    /// list.
    /// </summary>
    private static List<ModeleOperation> ChargerListeModelesOperationsParModeleInterventionId(Guid modeleInterventionId, MomentOperationEnum momentOperation, BusinessResult br)
    {
      List<ModeleOperation> retour = new List<ModeleOperation>();

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "SELECT Id, " +
          "       TypeOperationId, " +
          "       MaterielId, " +
          "       PdtOenoId, " +
          "       Dose, " +
          "       Observations, " +
          "       JustificationOperationId " +
          "FROM   Cuverie.ModeleOperation " +
          "WHERE (DomaineId=@DOMAINEID) AND " +
          "      (ModeleInterventionId = @MODELEINTERVENTIONID) AND " +
          "      (MomentOperationId = @MOMENTOPERATIONID) ";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.ModeleInterventionId.ParameterName, modeleInterventionId));
          // The enum is not sent as is: its stored value comes from GetDataValue, and the same
          // conversion is used when inserting, so both sides must stay aligned.
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.MomentOperationId.ParameterName, momentOperation.GetDataValue()));

          using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
          {
            while (dataReader.Read())
            {
              retour.Add(ChargerModeleOperationDepuisDataReader(dataReader));
            }
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      return retour;
    }


    /// <summary>
    /// Inserts one operation model attached to the given intervention model and moment. It is
    /// public, so it can be called outside the full-model insert, but it still requires the
    /// intervention model row to be meaningful for the given id.
    /// </summary>
    public static void AjouterModeleOperation(ModeleOperation modeleOperation, Guid modeleInterventionId, MomentOperationEnum momentOperation, BusinessResult br)
    {
      Requires.NotNull(modeleOperation, "modeleOperation");
      Requires.NotNull(br, "br");

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "INSERT INTO Cuverie.ModeleOperation( " +
          "    Id, " +
          "    DomaineId, " +
          "    TypeOperationId, " +
          "    MaterielId, " +
          "    ModeleInterventionId, " +
          "    MomentOperationId, " +
          "    PdtOenoId, " +
          "    Dose, " +
          "    Observations, " +
          "    JustificationOperationId " +
          ") " +
          "VALUES ( " +
          "    @ID, " +
          "    @DOMAINEID, " +
          "    @TYPEOPERATIONID, " +
          "    @MATERIELID, " +
          "    @MODELEINTERVENTIONID, " +
          "    @MOMENTOPERATIONID, " +
          "    @PDTOENOID, " +
          "    @DOSE, " +
          "    @OBSERVATIONS, " +
          "    @JUSTIFICATIONOPERATIONID)";

        // Nullable fields such as MaterielId, PdtOenoId, Dose and JustificationOperationId are
        // passed as they stand from the object. The moment comes from the argument, not from the
        // operation object.
        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.Id.ParameterName, modeleOperation.Id));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.TypeOperationId.ParameterName, modeleOperation.TypeOperationId));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.MaterielId.ParameterName, modeleOperation.MaterielId));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.ModeleInterventionId.ParameterName, modeleInterventionId));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.MomentOperationId.ParameterName, momentOperation.GetDataValue()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.PdtOenoId.ParameterName, modeleOperation.PdtOenoId));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.Dose.ParameterName, modeleOperation.Dose));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.Observations.ParameterName, modeleOperation.Observations));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.JustificationOperationId.ParameterName, modeleOperation.JustificationOperationId));

          cmd.ExecuteNonQuery();
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }


    /// <summary>
    /// Deletes every operation model of an intervention model by first loading the ids for both
    /// moments, then deleting them one by one through SupprimerModeleOperationParId.
    /// </summary>
    private static void SupprimerModelesOperationsParModeleInterventionId(Guid modeleInterventionId, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        // The loads run inside this session, and an early return leaves it uncompleted.
        List<ModeleOperation> modelesOpsAvant = ChargerListeModelesOperationsParModeleInterventionId(modeleInterventionId, MomentOperationEnum.AvantMouvement, br);

        if (!br.IsSuccess)
        {
          return;
        }

        List<ModeleOperation> modelesOpsApres = ChargerListeModelesOperationsParModeleInterventionId(modeleInterventionId, MomentOperationEnum.ApresMouvement, br);

        if (!br.IsSuccess)
        {
          return;
        }

        // Union merges the two lists; the row ids differ between moments, so each loaded operation
        // is deleted once.
        foreach (ModeleOperation modeleOperation in modelesOpsAvant.Union(modelesOpsApres))
        {
          SupprimerModeleOperationParId(modeleOperation.Id, br);
          // The first failed delete ends the loop, and the session is then not completed.
          if (!br.IsSuccess)
          {
            break;
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }


    /// <summary>
    /// Deletes one operation model by its id in the current domain. It does nothing at all, not
    /// even opening a session, when br already reports a failure.
    /// </summary>
    private static void SupprimerModeleOperationParId(Guid modeleOperationId, BusinessResult br)
    {
      if (br.IsSuccess)
      {
        // Suppression du modèle d'opération
        string sql =
          "DELETE FROM Cuverie.ModeleOperation " +
          "WHERE (DomaineId = @DOMAINEID) AND (Id = @ID)";

        using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
        {
          using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
          {
            // The delete wrapper is given the ModeleOperation table and the operation's own id,
            // matching the row targeted by the WHERE clause.
            using (GCDataAccessSessionDelete sessionDelete = new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.ModeleOperation, modeleOperationId))
            {
              cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
              cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleOperation.Id.ParameterName, modeleOperationId));

              cmd.ExecuteNonQuery();
            }
          }

          if (br.IsSuccess)
          {
            session.Complete();
          }
        }
      }
    }


    #endregion

    #region ModeleIntervColla

    /// <summary>
    /// Returns the collaborator ids linked to one intervention model, or an empty list when there
    /// are none.
    /// </summary>
    private static List<Guid> ChargerListeCollaborateurIdsParModeleInterventionId(Guid modeleInterventionId, BusinessResult br)
    {
      List<Guid> retour = new List<Guid>();

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "SELECT ModeleInterventionId, " +
          "       CollaborateurId " +
          "FROM   Cuverie.ModeleIntervColla " +
          "WHERE (DomaineId=@DOMAINEID) AND " +
          "      (ModeleInterventionId = @MODELEINTERVENTIONID) ";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervColla.ModeleInterventionId.ParameterName, modeleInterventionId));

          using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
          {
            while (dataReader.Read())
            {
              retour.Add(dataReader.GetValue<Guid>("CollaborateurId"));
            }
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      return retour;
    }


    /// <summary>
    /// Inserts one link row per collaborator id, each with its own command. An empty list leaves
    /// the table unchanged and still completes the session when br is in success.
    /// </summary>
    private static void AjouterLiensModeleInterventionCollaborateurs(Guid modeleInterventionId, List<Guid> listeCollaborateurIds, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "INSERT INTO Cuverie.ModeleIntervColla(ModeleInterventionId, CollaborateurId, DomaineId) " +
          "VALUES(@MODELEINTERVENTIONID, @COLLABORATEURID, @DOMAINEID)";

        foreach (Guid collaborateurId in listeCollaborateurIds)
        {
          using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
          {
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervColla.ModeleInterventionId.ParameterName, modeleInterventionId));
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervColla.CollaborateurId.ParameterName, collaborateurId));
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

            cmd.ExecuteNonQuery();
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }


    /// <summary>
    /// Removes all collaborator links of one intervention model in the current domain, whatever
    /// their number, including none.
    /// </summary>
    private static void SupprimerLiensModeleInterventionCollaborateursParModeleInterventionId(Guid modeleInterventionId, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "DELETE FROM Cuverie.ModeleIntervColla " +
          "WHERE (DomaineId=@DOMAINEID) AND " +
          "      (ModeleInterventionId = @MODELEINTERVENTIONID) ";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          // Here the wrapper gets the intervention model id, not a link row id, since the link
          // rows are selected by that id.
          using (GCDataAccessSessionDelete sessionDelete = new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.ModeleIntervColla, modeleInterventionId))
          {
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervColla.ModeleInterventionId.ParameterName, modeleInterventionId));

            cmd.ExecuteNonQuery();
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }

    #endregion

    #region ModeleIntervPrest

    /// <summary>
    /// Same pattern as the collaborator load, reading PrestataireId from the provider link table.
    /// </summary>
    private static List<Guid> ChargerListePrestataireIdsParModeleInterventionId(Guid modeleInterventionId, BusinessResult br)
    {
      List<Guid> retour = new List<Guid>();

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "SELECT ModeleInterventionId, " +
          "       PrestataireId " +
          "FROM   Cuverie.ModeleIntervPrest " +
          "WHERE (DomaineId=@DOMAINEID) AND " +
          "      (ModeleInterventionId = @MODELEINTERVENTIONID) ";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervPrest.ModeleInterventionId.ParameterName, modeleInterventionId));

          using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
          {
            while (dataReader.Read())
            {
              retour.Add(dataReader.GetValue<Guid>("PrestataireId"));
            }
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      return retour;
    }


    /// <summary>
    /// One INSERT per provider id. The ids are written as given, so a duplicate in the list is sent
    /// twice.
    /// </summary>
    private static void AjouterLiensModeleInterventionPrestataires(Guid modeleInterventionId, List<Guid> listePrestataireIds, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "INSERT INTO Cuverie.ModeleIntervPrest(ModeleInterventionId, PrestataireId, DomaineId) " +
          "VALUES(@MODELEINTERVENTIONID, @PRESTATAIREID, @DOMAINEID)";

        foreach (Guid prestataireId in listePrestataireIds)
        {
          using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
          {
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervPrest.ModeleInterventionId.ParameterName, modeleInterventionId));
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervPrest.PrestataireId.ParameterName, prestataireId));
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

            cmd.ExecuteNonQuery();
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }


    /// <summary>
    /// Deletes every provider link of the model in the current domain; this is the first half of
    /// the delete-then-reinsert done by ModifierModeleIntervention.
    /// </summary>
    private static void SupprimerLiensModeleInterventionPrestatairesParModeleInterventionId(Guid modeleInterventionId, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "DELETE FROM Cuverie.ModeleIntervPrest " +
          "WHERE (DomaineId=@DOMAINEID) AND " +
          "      (ModeleInterventionId = @MODELEINTERVENTIONID) ";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          using (GCDataAccessSessionDelete sessionDelete = new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.ModeleIntervPrest, modeleInterventionId))
          {
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervPrest.ModeleInterventionId.ParameterName, modeleInterventionId));

            cmd.ExecuteNonQuery();
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }

    #endregion

    #region ModeleIntervCouleur

    /// <summary>
    /// Colour ids are read as strings with GetStringValue, unlike the Guid ids of the other link
    /// tables.
    /// </summary>
    private static List<string> ChargerListeCouleurIdsParModeleInterventionId(Guid modeleInterventionId, BusinessResult br)
    {
      List<string> retour = new List<string>();

      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "SELECT ModeleInterventionId, " +
          "       CouleurId " +
          "FROM   Cuverie.ModeleIntervCouleur " +
          "WHERE (DomaineId=@DOMAINEID) AND " +
          "      (ModeleInterventionId = @MODELEINTERVENTIONID) ";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervCouleur.ModeleInterventionId.ParameterName, modeleInterventionId));

          using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
          {
            while (dataReader.Read())
            {
              retour.Add(dataReader.GetStringValue("CouleurId"));
            }
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }

      return retour;
    }


    /// <summary>
    /// Inserts one colour link per string id, in list order. An empty list writes nothing.
    /// </summary>
    private static void AjouterLiensModeleInterventionCouleurs(Guid modeleInterventionId, List<string> listeCouleurIds, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "INSERT INTO Cuverie.ModeleIntervCouleur(ModeleInterventionId, CouleurId, DomaineId) " +
          "VALUES(@MODELEINTERVENTIONID, @COULEURID, @DOMAINEID)";

        foreach (string couleurId in listeCouleurIds)
        {
          using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
          {
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervCouleur.ModeleInterventionId.ParameterName, modeleInterventionId));
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervCouleur.CouleurId.ParameterName, couleurId));
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

            cmd.ExecuteNonQuery();
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }


    /// <summary>
    /// Deletes all colour links of the model; the wrapper again receives the model id as the row
    /// identifier.
    /// </summary>
    private static void SupprimerLiensModeleInterventionCouleursParModeleInterventionId(Guid modeleInterventionId, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ModeleInterventionDAL)))
      {
        string sql =
          "DELETE FROM Cuverie.ModeleIntervCouleur " +
          "WHERE (DomaineId=@DOMAINEID) AND " +
          "      (ModeleInterventionId = @MODELEINTERVENTIONID) ";

        using (DataAccessCommand cmd = session.CreateSqlCommand(sql))
        {
          using (GCDataAccessSessionDelete sessionDelete = new GCDataAccessSessionDelete(session, cmd, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.ModeleIntervCouleur, modeleInterventionId))
          {
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
            cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.ModeleIntervPrest.ModeleInterventionId.ParameterName, modeleInterventionId));

            cmd.ExecuteNonQuery();
          }
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }

    #endregion

    #endregion

    #region ChargerDepuisDataReader

    /// <summary>
    /// Charge un modèle d'intervention à partir d'un DataReader.
    /// </summary>
    /// <param name="dataReader">Data reader contenant les informations d'un modèle d'intervention.</param>
    /// <returns>Le modèle d'intervention.</returns>
    internal static ModeleIntervention ChargerModeleInterventionDepuisDataReader(DataAccessReaderResult dataReader)
    {
      // Maps one row to a model with empty child collections; the callers fill those collections
      // separately. The reader must expose every column named here, which both SELECT statements
      // above provide.
      return new ModeleIntervention()
      {
        Id = dataReader.GetValue<Guid>("Id"),
        Code = dataReader.GetStringValue("Code"),
        Libelle = dataReader.GetStringValue("Libelle"),
        TypeMvtId = dataReader.GetStringValue("TypeMvtId"),
        Observations = dataReader.GetStringValue("Observations"),
        DtReforme = dataReader.GetNullableValue<DateTime>("DtReforme")
      };
    }


    /// <summary>
    /// Charge un modèle d'opération à partir d'un data reader.
    /// </summary>
    /// <param name="dataReader">Data reader contenant les informations du modèle d'opération.</param>
    /// <returns>Un modèle d'opération.</returns>
    internal static ModeleOperation ChargerModeleOperationDepuisDataReader(DataAccessReaderResult dataReader)
    {
      // Every reference field is nullable, so an operation model may lack a type, equipment or
      // product. Only Id is required. The moment is not mapped, because the calling query already
      // filters on it.
      return new ModeleOperation()
      {
        Id = dataReader.GetValue<Guid>("Id"),
        Dose = dataReader.GetNullableValue<double>("Dose"),
        JustificationOperationId = dataReader.GetNullableValue<Guid>("JustificationOperationId"),
        MaterielId = dataReader.GetNullableValue<Guid>("MaterielId"),
        Observations = dataReader.GetStringValue("Observations"),
        PdtOenoId = dataReader.GetNullableValue<Guid>("PdtOenoId"),
        TypeOperationId = dataReader.GetNullableValue<Guid>("TypeOperationId")
      };
    }

    #endregion


    private static StringBuilder ConstruireClauseWhere(ModeleInterventionLookupFilter filtre, StringBuilder jointure, List<SqlParameter> parametresSQLWhere)
    {
      StringBuilder sb = new StringBuilder();
      if (filtre != null)
      {
        // A filter date D keeps models never retired (DtReforme null) or retired strictly after D,
        // and excludes those retired on or before D.
        if (filtre.DtReforme.HasValue)
        {
          sb.Append(" AND ((mi.DtReforme IS NULL) OR (mi.DtReforme > @DTREFORME))");
          parametresSQLWhere.Add(SqlParameterHelper.GetParameter("DTREFORME", filtre.DtReforme));
        }
        if (!StringHelper.IsNullOrEmpty(filtre.TypeMvtId))
        {
          sb.Append(" AND (mi.TypeMvtId = @TYPEMVTID)");
          parametresSQLWhere.Add(SqlParameterHelper.GetParameter("TYPEMVTID", filtre.TypeMvtId));
        }
        // Each operation criterion joins ModeleOperation under its own alias, so the three
        // criteria are independent. With type and equipment both set, the type and the equipment
        // may be found on two different operations of the same model.
        if (!filtre.TypeOperationId.IsNullOrEmpty())
        {
          jointure.Append(" INNER JOIN Cuverie.ModeleOperation moType ON (moType.ModeleInterventionId = mi.Id)");
          sb.Append(" AND (moType.TypeOperationId = @TYPEOPERATIONID)");
          parametresSQLWhere.Add(SqlParameterHelper.GetParameter("TYPEOPERATIONID", filtre.TypeOperationId));
        }
        if (!filtre.MaterielId.IsNullOrEmpty())
        {
          jointure.Append(" INNER JOIN Cuverie.ModeleOperation moMat ON (moMat.ModeleInterventionId = mi.Id)");
          sb.Append(" AND (moMat.MaterielId = @MATERIELID)");
          parametresSQLWhere.Add(SqlParameterHelper.GetParameter("MATERIELID", filtre.MaterielId));
        }
        if (!filtre.PdtOenoId.IsNullOrEmpty())
        {
          jointure.Append(" INNER JOIN Cuverie.ModeleOperation moPOeno ON (moPOeno.ModeleInterventionId = mi.Id)");
          sb.Append(" AND (moPOeno.PdtOenoId = @PDTOENOID)");
          parametresSQLWhere.Add(SqlParameterHelper.GetParameter("PDTOENOID", filtre.PdtOenoId));
        }
      }
      // With a null or empty filter, sb and jointure stay empty and no parameter is added.
      return sb;
    }
  }
}
