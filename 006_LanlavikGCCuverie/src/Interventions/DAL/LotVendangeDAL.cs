/*
 * Reads, inserts, updates and deletes harvest lot rows in the Cuverie.LotVendange table, and every
 * query is limited to the domain returned by CVInfos.RenvoyerDomaineId(). Each method that runs
 * SQL opens its own GCDataAccessSession and builds a parameterised command. It calls Complete on
 * the session only when the shared BusinessResult still reports success, so failures reach callers
 * through br rather than through return values. All readers turn rows into objects with
 * ChargerLotVendangeDepuisDataReader, so every SELECT list must supply each column that mapper
 * reads. An insert first increments a per-domain counter to get the lot number, and the entry
 * timestamp it writes decides which lot counts as the most recently entered.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Text;
using Lanlavik.GC.Cuverie.Parametres.DAL;

namespace Lanlavik.GC.Cuverie.Interventions.DAL
{
    /// <summary>
    /// Stateless static class with no fields. The domain, session and error reporting all come from
    /// CVInfos, the session objects and the BusinessResult passed in.
    /// </summary>
    public static class LotVendangeDAL
    {

        #region Lecture

        /// <summary>
        /// Unfiltered read. Passing a null filter leaves both placeholders of the filtered query
        /// empty, so the result is every lot of the current domain, newest Dt first.
        /// </summary>
        public static List<LotVendange> ChargerLotsVendanges(BusinessResult br)
        {
            return ChargerLotsVendangesAvecFiltre(null, br);
        }

        /// <summary>Charge les lots de vendanges avec filtres (paramètres facultatfifs)</summary>
        /// <param name="filtre">@DtDebut, @DtFin, @ParcelleId, @CepageId, @FamPdtId, @UniteId</param>
        /// <param name="br"></param>
        /// <returns></returns>
        public static List<LotVendange> ChargerLotsVendangesAvecFiltre(LotVendangeLookupFilter filtre, BusinessResult br)
        {
            // Rows are appended in reader order, so the list keeps the query's ORDER BY lv.Dt
            // DESC. When nothing matches, the method returns this empty list, not null.
            List<LotVendange> listeLotsVendanges = new List<LotVendange>();

            // {0} receives optional JOIN clauses and {1} receives optional AND conditions. Because
            // the text goes through string.Format, any literal brace added to this SQL would have
            // to be doubled. The column list must match the names read by
            // ChargerLotVendangeDepuisDataReader.
            string sql = " SELECT lv.Id, lv.Nr, lv.Dt, lv.Heure, lv.Lot, lv.Quantite, lv.UniteId, lv.ContenuId, lv.Coeff, " +
                    " lv.QualiteVendangeId ,lv.FamPdtId ,lv.EncepagementId ,lv.CepageId, lv.EtatVigneId, " +
                    " lv.MaterielId ,lv.TypeVendangeId ,lv.MvtId ,lv.Meteo, lv.Observations " +
                    " FROM Cuverie.LotVendange lv " +
                    " {0} " +  // jointures si filtre
                    " WHERE (lv.DomaineId = @DOMAINEID) {1} " +
                    " ORDER BY lv.Dt DESC";

            // Joins and conditions are collected separately because a JOIN must sit between FROM
            // and WHERE, while conditions extend the WHERE clause. Example: a filter with DtDebut
            // and ParcelleId gives {0} = " INNER JOIN Cuverie.Encepagement e on
            // e.Id=lv.EncepagementId" and {1} = " AND (lv.Dt >= @DTDEBUT) AND (e.ParcelleId =
            // @ParcelleId)".
            StringBuilder sbJointuresSiFiltre = new StringBuilder();
            StringBuilder sbCondSiFiltre = new StringBuilder();
            // This pass only writes SQL text; the matching parameter values are added in a second
            // pass further down. Any condition added here needs a parameter with the same name
            // there, under the same test, or the command will reference an undefined parameter.
            if (filtre != null)
            {
                // vendanges entre 2 dates
                if (filtre.DtDebut.HasValue)
                {
                    // Both date bounds are inclusive and independent. With only DtDebut set, the
                    // range has no upper limit, and with only DtFin set, it has no lower limit.
                    sbCondSiFiltre.Append(" AND (lv.Dt >= @DTDEBUT)");
                }
                if (filtre.DtFin.HasValue)
                {
                    sbCondSiFiltre.Append(" AND (lv.Dt <= @DTFIN)");
                }

                // vendanges pour une unité
                if (!GuidHelper.IsNullOrEmpty(filtre.UniteId))
                {
                    // The unit and movement filters are skipped when GuidHelper.IsNullOrEmpty
                    // reports the value as null or empty. The cepage, product family and parcel
                    // filters below are skipped only when the value is null.
                    sbCondSiFiltre.Append(" AND (lv.UniteId = @UniteId)");
                }
                // vendanges pour un cepage
                if (filtre.CepageId.HasValue)
                {
                    sbCondSiFiltre.Append(" AND (lv.CepageId = @CepageId)");
                }
                // vendanges pour une famille de produit
                if (filtre.FamPdtId.HasValue)
                {
                    sbCondSiFiltre.Append(" AND (lv.FamPdtId = @FamPdtId)");
                }
                // vendanges pour une parcelle
                if (filtre.ParcelleId.HasValue)
                {
                    // The inner join drops lots whose EncepagementId is null or matches no
                    // Encepagement row. A parcel filter therefore never returns lots that lack an
                    // Encepagement.
                    sbJointuresSiFiltre.Append(" INNER JOIN Cuverie.Encepagement e on e.Id=lv.EncepagementId");
                    sbCondSiFiltre.Append(" AND (e.ParcelleId = @ParcelleId)");
                }
                // This condition needs no parameter. If an MvtId filter is also set below, the two
                // tests contradict each other (MvtId IS NULL and MvtId = value), and the query
                // returns no rows.
                if( filtre.IgnorerLotsVendangesDejaAssignes)
                {
                    //Afin d'éviter les doublons pour les contrats d'achats de raisins
                    sbCondSiFiltre.Append(" AND (lv.MvtId is null)");
                }

                // Restricts the result to the lots of one movement: the same rows
                // ChargerLotsVendangesParMouvementId returns, but sorted by Dt descending.
                if (!GuidHelper.IsNullOrEmpty(filtre.MvtId))
                {
                    sbCondSiFiltre.Append(" AND (lv.MvtId = @MvtId)");
                }

            }

            // The session is opened only after the SQL text is fully built. Because of the using
            // block, it is disposed at the end whether or not Complete was reached.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(LotVendangeDAL)))
            {
                // CurrentUICulture has no visible effect here because only strings are substituted
                // into the placeholders.
                using (DataAccessCommand sqlCmd = dataAccessSession.CreateSqlCommand(string.Format(CultureInfo.CurrentUICulture,
                      sql, sbJointuresSiFiltre.ToString(), sbCondSiFiltre.ToString())))
                {

                    #region Ajout des paramètres dans la commande SQL
                    // ici, pas de pagination pour l'instant car pas d'affichage de liste aujourd'hui (2013/09/17) 
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Second pass: mirrors the tests above so each placeholder left in the final
                    // SQL gets a value. The two dates use literal names. The others take their
                    // names from the ParametresSQL classes, and those names must equal
                    // @ParcelleId, @CepageId, @FamPdtId, @UniteId and @MvtId exactly as written in
                    // the conditions.
                    if (filtre != null)
                    {
                        // vendanges entre 2 dates
                        if (filtre.DtDebut.HasValue)
                            sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTDEBUT", filtre.DtDebut));
                        // DtDebut and DtFin are passed as nullable values, but they are only added
                        // after HasValue is checked, so a null is never sent for them.
                        if (filtre.DtFin.HasValue)
                            sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter("@DTFIN", filtre.DtFin));

                        // vendanges pour une parcelle
                        if (filtre.ParcelleId.HasValue)
                            sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLParametres.Encepagement.ParcelleId.ParameterName, filtre.ParcelleId.Value));

                        // vendanges pour un cepage
                        if (filtre.CepageId.HasValue)
                            sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.CepageId.ParameterName, filtre.CepageId.Value));

                        // vendanges pour une famille de produit
                        if (filtre.FamPdtId.HasValue)
                            sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.FamPdtId.ParameterName, filtre.FamPdtId.Value));

                        // vendanges pour une unite associée
                        if (filtre.UniteId.HasValue)
                            sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.UniteId.ParameterName, filtre.UniteId.Value));

                        // Supplies the value for the lv.MvtId = @MvtId condition. The
                        // IgnorerLotsVendangesDejaAssignes test uses IS NULL, so it has no
                        // parameter to add here.
                        if (filtre.MvtId.HasValue)
                            sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.MvtId.ParameterName, filtre.MvtId.Value));

                    }
                    #endregion

                    // execution de la requete
                    using (DataAccessReaderResult dataReader = sqlCmd.ExecuteReader())
                    {
                        // Each row becomes a LotVendange through the shared mapper, so any column
                        // missing from the SELECT would break the mapping.
                        while (dataReader.Read())
                        {
                            listeLotsVendanges.Add(ChargerLotVendangeDepuisDataReader(dataReader));
                        }
                    }
                }

                // Complete is called only when no earlier step has recorded a failure in br. The
                // list is returned either way, so it may be empty or partial after a failure.
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            // Callers must check br to tell an empty result apart from a failed read, since both
            // can return an empty list.
            return listeLotsVendanges;
        }


        /// <summary>
        /// Returns null when no row has this Id in the current domain, including when the Id
        /// belongs to another domain.
        /// </summary>
        public static LotVendange ChargerLotVendangeParId(Guid lotVendangeId, BusinessResult br)
        {
            LotVendange lot = null;
            // Same column list as the other readers; the WHERE tests on the single table lv need
            // no alias.
            string sql = " SELECT lv.Id, lv.Nr, lv.Dt, lv.Heure, lv.Lot, lv.Quantite, lv.UniteId, lv.ContenuId, lv.Coeff, " +
                    " lv.QualiteVendangeId, lv.FamPdtId, lv.EncepagementId, lv.CepageId, lv.EtatVigneId, " +
                    " lv.MaterielId, lv.TypeVendangeId, lv.MvtId, lv.Meteo, lv.Observations " +
                    " FROM Cuverie.LotVendange lv " +
                    " WHERE DomaineId=@DOMAINEID AND id = @ID ";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(LotVendangeDAL)))
            {
                using (DataAccessCommand sqlCmd = dataAccessSession.CreateSqlCommand(sql))
                {
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Id.ParameterName, lotVendangeId));

                    // execution de la requete
                    using (DataAccessReaderResult dataReader = sqlCmd.ExecuteReader())
                    {
                        // Uses if rather than while because the match is on the Id, so only the
                        // first row read is mapped.
                        if (dataReader.Read())
                        {
                            lot = ChargerLotVendangeDepuisDataReader(dataReader);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return lot;
        }

        /// <summary>
        /// Returns the lots of one Encepagement, optionally bounded by inclusive dates. A null
        /// bound removes that side of the range, and with both bounds null every lot of that
        /// Encepagement in the domain is returned. There is no ORDER BY, so row order is whatever
        /// the database yields.
        /// </summary>
        public static List<LotVendange> ChargerLotsVendangesParEncepagementIdPourUnePeriode(Guid encepagementId, DateTime? dtDebut, DateTime? dtFin, BusinessResult br)
        {
            List<LotVendange> listeLotsVendanges = new List<LotVendange>();

            string sql = " SELECT lv.Id, lv.Nr, lv.Dt, lv.Heure, lv.Lot, lv.Quantite, lv.UniteId, lv.ContenuId, lv.Coeff, " +
                    " lv.QualiteVendangeId ,lv.FamPdtId ,lv.EncepagementId ,lv.CepageId, lv.EtatVigneId, " +
                    " lv.MaterielId ,lv.TypeVendangeId ,lv.MvtId ,lv.Meteo, lv.Observations " +
                    " FROM Cuverie.LotVendange lv " +
                    " WHERE (lv.DomaineId=@DOMAINEID) AND (lv.EncepagementId = @ENCEPAGEMENTID) {0} ";

            // Built by plain concatenation. Example: with only dtFin set, {0} becomes " AND (lv.Dt
            // <= @DTFIN)"; with neither date set, it stays empty.
            string sqlCond2 = string.Empty;
            if (dtDebut.HasValue)
            {
                sqlCond2 += " AND (lv.Dt >= @DTDEBUT)";
            }
            if (dtFin.HasValue)
            {
                sqlCond2 += " AND (lv.Dt <= @DTFIN)";
            }

            // string.Format here only inserts the optional date conditions; the domain and
            // Encepagement tests are always part of the query.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(LotVendangeDAL)))
            {
                using (DataAccessCommand sqlCmd = dataAccessSession.CreateSqlCommand(string.Format(CultureInfo.CurrentUICulture,
                      sql, sqlCond2)))
                {
                    // The domain and Encepagement parameters are always added. The date parameters
                    // are added under the same HasValue tests that produced their conditions
                    // above.
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter("ENCEPAGEMENTID", encepagementId));
                    if (dtDebut.HasValue)
                        sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter("DTDEBUT", dtDebut));
                    if (dtFin.HasValue)
                        sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter("DTFIN", dtFin));

                    // execution de la requete
                    using (DataAccessReaderResult dataReader = sqlCmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            listeLotsVendanges.Add(ChargerLotVendangeDepuisDataReader(dataReader));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return listeLotsVendanges;
        }

        /// <summary>
        /// Returns all lots linked to one movement in the current domain, in no guaranteed order,
        /// or an empty list when none are linked.
        /// </summary>
        public static List<LotVendange> ChargerLotsVendangesParMouvementId(Guid mvtId,  BusinessResult br)
        {
            List<LotVendange> listeLotsVendanges = new List<LotVendange>();

            // Same column list as the other readers, so the shared mapper can read every row.
            string sql = " SELECT lv.Id, lv.Nr, lv.Dt, lv.Heure, lv.Lot, lv.Quantite, lv.UniteId, lv.ContenuId, lv.Coeff, " +
                    " lv.QualiteVendangeId ,lv.FamPdtId ,lv.EncepagementId ,lv.CepageId, lv.EtatVigneId, " +
                    " lv.MaterielId ,lv.TypeVendangeId ,lv.MvtId ,lv.Meteo, lv.Observations " +
                    " FROM Cuverie.LotVendange lv " +
                    " WHERE (lv.DomaineId=@DOMAINEID) AND (lv.MvtId=@MvtId ) ";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(LotVendangeDAL)))
            {
                using (DataAccessCommand sqlCmd = dataAccessSession.CreateSqlCommand(sql))
                {
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.MvtId.ParameterName, mvtId));

                    // execution de la requete
                    using (DataAccessReaderResult dataReader = sqlCmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            listeLotsVendanges.Add(ChargerLotVendangeDepuisDataReader(dataReader));
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return listeLotsVendanges;
        }


        /// <summary>
        /// Shared row mapper, declared internal so other classes of the assembly can reuse it. It
        /// reads columns by name, so any query passed in must select all 19 columns listed below.
        /// Id, ContenuId, Dt, Nr, Quantite and UniteId are read as non-nullable values. Heure,
        /// Coeff and the other Ids are read as nullable values, and Lot, Meteo and Observations as
        /// strings.
        /// </summary>
        internal static LotVendange ChargerLotVendangeDepuisDataReader(DataAccessReaderResult dataReader)
        {
            // Quantite is read as decimal and Coeff as a nullable double; these types must match
            // how the columns are stored for the typed reads to succeed.
            return new LotVendange
            {
                Id = dataReader.GetValue<Guid>("Id"),
                ContenuId = dataReader.GetValue<Guid>("ContenuId"),
                Dt = dataReader.GetValue<DateTime>("Dt"),
                Heure = dataReader.GetNullableValue<DateTime>("Heure"),
                EncepagementId = dataReader.GetNullableValue<Guid>("EncepagementId"),
                Lot = dataReader.GetStringValue("Lot"),
                Nr = dataReader.GetValue<Int32>("Nr"),
                Quantite = dataReader.GetValue<decimal>("Quantite"),
                UniteId = dataReader.GetValue<Guid>("UniteId"),
                CepageId = dataReader.GetNullableValue<Guid>("CepageId"),
                Coeff = dataReader.GetNullableValue<double>("Coeff"),
                QualiteVendangeId = dataReader.GetNullableValue<Guid>("QualiteVendangeId"),
                FamPdtId = dataReader.GetNullableValue<Guid>("FamPdtId"),
                EtatVigneId = dataReader.GetNullableValue<Guid>("EtatVigneId"),
                MaterielId = dataReader.GetNullableValue<Guid>("MaterielId"),
                TypeVendangeId = dataReader.GetNullableValue<Guid>("TypeVendangeId"),
                MvtId = dataReader.GetNullableValue<Guid>("MvtId"),
                Meteo = dataReader.GetStringValue("Meteo"),
                Observations = dataReader.GetStringValue("Observations")

            };

        }



        #endregion Lecture


        #region Opérations CRUD génériques sur la table

        /// <summary>
        /// Ajoute un lot de vendange à la base de donnée. Le numéro est géré automatiquement côté base.
        /// </summary>
        /// <param name="lotVendange">lotVendange à ajouter</param>
        /// <param name="numero">numéro généré après création du lotVendange en base</param>
        /// <param name="br"></param>
        public static void AjouterLotVendange(LotVendange lotVendange, out int numero, BusinessResult br)
        {
            // numero is assigned from the counter before the INSERT runs, so the out parameter is
            // set even when the insert later records a failure in br.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(LotVendangeDAL)))
            {
                // The counter is incremented inside this session. If the domain has no counter
                // row, the result is 0 and the lot is inserted with Nr 0. Any value already in
                // lotVendange.Nr is ignored.
                numero = IncrementerCompteurLotsVendanges(br);
                // DtHeureSaisie and DomaineId are filled from values computed here, not from the
                // caller's object. DtHeureSaisie gets DateTime.Now, the local time of the machine
                // running this code, and it is the column ObtenirDernierLotSaisie sorts on.
                string sql =
                "INSERT INTO Cuverie.LotVendange " +
                "(  " +
                " Id, Nr, Dt, Heure, Lot, Quantite, UniteId, ContenuId, Coeff, " +
                " QualiteVendangeId, FamPdtId, EncepagementId, CepageId, EtatVigneId, " +
                " MaterielId, TypeVendangeId, MvtId, Meteo, Observations, DtHeureSaisie, DomaineId" +
                ") " +
                "VALUES " +
                "( " +
                "   @Id, @Nr, @Dt, @Heure, @Lot, @Quantite, @UniteId, @ContenuId, @Coeff, " +
                "   @QualiteVendangeId, @FamPdtId, @EncepagementId, @CepageId, @EtatVigneId, " +
                "   @MaterielId, @TypeVendangeId, @MvtId, @Meteo, @Observations, @DtHeureSaisie, @DomaineId " +
                ") ";

                using (DataAccessCommand sqlCmd = dataAccessSession.CreateSqlCommand(sql))
                {
                    // 1) id et nr générés en amonts
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Id is taken as is from lotVendange; this method does not generate it, so the
                    // caller must set it before calling.
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Id.ParameterName, lotVendange.Id));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Dt.ParameterName, lotVendange.Dt));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Heure.ParameterName, lotVendange.Heure));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Lot.ParameterName, lotVendange.Lot));
                    // Nr comes from the counter, and lotVendange.Nr is not updated by this method;
                    // callers that need the number must read the out parameter.
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Nr.ParameterName, numero));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Quantite.ParameterName, lotVendange.Quantite));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.UniteId.ParameterName, lotVendange.UniteId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.ContenuId.ParameterName, lotVendange.ContenuId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Coeff.ParameterName, lotVendange.Coeff));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.QualiteVendangeId.ParameterName, lotVendange.QualiteVendangeId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.FamPdtId.ParameterName, lotVendange.FamPdtId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.EncepagementId.ParameterName, lotVendange.EncepagementId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.CepageId.ParameterName, lotVendange.CepageId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.EtatVigneId.ParameterName, lotVendange.EtatVigneId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.MaterielId.ParameterName, lotVendange.MaterielId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.TypeVendangeId.ParameterName, lotVendange.TypeVendangeId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.MvtId.ParameterName, lotVendange.MvtId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Meteo.ParameterName, lotVendange.Meteo));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Observations.ParameterName, lotVendange.Observations));
                    // colonnes  la saisie
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.DtHeureSaisie.ParameterName, DateTime.Now));

                    // The affected-row count is not examined here; failures are reported through
                    // br.
                    sqlCmd.ExecuteNonQuery();
                }
                // Same commit rule as the readers: Complete is called only when br still reports
                // success.
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }


        /// <summary>
        /// Modifie l'ensemble des champs d'un lot de vendange de la base via son id.
        /// </summary>
        /// <param name="lotVendange">lot de vendange mis à jour à transmettre</param>
        /// <param name="br"></param>
        /// <returns>True si la modification s'est bien déroulé false sinon</returns>
        public static bool ModifierLotVendange(
           LotVendange lotVendange,
           BusinessResult br)
        {
            // Returns true only when the UPDATE matched at least one row. An unknown Id, or an Id
            // from another domain, gives false.
            bool estModificationReussie = false;

            // Every listed column is overwritten from lotVendange, Nr included, so the caller must
            // pass the full object with its existing number. DtHeureSaisie and DomaineId are not
            // in the SET list, so the original entry time used by ObtenirDernierLotSaisie is kept.
            string sql =
                " UPDATE Cuverie.LotVendange " +
                " SET " +
                "   Dt=@Dt , Heure=@Heure , Lot=@Lot , Nr=@Nr , " +
                "   Quantite=@Quantite , UniteId=@UniteId , ContenuId=@ContenuId , " +
                "   QualiteVendangeId=@QualiteVendangeId , " +
                "   FamPdtId=@FamPdtId , " +
                "   Coeff=@Coeff , EncepagementId=@EncepagementId , CepageId=@CepageId , " +
                "   EtatVigneId=@EtatVigneId , MaterielId=@MaterielId , TypeVendangeId=@TypeVendangeId , " +
                "   MvtId=@MvtId , Meteo=@Meteo , Observations=@Observations " +
                " WHERE DomaineId=@DOMAINEID AND Id = @Id ";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(LotVendangeDAL)))
            {
                using (DataAccessCommand sqlCmd = dataAccessSession.CreateSqlCommand(sql))
                {
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // Id and DOMAINEID only locate the row; the UPDATE changes neither of them.
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Id.ParameterName, lotVendange.Id));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.CepageId.ParameterName, lotVendange.CepageId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.ContenuId.ParameterName, lotVendange.ContenuId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Coeff.ParameterName, lotVendange.Coeff));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Dt.ParameterName, lotVendange.Dt));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Heure.ParameterName, lotVendange.Heure));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.EncepagementId.ParameterName, lotVendange.EncepagementId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.EtatVigneId.ParameterName, lotVendange.EtatVigneId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.FamPdtId.ParameterName, lotVendange.FamPdtId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Lot.ParameterName, lotVendange.Lot));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Nr.ParameterName, lotVendange.Nr));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.MaterielId.ParameterName, lotVendange.MaterielId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Meteo.ParameterName, lotVendange.Meteo));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.QualiteVendangeId.ParameterName, lotVendange.QualiteVendangeId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Quantite.ParameterName, lotVendange.Quantite));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.MvtId.ParameterName, lotVendange.MvtId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.TypeVendangeId.ParameterName, lotVendange.TypeVendangeId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.UniteId.ParameterName, lotVendange.UniteId));
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Observations.ParameterName, lotVendange.Observations));
                    // CommandResult is compared with zero. Example: one row updated gives 1 > 0,
                    // so the method returns true; no matching row gives 0, so it returns false.
                    estModificationReussie = sqlCmd.ExecuteNonQuery().CommandResult > 0;
                }
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return estModificationReussie;
        }



        /// <summary>
        /// Supprime les lots de vendanges (AVEC controle d'intégrité).
        /// </summary>
        /// <param name="lotVendangeId"></param>
        /// <param name="br"></param>
        public static void SupprimerLotVendangeParId(Guid lotVendangeId, BusinessResult br)
        {
            // Deletes one lot by Id, limited to the current domain; an Id from another domain
            // matches nothing.
            string sql = "DELETE FROM Cuverie.LotVendange WHERE DomaineId=@DOMAINEID AND Id = @Id ";
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(LotVendangeDAL)))
            {
                using (DataAccessCommand sqlCmd = dataAccessSession.CreateSqlCommand(sql))
                {
                    // GCDataAccessSessionDelete receives the session, the command, the schema, the
                    // table name and the row Id. The parameters are added and the DELETE executes
                    // inside its using block, before it is disposed.
                    using (GCDataAccessSessionDelete deleteProcess = new GCDataAccessSessionDelete(
                        dataAccessSession,
                        sqlCmd,
                        CommonCst.SchemaBDDGC.Cuverie,
                        CommonCst.TablesGC.Cuverie.LotVendange,
                        lotVendangeId))
                    {
                        sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                        sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLInterventions.LotVendange.Id.ParameterName, lotVendangeId));
                        sqlCmd.ExecuteNonQuery();
                    }
                }
                // Complete is reached only when br reports success after the delete process has
                // been disposed.
                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>
        /// Increments and reads the per-domain counter in one batch, UPDATE then SELECT, so the
        /// value returned is the new one. Example: Compteur 41 becomes 42, and 42 is returned. If
        /// the domain has no counter row, the UPDATE affects nothing, Read returns false, and 0
        /// comes back.
        /// </summary>
        private static int IncrementerCompteurLotsVendanges(BusinessResult br)
        {
            int compteur = 0;

            // Both statements run as a single command and share the one @DOMAINEID parameter. The
            // UPDATE produces no result set, so the reader sees the SELECT's row.
            string sql = "UPDATE Cuverie.ParamCompteurLotVendange SET Compteur = Compteur + 1 WHERE (DomaineId = @DOMAINEID);" +
                         "SELECT Compteur FROM Cuverie.ParamCompteurLotVendange WHERE (DomaineId = @DOMAINEID)";
            // This session is opened separately from the one in AjouterLotVendange, and Complete
            // is called here whenever br reports success.
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(LotVendangeDAL)))
            {
                using (DataAccessCommand sqlCmd = dataAccessSession.CreateSqlCommand(sql))
                {
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    using (DataAccessReaderResult dataReader = sqlCmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            compteur = dataReader.GetValue<int>("Compteur");
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            // A return of 0 means either that no counter row exists or that the read did not
            // produce a row; br tells the two apart.
            return compteur;
        }

        /// <summary>
        /// Returns the Lot text of the most recently entered lot, not its Nr. Returns an empty
        /// string when there is no lot or br reports a failure.
        /// </summary>
        public static string ObtenirNrDernierLotSaisie(BusinessResult br)
        {
            string nrDernierLotSaisie = "";

            // ObtenirDernierLotSaisie opens and closes its own session. br is checked afterwards,
            // so a failed read yields the empty string even if a lot object was built.
            LotVendange lot = ObtenirDernierLotSaisie(br);
            if (br.IsSuccess && lot != null)
            {
                nrDernierLotSaisie = lot.Lot;
            }

            return nrDernierLotSaisie;
        }

        /// <summary>
        /// Picks a single row: the latest DtHeureSaisie, with ties broken by the highest Lot
        /// compared as text, so "9" sorts above "10". Returns null for a domain without lots.
        /// </summary>
        public static LotVendange ObtenirDernierLotSaisie(BusinessResult br)
        {
            LotVendange lot = null;
            // TOP 1 with this ORDER BY decides which lot is the most recent. DtHeureSaisie is used
            // only for sorting; the mapper does not read it.
            string sql = " SELECT TOP 1 lv.Id, lv.Nr, lv.Dt, lv.Heure, lv.Lot, lv.Quantite, lv.UniteId, lv.ContenuId, lv.Coeff, " +
                    " lv.QualiteVendangeId, lv.FamPdtId, lv.EncepagementId, lv.CepageId, lv.EtatVigneId, " +
                    " lv.MaterielId, lv.TypeVendangeId, lv.MvtId, lv.Meteo, lv.Observations, lv.Coeff " +
                    " FROM Cuverie.LotVendange lv " +
                    " WHERE DomaineId=@DomaineId " +
                    " ORDER BY DtHeureSaisie DESC, Lot DESC ";

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(br, typeof(LotVendangeDAL)))
            {
                using (DataAccessCommand sqlCmd = dataAccessSession.CreateSqlCommand(sql))
                {
                    sqlCmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, CVInfos.RenvoyerDomaineId()));
                    // execution de la requete
                    using (DataAccessReaderResult dataReader = sqlCmd.ExecuteReader())
                    {
                        // TOP 1 guarantees at most one row, so if is enough here.
                        if (dataReader.Read())
                        {
                            lot = ChargerLotVendangeDepuisDataReader(dataReader);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return lot;
        }
        #endregion

    }
}
