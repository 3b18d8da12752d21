/*
 * Stores and loads the stock module's advanced print settings in GCGestCom.ParamImprAvanceeStock
 * for the current domain, and declares helper types used to build stock print queries. Loading
 * reads each row, maps the scalar columns and deserializes three XML columns (options, filters,
 * fields to print) with DataContractSerializer. Inserting and updating share one routine that
 * binds the same parameters and serializes those three objects back to XML, so each reader and
 * writer pair must stay in step. Each database method opens its own GCDataAccessSession and calls
 * Complete only when gestionErreurs reports success. The nested classes hold per-query settings,
 * constant iteration data, stable grouping guids for sort values that have no guid, temporary
 * table names and per-field select/group/order flags.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
	/// <summary>
	/// Classe DAL de gestion des diffrents types d'impression de la composante stock
  /// </summary>
	public static partial class ImpressionStockDAL
	{

    #region Impressions avances

    /// <summary>
    /// Renvoie la liste des paramtrages d'impressions avances du domaine
    /// </summary>
    /// <param name="gestionErreurs">Rsultat de gestion des erreurs</param>
    /// <returns>Liste des paramtrages d'impressions avances du domaine</returns>
    public static List<ParamImpressionAvanceeStock> ChargerListeParamImpressionAvanceeStock(BusinessResult gestionErreurs)
    {
      // Created before the session opens, so a domain with no settings yields an empty list rather
      // than null.
      List<ParamImpressionAvanceeStock> listeParam = new List<ParamImpressionAvanceeStock>();

      // The WHERE on DomaineId limits the result to the current domain; the column names here must
      // match the names passed to LitDataReader below.
      const string sqlCommand = @"SELECT Id, Libelle, Tri1, Tri2, Tri3, Tri4, TotalisationTri1,
                                  TotalisationTri2, TotalisationTri3, TotalisationTri4, 
                                  DetailMvtTri1, DetailMvtTri2, DetailMvtTri3, DetailMvtTri4, TotalisationMvtTri1,
                                  TotalisationMvtTri2, TotalisationMvtTri3, TotalisationMvtTri4, 
                                  ImpressionOptions, ImpressionFiltres, ListeChampAImprimer FROM GCGestCom.ParamImprAvanceeStock 
                                  WHERE DomaineId = @DOMAINEID";
      // The session is disposed whether or not it succeeds, but Complete is only reached when
      // gestionErreurs still reports success after the read.
      using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(ImpressionStockDAL)))
      {
        using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
        {
          // The domain comes from GCService.RenvoyerDomaine(), the same source
          // RemplirParamImpressionAvanceeStockParametreSql uses when writing, so saved rows are
          // found again by this query.
          command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
          using (DataAccessReaderResult dr = command.ExecuteReader())
          {
            // One ParamImpressionAvanceeStock per row; the query has no ORDER BY, so the list
            // follows whatever order the database returns.
            while (dr.Read())
            {
              ParamImpressionAvanceeStock param = new ParamImpressionAvanceeStock();
              // The third argument of LitDataReader is the value used as fallback for the column,
              // here Guid.Empty for the Id and an empty string for the text columns.
              param.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "Id", Guid.Empty);
              param.Libelle = LectureEtConversionDonnees.LitDataReader<string>(dr, "Libelle", string.Empty);
              param.Tri1 = LectureEtConversionDonnees.LitDataReader<string>(dr, "Tri1", string.Empty);
              param.Tri2 = LectureEtConversionDonnees.LitDataReader<string>(dr, "Tri2", string.Empty);
              param.Tri3 = LectureEtConversionDonnees.LitDataReader<string>(dr, "Tri3", string.Empty);
              param.Tri4 = LectureEtConversionDonnees.LitDataReader<string>(dr, "Tri4", string.Empty);
              param.DetailMvtTri1 = LectureEtConversionDonnees.LitDataReader<string>(dr, "DetailMvtTri1", string.Empty);
              param.DetailMvtTri2 = LectureEtConversionDonnees.LitDataReader<string>(dr, "DetailMvtTri2", string.Empty);
              param.DetailMvtTri3 = LectureEtConversionDonnees.LitDataReader<string>(dr, "DetailMvtTri3", string.Empty);
              param.DetailMvtTri4 = LectureEtConversionDonnees.LitDataReader<string>(dr, "DetailMvtTri4", string.Empty);
              // The totalisation flags fall back to false.
              param.TotalisationTri1 = LectureEtConversionDonnees.LitDataReader<bool>(dr, "TotalisationTri1", false);
              param.TotalisationTri2 = LectureEtConversionDonnees.LitDataReader<bool>(dr, "TotalisationTri2", false);
              param.TotalisationTri3 = LectureEtConversionDonnees.LitDataReader<bool>(dr, "TotalisationTri3", false);
              param.TotalisationTri4 = LectureEtConversionDonnees.LitDataReader<bool>(dr, "TotalisationTri4", false);
              param.TotalisationMvtTri1 = LectureEtConversionDonnees.LitDataReader<bool>(dr, "TotalisationMvtTri1", false);
              param.TotalisationMvtTri2 = LectureEtConversionDonnees.LitDataReader<bool>(dr, "TotalisationMvtTri2", false);
              param.TotalisationMvtTri3 = LectureEtConversionDonnees.LitDataReader<bool>(dr, "TotalisationMvtTri3", false);
              param.TotalisationMvtTri4 = LectureEtConversionDonnees.LitDataReader<bool>(dr, "TotalisationMvtTri4", false);

              // The three XML columns are read as text and turned back into objects by the
              // matching deserializers; they are the same XML that
              // RemplirParamImpressionAvanceeStockParametreSql wrote.
              string strImpressionOptions = LectureEtConversionDonnees.LitDataReader<string>(dr, "ImpressionOptions", "");
              param.ImpressionOptions = RenvoyerImpressionStockOptionsAPartirFluxXML(strImpressionOptions);

              string strImpressionFiltres = LectureEtConversionDonnees.LitDataReader<string>(dr, "ImpressionFiltres", "");
              param.ImpressionFiltres = RenvoyerImpressionStockCritereFiltreAPartirFluxXML(strImpressionFiltres);

              // The fields-to-print reader turns an empty column into an empty list instead of
              // attempting to deserialize it.
              string strListeChampAImprimer = LectureEtConversionDonnees.LitDataReader<string>(dr, "ListeChampAImprimer", "");
              param.ListeChampAImprimer = RenvoyerListeChampsAEditerAPartirFluxXML(strListeChampAImprimer);

              listeParam.Add(param);
            }
          }
        }

        // Valider la transaction
        if (gestionErreurs.IsSuccess)
          session.Complete();
      }
      // Returned whatever IsSuccess says, so callers must check gestionErreurs before trusting the
      // list.
      return listeParam;
    }

    /// <summary>
    /// Modifie les informations d'un paramtrage d'impression avance existant en base de donnes
    /// </summary>
    /// <param name="paramAModifier">Informations sur le paramtrage  modifier</param>
    /// <param name="gestionErreurs">Rsultat de gestion des erreurs</param>
    public static void ModifierParamImpressionAvanceeStock(ParamImpressionAvanceeStock paramAModifier, BusinessResult gestionErreurs)
    {
      // The update runs in its own session and is committed only if gestionErreurs reports success
      // after ExecuteNonQuery.
      using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(ImpressionStockDAL)))
      {
        // The SET list leaves out Libelle and DomaineId, so an update keeps the row's label and
        // domain; only the row whose Id matches @ID is changed, and an Id that matches no row
        // changes nothing.
        const string sqlCommand = @"UPDATE GCGestCom.ParamImprAvanceeStock
                                    SET Tri1 = @TRI1, 
                                        Tri2 = @TRI2, 
                                        Tri3 = @TRI3, 
                                        Tri4 = @TRI4, 
                                        DetailMvtTri1 = @DETAILMVTTRI1, 
                                        DetailMvtTri2 = @DETAILMVTTRI2, 
                                        DetailMvtTri3 = @DETAILMVTTRI3, 
                                        DetailMvtTri4 = @DETAILMVTTRI4, 
                                        TotalisationTri1 = @TOTALISATIONTRI1, 
                                        TotalisationTri2 = @TOTALISATIONTRI2, 
                                        TotalisationTri3 = @TOTALISATIONTRI3, 
                                        TotalisationTri4 = @TOTALISATIONTRI4, 
                                        TotalisationMvtTri1 = @TOTALISATIONMVTTRI1, 
                                        TotalisationMvtTri2 = @TOTALISATIONMVTTRI2, 
                                        TotalisationMvtTri3 = @TOTALISATIONMVTTRI3, 
                                        TotalisationMvtTri4 = @TOTALISATIONMVTTRI4, 
                                        ImpressionOptions = @IMPRESSIONOPTIONS, 
                                        ImpressionFiltres = @IMPRESSIONFILTRES, 
                                        ListeChampAImprimer = @LISTECHAMPAIMPRIMER 
                                    WHERE Id = @ID ";

        using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
        {
          // Binds @ID, every sort and totalisation parameter and the three XML columns from
          // paramAModifier.
          RemplirParamImpressionAvanceeStockParametreSql(paramAModifier, command);
          command.ExecuteNonQuery();
        }

        // Valider la transaction
        if (gestionErreurs.IsSuccess)
          session.Complete();
      }
    }


    /// <summary>
    /// Enregistre un paramtrage d'impression avance en base de donnes
    /// </summary>
    /// <param name="paramAAjouter">Informations sur le paramtrage  enregister</param>
    /// <param name="gestionErreurs">Rsultat de gestion des erreurs</param>
    public static void AjouterParamImpressionAvanceeStock(ParamImpressionAvanceeStock paramAAjouter, BusinessResult gestionErreurs)
    {
      // The insert runs in its own session and is committed only if gestionErreurs reports
      // success.
      using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(ImpressionStockDAL)))
      {
        // The Id is taken as given from paramAAjouter.Id, not generated here;
        // ExisterParamImpressionAvanceeStock can test beforehand whether that Id is already
        // stored.
        const string sqlCommand = @"INSERT INTO GCGestCom.ParamImprAvanceeStock 
                                      (Id, DomaineId, Libelle, Tri1, Tri2, Tri3, Tri4, 
                                       DetailMvtTri1, DetailMvtTri2, DetailMvtTri3, DetailMvtTri4,
                                       TotalisationTri1, TotalisationTri2, TotalisationTri3, TotalisationTri4, 
                                       TotalisationMvtTri1, TotalisationMvtTri2, TotalisationMvtTri3, TotalisationMvtTri4, 
                                       ImpressionOptions, ImpressionFiltres, ListeChampAImprimer)
                                    VALUES 
                                      (@ID, @DOMAINEID, @LIBELLE, @TRI1, @TRI2, @TRI3, @TRI4, 
                                       @DETAILMVTTRI1, @DETAILMVTTRI2, @DETAILMVTTRI3, @DETAILMVTTRI4,
                                       @TOTALISATIONTRI1, @TOTALISATIONTRI2, @TOTALISATIONTRI3, @TOTALISATIONTRI4, 
                                       @TOTALISATIONMVTTRI1, @TOTALISATIONMVTTRI2, @TOTALISATIONMVTTRI3, @TOTALISATIONMVTTRI4, 
                                       @IMPRESSIONOPTIONS, @IMPRESSIONFILTRES, @LISTECHAMPAIMPRIMER)";

        using (DataAccessCommand command = session.CreateSqlCommand(sqlCommand))
        {
          // The label is bound only for the insert, since the update never changes it; it is
          // passed as is, without the empty-string fallback applied to the sort fields.
          command.SetParam(ParametresSQLCommun.Commun.Libelle.ParameterName, paramAAjouter.Libelle);
          RemplirParamImpressionAvanceeStockParametreSql(paramAAjouter, command);
          command.ExecuteNonQuery();
        }

        // Valider la transaction
        if (gestionErreurs.IsSuccess)
          session.Complete();
      }
    }

    /// <summary>
    /// Delegates to AdministrationBDD.ExisterElementDansTable with the id bound to the common Id
    /// parameter; the query has no DomaineId condition, so it looks for the Id across every domain.
    /// </summary>
    public static bool ExisterParamImpressionAvanceeStock(Guid id, BusinessResult gestionErreurs)
    {
      return AdministrationBDD.ExisterElementDansTable(id, ParametresSQLCommun.Commun.Id, @"SELECT Id FROM GcGestCom.ParamImprAvanceeStock WHERE Id=@ID ", gestionErreurs);
    }


    /// <summary>
    /// Remplit la commande SQL pour les paramtrages d'impressions avances
    /// </summary>
    /// <param name="paramAAjouter">Le paramtrage d'impression avance à ajouter</param>
    /// <param name="command">Commande SQL  remplir</param>
    private static void RemplirParamImpressionAvanceeStockParametreSql(ParamImpressionAvanceeStock paramAAjouter, DataAccessCommand command)
    {
      // Id and DomaineId are bound for both the insert and the update, so both statements share
      // this one routine.
      command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, paramAAjouter.Id);
      command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

      // Null sort and detail fields are bound as empty strings, so the columns receive empty text;
      // loading them back yields empty strings, not null.
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.Tri1.ParameterName, paramAAjouter.Tri1 ?? "");
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.Tri2.ParameterName, paramAAjouter.Tri2 ?? "");
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.Tri3.ParameterName, paramAAjouter.Tri3 ?? "");
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.Tri4.ParameterName, paramAAjouter.Tri4 ?? "");
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.DetailMvtTri1.ParameterName, paramAAjouter.DetailMvtTri1 ?? "");
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.DetailMvtTri2.ParameterName, paramAAjouter.DetailMvtTri2 ?? "");
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.DetailMvtTri3.ParameterName, paramAAjouter.DetailMvtTri3 ?? "");
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.DetailMvtTri4.ParameterName, paramAAjouter.DetailMvtTri4 ?? "");
      // The eight totalisation flags are bound as plain booleans.
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.TotalisationTri1.ParameterName, paramAAjouter.TotalisationTri1);
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.TotalisationTri2.ParameterName, paramAAjouter.TotalisationTri2);
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.TotalisationTri3.ParameterName, paramAAjouter.TotalisationTri3);
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.TotalisationTri4.ParameterName, paramAAjouter.TotalisationTri4);
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.TotalisationMvtTri1.ParameterName, paramAAjouter.TotalisationMvtTri1);
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.TotalisationMvtTri2.ParameterName, paramAAjouter.TotalisationMvtTri2);
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.TotalisationMvtTri3.ParameterName, paramAAjouter.TotalisationMvtTri3);
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.TotalisationMvtTri4.ParameterName, paramAAjouter.TotalisationMvtTri4);

      // The three objects are serialized to XML text with DataContractSerializer; the loader reads
      // each column back with a serializer for the same type, so changing a type here means
      // changing its reader too.
      string strImpressionOptions = RenvoyerFluxXMLAPartirImpressionStockOptions(paramAAjouter.ImpressionOptions);
      string strImpressionFiltres = RenvoyerFluxXMLAPartirImpressionStockFiltres(paramAAjouter.ImpressionFiltres);
      string strListeChampAImprimer = RenvoyerFluxXMLAPartirListeChampsAEditer(paramAAjouter.ListeChampAImprimer);

      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.ImpressionOptions.ParameterName, strImpressionOptions);
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.ImpressionFiltres.ParameterName, strImpressionFiltres);
      command.SetParam(ParametresSQLStock.ParamImpressionAvanceeStock.ListeChampAImprimer.ParameterName, strListeChampAImprimer);
    }

    /// <summary>
    /// Renvoie l'objet ImpressionStockOptions  partir du Xml de l'objet sous-jacent
    /// </summary>
    /// <param name="fluxAEtudier">Xml d'o il faut extraire l'objet sous-jacent</param>
    private static ImpressionStockOptions RenvoyerImpressionStockOptionsAPartirFluxXML(string fluxAEtudier)
    {
      // Deserializes one ImpressionStockOptions from the XML text stored in the ImpressionOptions
      // column.
      ImpressionStockOptions paramRenvoye;
      using (MemoryStream mst = new MemoryStream())
      {
        // The text is encoded to UTF-8 bytes, the encoding the matching writer decodes with.
        byte[] byteArray = Encoding.UTF8.GetBytes(fluxAEtudier);
        mst.Write(byteArray, 0, byteArray.Length);
        DataContractSerializer ds = new DataContractSerializer(typeof(ImpressionStockOptions));
        // Writing leaves the stream position at the end; rewinding to 0 is needed or ReadObject
        // would find no data to read.
        mst.Seek(0, SeekOrigin.Begin);
        // The serializer type must be the same one RenvoyerFluxXMLAPartirImpressionStockOptions
        // wrote with, or the root element will not match.
        paramRenvoye = (ImpressionStockOptions)ds.ReadObject(mst);
      }

      return paramRenvoye;
    }

    /// <summary>
    /// Renvoie le Xml de l'objet ImpressionStockOptions  partir de l'objet
    /// </summary>
    /// <param name="param">Objet  sérialiser</param>
    private static string RenvoyerFluxXMLAPartirImpressionStockOptions(ImpressionStockOptions param)
    {
      // Serializes the options into memory, then decodes the bytes as UTF-8 text for the
      // ImpressionOptions column.
      using (MemoryStream mst = new MemoryStream())
      {
        DataContractSerializer ds = new DataContractSerializer(typeof(ImpressionStockOptions));
        ds.WriteObject(mst, param);
        // ToArray copies only the bytes actually written, so the string holds exactly the
        // serialized XML.
        string s = Encoding.UTF8.GetString(mst.ToArray());
        return s;
      }
    }

    /// <summary>
    /// Renvoie l'objet ImpressionStockCritereFiltre  partir du Xml de l'objet sous-jacent
    /// </summary>
    /// <param name="fluxAEtudier">Xml d'o il faut extraire l'objet sous-jacent</param>
    private static ImpressionStockCritereFiltre RenvoyerImpressionStockCritereFiltreAPartirFluxXML(string fluxAEtudier)
    {
      // Same round trip as the options reader, for the ImpressionStockCritereFiltre stored in
      // ImpressionFiltres.
      ImpressionStockCritereFiltre paramRenvoye;
      using (MemoryStream mst = new MemoryStream())
      {
        byte[] byteArray = Encoding.UTF8.GetBytes(fluxAEtudier);
        mst.Write(byteArray, 0, byteArray.Length);
        DataContractSerializer ds = new DataContractSerializer(typeof(ImpressionStockCritereFiltre));
        // Rewinding is needed for the same reason as in the options reader: Write leaves the
        // position at the end of the data.
        mst.Seek(0, SeekOrigin.Begin);
        paramRenvoye = (ImpressionStockCritereFiltre)ds.ReadObject(mst);
      }

      return paramRenvoye;
    }

    /// <summary>
    /// Renvoie le Xml de l'objet ImpressionStockCritereFiltre  partir de l'objet
    /// </summary>
    /// <param name="param">Objet  sérialiser</param>
    private static string RenvoyerFluxXMLAPartirImpressionStockFiltres(ImpressionStockCritereFiltre param)
    {
      // Produces the ImpressionFiltres XML that RenvoyerImpressionStockCritereFiltreAPartirFluxXML
      // reads back.
      using (MemoryStream mst = new MemoryStream())
      {
        DataContractSerializer ds = new DataContractSerializer(typeof(ImpressionStockCritereFiltre));
        ds.WriteObject(mst, param);
        string s = Encoding.UTF8.GetString(mst.ToArray());
        return s;
      }
    }

    /// <summary>
    /// Renvoie la liste des champs à éditer à partir du Xml de l'objet sous-jacent
    /// </summary>
    /// <param name="fluxAEtudier">Xml d'où il faut extraire l'objet sous-jacent</param>
    private static List<ImpressionStockAvanceColonneAEditer> RenvoyerListeChampsAEditerAPartirFluxXML(string fluxAEtudier)
    {
      // Starts from an empty list, which is what the caller gets when the column holds no XML.
      List<ImpressionStockAvanceColonneAEditer> paramRenvoye = new List<ImpressionStockAvanceColonneAEditer>();
      // Null or empty text returns the empty list at once, e.g. a row whose ListeChampAImprimer
      // column is empty loads with no fields to print.
      if (string.IsNullOrEmpty(fluxAEtudier))
        return paramRenvoye;
      using (MemoryStream mst = new MemoryStream())
      {
        byte[] byteArray = Encoding.UTF8.GetBytes(fluxAEtudier);
        mst.Write(byteArray, 0, byteArray.Length);
        DataContractSerializer ds =
          new DataContractSerializer(typeof(List<ImpressionStockAvanceColonneAEditer>));
        // Rewinding puts the stream back at the first byte before ReadObject reads the list.
        mst.Seek(0, SeekOrigin.Begin);
        paramRenvoye = (List<ImpressionStockAvanceColonneAEditer>)ds.ReadObject(mst);
      }

      return paramRenvoye;
    }

    /// <summary>
    /// Renvoie le Xml de la liste des champs à éditer
    /// </summary>
    /// <param name="param">Liste des champs à éditer à sérialiser</param>
    private static string RenvoyerFluxXMLAPartirListeChampsAEditer(List<ImpressionStockAvanceColonneAEditer> param)
    {
      using (MemoryStream mst = new MemoryStream())
      {
        // The serializer is built for List<ImpressionStockAvanceColonneAEditer>, the same type the
        // reader above expects.
        DataContractSerializer ds = new DataContractSerializer(typeof(List<ImpressionStockAvanceColonneAEditer>));
        ds.WriteObject(mst, param);
        string s = Encoding.UTF8.GetString(mst.ToArray());
        return s;
      }
    }
    #endregion Impressions avances

    /// <summary>
    /// Groups what a per-field query step needs: print options, filters and the SQL command being
    /// built; only the current field can change after construction.
    /// </summary>
    private class ParametreRequeteChampStockAvance
    {
      /// <summary>
      /// Settable, unlike the other members, so one instance can be reused while moving from one
      /// advanced field to the next with the same options, filters and command.
      /// </summary>
      public NomChampAvanceEnum ChampAvance { get; set; }
      public OptionsImpression OptionsImpression { get; }
      public ImpressionStockDAL.FiltresImpression FiltresImpression { get; }
      public DataAccessCommand SqlCommand { get; }

      public ParametreRequeteChampStockAvance(ImpressionStockDAL.OptionsImpression optionsImpression,
        ImpressionStockDAL.FiltresImpression filtresImpression, DataAccessCommand sqlCommand)
      {
        OptionsImpression = optionsImpression;
        FiltresImpression = filtresImpression;
        SqlCommand = sqlCommand;
      }
    }

    /// <summary>
    /// Variables constantes pour toutes les itrations d'une impression de stock
    /// </summary>
    private class ParametreDonneesIteration
    {
      private readonly ImpressionStockDAL.FiltresImpression _critFiltres;
      private readonly ImpressionStockDAL.OptionsImpression _options;
      private readonly ImpressionStockCritereTri _critTris;
      private readonly string _mentionPasDeLot;
      private readonly string _mentionUniteLitreCapsule;

      public ImpressionStockDAL.FiltresImpression CritFiltres
      {
        get { return _critFiltres; }
      }

      public ImpressionStockDAL.OptionsImpression Options
      {
        get { return _options; }
      }

      public ImpressionStockCritereTri CritTris
      {
        get { return _critTris; }
      }

      public string MentionPasDeLot
      {
        get { return _mentionPasDeLot; }
      }

      public string MentionUniteLitreCapsule
      {
        get { return _mentionUniteLitreCapsule; }
      }

      /// <summary>
      /// All five values are fixed here and only exposed through getters, so every iteration of a
      /// stock print reads the same filters, options, sorts and mention texts.
      /// </summary>
      public ParametreDonneesIteration(
        ImpressionStockDAL.FiltresImpression critFiltres,
        ImpressionStockDAL.OptionsImpression options,
        ImpressionStockCritereTri critTris,
        string mentionPasDeLot,
        string mentionUniteLitreCapsule)
      {
        _critFiltres = critFiltres;
        _options = options;
        _critTris = critTris;
        _mentionPasDeLot = mentionPasDeLot;
        _mentionUniteLitreCapsule = mentionUniteLitreCapsule;
      }
    }

    /// <summary>
    /// Permet d'attribuer aux champs de tri avec valeur vide un Guid unique par champs de tri
    /// Ce Guid est aussi unique pour chaque champ de tri. 
    /// Afin de regrouper les lignes ayant les mme valeurs pour totaliser correctement
    /// </summary>
    private class DictionnairesListeCritereTriGuidVide
    {
      // Mémoire pour retrouver le guid associé à un champ de tri vide spécifique
      private Dictionary<string, Guid> _listCrit1IdGuidVide;
      /// <summary>
      /// One dictionary per sort criterion, created lazily on first use; keeping them apart means
      /// the same label under two criteria gets two different guids.
      /// </summary>
      private Dictionary<string, Guid> _listCrit2IdGuidVide;
      private Dictionary<string, Guid> _listCrit3IdGuidVide;
      private Dictionary<string, Guid> _listCrit4IdGuidVide;

      /// <summary>
      /// Remplit un dictionnaire d'identifiants uniques pour chacune des valeurs de critères de tri
      /// </summary>
      /// <returns>Tous les identifiants des valeurs de critères de tri possibles dans le rsultat de la requte</returns>
      public Dictionary<string, Guid> ListCritIdGuidVide(CritereTriVide critereTri)
      {
        // Each CritereTriVide value maps to its own dictionary, created on first request and
        // returned again on later calls; any other value throws NotImplementedException.
        switch (critereTri)
        {
          case CritereTriVide.Tri1:
            if (_listCrit1IdGuidVide == null)
              _listCrit1IdGuidVide = new Dictionary<string, Guid>();
            return _listCrit1IdGuidVide;
          case CritereTriVide.Tri2:
            if (_listCrit2IdGuidVide == null)
              _listCrit2IdGuidVide = new Dictionary<string, Guid>();
            return _listCrit2IdGuidVide;
          case CritereTriVide.Tri3:
            if (_listCrit3IdGuidVide == null)
              _listCrit3IdGuidVide = new Dictionary<string, Guid>();
            return _listCrit3IdGuidVide;
          case CritereTriVide.Tri4:
            if (_listCrit4IdGuidVide == null)
              _listCrit4IdGuidVide = new Dictionary<string, Guid>();
            return _listCrit4IdGuidVide;
          default:
            throw new NotImplementedException("Le nombre de critères de tri a changé");
        }
      }

      /// <summary>
      /// Donne un guid pour un critre de tri pour lequel les guids ne sont pas remplis
      /// </summary>
      public Guid? DonnerGuid(CritereTriVide critereTri, string libelleCritereTriIteration, Guid? guidCritereTriIteration)
      {
        // A guid is made up only when the row has no usable guid (as judged by
        // GuidHelper.IsNullOrEmpty) but does carry a label.
        if ((GuidHelper.IsNullOrEmpty(guidCritereTriIteration)) && !string.IsNullOrEmpty(libelleCritereTriIteration))
        {
          Guid guidCritereTriPourRegroupement;
          // The label is the key, so rows sharing a label under one criterion get the same guid:
          // the first row with Tri1 label "A" and no guid creates one, and every later Tri1 row
          // labelled "A" receives that same guid, so they group and total together.
          if (!this.ListCritIdGuidVide(critereTri).TryGetValue(libelleCritereTriIteration, out guidCritereTriPourRegroupement))
          {
            // First time this label is seen for this criterion: a fresh guid is stored so later
            // rows reuse it.
            guidCritereTriPourRegroupement = Guid.NewGuid();
            this.ListCritIdGuidVide(critereTri).Add(libelleCritereTriIteration, guidCritereTriPourRegroupement);
          }
          return guidCritereTriPourRegroupement;
        }
        // A row that already has a guid, or has an empty label, keeps the guid it came with, which
        // may be null.
        return guidCritereTriIteration;
      }
    }

    /// <summary>
    /// Nom de la table temporaire cre dans la requte des impressions stock
    /// </summary>
    private class StockPeriodeTable
    {
      /// <summary>
      /// Appended to each temporary table name below, e.g. "#TempLot" becomes
      /// "#TempLot_StockPeriode".
      /// </summary>
      internal const string SuffixeSql = "_StockPeriode";
      /// <summary>
      /// Public mutable flag that defaults to false, like the two other usage flags of this class.
      /// </summary>
      public bool TableTempProduitUtilise;

      /// <summary>
      /// Unlike the two temporary table names below, this name carries neither the '#' prefix nor
      /// the suffix.
      /// </summary>
      internal const string NomTypeTableProduit = "PRODUITIDS";

      public bool TableTempLotUtilise;
      /// <summary>
      /// The leading '#' makes these SQL Server local temporary tables, visible only to the
      /// connection that creates them.
      /// </summary>
      internal const string NomTableTempLot = "#TempLot" + SuffixeSql;

      public bool TableTempEmplacementUtilise;
      internal const string NomTableTempEmplacement = "#TempEmplacement" + SuffixeSql;
    }

    /// <summary>
    /// Classe permettant d'indiquer pour chaque champ de résultat s'il faut le selectionner / le grouper  
    /// </summary>
    public class StockResultatChampSql
    {
      /// <summary>
      /// The select, group and order flags start at false; callers switch on the ones this field
      /// needs.
      /// </summary>
      public StockResultatChampSql(NomChampAvanceEnum nomChamp)
      {
        NomChamp = nomChamp;
      }
      public NomChampAvanceEnum NomChamp { get; private set; }
      /// <summary>
      /// Public fields set directly by callers that obtain the instance through
      /// StockResultatChampRequete.Champ.
      /// </summary>
      public bool Select;
      public bool GroupBy;
      public bool OrderBy;
    }

    /// <summary>
    /// Listing utilise pour declarer les champs
    /// </summary>
    private partial class StockResultatChampRequete
    {
      #region Public Methods

      /// <summary>
      /// Recupere la declaration du champ dans la liste des declarations
      /// </summary>
      /// <param name="nomChampAvance">Champ a selectionner</param>
      /// <returns>Delcaration du champ permettant d'accueillir les instructions de type select, group by, etc. associées à ce champ de résultat</returns>
      public StockResultatChampSql Champ(NomChampAvanceEnum nomChampAvance)
      {
        // Linear search by field name; find-or-create means repeated calls for the same field
        // return the same instance, so flags set by different callers add up on one declaration.
        var resultatChampSql = _listeStockResultatChampSql.Find(c => c.NomChamp == nomChampAvance);
        if (resultatChampSql == null)
        {
          // First request for this field: a new declaration with all flags false is added to the
          // list and returned.
          resultatChampSql = new StockResultatChampSql(nomChampAvance);
          _listeStockResultatChampSql.Add(resultatChampSql);
        }
        return resultatChampSql;
      }

      #endregion Public Methods
    }

  }
}
