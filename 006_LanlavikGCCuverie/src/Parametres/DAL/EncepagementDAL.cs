/*
 * Reads and writes rows of Cuverie.Encepagement for the current domain. Each public method opens
 * its own GCDataAccessSession, builds SQL text, binds parameters and calls Complete only while the
 * caller's BusinessResult still reports success. Every SELECT maps its rows through
 * ChargerEncepagementDepuisDataReader. The unfiltered load delegates to the filtered one with a
 * null filter. Deleting by parcel first loads that parcel's rows through the filtered load, then
 * deletes them one at a time, each in a separate session, using the same BusinessResult to decide
 * whether to go on.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC;
using Lanlavik.Data;
using System.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Cuverie;

namespace Lanlavik.GC.Cuverie.Parametres.DAL
{
  public static class EncepagementDAL
  {
    #region chargement

    /// <summary>
    /// fonction permettant de charger la liste des encepagements global à un domaine
    /// </summary>
    public static List<Encepagement> ChargerEncepagements(BusinessResult br)
    {
      // A null filter skips both optional clauses, so every row of the current domain is returned,
      // sorted by Surface.
      return ChargerEncepagementsAvecFiltre(null, br);
    }

    /// <summary>
    /// Builds the WHERE clause step by step: the domain condition is always present, and each
    /// filled filter field adds one AND clause; the result is a new list, empty when nothing
    /// matches.
    /// </summary>
    public static List<Encepagement> ChargerEncepagementsAvecFiltre(EncepagementLookupFilter filtre, BusinessResult br)
    {
      List<Encepagement> listeEncepagements = new List<Encepagement>();
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EncepagementDAL)))
      {
        string sSQL = "SELECT Id, ParcelleId, FamPdtId, DomaineId, CepageId, Surface, DtPlantation, DtReforme " +
                      "FROM Cuverie.Encepagement " +
                      "WHERE DomaineId = @DomaineId";

        // Each clause added here must be matched by a parameter added below under the same test; a
        // clause without its parameter leaves an unbound placeholder in the query.
        if (filtre != null)
        {
          // A ParcelleId that GuidHelper.IsNullOrEmpty treats as empty adds no parcel clause, so
          // the query then covers the whole domain rather than one parcel.
          if(!GuidHelper.IsNullOrEmpty(filtre.ParcelleId))
          {
            sSQL += " AND (ParcelleId = @ParcelleId)" ;
          }
          // Keeps rows still in use at the given date D: a row with no DtReforme always passes,
          // one retired on D or later passes, and one retired before D is dropped.
          if (filtre.DtReforme != null)
          {
            sSQL += " AND ((DtReforme IS NULL) OR (DtReforme >= @DTREFORME))";
          }
        }
        // Ascending Surface order is the order callers receive the list in.
        sSQL += " ORDER BY Surface";

        using (DataAccessCommand command = session.CreateSqlCommand(sSQL))
        {
          if (filtre != null)
          {
            if (!GuidHelper.IsNullOrEmpty(filtre.ParcelleId))
            {
              command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.ParcelleId.ParameterName, filtre.ParcelleId.Value));
            }
            if (filtre.DtReforme != null)
            {
              command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.DtReforme.ParameterName, filtre.DtReforme));

            }
          
          }
          // The domain value comes from CVInfos.RenvoyerDomaineId, so the result depends on the
          // ambient domain and not on any argument.
          command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));

          using (DataAccessReaderResult dataReader = command.ExecuteReader())
          {
            while (dataReader.Read())
            {
              listeEncepagements.Add(ChargerEncepagementDepuisDataReader(dataReader));
            }
          }
        }
        // When br already reports a failure, Complete is skipped, but the rows gathered so far are
        // still returned.
        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
      return listeEncepagements;
    }

    /// <summary>
    /// Fonction permettant de charger un encepagement à partir de son Id.
    /// </summary>
    public static Encepagement ChargerEncepagementParId(Guid id, BusinessResult br)
    {
      // Stays null when no row carries this Id.
      Encepagement encepagement = null;
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EncepagementDAL)))
      {
        // Unlike the list load, this query filters on Id alone, with no domain condition.
        string sSQL = "SELECT Id, ParcelleId, FamPdtId, DomaineId, CepageId, Surface, DtPlantation, DtReforme " +
                      "FROM Cuverie.Encepagement " +
                      "WHERE Id = @Id"; 

        using (DataAccessCommand command = session.CreateSqlCommand(sSQL))
        {
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.Id.ParameterName, id));

          using (DataAccessReaderResult dataReader = command.ExecuteReader())
          {
            // Only the first row is read, so one Id yields at most one entity.
            if (dataReader.Read())
            {
              encepagement = ChargerEncepagementDepuisDataReader(dataReader);
            }
          }
        }
        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
      return encepagement;
    }
    #endregion

    #region Ajouter
    /// <summary>
    /// Inserts one row. ParcelleId is taken from the parcelleId argument and DomaineId from the
    /// current domain, so the entity's own ParcelleId is not the value written.
    /// </summary>
    public static void AjouterEncepagement(Encepagement encepagement, Guid parcelleId, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EncepagementDAL)))
      {

        string sSQL = "INSERT INTO Cuverie.Encepagement(Id, ParcelleId, FamPdtId, DomaineId, CepageId, Surface, DtPlantation, DtReforme)" +
                    " VALUES (@Id, @ParcelleId, @FamPdtId, @DOMAINEID, @CepageId, @Surface, @DtPlantation, @DtReforme)";
        using (DataAccessCommand command = session.CreateSqlCommand(sSQL))
        {
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.Id.ParameterName, encepagement.Id));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.ParcelleId.ParameterName, parcelleId));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.FamPdtId.ParameterName, encepagement.FamPdtId));
          command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.CepageId.ParameterName, encepagement.CepageId));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.Surface.ParameterName, encepagement.Surface));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.DtPlantation.ParameterName, encepagement.DtPlantation));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.DtReforme.ParameterName, encepagement.DtReforme));
          command.ExecuteNonQuery();          
        }        
        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }
    #endregion

    #region Modifier
    /// <summary>
    /// Rewrites every editable column of the row matching both the entity's Id and the current
    /// domain. DomaineId itself is never changed, and when no row matches, the update affects zero
    /// rows without raising an error here.
    /// </summary>
    public static void ModifierEncepagement(Encepagement encepagement, Guid parcelleId, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EncepagementDAL)))
      {        
        string sSQL = "UPDATE Cuverie.Encepagement  " +
                      "SET ParcelleId=@ParcelleId, FamPdtId=@FamPdtId, " +
                      " CepageId=@CepageId, Surface=@Surface, DtPlantation=@DtPlantation, DtReforme=@DtReforme  " +
                      "WHERE DomaineId=@DOMAINEID AND Id = @Id ";
        using (DataAccessCommand command = session.CreateSqlCommand(sSQL))
        {         
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.Id.ParameterName, encepagement.Id));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.ParcelleId.ParameterName, parcelleId));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.FamPdtId.ParameterName, encepagement.FamPdtId));
          command.Parameters.Add(SqlParameterHelper.GetParameter(Common.DAL.ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.CepageId.ParameterName, encepagement.CepageId));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.Surface.ParameterName, encepagement.Surface));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.DtPlantation.ParameterName, encepagement.DtPlantation));
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.DtReforme.ParameterName, encepagement.DtReforme));
          command.ExecuteNonQuery();          
        }

        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }
    #endregion

    #region Supprimer
    /// <summary>
    /// Deletes one row of the current domain, identified by its Id.
    /// </summary>
    public static void SupprimerEncepagementParId(Guid encepagementId, BusinessResult br)
    {
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EncepagementDAL)))
      { 
        string sSQL = "DELETE FROM Cuverie.Encepagement WHERE DomaineId=@DOMAINEID AND Id = @Id";

        // The GCDataAccessSessionDelete scope is built from the session, command, schema, table
        // and Id. It encloses the DELETE and is disposed before the session is completed.
        using (DataAccessCommand command = session.CreateSqlCommand(sSQL))
        using (new GCDataAccessSessionDelete(session, command, CommonCst.SchemaBDDGC.Cuverie, CommonCst.TablesGC.Cuverie.Encepagement, encepagementId))
        {
          command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.Id.ParameterName, encepagementId));
          command.ExecuteNonQuery();
        }
        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
    }

    /// <summary>
    /// Removes every encepagement of one parcel by reusing the filtered load and the single-row
    /// delete.
    /// </summary>
    public static void SupprimerEncepagementsParParcelle(Guid parcelleId, BusinessResult br)
    {
      // Only ParcelleId is set on the filter, so rows are removed whatever their DtReforme.
      var liste = ChargerEncepagementsAvecFiltre(new EncepagementLookupFilter { ParcelleId = parcelleId }, br);
      if (br.IsSuccess)
      {
        // Each delete runs in its own session and completes on its own. Rows removed before a
        // failure therefore stay removed, and the loop returns at the first failure reported in
        // br.
        foreach (Encepagement element in liste)        
        {
          SupprimerEncepagementParId(element.Id, br);
          if (!br.IsSuccess)
          {
            return;
          }
        }          
      }
    }
    #endregion

    #region autres methodes

    /// <summary>
    /// Fonction permettant de chercher la date max des lot de vendanges 
    /// associés à l'encepagement passé en paramètre
    /// </summary>
    public static DateTime? ChercherDateLotVendange(Guid encepagementId, BusinessResult br)
    {
      // The initial value is a non-null default DateTime. It is returned as-is only when no row is
      // read.
      DateTime? dateLotvendange = new DateTime?(new DateTime());
      using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(EncepagementDAL)))
      {
        // MAX without GROUP BY yields a single row even when the join finds no lot, so Read
        // succeeds and the value read replaces the initial default.
        string sSQL = "SELECT MAX(dt) AS dtLotVendange " +
                      "FROM Cuverie.LotVendange LV JOIN Cuverie.Encepagement E " +
                      "ON LV.DomaineId=E.DomaineId AND LV.EncepagementId = E.Id " +  
                      "WHERE E.DomaineId=@DOMAINEID AND E.Id = @Id";
        using (DataAccessCommand command = session.CreateSqlCommand(sSQL))
        {         
          command.SetParam("@DomaineId", GCService.RenvoyerDomaine());
          command.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.Id.ParameterName, encepagementId));
          using (DataAccessReaderResult dataReader = command.ExecuteReader())
          {
            if (dataReader.Read())
            {
              // The alias dtLotVendange in the SELECT is the name read here; renaming one requires
              // renaming the other.
              dateLotvendange = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "dtLotVendange");              
            }
          }
        }
        if (br.IsSuccess)
        {
          session.Complete();
        }
      }
      return dateLotvendange;

    }

    #endregion

    #region méthodes internes

    /// <summary>
    /// Charge les propriétes d'un encepagement depuis le dataReader passé en paramètre
    /// </summary>
    internal static Encepagement ChargerEncepagementDepuisDataReader(DataAccessReaderResult dataReader)
    {
      // Columns are read by name, so any SELECT feeding this method must return Id, CepageId,
      // FamPdtId, DtPlantation, DtReforme, ParcelleId and Surface. The DomaineId column selected
      // by the callers is not mapped onto the entity.
      Encepagement encepagement = new Encepagement
         {
           Id = DataReaderHelper.GetGuidValue(dataReader, "Id"),
           CepageId = DataReaderHelper.GetGuidValue(dataReader, "CepageId"),
           FamPdtId = DataReaderHelper.GetNullableValue<Guid>(dataReader, "FamPdtId"),
           DtPlantation = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtPlantation"),
           DtReforme = DataReaderHelper.GetNullableValue<DateTime>(dataReader, "DtReforme"),
           ParcelleId = DataReaderHelper.GetValue<Guid>(dataReader, "ParcelleId"),
           Surface = DataReaderHelper.GetNullableValue<double>(dataReader, "Surface")
         };
      return encepagement;
    }
    #endregion
  }
}
