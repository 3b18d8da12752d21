/*
 * Reads and writes product rows of GCGestCom.Produit (ordinary products, conditionnements,
 * emballages, palettes, standard palettes and capsules), always restricted to the domain returned
 * by GCService.RenvoyerDomaine(). Each method opens a GCDataAccessSession bound to a
 * BusinessResult, binds parameters, runs its SQL and calls Complete only if that result still
 * reports success. Rows become objects through private Alimenter* mappers, which read columns by
 * name; the matching DonnerChampSelect* builders produce the select lists those mappers expect.
 * Several loaders chain into one another, such as code to Id to full product, or product to family
 * to VinAlc, and they share one BusinessResult. The rest of the class inserts, updates and deletes
 * products, deletes nomenclatures, and copies family changes into stock and inventory tables.
 */
namespace Lanlavik.GC.GestionCom.Produits.DAL {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Text;

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient; 
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.DAL;
    using Lanlavik.GC.GestionCom.Import.Connecteurs;
    using Lanlavik.GC.GestionCom.Produits;

    using ParametresSQLProduitDAL = ParametresSQLProduit;
    using System.Linq;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Parametre.DAL;
    using System.Data.SqlClient;

    /// <summary>
    /// Stateless static class. Every query takes its domain from GCService.RenvoyerDomaine() at
    /// call time and binds it as a parameter. Outcomes travel in BusinessResult objects: some
    /// methods take one from the caller, so errors from several calls add up in one place; others
    /// create a BusinessResult&lt;T&gt; and return the value inside it.
    /// </summary>
    public static class ProduitDAL {

        #region ExisterProduit

        /// <summary>
        /// Existers the produit.
        /// </summary>
        /// <param name="produitIdAVerifier">The produit id A verifier.</param>
        /// <param name="businessResult">The business result.</param>
        /// <returns></returns>
        public static bool ExisterProduit(Guid produitIdAVerifier, BusinessResult businessResult) {
            // Checks existence by technical Id. The query text and the Id parameter descriptor go
            // to AdministrationBDD.ExisterElementDansTable, which runs the check and reports
            // problems into businessResult; its boolean is returned as is. AjouterProduit uses
            // this to decide between an insert and the update path.
            return AdministrationBDD.ExisterElementDansTable(produitIdAVerifier, ParametresSQLProduitDAL.Produits.ProduitsId, "SELECT Id FROM GCGestCom.Produit WHERE DomaineId = @DOMAINEID AND Id = @PRODUITID", businessResult);
        }

        /// <summary>
        /// Existers the produit.
        /// </summary>
        /// <param name="codeProduitAVerifier">The code produit A verifier.</param>
        /// <param name="businessResult">The business result.</param>
        /// <returns></returns>
        public static bool ExisterProduit(string codeProduitAVerifier, BusinessResult businessResult) {
            // Same check keyed on Code within the domain. ModifierProduitParCodeProduit uses it to
            // fall back to an insert when the code is unknown. AjouterProduit uses it so that the
            // update by code is reached only for a known code.
            return AdministrationBDD.ExisterElementDansTable(codeProduitAVerifier, ParametresSQLProduitDAL.Produits.Code, "SELECT Code FROM GCGestCom.Produit WHERE DomaineId = @DOMAINEID AND Code = @CODE", businessResult);
        }
        #endregion
   
        /// <summary>
        /// Existe le produit logé pour un vin alcool id donné.
        /// </summary>
        /// <param name="vinAlcId"></param>
        /// <returns></returns>
        public static BusinessResult<bool> ExisteProduitLogeParVinAlcId(Guid vinAlcId) {
            // The query goes from VinAlc to its families (FamPdt), then to the products of those
            // families (alias a), then to each product's conditionnement, which is itself a
            // Produit row reached through CondiProduitId (alias c). A match therefore needs at
            // least one product of that VinAlc whose conditionnement has EstLoge = 1. Products
            // with no conditionnement drop out of the inner join.
            var result = new BusinessResult<bool>();
            // The same BusinessResult<bool> is the helper's error sink and the holder of the
            // answer, so the caller reads the existence flag and any failure from one object.
            result.Value = AdministrationBDD.ExisterElementDansTable(
                vinAlcId,
                ParametresSQLProduitDAL.FamPdt.VinAlcId,
                "SELECT * FROM GCComptaMat.VinAlc va INNER JOIN GCGestCom.FamPdt fp ON fp.DomaineId = va.DomaineId AND fp.VinAlcId = va.Id INNER JOIN GCGestCom.Produit a ON fp.DomaineId = a.DomaineId AND a.FamPdtId = fp.Id INNER JOIN GCGestCom.Produit c ON a.DomaineId = c.DomaineId AND a.CondiProduitId = c.Id WHERE va.DomaineId = @DomaineId AND fp.VinAlcId = @VINALCID AND c.EstLoge = 1",
                result);
            return result;
        }

        #region Charger un Produit par Id ou par Code
        /// <summary>
        /// Charges the produit par id.
        /// </summary>
        /// <param name="produitId">The produit id.</param>
        /// <returns></returns>
        public static Produit ChargerProduitParId(Guid produitId, BusinessResult businessResult) {
            // Null means no row with that Id in the current domain. The empty alias makes
            // DonnerChampSelectProduit emit bare column names, and AlimenterProduit reads columns
            // under exactly those names.
            Produit retour = null;

            // ChargerProduitParCode and ChargerProduitSuivantFamPdtId call this method while their
            // own session on the same businessResult is still open, so this session then runs
            // inside theirs.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandChargerProduit = session.CreateSqlCommand("SELECT " + DonnerChampSelectProduit(string.Empty) + " FROM GCGestCom.Produit  WHERE DomaineId = @DOMAINEID AND Id=@PRODUITID")) {
                    sqlCommandChargerProduit.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandChargerProduit.SetParam(ParametresSQLProduitDAL.Produits.ProduitsId.ParameterName, produitId);

                    using (DataAccessReaderResult readerProduit = sqlCommandChargerProduit.ExecuteReader()) {
                        // Only the first row is mapped. Id and domain together pick out at most
                        // one product, so no loop is needed.
                        if (readerProduit.Read()) {
                            retour = new Produit();
                            AlimenterProduit(readerProduit, retour);
                        }
                    }
                }

                // The session is completed only if no failure is recorded in businessResult,
                // whether from this query or from work the caller did earlier on the same result.
                // Otherwise it is disposed without Complete.
                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }
            return retour;
        }

        /// <summary>
        /// Charges the produit par code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        internal static Produit ChargerProduitParCode(string code, BusinessResult businessResult) {
            // Two-step lookup. A narrow query first resolves the code to an Id, then
            // ChargerProduitParId does the full load. The select list and the mapping of a full
            // Produit are therefore defined in one place only.
            Produit produit = null;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                Guid produitId = Guid.Empty;

                using (DataAccessCommand commandProduitParCode = session.CreateSqlCommand("SELECT Code, Id FROM GCGestCom.Produit  WHERE Code=@CODE AND DomaineId=@DOMAINEID")) {
                    commandProduitParCode.SetParam(ParametresSQLProduitDAL.Produits.Code.ParameterName, code);
                    commandProduitParCode.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dataAccessReaderResult = commandProduitParCode.ExecuteReader()) {
                        if (dataAccessReaderResult.Read()) {
                            // A null Id column falls back to Guid.Empty, and the check below
                            // treats that the same as a code that was not found.
                            produitId = LectureEtConversionDonnees.LitDataReader<Guid>(dataAccessReaderResult, "Id", Guid.Empty);
                        }
                    }
                }

                // An unknown code leaves produitId at Guid.Empty, the second load is skipped and
                // the method returns null. Otherwise the nested call runs while this session is
                // still open and reports into the same businessResult.
                if (!GuidHelper.IsNullOrEmpty(produitId)) {
                    produit = ChargerProduitParId(produitId, businessResult);
                }

                // This Complete comes after the nested load, so a failure recorded by
                // ChargerProduitParId also keeps this outer session from completing.
                if (businessResult.IsSuccess) {
                    session.Complete();
                }
            }

            return produit;
        }

        /// <summary>
        /// Charges the produit suivant fam pdt id.
        /// </summary>
        /// <param name="famProduitId">The fam produit id.</param>
        /// <param name="businessResult">The business result.</param>
        /// <returns></returns>
        internal static Produit ChargerProduitSuivantFamPdtId(Guid famProduitId, BusinessResult businessResult) {
            // Resolves a family to one of its products. Only the first row read is used, and the
            // query has no ORDER BY. When a family holds several products, the one returned is
            // whichever SQL Server yields first.
            Produit produit = null;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                Guid produitId = Guid.Empty;

                using (DataAccessCommand commandProduitParCode = session.CreateSqlCommand("SELECT Id FROM GCGestCom.Produit  WHERE DomaineId=@DOMAINEID AND FamPdtId=@FAMPDTID")) {
                    commandProduitParCode.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandProduitParCode.SetParam(ParametresSQLProduitDAL.Produits.FamPdtId.ParameterName, famProduitId);
                    using (DataAccessReaderResult dataAccessReaderResult = commandProduitParCode.ExecuteReader()) {
                        if (dataAccessReaderResult.Read()) {
                            produitId = LectureEtConversionDonnees.LitDataReader<Guid>(dataAccessReaderResult, "Id", Guid.Empty);
                        }
                    }
                }

                // Same pattern as ChargerProduitParCode: a family with no product gives null
                // without a second query, and otherwise the full load nests inside this session.
                if (!GuidHelper.IsNullOrEmpty(produitId)) {
                    produit = ChargerProduitParId(produitId, businessResult);
                }

                if (businessResult.IsSuccess) {
                    session.Complete();
                }
            }

            return produit;
        }

        /// <summary>
        /// Renvoi une liste des codes produits ayant pour appelation d'origine : Champagne OU Champagne de base
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<List<string>> ChargerListeCodeProduitChampagne() {
            // Value starts as an empty list, so callers get an empty list and not null when
            // nothing qualifies or the query fails before reading.
            BusinessResult<List<string>> brResult = new BusinessResult<List<string>>();
            brResult.Value = new List<string>();

            using (GCDataAccessSession session = new GCDataAccessSession(brResult, typeof(ProduitDAL))) {
                // A code qualifies only if all of these hold: the product has a family, the family
                // has a VinAlc whose InaoAppellationId is one of the two Champagne appellation
                // constants bound below, and the product's conditionnement row (CONDI) has EstLoge
                // = 1. All joins are inner joins, so a missing family, VinAlc or conditionnement
                // leaves the product out.
                using (DataAccessCommand commandProduitParCode = session.CreateSqlCommand("SELECT P.Code FROM GCGestCom.Produit P " +
                                                                                                          " INNER JOIN GCGestCom.FamPdt F ON P.FamPdtId = F.Id AND P.DomaineId = F.DomaineId " +
                                                                                                          " INNER JOIN GCComptaMat.VinAlc VA ON F.VinAlcId = VA.Id AND F.DomaineId = VA.DomaineId " +
                                                                                                          " INNER JOIN GCGestCom.Produit CONDI ON P.CondiProduitId = CONDI.Id AND CONDI.DomaineId = P.DomaineId " +
                                                                                                          " WHERE P.DomaineId=@DOMAINEID AND (VA.InaoAppellationId = @APPELLATIONCHAMPAGNE OR VA.InaoAppellationId = @APPELLATIONCHAMPAGNEBASE) AND CONDI.EstLoge = 1")) {
                    commandProduitParCode.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandProduitParCode.SetParam("@APPELLATIONCHAMPAGNE", ParametreCst.InaoAppellation.AOP_CHAMPAGNE);
                    commandProduitParCode.SetParam("@APPELLATIONCHAMPAGNEBASE", ParametreCst.InaoAppellation.AOP_CHAMPAGNE_VIN_BASE);
                    using (DataAccessReaderResult dataAccessReaderResult = commandProduitParCode.ExecuteReader()) {                               
                        while (dataAccessReaderResult.Read()) {
                            // A null Code is added as an empty string and not skipped, so the list
                            // has exactly one entry per returned row.
                            brResult.Value.Add(LectureEtConversionDonnees.LitDataReader<string>(dataAccessReaderResult, "Code", ""));                        
                        }
                    }
                }

                if (brResult.IsSuccess) {
                    session.Complete();
                }
            }

            return brResult;
        }
        #endregion Charger un Produit par Id ou par Code

        #region Charger une liste de Produit par Id
        /// <summary>
        /// Charges the liste produit.
        /// </summary>
        /// <param name="listeProduitId">The liste produit id.</param>
        /// <returns></returns>
        public static List<Produit> ChargerListeProduit(List<Guid> listeProduitId, BusinessResult businessResult) {
            // A null list fails here, before any database work. An empty list returns an empty
            // result without opening a session; the Count check below handles that case.
            Requires.NotNull(listeProduitId, nameof(listeProduitId));

            List<Produit> produitListe = new List<Produit>();

            if (listeProduitId.Count > 0) {
                // The ids reach SQL as the table-valued parameter @PRODIDS, joined on both domain
                // and value. The alias P prefixes every selected column so that none clashes with
                // the columns of PRODIDS.
                string commandChargerListeProduit = "SELECT " + DonnerChampSelectProduit("P") + " FROM GCGestCom.Produit P " +
                                                    " INNER JOIN @PRODIDS PRODIDS on PRODIDS.DomainId = P.DomaineID AND PRODIDS.Value = P.Id " +
                                                    " WHERE DomaineId = @DOMAINEID";
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                    using (DataAccessCommand sqlCommandChargerListeProduit = session.CreateSqlCommand(commandChargerListeProduit)) {
                        // Fills @PRODIDS from the Guid list with the domain-aware table type
                        // before the command runs. The result holds only the products actually
                        // found, in the order the database returns them, so it can be shorter than
                        // the input and is not index-aligned with it.
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeProduitId, "@PRODIDS", sqlCommandChargerListeProduit);
                        sqlCommandChargerListeProduit.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        using (DataAccessReaderResult readerProduit = sqlCommandChargerListeProduit.ExecuteReader()) {
                            while (readerProduit.Read()) {
                                Produit produit = new Produit();
                                AlimenterProduit(readerProduit, produit);
                                produitListe.Add(produit);
                            }
                        }
                    }

                    if (businessResult.IsSuccess) {
                        session.Complete();
                    }

                }
            }

            return produitListe;
        }

        /// <summary>
        /// Renvoit un dictionnaire de code produit pour des produitId
        /// </summary>
        /// <param name="listeProduitId"></param>
        /// <returns></returns>
        public static BusinessResult<Dictionary<Guid, string>> ChargerCodesProduitDepuisListeId(List<Guid> listeProduitId) {
            // Maps each product Id found to its Code. Ids with no matching row are simply absent,
            // so callers should use TryGetValue or ContainsKey rather than the indexer.
            BusinessResult<Dictionary<Guid, string>> brResult = new BusinessResult<Dictionary<Guid, string>>();
            brResult.Value = new Dictionary<Guid, string>();

            using (GCDataAccessSession session = new GCDataAccessSession(brResult, typeof(ProduitDAL))) {
                // The command is created with empty text. Parameters are bound first and the real
                // SQL is assigned through CommandText afterwards. This works because the text is
                // in place before ExecuteReader.
                using (DataAccessCommand sqlCommandChargerListeProduit = session.CreateSqlCommand(string.Empty)) {
                    string commandChargerListeProduit = "SELECT P.Code ,P.Id FROM GCGestCom.Produit P " +
                                                        " INNER JOIN @LISTEID LISTEID ON LISTEID.DomainId=P.DomaineId AND LISTEID.Value = P.Id " +
                                                        " WHERE DomaineId = @DOMAINEID";
                    sqlCommandChargerListeProduit.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandChargerListeProduit.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeProduitId, "@LISTEID"));
                    sqlCommandChargerListeProduit.CommandText = commandChargerListeProduit;

                    using (DataAccessReaderResult readerProduit = sqlCommandChargerListeProduit.ExecuteReader()) {
                        while (readerProduit.Read()) {
                            // Dictionary.Add throws ArgumentException if the same Id is read
                            // twice. The loop completes only when the rows carry distinct Ids.
                            brResult.Value.Add(readerProduit.GetGuidValue("Id"), readerProduit.GetStringValue("Code"));
                        }
                    }
                }

                if (brResult.IsSuccess) {
                    session.Complete();
                }
            }

            return brResult;
        }

        /// <summary>
        /// Renvoit la liste des produitId à partir d'une liste de produitDerive
        /// </summary>
        /// <param name="listeProduitDerive"></param>
        /// <returns></returns>
        public static BusinessResult<List<Guid>> ChargerListeProduitIdParProduitDerive(List<ParametreCst.ProduitDerive> listeProduitDerive) {
            // Builds one three-statement batch. The first declares a table variable, the second
            // inserts one parameter per ProduitDerive value into it, and the third selects the
            // domain's products whose ProduitDeriveId is among those values.
            BusinessResult<List<Guid>> produitsResult = new BusinessResult<List<Guid>>();
            produitsResult.Value = new List<Guid>();

            // An empty list returns here with an empty Value. Without this return the INSERT would
            // end in a bare VALUES clause, which is not valid T-SQL. A null list throws on Count.
            if (listeProduitDerive.Count == 0)
                return produitsResult;

            using (GCDataAccessSession session = new GCDataAccessSession(produitsResult, typeof(ProduitDAL))) {

                string declareVarDeclare = "DECLARE @ProduitDerive TABLE (Id nvarchar(5))";
                string reqSQLSelect = "SELECT p.Id FROM GCGestCom.Produit p " +
                                                " INNER JOIN @ProduitDerive pd ON p.ProduitDeriveId = pd.Id " +
                                  " WHERE p.DomaineId = @DomaineId";

                // Each item gets a numbered placeholder. For three items the text becomes "INSERT
                // INTO @ProduitDerive (Id) VALUES" followed by " (@pd0), (@pd1), (@pd2)," on the
                // next line. The trailing comma is removed when the command is created.
                StringBuilder insertSql = new StringBuilder();
                insertSql.AppendLine("INSERT INTO @ProduitDerive (Id) VALUES");
                int index = 0;
                foreach (ParametreCst.ProduitDerive pd in listeProduitDerive) {
                    insertSql.AppendFormat(" (@pd{0}),", index++);
                }

                // insertSql.ToString(0, Length - 1) drops the last comma written by the loop. The
                // three parts are joined with semicolons into a single command text, so the table
                // variable exists for exactly this batch.
                using (DataAccessCommand selectCommand = session.CreateSqlCommand("{0};{1};{2};", declareVarDeclare, insertSql.ToString(0, insertSql.Length - 1), reqSQLSelect)) {
                    // index is reset so that the parameter names bound here (pd0, pd1, ...) match
                    // the placeholders written earlier. Both loops walk the same list in the same
                    // order.
                    index = 0;
                    foreach (ParametreCst.ProduitDerive pd in listeProduitDerive) {
                        selectCommand.SetParam("pd" + (index++), pd.GetDataValue());
                    }
                    selectCommand.SetParam("DomaineId", GCService.RenvoyerDomaine());

                    using (DataAccessReaderResult dr = selectCommand.ExecuteReader()) {
                        // Rows are read only if no failure has been recorded, so Value stays empty
                        // after a failed execution.
                        if (produitsResult.IsSuccess) {
                            while (dr.Read()) {
                                produitsResult.Value.Add(dr.GetGuidValue("Id"));
                            }
                        }
                    }
                }
                
                // Completion depends on the same result object that is returned, so the caller
                // sees exactly why the session was or was not completed.
                if (produitsResult.IsSuccess) {
                    session.Complete();
                }
            }
            return produitsResult;
        }

        /// <summary>
        /// Charges the liste produit id par famille.
        /// </summary>
        /// <param name="listeFamilleId">The liste famille id.</param>
        /// <returns></returns>
        public static BusinessResult<List<Guid>> ChargerListeProduitIdParFamille(List<Guid> listeFamilleId) {
            // A null list throws. Unlike ChargerListeProduit, there is no early return for an
            // empty list, so the query still runs with an empty table parameter.
            Requires.NotNull(listeFamilleId, nameof(listeFamilleId));

            BusinessResult<List<Guid>> produitsResult = new BusinessResult<List<Guid>>();
            List<Guid> _listeProduitId = new List<Guid>();

            string _reqSQLSelect = "SELECT p.Id FROM GCGestCom.Produit p " +
                                   "INNER JOIN @LISTEID l on l.DomainId = p.DomaineId AND l.Value = p.FamPdtId " +
                                   "WHERE p.DomaineId = @DOMAINEID";

            using (GCDataAccessSession session = new GCDataAccessSession(produitsResult, typeof(ProduitDAL))) {
                using (DataAccessCommand selectCommand = session.CreateSqlCommand(_reqSQLSelect)) {
                    selectCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // The family ids fill @LISTEID, joined on domain and on p.FamPdtId, so every
                    // product of each listed family is returned.
                    selectCommand.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainGuid(listeFamilleId, "@LISTEID"));

                    using (DataAccessReaderResult dr = selectCommand.ExecuteReader()) {
                        while (dr.Read()) {
                            Guid id = LectureEtConversionDonnees.LitDataReader<Guid>(dr, "Id", Guid.Empty);
                            _listeProduitId.Add(id);
                        }
                    }

                    if (produitsResult.IsSuccess) {
                        session.Complete();
                    }
                }
            }

            // Value is assigned after the session ends. It holds the ids read so far even when
            // IsSuccess is false.
            produitsResult.Value = _listeProduitId;
            return produitsResult;
        }

        /// <summary>
        /// Charges the info produit.
        /// </summary>
        /// <param name="listeProduitId">The liste produit id.</param>
        /// <param name="listeProduit">The liste produit.</param>
        /// <param name="listeFamArt">The liste fam art.</param>
        /// <param name="listeVinAlc">The liste vin alc.</param>
        /// <param name="businessResult">The business result.</param>
        public static void ChargerListesInfoProduit(List<Guid> listeProduitId, out List<Produit> listeProduit, out List<FamArt> listeFamArt, out List<VinAlc> listeVinAlc, BusinessResult businessResult) {
            // Runs three chained batch loads: the products, then the distinct families they point
            // to, then the distinct VinAlc of those families. Each stage supplies the id list for
            // the next, and all three report into the same businessResult.
            listeProduit = ChargerListeProduit(listeProduitId, businessResult);

            List<Guid> listeFamArtId = new List<Guid>();
            // IndexOf keeps the id list free of duplicates, so each family is requested once even
            // when many products share it. Products without FamPdtId add nothing.
            foreach (Produit prod in listeProduit) {
                if (prod.FamPdtId.HasValue) {
                    // S'il n'existe pas on l'ajoute!
                    if (listeFamArtId.IndexOf(prod.FamPdtId.Value) == -1)
                        listeFamArtId.Add(prod.FamPdtId.Value);
                }
            }
            // The products' FamPdtId values serve as FamArt ids, so FamArtDAL loads the very
            // families the products reference.
            listeFamArt = FamArtDAL.ChargerListeFamArt(listeFamArtId, businessResult);

            List<Guid> listeVinAlcId = new List<Guid>();
            foreach (FamArt FamArt in listeFamArt) {
                // A family with a null or empty VinAlcId adds nothing to the VinAlc load.
                if (!GuidHelper.IsNullOrEmpty(FamArt.VinAlcId))
                {
                    // S'il n'existe pas on l'ajoute!
                    if (listeVinAlcId.IndexOf(FamArt.VinAlcId) == -1)
                        listeVinAlcId.Add(FamArt.VinAlcId);
                }
            }
            // There is no IsSuccess check between stages. Each later load runs even after an
            // earlier one recorded a failure, and each out list holds whatever its stage returned.
            listeVinAlc = VinAlcDAL.ChargerListeVinAlc(listeVinAlcId, businessResult);
        }
        #endregion Charger une liste de Produit par Id

        #region Charger une Conditionnement par Id ou par Code
        /// <summary>
        /// alimenter d'un conditionnement
        /// </summary>
        /// <param name="dataReader"></param>
        /// <param name="conditionnement"></param>
        private static void AlimenterConditionnement(DataAccessReaderResult dataReader, Conditionnement conditionnement) {
            // Maps a conditionnement row by column name. Every column read here is listed by
            // DonnerChampSelectConditionnement, and each read falls back to the given default. A
            // null EstLoge, for example, gives Loge = false, which
            // DonnerArtAssDetentionDroitIdParDefaut treats as not loge.
            conditionnement.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
            conditionnement.Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Code", string.Empty);
            conditionnement.LibCourt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibelleCourt", string.Empty);
            conditionnement.Volume = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "Volume", decimal.Zero);
            conditionnement.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteStockId", string.Empty);
            conditionnement.Loge = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstLoge", false);
            conditionnement.EstBib = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstBib", false);
            conditionnement.AConsigner = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "AConsigner", false);
            conditionnement.PdsNet = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "PoidsNet", decimal.Zero);
            conditionnement.Tare = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "Tare", decimal.Zero);           
        }

        /// <summary>
        /// Donne Champ Select Conditionnement
        /// </summary>
        /// <param name="aliasTableProduit"></param>
        /// <returns></returns>
        private static string DonnerChampSelectConditionnement(string aliasTableProduit) {
            // Builds the select list, putting the alias and a dot before each column when an alias
            // is given. With "P" it yields " P.Id, P.Code, P.LibelleCourt, ..."; with null or
            // empty it yields " Id, Code, LibelleCourt, ...". The surrounding spaces let callers
            // paste it straight between SELECT and FROM.
            return " " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Id" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Code" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "LibelleCourt" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "UniteStockId" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Volume" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EstLoge" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EstBib" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "AConsigner" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "PoidsNet" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Tare" +
                    "  ";
        }

        /// <summary>
        /// Charges the condi par id.
        /// </summary>
        /// <param name="condiId">The embal id.</param>
        /// <returns></returns>
        public static Conditionnement ChargerConditionnementParId(Guid condiId, BusinessResult businessResult) {
            // The TypeProduitId condition makes an Id that belongs to another kind of product
            // return null, not a Conditionnement filled from an unrelated row.
            Conditionnement conditionnement = null;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandChargerConditionnement = session.CreateSqlCommand("SELECT " + DonnerChampSelectConditionnement(string.Empty) + " FROM GcGestCom.Produit  WHERE (DomaineId=@DOMAINEID) AND (Id=@PRODUITID) AND (TypeProduitId=@TYPEPRODUITID)")) {
                    sqlCommandChargerConditionnement.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandChargerConditionnement.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, condiId);
                    sqlCommandChargerConditionnement.SetParam(ParametresSQLProduitDAL.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CONDITIONNEMENT);
                    // A SqlException raised while reading is passed with businessResult to
                    // GcSqlExceptionHandler.Analyze instead of propagating. The method then
                    // returns whatever was mapped before the exception, which is null if no row
                    // had been read.
                    try {
                        using (DataAccessReaderResult readerConditionnement = sqlCommandChargerConditionnement.ExecuteReader()) {
                            if (readerConditionnement.Read()) {
                                conditionnement = new Conditionnement();
                                AlimenterConditionnement(readerConditionnement, conditionnement);
                            }
                        }
                    }
                    catch (SqlException ex) {
                        GcSqlExceptionHandler.Analyze(typeof(ProduitDAL), ex, businessResult);
                    }
                }

                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }
            return conditionnement;
        }

        /// <summary>
        /// Charges the condi par code.
        /// </summary>
        /// <param name="code">The code.</param>
        /// <returns></returns>
        internal static Conditionnement ChargerConditionnementParCode(string code, BusinessResult businessResult) {
            // A null or empty code returns null without any database access.
            Conditionnement conditionnement = null;

            if (!String.IsNullOrEmpty(code)) {
                Guid condiId = Guid.Empty;

                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                    using (DataAccessCommand commandConditionnementParCode = session.CreateSqlCommand("SELECT Code, Id FROM GCGestCom.Produit  WHERE Code=@CODE AND DomaineId=@DOMAINEID AND (TypeProduitId=@TYPEPRODUITID)")) {
                        commandConditionnementParCode.SetParam(ParametresSQLProduitDAL.Produits.Code.ParameterName, code);
                        commandConditionnementParCode.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        commandConditionnementParCode.SetParam(ParametresSQLProduitDAL.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CONDITIONNEMENT);
                        using (DataAccessReaderResult dataAccessReaderResult = commandConditionnementParCode.ExecuteReader()) {
                            if (dataAccessReaderResult.Read()) {
                                condiId = LectureEtConversionDonnees.LitDataReader<Guid>(dataAccessReaderResult, "Id", Guid.Empty);
                            }
                        }
                    }

                    // Unlike ChargerProduitParCode, this session is completed and disposed before
                    // the full load. ChargerConditionnementParId therefore runs in its own
                    // session, not a nested one.
                    if (businessResult.IsSuccess) {
                        session.Complete();
                    }
                }

                // Guid.Empty, meaning no conditionnement with that code and type, skips the second
                // query and leaves the result null.
                if (!GuidHelper.IsNullOrEmpty(condiId)) {
                    conditionnement = ChargerConditionnementParId(condiId, businessResult);
                }
            }

            return conditionnement;
        }

        /// <summary>
        /// Charges the liste condi.
        /// </summary>
        /// <returns></returns>
        public static List<Conditionnement> ChargerListeConditionnement(BusinessResult businessResult) {
            // Loads every CONDITIONNEMENT product in the domain with no further filter. A domain
            // without any gives an empty list.
            List<Conditionnement> conditionnementListe = new List<Conditionnement>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandChargerListeConditionnement = session.CreateSqlCommand("SELECT " + DonnerChampSelectConditionnement(string.Empty) + " FROM GCGestCom.Produit  WHERE TypeProduitId=@TYPEPRODUITID AND DomaineId=@DOMAINEID")) {
                    sqlCommandChargerListeConditionnement.SetParam(ParametresSQLProduitDAL.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CONDITIONNEMENT);
                    sqlCommandChargerListeConditionnement.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult readerConditionnement = sqlCommandChargerListeConditionnement.ExecuteReader()) {
                        while (readerConditionnement.Read()) {
                            Conditionnement conditionnement = new Conditionnement();
                            AlimenterConditionnement(readerConditionnement, conditionnement);
                            conditionnementListe.Add(conditionnement);
                        }
                    }
                }

                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }
            return conditionnementListe;
        }
        #endregion Charger une Conditionnement par Id ou par Code

        #region Charger une Emballage par Id ou par Code
        /// <summary>
        /// Alimenters the emballage.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <param name="emballage">The embal.</param>
        private static void AlimenterEmballage(DataAccessReaderResult dataReader, Emballage emballage) {
            // CondiId is nullable, so a null CondiProduitId stays null. QtColis instead falls back
            // to 0 and Tare to zero.
            emballage.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
            emballage.Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Code", string.Empty);
            emballage.LibCourt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibelleCourt", string.Empty);
            emballage.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteStockId", string.Empty);
            emballage.QtColis = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QuantiteColis", 0);
            emballage.AConsigner = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "AConsigner", false);
            emballage.CondiId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "CondiProduitId", null);
            emballage.Tare = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "Tare", decimal.Zero);
        }

        /// <summary>
        /// Donne Champ Select Embal
        /// </summary>
        /// <param name="aliasTableProduit"></param>
        /// <returns></returns>
        private static string DonnerChampSelectEmballage(string aliasTableProduit) {
            // Column order here does not matter to AlimenterEmballage, which reads by name, but
            // every column it reads must be listed, since the query returns only these.
            return " " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Id" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Code" +
                ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "LibelleCourt" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "UniteStockId" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "QuantiteColis" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "AConsigner" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "CondiProduitId" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Tare" +
                    "  ";
        }

        /// <summary>
        /// Charges the embal par id.
        /// </summary>
        /// <param name="embalId">The embal id.</param>
        /// <returns></returns>
        public static Emballage ChargerEmballageParId(Guid embalId, BusinessResult businessResult) {
            // Unlike the conditionnement, standard-palette and capsule loaders, this query has no
            // TypeProduitId condition, so any product with that Id is mapped into an Emballage. A
            // null alias gives bare column names, because string.IsNullOrEmpty treats null the
            // same as empty.
            Emballage emballage = null;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandChargerEmballage = session.CreateSqlCommand("SELECT " + DonnerChampSelectEmballage(null) + " FROM GcGestCom.Produit  WHERE (DomaineId=@DOMAINEID) AND (Id=@PRODUITID)")) {
                    sqlCommandChargerEmballage.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandChargerEmballage.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, embalId);
                    using (DataAccessReaderResult readerEmballage = sqlCommandChargerEmballage.ExecuteReader()) {
                        if (readerEmballage.Read()) {
                            emballage = new Emballage();
                            AlimenterEmballage(readerEmballage, emballage);
                        }
                    }
                }
                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }
            return emballage;
        }

        /// <summary>
        /// charger liste emballage
        /// </summary>
        /// <returns></returns>
        public static List<Emballage> ChargerListeEmballage(BusinessResult businessResult) {
            // Loads every EMBALLAGE product in the domain; the result is an empty list when there
            // is none.
            List<Emballage> lstEmballage = new List<Emballage>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandListeEmballage = session.CreateSqlCommand("SELECT " + DonnerChampSelectEmballage(null) + " FROM GCGestCom.Produit  WHERE TypeProduitId=@TYPEPRODUITID AND DomaineId=@DOMAINEID")) {
                    sqlCommandListeEmballage.SetParam(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.EMBALLAGE);
                    sqlCommandListeEmballage.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult readerListeEmballage = sqlCommandListeEmballage.ExecuteReader()) {
                        while (readerListeEmballage.Read()) {
                            Emballage emballage = new Emballage();
                            AlimenterEmballage(readerListeEmballage, emballage);
                            lstEmballage.Add(emballage);
                        }
                    }
                }
                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }
            return lstEmballage;
        }

        /// <summary>
        /// Renvoi une liste d'emballage pour une liste d'emballageId
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static List<Emballage> ChargerListeEmballage(List<Guid> listeEmbalId, BusinessResult businessResult) {
            // Overload taking an id list. Count is read first, so the list must not be null. An
            // empty list returns at once without a session. The join uses Id only, and the domain
            // restriction comes from the WHERE clause.
            List<Emballage> lstEmballage = new List<Emballage>();

            if (listeEmbalId.Count > 0) {
                string commandChargerEmballage = "SELECT " + DonnerChampSelectEmballage("P") + " FROM GCGestCom.Produit P INNER JOIN @EMBALIDS EMBALIDS ON EMBALIDS.Id = P.Id " +
                                                " WHERE DomaineId=@DOMAINEID";

                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                    using (DataAccessCommand sqlCommandChargerEmballage = session.CreateSqlCommand(commandChargerEmballage)) {
                        sqlCommandChargerEmballage.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        // on ne tient pas compte de produitId=EmptyGuid.LaRequeteSQLIgonreAutomatiquement
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeEmbalId, sqlCommandChargerEmballage, "@EMBALIDS", false);

                        using (DataAccessReaderResult readerListeEmballage = sqlCommandChargerEmballage.ExecuteReader()) {
                            while (readerListeEmballage.Read()) {
                                var emballage = new Emballage();
                                AlimenterEmballage(readerListeEmballage, emballage);
                                lstEmballage.Add(emballage);
                            }
                        }
                    }

                    if (businessResult.IsSuccess) {
                        session.Complete();
                    }

                }
            }

            return lstEmballage;
        }
        #endregion Charger une Emballage par Id ou par Code

        #region Charger une Palette par Id ou par Code
        /// <summary>
        /// Alimenters the palette.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <param name="palette">The palette.</param>
        private static void AlimenterPalette(DataAccessReaderResult dataReader, Palette palette) {
            // Same mapping as AlimenterEmballage without CondiProduitId. The names must match
            // those emitted by DonnerChampSelectPalette.
            palette.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
            palette.Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Code", string.Empty);
            palette.LibCourt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibelleCourt", string.Empty);
            palette.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteStockId", string.Empty);
            palette.QtColis = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QuantiteColis", 0);
            palette.AConsigner = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "AConsigner", false);
            palette.Tare = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "Tare", decimal.Zero);
        }

        /// <summary>
        /// Donne Champ Select Palette
        /// </summary>
        /// <param name="aliasTableProduit"></param>
        /// <returns></returns>
        private static string DonnerChampSelectPalette(string aliasTableProduit) {
            return " " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Id" +
                     ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Code" +
                     ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "LibelleCourt" +
                     ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "UniteStockId" +
                     ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "QuantiteColis" +
                     ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "AConsigner" +
                     ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Tare" +
                     "  ";
        }
   
        /// <summary>
        /// Charges the palette par id.
        /// </summary>
        /// <param name="listePaletteId">The palettes ids.</param>
        /// <returns></returns>
        public static List<Palette> ChargerListePalette(List<Guid> listePaletteId, BusinessResult businessResult) {
            // Filters by id only, with no TypeProduitId condition, so any product whose Id is in
            // the list comes back as a Palette. A null list throws on Count and an empty one
            // returns an empty list.
            List<Palette> paletteListe = new List<Palette>();

            if (listePaletteId.Count > 0) {
                string commandChargerPalette = "SELECT " + DonnerChampSelectPalette("P") + " FROM GCGestCom.Produit P INNER JOIN @PALIDS PALIDS ON PALIDS.Id = P.Id" +
                                                " WHERE DomaineId=@DOMAINEID";

                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                    using (DataAccessCommand sqlCommandChargerPalette = session.CreateSqlCommand(commandChargerPalette)) {
                        sqlCommandChargerPalette.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()); SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listePaletteId, sqlCommandChargerPalette, "@PALIDS", false);
                        using (DataAccessReaderResult readerPalette = sqlCommandChargerPalette.ExecuteReader()) {
                            while (readerPalette.Read()) {
                                Palette palette = new Palette();
                                AlimenterPalette(readerPalette, palette);
                                paletteListe.Add(palette);
                            }
                        }
                    }

                    if (businessResult.IsSuccess) {
                        session.Complete();
                    }

                }
            }

            return paletteListe;
        }
        /// <summary>
        /// Charges the palette par id.
        /// </summary>
        /// <param name="businessResult">The business result.</param>
        /// <returns></returns>
        public static List<Palette> ChargerListePalette(BusinessResult businessResult) {
            // Loads every PALETTE product in the domain, unfiltered otherwise.
            List<Palette> paletteListe = new List<Palette>();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandChargerListePalette = session.CreateSqlCommand("SELECT "
                    + DonnerChampSelectPalette(null)
                    + " FROM GCGestCom.Produit "
                    + " WHERE TypeProduitId=@TYPEPRODUITID AND DomaineId=@DOMAINEID")) {
                    // The type constant restricts the result to palettes. Without it every product
                    // row of the domain would be mapped as a Palette.
                    sqlCommandChargerListePalette.SetParam(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.PALETTE);
                    sqlCommandChargerListePalette.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult readerPalette = sqlCommandChargerListePalette.ExecuteReader()) {
                        while (readerPalette.Read()) {
                            Palette palette = new Palette();
                            AlimenterPalette(readerPalette, palette);
                            paletteListe.Add(palette);
                        }
                    }
                }
                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }
            return paletteListe;
        }
        #endregion Charger une Palette par Id

        #region Charger une palette Std par Id ou par Code
        /// <summary>
        /// Charges the palette par id.
        /// </summary>
        /// <param name="paletteStdId">The palette STDS id.</param>
        /// <returns></returns>
        public static PaletteStd ChargerPaletteStdParId(Guid paletteStdId, BusinessResult br) {
            // Filtered on PALETTE_STANDARD, so the Id of any other product type returns null. br
            // receives any failure and decides on completion, as businessResult does elsewhere.
            PaletteStd paletteStd = null;

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandChargerPaletteStd = session.CreateSqlCommand("SELECT " + DonnerChampSelectPaletteStd(string.Empty) + " FROM GcGestCom.Produit  WHERE (DomaineId=@DOMAINEID) AND (Id=@PRODUITID) AND (TypeProduitId=@TYPEPRODUITID)")) {
                    sqlCommandChargerPaletteStd.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandChargerPaletteStd.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, paletteStdId);
                    sqlCommandChargerPaletteStd.SetParam(ParametresSQLProduitDAL.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.PALETTE_STANDARD);
                    using (DataAccessReaderResult readerPaletteStd = sqlCommandChargerPaletteStd.ExecuteReader()) {
                        if (readerPaletteStd.Read()) {
                            paletteStd = new PaletteStd();
                            AlimenterPaletteStd(readerPaletteStd, paletteStd);
                        }
                    }
                }
                if (br.IsSuccess) {
                    session.Complete();
                }
            }
            return paletteStd;
        }

        /// <summary>
        /// Donne Champ Select Palette Std
        /// </summary>
        /// <param name="aliasTableProduit"></param>
        /// <returns></returns>
        private static string DonnerChampSelectPaletteStd(string aliasTableProduit) {
            // Only four columns: a standard palette is read as its id, code, short label and
            // PaletteProduitId, the id of the palette product it refers to.
            return " " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Id" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Code" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "LibelleCourt" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "PaletteProduitId" +
                    "  ";
        }

        /// <summary>
        /// Alimenters the palette.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <param name="paletteStd">The palette STD.</param>
        private static void AlimenterPaletteStd(DataAccessReaderResult dataReader, PaletteStd paletteStd) {
            // PaletteId is not nullable here, so a null PaletteProduitId becomes Guid.Empty rather
            // than null.
            paletteStd.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
            paletteStd.Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Code", string.Empty);
            paletteStd.LibCourt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibelleCourt", string.Empty);
            paletteStd.PaletteId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "PaletteProduitId", Guid.Empty);
        }
        #endregion Charger une palette Std par Id ou par Code


        #region Charger une Capsule par Id
        /// <summary>
        /// Returns null when the Id is absent from the domain or belongs to a non-CAPSULE product.
        /// Mapping goes through AlimenterCapsule, which reads most columns with the reader's own
        /// typed getters instead of LectureEtConversionDonnees.
        /// </summary>
        public static Capsule ChargerCapsuleParId(Guid capsuleId, BusinessResult businessResult) {
            Capsule retour = null;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandChargerCapsuleParId = session.CreateSqlCommand("SELECT " + DonnerChampSelectCapsule(string.Empty) + " FROM GcGestCom.Produit " +
                                                                                                                  " WHERE (DomaineId=@DOMAINEID) AND (Id=@PRODUITID) AND (TypeProduitId=@TYPEPRODUITID) ")) {
                    sqlCommandChargerCapsuleParId.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandChargerCapsuleParId.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, capsuleId);
                    sqlCommandChargerCapsuleParId.SetParam(ParametresSQLProduitDAL.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CAPSULE);

                    using (DataAccessReaderResult readerCapsule = sqlCommandChargerCapsuleParId.ExecuteReader()) {
                        if (readerCapsule.Read()) {
                            retour = new Capsule();
                            AlimenterCapsule(readerCapsule, retour);
                        }
                    }
                }

                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }
            return retour;
        }

        /// <summary>
        /// Alimenters the <see cref="Produit"/> values from <param name="dataReader"/>
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <param name="produit">The produit.</param>        
        private static void AlimenterProduit(IDataReader dataReader, Produit produit) {
            // Maps one row into a Produit by column name. Each column read here is listed by
            // DonnerChampSelectProduit; a new property needs an entry in both, since queries
            // return only the listed columns. Nullable and reference members default to null when
            // the column is null, and value members default to false, zero or Guid.Empty.
            produit.Id = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "Id", Guid.Empty);
            produit.Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Code", string.Empty);
            produit.LibCourt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibelleCourt", string.Empty);
            produit.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteStockId", string.Empty);
            produit.TypeProduitId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TypeProduitId", string.Empty);
            produit.IndicationLot = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "IndicationLot", false);
            produit.Degre = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "Degre", 0);
            produit.Volume = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "Volume", decimal.Zero);
            produit.CondiProduitId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "CondiProduitId", null);
            produit.FamPdtId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "FamPdtId", null);
            produit.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MillesimeId", null);
            produit.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "CuveeId", null);
            produit.Structure = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "Structure", false);
            produit.GestionEmplacement = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "GestionEmplacement", false);
            produit.EmballageId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "EmbalProduitId", null);
            produit.SortirVracAuto = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "SortirVracAuto", false);
            produit.GestionStockLot = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "GestionStockLot", false);
            
            // The nine Car columns keep null when empty instead of becoming string.Empty, unlike
            // Code and LibCourt above.
            produit.Car1 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car1", null);
            produit.Car2 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car2", null);
            produit.Car3 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car3", null);
            produit.Car4 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car4", null);
            produit.Car5 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car5", null);
            produit.Car6 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car6", null);
            produit.Car7 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car7", null);
            produit.Car8 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car8", null);
            produit.Car9 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car9", null);

            // Visibilite is read twice through two converters: here into Inutilisable (default
            // false), and further down into Visibilite (default true). Both flags come from the
            // same stored column.
            produit.Inutilisable = LectureEtConversionDonnees.LitDataReaderInutilisable(dataReader, "Visibilite", false);
            produit.AConsigner = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "AConsigner", false);

            produit.PaletteId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "PaletteProduitId", null);

            produit.CodeCourt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CodeCourt", null);
            produit.CodeBarre = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CodeBarre", null);

            produit.UniteVenteCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteVenteCode", null);
            produit.ProduitDeriveId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ProduitDeriveId", null);

            produit.Visibilite = LectureEtConversionDonnees.LitDataReaderVisibilite(dataReader, "Visibilite", true);

            // EstRemisable and Tare stay nullable, so "not set" (null) is kept apart from false or
            // zero.
            produit.EstRemisable = LectureEtConversionDonnees.LitDataReader<bool?>(dataReader, "EstRemisable", null);

            produit.Tare = LectureEtConversionDonnees.LitDataReader<decimal?>(dataReader, "Tare", null);

            produit.EstCompoModifiable = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstCompoModifiable", false);
            produit.Cubage = LectureEtConversionDonnees.LitDataReader<decimal?>(dataReader, "Cubage", null);
            produit.EstBib = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstBib", false);
            produit.AVis = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "AVis", false);

            produit.EstPublieExportConnecteur = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstPublieExportConnecteur", false);
            // The connector price type is parsed into a nullable enum, so a null column gives null
            // and not the enum's first member.
            produit.TypePrixExportConnecteurId = LectureEtConversionDonnees.LitDataReaderEnum<TypePrixExportConnecteurEnum?>(dataReader, "TypePrixExportConnecteurId", null);
            produit.UniteExportConnecteur = LectureEtConversionDonnees.LitDataReaderString(dataReader, "UniteExportConnecteur", null);
            produit.PrixExportConnecteur = LectureEtConversionDonnees.LitDataReader<double?>(dataReader, "PrixExportConnecteur", null);

            produit.EstPublieBalance = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstPublieBalance", false);
            produit.EstPublieCodeOnLine = LectureEtConversionDonnees.LitDataReader<bool>(dataReader, "EstPublieCodeOnLine", false);
           
            // DepotDefautId is the last column read, matching the end of the select list in
            // DonnerChampSelectProduit.
            produit.DepotDefautId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "DepotDefautId", null);
        }

        /// <summary>
        /// Select list matching AlimenterProduit, with the alias prefix when one is given. With "P"
        /// it begins " P.Id, P.Code, P.LibelleCourt"; with string.Empty, " Id, Code, LibelleCourt".
        /// Every full Produit load uses it, so a column removed here disappears from all of them at
        /// once.
        /// </summary>
        private static string DonnerChampSelectProduit(string aliasTableProduit) {
            return " " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Id" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Code" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "LibelleCourt" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "UniteStockId" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "TypeProduitId" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "IndicationLot" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Degre" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Volume" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "CondiProduitId" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "FamPdtId" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "CuveeId" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "MillesimeId" +
                    "," + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "GestionEmplacement" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Structure" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "SortirVracAuto" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "GestionStockLot" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EmbalProduitId" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Car1" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Car2" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Car3" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Car4" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Car5" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Car6" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Car7" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Car8" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Car9" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "AConsigner" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "PaletteProduitId" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "ProduitDeriveId" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "CodeCourt" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Visibilite" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "CodeBarre" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "UniteVenteCode" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EstRemisable" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Tare" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EstCompoModifiable" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Cubage" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EstBib" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "AVis" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EstPublieExportConnecteur" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "TypePrixExportConnecteurId" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "PrixExportConnecteur" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "UniteExportConnecteur" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EstPublieBalance" +
                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EstPublieCodeOnLine" +

                    ", " + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "DepotDefautId" +

                    "  ";
        }
        /// <summary>
        /// Charges the produit request cache.
        /// </summary>
        /// <param name="listeACharger">Items a charger.</param>
        /// <returns></returns>
        public static List<ProduitRequeteCache> ChargerProduitRequeteCache(List<ProduitRequeteCache> listeACharger, BusinessResult businessResult) {
            // Loads the products behind a batch of cache requests and returns new
            // ProduitRequeteCache entries, one per product found, each holding the mapped Produit
            // and its Id. The incoming request objects are not modified.
            List<ProduitRequeteCache> result = new List<ProduitRequeteCache>();

            // on construit d'abord le filtre de requete en fonction de la nature de la liste demandée
            string commandeSQL = "SELECT " + DonnerChampSelectProduit("Pdt") + " FROM GCGestCom.Produit As Pdt "
                                + " INNER JOIN @LISTEIDS LIST ON " +
                                                            " Pdt.DomaineId = LIST.DomainId AND " +
                                                            " Pdt.Id = LIST.Value " +
                                 " WHERE Pdt.DomaineId = @DOMAINEID";

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandChargerProduit = session.CreateSqlCommand(commandeSQL)) {
                    // Only distinct, non-empty CleTechnique values are sent. A key requested twice
                    // is queried once, and an empty key never reaches SQL. A request whose product
                    // does not exist gets no entry in the result.
                    List<Guid> lstKeys = new List<Guid>();
                    foreach (ProduitRequeteCache r in listeACharger) {
                        if (!lstKeys.Contains(r.CleTechnique) && !GuidHelper.IsNullOrEmpty(r.CleTechnique)) {
                            lstKeys.Add(r.CleTechnique);
                        }
                    }
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(lstKeys, "@LISTEIDS", sqlCommandChargerProduit);
                    sqlCommandChargerProduit.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult readerProduit = sqlCommandChargerProduit.ExecuteReader()) {
                        while (readerProduit.Read()) {
                            ProduitRequeteCache requeteCache = new ProduitRequeteCache();
                            Produit itemElement = new Produit();
                            AlimenterProduit(readerProduit, itemElement);
                            requeteCache.Entite = itemElement;
                            // CleTechnique is read from the same Id column that AlimenterProduit
                            // put into Entite.Id, so callers can match results back to their
                            // requests by key.
                            requeteCache.CleTechnique = readerProduit.GetValue<Guid>("Id");
                            result.Add(requeteCache);
                        }
                    }
                }

                if (businessResult.IsSuccess) {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Charges the produit par code.
        /// </summary>
        /// <param name="produitCode">The produit code.</param>
        /// <param name="businessResult">The business result.</param>
        /// <returns></returns>
        public static Guid RenvoyerIdTechniqueParCode(string produitCode, BusinessResult businessResult) {
            // Returns Guid.Empty both when the code is unknown and when the query fails. Callers
            // tell the two apart through businessResult.
            Guid produitId = Guid.Empty;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand commandProduitParCode = session.CreateSqlCommand("SELECT Id FROM GCGestCom.Produit  WHERE DomaineId=@DOMAINEID AND Code=@CODE")) {
                    commandProduitParCode.SetParam(ParametresSQLProduit.Produits.Code.ParameterName, produitCode);
                    commandProduitParCode.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult dataAccessReaderResult = commandProduitParCode.ExecuteReader()) {
                        if (dataAccessReaderResult.Read()) {
                            produitId = LectureEtConversionDonnees.LitDataReader<Guid>(dataAccessReaderResult, "Id", Guid.Empty);
                        }
                    }
                }

                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }

            return produitId;
        }
        #endregion Charger une liste de Produit

        #region Ajouter / Modifier / Supprimer un Produit par Id ou Code
        /// <summary>
        /// Métdhode permettant d'ajouter un produit en base.
        /// </summary>
        /// <param name="produit">Le produit à ajouter</param>
        /// <returns>Id technique du produit</returns>
        public static Guid AjouterProduit(Produit produit, BusinessResult businessResult) {
            // Insert-or-update entry point. A product without an Id gets a fresh Guid and is
            // inserted. One whose Id already exists takes the update-by-code path. One whose Id is
            // set but not yet stored is inserted under that Id.
            Requires.NotNull(produit, nameof(produit));

            Guid id = Guid.Empty;
            bool entiteExistante = false;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                // ExisterProduit runs inside this session with the same businessResult, so a
                // failure there also blocks completion below.
                if (!GuidHelper.IsNullOrEmpty(produit.Id)) {
                    //Controle de l'id technique 
                    if (ExisterProduit(produit.Id, businessResult))
                        entiteExistante = true;
                }
                else {
                    // Alimentation de l'id
                    produit.Id = Guid.NewGuid();
                    //Recuperation de Id afin de la renvoyer à la fin du procédure 
                    id = produit.Id;
                }

                if (!entiteExistante) {
                    // The insert writes thirteen columns: Id, DomaineId, Code, TypeProduitId,
                    // IndicationLot, GestionStockLot, SortirVracAuto, UniteStockId, LibelleCourt,
                    // Volume, Degre, CondiProduitId and FamPdtId. Other Produit properties, such
                    // as the Car fields, visibility or connector settings, are not written by this
                    // statement.
                    using (DataAccessCommand sqlCommandInsertionProduit = session.CreateSqlCommand("INSERT INTO GCGestCom.Produit "
                                                                        + " (Id, DomaineId, Code, TypeProduitId, IndicationLot, GestionStockLot, SortirVracAuto, UniteStockId, "
                                                                        + " LibelleCourt, Volume, Degre, CondiProduitId, FamPdtId "
                                                                        + ") VALUES ("
                                                                        + "@PRODUITID, @DOMAINEID, @CODE, @TYPEPRODUITID, @INDICATIONLOT, @GESTIONSTOCKLOT, @SORTIRVRACAUTO, "
                                                                        + " @UNITESTOCKID, @LIBCOURT, @VOLUME, @DEGRE, @CONDIPRODUITID, @FAMPDTID"
                                                                        + ") ")) {
                        //Alimentation des pramètres Produit
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produit.Id);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.Code.ParameterName, produit.Code);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduitDAL.TypeProduit.TypeProduitId.ParameterName, produit.TypeProduitId);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.IndicationLot.ParameterName, produit.IndicationLot);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.GestionStockLot.ParameterName, produit.GestionStockLot);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.SortirVracAuto.ParameterName, produit.SortirVracAuto);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.UniteStockId.ParameterName, produit.UniteStockId);
                        // A null or empty CondiProduitId is sent as null, so Guid.Empty is not
                        // stored as a conditionnement reference. FamPdtId below gets the same
                        // treatment.
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.CondiProduitId.ParameterName, (!GuidHelper.IsNullOrEmpty(produit.CondiProduitId)) ? produit.CondiProduitId : null);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.LibCourt.ParameterName, produit.LibCourt);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.Volume.ParameterName, produit.Volume);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.Degre.ParameterName, produit.Degre);
                        sqlCommandInsertionProduit.SetParam(ParametresSQLProduit.Produits.FamPdtId.ParameterName, (!GuidHelper.IsNullOrEmpty(produit.FamPdtId)) ? produit.FamPdtId : null);
                        sqlCommandInsertionProduit.ExecuteNonQuery();
                    }
                }
                else {
                    // With an existing Id this goes to the update-by-code method, but only when
                    // the code is known, since that method falls back to AjouterProduit when the
                    // code is unknown. The nested call opens its own session on the same
                    // businessResult.
                    if (ExisterProduit(produit.Code, businessResult))
                        ModifierProduitParCodeProduit(produit, businessResult);
                    // On restitue l'id du produit modifié                        
                    id = produit.Id;
                }
                // This method decides completion with HasViolations, whereas the other methods of
                // the class check IsSuccess.
                if (!businessResult.HasViolations()) {
                    session.Complete();
                }
            }

            return id;
        }

        /// <summary>
        /// Methode permettant de modifier un produit en base.
        /// </summary>
        /// <param name="produit">Le produit à modifier</param>
        public static void ModifierProduitParCodeProduit(Produit produit, BusinessResult businessResult) {
            // The update is keyed on Code within the domain. The Id of the product passed in is
            // not part of the WHERE clause, so whichever row has that code is updated.
            Requires.NotNull(produit, nameof(produit));
            Requires.NotNull(businessResult, nameof(businessResult));

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                //Controle du code Produit 
                if (!ExisterProduit(produit.Code, businessResult)) {
                    // An unknown code falls back to AjouterProduit. That method checks the Id
                    // first and comes back here only when the code exists, so for a given product
                    // the two methods do not keep calling each other.
                    AjouterProduit(produit, businessResult);
                }
                else {
                    // Code is set and matched with the same value, so this statement does not
                    // rename a product. It overwrites nine other columns from the object:
                    // LibelleCourt, TypeProduitId, IndicationLot, GestionStockLot, SortirVracAuto,
                    // Volume, Degre, CondiProduitId and FamPdtId.
                    using (DataAccessCommand sqlCommandModificationProduit = session.CreateSqlCommand(" UPDATE GCGestCom.Produit SET Code = @CODE " +
                                                                                          ", LibelleCourt=@LIBCOURT " +
                                                                                          ", TypeProduitId=@TYPEPRODUITID " +
                                                                                          ",  IndicationLot = @INDICATIONLOT" +
                                                                                          ", GestionStockLot=@GESTIONSTOCKLOT" +
                                                                                          ", SortirVracAuto=@SORTIRVRACAUTO" +
                                                                                          ",  Volume=@VOLUME " +
                                                                                          ",  Degre=@DEGRE " +
                                                                                          ",  CondiProduitId = @CONDIPRODUITID" +
                                                                                          ",  FamPdtId=@FAMPDTID " +
                                                                                          " WHERE (Code = @CODE AND DomaineId = @DOMAINEID) ")) {
                        //Alimentation des pramètres Produit
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.Code.ParameterName, produit.Code);
                        sqlCommandModificationProduit.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduitDAL.TypeProduit.TypeProduitId.ParameterName, produit.TypeProduitId);
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.IndicationLot.ParameterName, produit.IndicationLot);
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.GestionStockLot.ParameterName, produit.GestionStockLot);
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.SortirVracAuto.ParameterName, produit.SortirVracAuto);
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.UniteStockId.ParameterName, produit.UniteStockId);
                        // As in the insert, an empty CondiProduitId is sent as null and not as
                        // Guid.Empty.
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.CondiProduitId.ParameterName, (!GuidHelper.IsNullOrEmpty(produit.CondiProduitId)) ? produit.CondiProduitId : null);
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.LibCourt.ParameterName, produit.LibCourt);
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.Volume.ParameterName, produit.Volume);
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.Degre.ParameterName, produit.Degre);
                        sqlCommandModificationProduit.SetParam(ParametresSQLProduit.Produits.FamPdtId.ParameterName, produit.FamPdtId);
                        sqlCommandModificationProduit.ExecuteNonQuery();
                    }
                }
                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }
        }


        /// <summary>
        /// Methode permettant de supprimer un produit
        /// </summary>
        /// <param name="codeProduit">Le code du produit à supprimer</param>
        public static void SupprimerProduitParCode(string codeProduit, BusinessResult businessResult) {
            // Resolves the code to an Id in its own session, then deletes by Id.
            Guid idTechnique = RenvoyerIdTechniqueParCode(codeProduit, businessResult);
            // The delete runs only if the lookup left businessResult successful. A code that
            // matches no row still reaches it, with Guid.Empty as the id.
            if (businessResult.IsSuccess) SupprimerProduitParId(idTechnique, businessResult);
        }

        /// <summary>
        /// Methode permettant de supprimer un produit
        /// </summary>
        /// <param name="produitId">L'id du produit à supprimer</param>
        public static void SupprimerProduitParId(Guid produitId, BusinessResult businessResult) {
            // Deletes the rows that name the product in stock (STOCK), in the PMPA valuation
            // tables, in TPVProduit and in the Cuverie product tables, then the Produit row
            // itself, all in one session. Completion comes only if businessResult is still
            // successful after every statement, so a failure partway through leaves nothing
            // completed.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandSuppressionInventaireStock = session.CreateSqlCommand(" DELETE FROM GcGestCom.STOCK WHERE (DomaineId=@DOMAINEID) AND (ProduitId = @PRODUITID) ")) {
                    sqlCommandSuppressionInventaireStock.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandSuppressionInventaireStock.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    sqlCommandSuppressionInventaireStock.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommandSuppressionInventaireStock = session.CreateSqlCommand(" DELETE FROM GCGestCom.PMPATempsReel WHERE (DomaineId=@DOMAINEID) AND (ProduitId = @PRODUITID) ")) {
                    sqlCommandSuppressionInventaireStock.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    sqlCommandSuppressionInventaireStock.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandSuppressionInventaireStock.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommandSuppressionInventaireStock = session.CreateSqlCommand(" DELETE FROM GCGestCom.PMPAHistoValorisation WHERE (DomaineId=@DOMAINEID) AND (ProduitId = @PRODUITID) ")) {
                    sqlCommandSuppressionInventaireStock.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    sqlCommandSuppressionInventaireStock.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandSuppressionInventaireStock.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommandSuppressionTPV = session.CreateSqlCommand(" DELETE FROM GCGestCom.TPVProduit WHERE (DomaineId=@DOMAINEID) AND (ProduitId = @PRODUITID) ")) {
                    sqlCommandSuppressionTPV.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandSuppressionTPV.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    sqlCommandSuppressionTPV.ExecuteNonQuery();
                }

                // The Cuverie schema tables (PdtOeno, PdtEntretien, PdtAdditionnel) are cleared
                // with the same domain and product filter as the GCGestCom tables.
                using (DataAccessCommand sqlCommandSuppressionPdtOeno = session.CreateSqlCommand("Delete from Cuverie.PdtOeno WHERE (DomaineId=@DOMAINEID) AND (ProduitId = @PRODUITID ) ")) {
                    sqlCommandSuppressionPdtOeno.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandSuppressionPdtOeno.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    sqlCommandSuppressionPdtOeno.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommandSuppressionEntretien = session.CreateSqlCommand("DELETE FROM Cuverie.PdtEntretien WHERE DomaineId = @DOMAINEID AND ProduitId = @PRODUITID ")) {
                    sqlCommandSuppressionEntretien.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandSuppressionEntretien.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    sqlCommandSuppressionEntretien.ExecuteNonQuery();
                }

                using (DataAccessCommand sqlCommandSuppressionPdtAdditionnel = session.CreateSqlCommand("DELETE FROM Cuverie.PdtAdditionnel WHERE DomaineId = @DOMAINEID AND ProduitId = @PRODUITID ")) {
                    sqlCommandSuppressionPdtAdditionnel.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandSuppressionPdtAdditionnel.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    sqlCommandSuppressionPdtAdditionnel.ExecuteNonQuery();
                }

                // The Produit delete comes last, after the rows naming the product in the tables
                // above are gone. It is the only statement run inside a GCDataAccessSessionDelete
                // scope, which is given the schema, table and product id.
                using (DataAccessCommand sqlCommandSuppressionProduit = session.CreateSqlCommand("Delete from GCGestCom.Produit WHERE (DomaineId=@DOMAINEID) AND (Id = @PRODUITID ) ")) {
                    using (new GCDataAccessSessionDelete(session, sqlCommandSuppressionProduit, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Produit, produitId)) {
                        sqlCommandSuppressionProduit.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        sqlCommandSuppressionProduit.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                        sqlCommandSuppressionProduit.ExecuteNonQuery();
                    }
                }

                // Completion depends on all eight deletes; one failure keeps the session from
                // completing as a whole.
                if (businessResult.IsSuccess) {
                    session.Complete();
                }
            }
        }
        #endregion Ajouter / Modifier / Supprimer un Produit par Id ou Code

        #region Recupérer une liste de produit vrac prenant en compte les vcis 
        public static List<FamArtListe> ChargerListeProduitsVrac(BusinessResult businessResult) {
            // Returns bulk products as lightweight FamArtListe entries holding id, code, label,
            // visibility and the family's VCI flag, rather than full Produit objects.
            List<FamArtListe> listeProduitVrac = new List<FamArtListe>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                // A product qualifies if it has the bulk wine/alcohol type, or if it is
                // non-commercialisable, uses the conditionnement whose code is the Vrac constant
                // and belongs to a family with a VinAlc. Both inner joins apply to either branch,
                // so even a bulk-typed product without a conditionnement or a family is left out.
                using (DataAccessCommand sqlCommandChargerProduitVrac = session.CreateSqlCommand("SELECT p.Id, p.Code, p.LibelleCourt, p.Visibilite, Fam.EstFamilleVCI " +
                                                                                                     " FROM GCGestCom.Produit p " +
                                                                                                     " INNER JOIN GCGestCom.Produit CONDI on p.DomaineId = CONDI.DomaineId AND p.CondiProduitId = CONDI.Id" +
                                                                                                     " INNER JOIN GCGestCom.FamPdt Fam  on Fam.DomaineId = p.DomaineId AND Fam.Id = p.FamPdtId " +
                                                                                                     " WHERE (p.TypeProduitId=@TYPEPRODUIT_VRAC " +
                                                                                                        " OR (CONDI.Code = @CONDI_VRAC AND p.TypeProduitId = @PRODUITNCOM AND Fam.VinAlcId IS NOT NULL)) " +
                                                                                                   " AND p.DomaineId=@DOMAINEID ")) {
                    sqlCommandChargerProduitVrac.SetParam("@TYPEPRODUIT_VRAC", ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC);
                    sqlCommandChargerProduitVrac.SetParam("@CONDI_VRAC", ProduitCst.CodeCondiCst.Vrac);
                    sqlCommandChargerProduitVrac.SetParam("@PRODUITNCOM", ProduitCst.TypeProduit.NON_COMMERCIALISABLE);
                    sqlCommandChargerProduitVrac.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult readerProduitVrac = sqlCommandChargerProduitVrac.ExecuteReader()) {
                        while (readerProduitVrac.Read()) {
                            FamArtListe produitVrac = new FamArtListe();
                            produitVrac.Id = LectureEtConversionDonnees.LitDataReader<Guid>(readerProduitVrac, "Id", Guid.Empty);
                            produitVrac.Code = LectureEtConversionDonnees.LitDataReader<string>(readerProduitVrac, "Code", string.Empty);
                            produitVrac.Libelle = LectureEtConversionDonnees.LitDataReader<string>(readerProduitVrac, "LibelleCourt", string.Empty);
                            produitVrac.Visibilite = LectureEtConversionDonnees.LitDataReaderVisibilite(readerProduitVrac, "Visibilite", true);
                            // EstFamilleVCI is taken from the joined family row, so each entry
                            // shows whether its product's family is a VCI family.
                            produitVrac.EstFamilleVCI = LectureEtConversionDonnees.LitDataReader<bool>(readerProduitVrac, "EstFamilleVCI", false);
                            listeProduitVrac.Add(produitVrac);
                        }
                    }
                }
                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }

            return listeProduitVrac;
        }
        #endregion Recupérer une liste de produit vrac prenant en compte les vcis 

        #region Capsules
        private static string DonnerChampSelectCapsule(string aliasTableProduit) {
            // Unlike the other builders, the comma follows each column name. With alias "P" the
            // list reads " P.Id, P.Code, ... P.EstBib  ". It must list every column
            // AlimenterCapsule reads.
            return " "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Id, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Code, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "LibelleCourt, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Volume, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "TypeCapsuleId, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "CouleurCapsuleId, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "GestionStockLot, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "IndicationLot, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "Visibilite, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "AVis, "
                    + (string.IsNullOrEmpty(aliasTableProduit) ? "" : aliasTableProduit + ".") + "EstBib  ";
        }

        private static void AlimenterCapsule(DataAccessReaderResult reader, Capsule capsule) {
            // Reads through the reader's typed getters. Volume stays nullable, and the boolean
            // flags fall back to false when null.
            capsule.Id = reader.GetGuidValue("Id");
            capsule.Code = reader.GetStringValue("Code");
            capsule.LibCourt = reader.GetStringValue("LibelleCourt");
            // A blank or whitespace TypeCapsuleId is read as Aucun (no capsule) rather than parsed as an
            // enum value. Any other text is converted with GetValueOfEnum.
            capsule.TypeDeCapsule = !string.IsNullOrWhiteSpace(reader.GetStringValue("TypeCapsuleId")) ? reader.GetStringValue("TypeCapsuleId").GetValueOfEnum<ParametreCst.TypeCapsuleEnum>() : ParametreCst.TypeCapsuleEnum.Aucun;
            capsule.Volume = reader.GetNullableValue<decimal>("Volume");
            capsule.CouleurCapsuleId = reader.GetStringValue("CouleurCapsuleId");
            capsule.GestionStockLot = reader.GetValue<bool>("GestionStockLot", false);
            capsule.IndicationLot = reader.GetValue<bool>("IndicationLot", false);
            capsule.Inutilisable = LectureEtConversionDonnees.LitDataReaderInutilisable(reader, "Visibilite", false);
            capsule.AVis = reader.GetValue<bool>("AVis", false);
            capsule.EstBib = reader.GetValue<bool>("EstBib", false);
        }

        /// <summary>
        /// Charges the liste capsule.
        /// </summary>
        /// <param name="typeCapsuleListe"></param>
        /// <returns></returns>
        public static BusinessResult<List<Capsule>> ChargerListeCapsule(CapsuleListeCst.TypeCapsuleListeEnum typeCapsuleListe) {
            // typeCapsuleListe is a flag set. Each of the SansCapsule, Commune, Bouchon and
            // Recipient flags that is set adds the stored value of the matching capsule type. Null
            // applies no capsule-type filter, and all capsules of the domain are returned.
            BusinessResult<List<Capsule>> resultCapsules = new BusinessResult<List<Capsule>>();
            resultCapsules.Value = new List<Capsule>();

            using (GCDataAccessSession session = new GCDataAccessSession(resultCapsules, typeof(ProduitDAL))) {
                List<string> lstCapsTypes = new List<string>();
                string sJoin = string.Empty;
                string sWhere = string.Empty;
                bool utiliserParamId = false;

                if (typeCapsuleListe != CapsuleListeCst.TypeCapsuleListeEnum.Null) {
                    if ((typeCapsuleListe & CapsuleListeCst.TypeCapsuleListeEnum.SansCapsule) != 0) {
                        lstCapsTypes.Add(ParametreCst.TypeCapsuleEnum.Aucun.GetDataValue());
                    }
                    if ((typeCapsuleListe & CapsuleListeCst.TypeCapsuleListeEnum.Commune) != 0) {
                        // utiliserParamId becomes true only when a type is added to a list that
                        // already holds one, that is, when two or more flags are set.
                        if (lstCapsTypes.Count > 0) utiliserParamId = true;
                        lstCapsTypes.Add(ParametreCst.TypeCapsuleEnum.Commune.GetDataValue());
                    }
                    if ((typeCapsuleListe & CapsuleListeCst.TypeCapsuleListeEnum.Bouchon) != 0) {
                        if (lstCapsTypes.Count > 0) utiliserParamId = true;
                        lstCapsTypes.Add(ParametreCst.TypeCapsuleEnum.Bouchon.GetDataValue());
                    }
                    if ((typeCapsuleListe & CapsuleListeCst.TypeCapsuleListeEnum.Recipient) != 0) {
                        if (lstCapsTypes.Count > 0) utiliserParamId = true;
                        lstCapsTypes.Add(ParametreCst.TypeCapsuleEnum.Recipient.GetDataValue());
                    }

                    // With several types, the match goes through a table-valued parameter joined
                    // on TypeCapsuleId; with one type, through a plain equality. SansCapsule |
                    // Bouchon, for example, joins on @CAPSIDS holding two values, while Bouchon
                    // alone appends AND TypeCapsuleId = @TYPECAPSULE.
                    if (utiliserParamId) {
                        sJoin = " INNER JOIN @CAPSIDS CAPSIDS ON CAPSIDS.DomainId = P.DomaineId AND CAPSIDS.Value = P.TypeCapsuleId";
                    }
                    else {
                        sWhere = " AND TypeCapsuleId = @TYPECAPSULE";
                    }
                }

                using (DataAccessCommand sqlCommandChargerCapsules = session.CreateSqlCommand("SELECT " + DonnerChampSelectCapsule("P") + " FROM GCGestCom.Produit P"
                                                                                                                + sJoin + " WHERE TypeProduitId=@TYPEPRODUITID AND DomaineId=@DOMAINEID " + sWhere)) {
                    // Parameter binding follows the SQL chosen above: the table parameter for
                    // several types, the first list value for one, and nothing extra when no
                    // filter was added.
                    if (utiliserParamId) {
                        sqlCommandChargerCapsules.SetParam(SQLHelperGC.AlimenterSqlParameterpourJointureTypeTableDomainString(lstCapsTypes, "@CAPSIDS"));
                    }
                    else if (lstCapsTypes.IsEmpty() == false) {
                        sqlCommandChargerCapsules.SetParam(ParametresSQLProduit.TypeCapsule.TypeCapsuleId.ParameterName, lstCapsTypes[0]);
                    }
                    sqlCommandChargerCapsules.SetParam(ParametresSQLProduitDAL.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CAPSULE);
                    sqlCommandChargerCapsules.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult readerCapsule = sqlCommandChargerCapsules.ExecuteReader()) {
                        while (readerCapsule.Read()) {
                            Capsule capsule = new Capsule();
                            AlimenterCapsule(readerCapsule, capsule);
                            resultCapsules.Value.Add(capsule);
                        }
                    }
                }
                if (resultCapsules.IsSuccess) {
                    session.Complete();
                }

            }

            return resultCapsules;
        }

        /// <summary>
        /// Charger liste capsule
        /// </summary>
        /// <returns></returns>
        public static List<Capsule> ChargerListeCapsule(List<Guid> listeCapsuleId, BusinessResult businessResult) {
            // Loads capsules by id. Count is read first, so the list must not be null. An empty
            // list returns at once. The TypeProduitId condition drops ids of non-capsule products.
            List<Capsule> listeCapsule = new List<Capsule>();

            if (listeCapsuleId.Count > 0) {
                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                    string commandChargerListeCapsule = "SELECT "
                                                         + DonnerChampSelectCapsule("P")
                                          + " FROM GCGestCom.Produit P "
                                          + " INNER JOIN @CAPSIDS CAPSIDS ON CAPSIDS.Id = P.Id "
                                          + " WHERE DomaineId=@DOMAINEID  AND TypeProduitId=@TYPEPRODUITID";
                    using (DataAccessCommand sqlCommandChargerListeCapsule = session.CreateSqlCommand(commandChargerListeCapsule)) {
                        // Attention : il faut faire dans cet ordre là pour que sqlCommand.Transaction soit définie
                        SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeCapsuleId, sqlCommandChargerListeCapsule, "@CAPSIDS", false);
                        sqlCommandChargerListeCapsule.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        sqlCommandChargerListeCapsule.SetParam(ParametresSQLProduitDAL.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.CAPSULE);
                        // As in ChargerConditionnementParId, a SqlException is passed with
                        // businessResult to GcSqlExceptionHandler.Analyze instead of propagating,
                        // and the capsules read before it stay in the list.
                        try {
                            using (DataAccessReaderResult readerCapsule = sqlCommandChargerListeCapsule.ExecuteReader()) {
                                while (readerCapsule.Read()) {
                                    Capsule capsule = new Capsule();
                                    AlimenterCapsule(readerCapsule, capsule);
                                    listeCapsule.Add(capsule);
                                }
                            }
                        }
                        catch (SqlException ex) {
                            GcSqlExceptionHandler.Analyze(typeof(ProduitDAL), ex, businessResult);
                        }
                    }

                    if (businessResult.IsSuccess) {
                        session.Complete();
                    }

                }
            }

            return listeCapsule;
        }
 
        #endregion Capsules
        #region AD Fiscale
        public static BusinessResult<string> DonnerArtAssDetentionDroitIdParDefaut(Guid produitId, string etatFiscalLogeId, Guid entrFiscId) {
            // Value starts as Suspendu. It remains so when a load fails, the product has no
            // family, the family has no VinAlc or the VinAlc cannot be loaded. Only the two rules
            // below change it to Acquitte.
            BusinessResult<string> res = new BusinessResult<string>() { Value = ParametreCst.DetentionDroitCode.Suspendu };
            Produit produit = null;
            FamArt fam = null;
            VinAlc vinalc = null; 
            
            #region charger les infos
            // Each load reports into res, and IsSuccess is checked right after, so the first
            // failure ends the method with the default Suspendu.
            produit = ChargerProduitParId(produitId, res);
            if ((!res.IsSuccess) || produit == null || produit.FamPdtId.IsNullOrEmpty()) {
                return res;
            }
            fam = FamArtDAL.ChargerParId(produit.FamPdtId.Value, res);
            if (!res.IsSuccess || fam == null || fam.VinAlcId.IsNullOrEmpty()) {
                return res;
            }
            // CarAccise is the loading option passed to VinAlcDAL; the fields read below are
            // EstPaiementMiseBt and UniquementAcquittes.
            vinalc = VinAlcDAL.ChargerVinAlcParId(fam.VinAlcId, VinAlcChargementEnum.CarAccise, res);
            if (!res.IsSuccess || vinalc == null) {
                return res;
            }


            #endregion

            #region Acquittés de plein droit pour les produits logés qui sont facturés à la mise en bouteille
            
            // Les factures d’achats qui autorisent les sorties de chai des produits vendus logés (béret) ont pour conséquence de :
            // changer le statut fiscal de l’AD du produit accompagnant les sorties de « suspendu » à 
            if (vinalc.EstPaiementMiseBt) {
                // First rule: when the VinAlc is paid at bottling and the product's
                // conditionnement is loge, the answer is Acquitte. The fiscal state and the
                // entrepositaire are then never examined.
                Conditionnement condi = null;
                if (!produit.CondiProduitId.IsNullOrEmpty()) {
                    // A product without a conditionnement, or whose conditionnement is not loge,
                    // goes on to the second rule.
                    condi = ChargerConditionnementParId(produit.CondiProduitId.Value, res);
                    if (condi != null && condi.Loge) {
                        res.Value = ParametreCst.DetentionDroitCode.Acquitte;
                        return res;
                    }
                }
            }
            #endregion

            #region Acquittés de plein droit pour les produits non logés en sous CRD qui ne sont pas soumis au DAC
            // The second rule applies only when etatFiscalLogeId equals SousCRD, compared without
            // regard to case. Any other state keeps Suspendu.
            if (string.Equals(etatFiscalLogeId, ParametreCst.EtatFiscalLogeCode.SousCRD, StringComparison.OrdinalIgnoreCase)) {
                var entr = EntrFiscDAL.ChargerEntrFiscParId(entrFiscId, res);
                // The rule is tested only if loading the entrepositaire left res successful.
                // Because && binds tighter than ||, the condition reads: (entr not null and the
                // VinAlc is UniquementAcquittes), or the common-capsule payment mode is
                // AuMomentCession, or the recipient-capsule payment mode is AuMomentCession.
                if (res.IsSuccess) {
                    //ajout de verification des paramètre gestider pour cidres & 
                    if (entr != null && vinalc.UniquementAcquittes ||
                                                    (EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.Commune, entr).HasValue && EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.Commune, entr).Value == ParametreCst.ModePaieCapsEnum.AuMomentCession) ||
                                                    //l'utilisateur a cocher le fait qu'il a la preuve de la prise en charge
                                                    (EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.Recipient, entr).HasValue && EntrFiscRules.PaiementCapsule(ParametreCst.TypeCapsuleEnum.Recipient, entr).Value == ParametreCst.ModePaieCapsEnum.AuMomentCession)) {
                        res.Value = ParametreCst.DetentionDroitCode.Acquitte;
                        
                    }
                }
            }
            #endregion

            // Reached with Suspendu, or with Acquitte set by the second rule.
            return res;
        }
        #endregion

        #region MAJ IndicationLot dépuis l'administration des produits 
        /// <summary>
        /// Charger conditionnements
        /// </summary>
        /// <param name="listeCondiId">Paramètre comportant une liste de CondiId</param>
        /// <returns>Une liste de conditionnements</returns>
        public static List<Conditionnement> ChargerListeConditionnement(List<Guid> listeCondiId, BusinessResult businessResult) {
            // No TypeProduitId condition here, unlike ChargerConditionnementParId. Every listed
            // product found in the domain is mapped as a Conditionnement.
            Requires.NotNull(listeCondiId, nameof(listeCondiId));

            List<Conditionnement> lstCondi = new List<Conditionnement>();

            if (listeCondiId.Count > 0) {
                string commandChargerListeConditionnement = "SELECT " + DonnerChampSelectConditionnement("P")
                                                          + " FROM GCGestCom.Produit P "
                                  + " INNER JOIN @CONDIIDS CONDIIDS ON CONDIIDS.DomainId = P.DomaineId AND CONDIIDS.Value = P.Id "
                                  + " WHERE DomaineId=@DOMAINEID";

                using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                    using (DataAccessCommand sqlCommandChargerListeConditionnement = session.CreateSqlCommand(commandChargerListeConditionnement)) {
                        // The ids go through the domain-aware table type, joined on both DomainId
                        // and Value as in ChargerListeProduit.
                        SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeCondiId, "@CONDIIDS", sqlCommandChargerListeConditionnement);
                        sqlCommandChargerListeConditionnement.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()); 
                        using (DataAccessReaderResult readerListeConditionnement = sqlCommandChargerListeConditionnement.ExecuteReader()) {
                            while (readerListeConditionnement.Read()) {
                                Conditionnement conditionnement = new Conditionnement();
                                AlimenterConditionnement(readerListeConditionnement, conditionnement);
                                lstCondi.Add(conditionnement);
                            }
                        }
                    }

                    if (businessResult.IsSuccess) {
                        session.Complete();
                    }
                }
            }

            return lstCondi;
        }
        #endregion
        #region Suppression d'une nomenclature
        /// <summary>
        /// Delete nomenclatures
        /// </summary>
        /// <param name="listeIdNomenclature">Liste d'idNomenclature</param>
        public static BusinessResult SupprimerNomenclatureParId(List<Guid> listeIdNomenclature) {
            // Creates and returns its own BusinessResult. Deletes every Nomenclature row of the
            // domain whose Id is in the list; ids not found delete nothing.
            BusinessResult businessResult = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandSuppressionNomenclature = session.CreateSqlCommand("DELETE N from GCGestCom.Nomenclature N "
                                                                                                                  + " INNER JOIN @NOMIDS NOMIDS ON NOMIDS.Id = N.Id "
                                                                                                                  + " WHERE DomaineId=@DOMAINEID")) {
                    sqlCommandSuppressionNomenclature.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeIdNomenclature, sqlCommandSuppressionNomenclature, "@NOMIDS", false);
                    sqlCommandSuppressionNomenclature.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess) {
                    session.Complete();
                }
            }
            return businessResult;
        }
        #endregion

        /// <summary>
        /// / Maj du champ du champ degre dans la table produit pour une liste de produits fournie en parametre(java : Maj_Degre)
        /// </summary>
        /// <param name="listeProduitId">le champ listProduitId qui contient une liste de produitId</param>
        public static void MajDegre(List<Guid> listeProduitId, double degre, BusinessResult businessResult) {
            // Sets the same degre on every listed product in a single UPDATE joined on @PDTIDS.
            // Ids that do not exist change nothing.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                string reqSQL = " UPDATE P SET P.Degre = @DEGRE "
                              + " FROM GcGestCom.Produit P "
                               + " INNER JOIN @PDTIDS PDTIDS ON PDTIDS.Id = P.Id"
                               + " WHERE P.DomaineId = @DOMAINEID";
                using (DataAccessCommand sqlCommandMAJProduit = session.CreateSqlCommand(reqSQL)) {
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable<Guid>(listeProduitId, sqlCommandMAJProduit, "@PDTIDS", false);
                    sqlCommandMAJProduit.SetParam(ParametresSQLProduit.Produits.Degre.ParameterName, degre);
                    sqlCommandMAJProduit.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandMAJProduit.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess) {
                    session.Complete();
                }
            }
        }
        /// <summary>
        /// Mettre à jour l'indication obligatoire du lot pour les achats et les ventes
        /// </summary>
        /// <param name="produitId">L'id du produit à mettre à jour</param>
        /// <param name="indicationLotObligatoire">Le boolean correspondant à l'indication obligatoire. Si true alors il faut indiquer le lot pour les mvts d'achat et/ou vente</param>
        public static BusinessResult MajIndicationLotObligatoire(Guid produitId, bool indicationLotObligatoire) {
            // Creates and returns its own BusinessResult. Only the IndicationLot column of the one
            // product is written.
            BusinessResult br = new BusinessResult();
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandMAJProduit = session.CreateSqlCommand("UPDATE GCGestCom.Produit set IndicationLot = @INDICATIONLOT " +
                                                                                                       " WHERE Id = @PRODUITID and DomaineId=@DOMAINEID")) {
                    sqlCommandMAJProduit.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommandMAJProduit.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    sqlCommandMAJProduit.SetParam(ParametresSQLProduit.Produits.IndicationLot.ParameterName, indicationLotObligatoire);
                    sqlCommandMAJProduit.ExecuteNonQuery();
                }
                if (br.IsSuccess) {
                    session.Complete();
                }
            }

            return br;
        }

        public static List<Produit> ChargerListeProduitVracVinAlc(BusinessResult businessResult) {
            // Loads every product of the bulk wine/alcohol type as a full Produit, unlike
            // ChargerListeProduitsVrac, which returns lightweight entries under a wider rule.
            List<Produit> produitListe = new List<Produit>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommandChargerProduit = session.CreateSqlCommand("SELECT " + DonnerChampSelectProduit(string.Empty) + " FROM GCGestCom.Produit " +
                                                                                                                  " WHERE TypeProduitId=@PRODUIT_VRAC AND DomaineId=@DOMAINEID")) {
                    sqlCommandChargerProduit.SetParam("@PRODUIT_VRAC", ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC);
                    sqlCommandChargerProduit.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // A SqlException is passed with businessResult to
                    // GcSqlExceptionHandler.Analyze, and the products already read stay in the
                    // list.
                    try {
                        using (DataAccessReaderResult readerProduit = sqlCommandChargerProduit.ExecuteReader()) {
                            while (readerProduit.Read()) {
                                Produit produit = new Produit();
                                AlimenterProduit(readerProduit, produit);
                                produitListe.Add(produit);
                            }
                        }
                    }
                    catch (SqlException ex) {
                        GcSqlExceptionHandler.Analyze(typeof(ProduitDAL), ex, businessResult);
                    }
                }

                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }
            return produitListe;
        }

        #region Gestion produit vrac associé
        /// <summary>
        /// Renvoyer l'id du produit vrac associé à un produit (par le plan de comptabilité et la gestion comptable)
        /// La gestion comptable doit être une gestion par famille, le plan de comptabilité doit contenir le produit en comptabilité  
        /// </summary>
        /// <param name="produitId">Identifiant du produit</param>
        /// <returns></returns>
        public static Guid? RenvoyerIdProduitVracAssocieAUnProduit(Guid produitId, BusinessResult gestionErreur) {

            // Walks from the product to its family to its VinAlc, then looks up the product whose
            // Code equals the VinAlc code; the bulk product is the one sharing that code. Any
            // missing link returns null.
            Produit produit = ChargerProduitParId(produitId, gestionErreur);

            if (produit == null || (!produit.FamPdtId.HasValue)) {
                return null;
            }

            FamArt fam = FamArtDAL.ChargerParId(produit.FamPdtId.Value, gestionErreur);

            if (!gestionErreur.IsSuccess || GuidHelper.IsNullOrEmpty(fam.VinAlcId)) {
                return null;
            }

            VinAlc vinAlc = VinAlcDAL.ChargerVinAlcParId(fam.VinAlcId, VinAlcChargementEnum.CarAccise, gestionErreur);

            if (!gestionErreur.IsSuccess || vinAlc == null) {
                return null;
            }

            // ChargerProduitParCode runs two queries, one resolving the code and one loading the
            // full product, and only its Id is used here.
            Produit produitVrac = ChargerProduitParCode(vinAlc.Code, gestionErreur);

            if (!gestionErreur.IsSuccess || produitVrac == null) {
                return null;
            }

            return produitVrac.Id;
        }
        #endregion

        #region "Gestion du produit dérivé associe"

        /// <summary>
        /// Renvoyer l'id du produit dérivé associé à un produit (par le plan de comptabilité et la gestion comptable par produit dérivé)
        /// La gestion comptable doit être une gestion par produit dérivé, le plan de comptabilité doit contenir le produit dérivé en comptabilité  
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="gestionErreur"></param>
        /// <returns></returns>
        public static Guid? RenvoyerIdProduitDeriveAssocieAUnProduit(Guid produitId, BusinessResult gestionErreur) {
            // Finds the product of type PRODUIT_DERIVE that has the same ProduitDeriveId as the
            // given product. Null is returned when the given product is missing, has no
            // ProduitDeriveId, or no such derived product exists.
            Guid? idTechProduitDerive = null;
            Produit produit = ChargerProduitParId(produitId, gestionErreur);
            if (gestionErreur.IsSuccess && produit != null && !string.IsNullOrEmpty(produit.ProduitDeriveId)) {
                using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(ProduitDAL))) {
                    using (DataAccessCommand sqlCommand = session.CreateSqlCommand("SELECT Id "
                                                                                   + " FROM GCGestCom.Produit "
                                                                                   + " WHERE DomaineId=@DOMAINEID"
                                                                                   + " AND TypeProduitId='" + ProduitCst.TypeProduit.PRODUIT_DERIVE + "'"
                                                                                   + " AND ProduitDeriveId=@PRODUITDERIVEID ")) {
                        sqlCommand.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        sqlCommand.SetParam("@PRODUITDERIVEID", produit.ProduitDeriveId);
                        using (DataAccessReaderResult dataAccessReaderResult = sqlCommand.ExecuteReader()) {
                            if (dataAccessReaderResult.Read()) {
                                idTechProduitDerive = LectureEtConversionDonnees.LitDataReader<Guid>(dataAccessReaderResult, "Id", Guid.Empty);
                                // A Guid.Empty read becomes null, so callers see either null or a
                                // real id. If several derived products share the ProduitDeriveId,
                                // only the first row read counts.
                                if (GuidHelper.IsNullOrEmpty(idTechProduitDerive)) idTechProduitDerive = null;
                            }
                        }
                    }

                    if (gestionErreur.IsSuccess) {
                        session.Complete();
                    }
                    
                }
            }
            return idTechProduitDerive;
        }

        /// <summary>
        /// Renvoyer liste de produits satisfaisant une recherche de code
        /// </summary>
        /// <param name="recherche">recherche pour les produits ayant un code compatible(CodeProduit, CodeCourt, CodeBarre)</param>
        public static List<Produit> DonnerListeProduitSuivantCodeRecherche(string recherche, BusinessResult businessResult) {
            // Exact match of one search string against Code, CodeCourt and CodeBarre. A product
            // matching on several columns still appears once, since the query reads a single table
            // without joins.
            var produits = new List<Produit>();
            using (var session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                var commandTxt = "SELECT " + DonnerChampSelectProduit("Pdt")
                        + " FROM GCGestCom.Produit AS PDT WHERE pdt.DomaineId=@DOMAINEID AND (Pdt.Code = @CODE OR Pdt.CodeCourt = @CODECOURT OR Pdt.CodeBarre = @CODEBARRE) ";
                using (var sqlCommand = session.CreateSqlCommand(commandTxt)) {
                    sqlCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // These three parameters go straight into Parameters through
                    // SqlParameterHelper.GetParameter rather than SetParam, all with the same
                    // value.
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Code.ParameterName, recherche));
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.CodeCourt.ParameterName, recherche));
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.CodeBarre.ParameterName, recherche));

                    using (DataAccessReaderResult reader = sqlCommand.ExecuteReader()) {
                        while (reader.Read()) {
                            var item = new Produit();
                            AlimenterProduit(reader, item);

                            produits.Add(item);
                        }
                    }
                }
                if (businessResult.IsSuccess) {
                    session.Complete();
                }
            }

            return produits;
        }

        /// <summary>
        /// Renvoie la liste des produits marqués comme "Inutilisable".
        /// </summary>
        public static List<Produit> DonnerListeProduitsInutilisables(BusinessResult businessResult) {
            // Lists the products whose Visibilite equals CommonCst.Visibilite.SUPPRIME. Each is
            // fully mapped by AlimenterProduit, so its Inutilisable flag derives from that same
            // column.
            var produits = new List<Produit>();

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                // Select
                using (DataAccessCommand sqlCommand = session.CreateSqlCommand("SELECT " + DonnerChampSelectProduit(string.Empty) + " FROM GCGestCom.Produit " +
                                                                                     " WHERE Visibilite=@VISIBILITE AND DomaineId=@DOMAINEID")) {
                    sqlCommand.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    sqlCommand.SetParam(ParametresSQLProduit.Produits.Visibilite.ParameterName, CommonCst.Visibilite.SUPPRIME);

                    using (DataAccessReaderResult reader = sqlCommand.ExecuteReader()) {
                        while (reader.Read()) {
                            var item = new Produit();
                            AlimenterProduit(reader, item);

                            produits.Add(item);
                        }
                    }
                }
                if (businessResult.IsSuccess) {
                    session.Complete();
                }

            }

            return produits;
        }

        /// <summary>
        /// Sauvegarde la visibilité d'un produit.
        /// </summary>
        /// <param name="produitCode">Le code du produit</param>
        /// <param name="visibilite">Booléen qui sert à Afficher ou masquer le produit</param>
        public static void ModifierVisibiliteParCodeProduit(string produitCode, bool visibilite, BusinessResult businessResult) {
            // The SQL text is built from the same parameter-name constants that are bound below,
            // so the names in the text match the bound parameters. An unknown code updates no row.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(ProduitDAL))) {
                using (DataAccessCommand sqlCommand = session.CreateSqlCommand("UPDATE GcGestCom.Produit SET Visibilite = " + ParametresSQLCommun.Visibilite.ParameterName
                                                                                   + " WHERE (DomaineId = " + ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName + ") AND (Code = " + ParametresSQLProduit.Produits.Code.ParameterName + ") ")) {
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Code.ParameterName, produitCode));
                    // The bool is converted by RenvoieParamVisibilite into the value stored in the
                    // Visibilite column.
                    sqlCommand.SetParam(ParametresSQLCommun.Visibilite.ParameterName, LectureEtConversionDonnees.RenvoieParamVisibilite(visibilite));

                    sqlCommand.ExecuteNonQuery();
                }
                if (businessResult.IsSuccess) {
                    session.Complete();
                }
            }
        }

        #endregion

        #region Produits préférentiel

        public static BusinessResult<List<ProduitPreferentiel>> ChargerListeProduitPreferentiel() {
            // Value starts as an empty list, so an empty domain or a failure before reading
            // returns an empty list and not null.
            BusinessResult<List<ProduitPreferentiel>> res = new BusinessResult<List<ProduitPreferentiel>>()
            {
                Value = new List<ProduitPreferentiel>()
            };

            using (var session = new GCDataAccessSession(res, typeof(ProduitDAL))) {

                // Entries are grouped by till (TPVParamGenCaisse Id) and ordered by Position
                // within each till. An entry whose till row is missing is dropped by the inner
                // join.
                string sql = "SELECT pp.TPVParamGenCaisseId, pp.ProduitId, pp.Position, pp.LibelleTPV, pp.CouleurTPV FROM GCGestCom.ProduitPreferentiel pp "
                        + "INNER JOIN GCGestCom.TPVParamGenCaisse tgc ON tgc.DomaineId = pp.DomaineId AND tgc.SiteId = pp.TPVParamGenCaisseSiteId AND tgc.Id = pp.TPVParamGenCaisseId "
                        + "WHERE pp.DomaineId = @DOMAINEID "
                        + "ORDER BY tgc.Id, pp.Position";

                using (var cmd = session.CreateSqlCommand(sql)) {
                    cmd.SetParam("DOMAINEID", GCService.RenvoyerDomaine());

                    using (var reader = cmd.ExecuteReader()) {
                        while (reader.Read()) {
                            ProduitPreferentiel produit = new ProduitPreferentiel();
                            produit.ProduitId = reader.GetGuidValue("ProduitId");
                            produit.Position = reader.GetValue<int>("Position");
                            produit.CouleurTPV = reader.GetStringValue("CouleurTPV");
                            produit.LibelleTPV = reader.GetStringValue("LibelleTPV");
                            produit.ParamGenCaisseId = reader.GetGuidValue("TPVParamGenCaisseId");
                            res.Value.Add(produit);
                        }
                    }
                }

                if (res.IsSuccess) {
                    session.Complete();
                }
            }

            return res;
        }

        #endregion Produits préférentiel

        #region "Existence d'un produit avec stock lot"

        /// <summary>
        /// Vérifie l'existence d'un produit avec la gestion des stocks lot
        /// </summary>
        /// <param name="br"></param>
        /// <returns></returns>
        public static bool ExisterProduitAvecStockLot(bool inclureInutilisable, BusinessResult br) {
            // Tests whether any product uses lot stock management. TOP 1 together with
            // reader.Read() makes the query an existence test that is true as soon as one row
            // comes back. With inclureInutilisable false, rows whose Visibilite is 2 are excluded.
            bool result = false;
            using (var session = new GCDataAccessSession(br, typeof(ProduitDAL))) {
                string command = "SELECT TOP 1 Id FROM GcGestCom.Produit "
                                 + "Where DomaineId=@DOMAINEID " + (inclureInutilisable? "" : " AND Visibilite <> 2 " ) + " AND GestionStockLot=1";
                using (var cmd = session.CreateSqlCommand(command)) {

                    cmd.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    using (DataAccessReaderResult reader = cmd.ExecuteReader()) {
                        result = reader.Read();
                    }
                }
                if (br.IsSuccess) {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion "Existence d'un produit avec stock lot"

        #region "Existence d'un produit avec sortie de vrac automatique associé au vinAlc"
        /// <summary>
        /// Vérifie l'existence d'un produit avec sortie de vrac automatique associé au vinAlc passé en param
        /// </summary>
        /// <param name="vinAlcId"></param>
        /// <returns></returns>
        public static BusinessResult<bool> ExisteProduitSortirVracAuto(Guid vinAlcId) {
            // True when at least one product in a family linked to this VinAlc has SortirVracAuto
            // = 1. Products without a family do not count, because of the inner joins.
            BusinessResult<bool> retour = new BusinessResult<bool>();
            using (GCDataAccessSession session = new GCDataAccessSession(retour, typeof(VinAlcDAL)))
            {
                using (DataAccessCommand accessCommand = session.CreateSqlCommand(@"Select TOP 1 P.Id from GCGestCom.Produit P inner join GCGestCom.FamPdt F on F.DomaineId = P.DomaineId and F.Id = P.FamPdtId 
inner join GCComptaMat.VinAlc V on V.DomaineId = F.DomaineId and V.Id = F.VinAlcId where V.DomaineId = @DOMAINEID AND V.Id = @VINALCID AND P.SortirVracAuto = 1"))
                {
                    accessCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    accessCommand.SetParam("VINALCID", vinAlcId);
                    using (DataAccessReaderResult dataReader = accessCommand.ExecuteReader())
                    {
                        retour.Value = dataReader.Read();
                    }
                }
                if (retour.IsSuccess)
                {
                    session.Complete();
                }
            }
            return retour;
        }
        #endregion

        #region GC-5739 Nombre de produits commercialisables - Inventaires tournants
        /// <summary>
        /// Donne le nombre de produits commercialisables (utilisé pour les inventaires tournants)
        /// </summary>
        /// <returns></returns>
        public static BusinessResult<int> DonnerNbProduitCommercialisable() {
            // COUNT returns exactly one row, so Value is the number of COMMERCIALISABLE products,
            // 0 when there are none. Value also stays at int's default 0 if the query fails.
            var result = new BusinessResult<int>();
            using (var session = new GCDataAccessSession(result, typeof(ProduitDAL))) {
                // Select
                using (var sqlCommand = session.CreateSqlCommand("Select Count(Id) as NbProduit from GCGestCom.Produit where DomaineId = @DOMAINEID AND TypeProduitId = @TYPEPRODUITID")) {
                    sqlCommand.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    sqlCommand.SetParam("TYPEPRODUITID", ProduitCst.TypeProduit.COMMERCIALISABLE);

                    using (DataAccessReaderResult reader = sqlCommand.ExecuteReader()) {
                        if (reader.Read()) {
                            result.Value = reader.GetValue<int>("NbProduit");
                        }
                    }
                }

                if (result.IsSuccess) {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion

        #region "GC-14869 Mise à jour des valeurs avec changement de famille produit

        /// <summary>
        /// Impacte les modifications de famillle auprès des tables MvtComptaMatDetail, InventaireFinCpg, ChampInventaire
        /// </summary>
        /// <param name="listeProduitBase">liste des produits sélectionnés </param>
        /// <returns></returns>
        public static BusinessResult ImpacterStockSuiteChangementFamilleProduit(List<ProduitBase> listeProduitBase) {

            // For each product, reads the VinAlc of its chosen family and writes it into
            // accounting movement details and end-of-campaign inventory details, then writes both
            // family and VinAlc into inventory details. A null list throws here.
            Requires.NotNull(listeProduitBase, nameof(listeProduitBase));

            BusinessResult businessResult = new BusinessResult();
            string commandSql;

            // The four SQL texts are built once and reused for every product; only the parameter
            // values change between iterations.
            commandSql = "UPDATE GCComptaMat.MvtComptaMatDetail SET VinAlcId = @NEWVINALCID WHERE DomaineId=@DOMAINEID AND ProduitId = @PRODUITID";
            var commandSqlUPMvt = commandSql;


            commandSql = "UPDATE GCComptaMat.InventaireFinCpgDetail SET VinAlcId = @NEWVINALCID WHERE DomaineId=@DOMAINEID AND ProduitId = @PRODUITID";
            var commandSqlUpdateInventaireFincpgDetail = commandSql;

            // This UPDATE ... FROM takes FamPdtId and VinAlcId straight from the FamPdt row picked
            // by @FAMILLEID, so both columns of the product's InventaireDetail rows come from that
            // one family.
            commandSql = @"UPDATE GCGestCom.InventaireDetail SET FamPdtId = fam.Id, VinAlcId = fam.vinAlcId FROM GCGestCom.FamPdt fam  WHERE fam.DomaineId = @DOMAINEID AND fam.Id = @FAMILLEID 
                        AND InventaireDetail.DomaineId = @DOMAINEID 
                        AND InventaireDetail.ProduitID = @PRODUITID ";
            var commandSqlUpdateInventaireDetail = commandSql;


            commandSql = @"SELECT fp.VinAlcId FROM GCGestCom.FamPdt fp WHERE fp.DomaineId = @DOMAINEID AND fp.Id = @FAMILLEID ";
            var commandSqlSelectVinalcId = commandSql;


            var vinalcId = System.Guid.Empty;
            // The session is created outside a using block and disposed in the finally below. It
            // is released the same way if a statement throws.
            var session = new GCDataAccessSession(businessResult, typeof(ProduitDAL));
            try {

                // Products are handled in list order: first read the family's VinAlcId, then run
                // three updates. After each step an IsSuccess check breaks out of the whole loop,
                // so the first failure stops the remaining products and the final Complete is
                // skipped.
                foreach (var item in listeProduitBase) {
                    // vinalcId is reset each iteration so that a family with no row, or a null
                    // VinAlcId, cannot reuse the previous product's value.
                    vinalcId = System.Guid.Empty;

                    // On récupère le vinalcId depuis la famille du produit
                    using (DataAccessCommand commandSelect = session.CreateSqlCommand(commandSqlSelectVinalcId)) {
                        commandSelect.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        // FamilleId comes from item.ProduitCaracteristique, the family given with
                        // the product in the list, and is not read from the product's
                        // GCGestCom.Produit row.
                        commandSelect.SetParam("@FAMILLEID", item.ProduitCaracteristique.FamilleId);
                        using (DataAccessReaderResult dataReader = commandSelect.ExecuteReader()) {
                            if (dataReader.Read()) {
                                vinalcId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "VinAlcId", Guid.Empty);
                            }
                        }
                    }

                    if (!businessResult.IsSuccess) {
                        break;
                    }
                    // A family without VinAlcId skips this item only. The products after it are
                    // still processed.
                    if (vinalcId.IsNullOrEmpty()) {
                        continue;
                    }

                    // On met à jour le vinalcId pour les mouvements
                    using (DataAccessCommand commandUpdateMvt = session.CreateSqlCommand(commandSqlUPMvt)) {
                        commandUpdateMvt.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        // Every update is keyed on the product Id within the domain, so all
                        // movement lines of that product get the new VinAlcId whatever their date.
                        commandUpdateMvt.SetParam("@PRODUITID", item.Id);
                        commandUpdateMvt.SetParam("@NEWVINALCID", vinalcId);
                        commandUpdateMvt.ExecuteNonQuery();
                    }
                    if (!businessResult.IsSuccess) {
                        break;
                    }


                    // On met à jour le vinalcId pour l'inventaire fincpg detail
                    using (DataAccessCommand commandUpdate = session.CreateSqlCommand(commandSqlUpdateInventaireFincpgDetail)) {
                        commandUpdate.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        commandUpdate.SetParam("@PRODUITID", item.Id);
                        commandUpdate.SetParam("@NEWVINALCID", vinalcId);
                        commandUpdate.ExecuteNonQuery();
                    }

                    if (!businessResult.IsSuccess) {
                        break;
                    }

                    // On met à jour le vinalcId pour l'inventaire detail
                    using (DataAccessCommand commandUpdateDetail = session.CreateSqlCommand(commandSqlUpdateInventaireDetail)) {
                        // Both @DOMAINEID and @FAMILLEID appear twice in this statement's text:
                        // once to choose the family row and once to restrict the InventaireDetail
                        // rows.
                        commandUpdateDetail.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                        commandUpdateDetail.SetParam("@PRODUITID", item.Id);
                        commandUpdateDetail.SetParam("@FAMILLEID", item.ProduitCaracteristique.FamilleId);
                        commandUpdateDetail.SetParam("@NEWVINALCID", vinalcId);
                        commandUpdateDetail.ExecuteNonQuery();
                    }

                    if (!businessResult.IsSuccess) {
                        break;
                    }
                }
                // Completion happens once, after the loop. Either all the updates of every
                // processed product complete together, or after a failure none do.
                if (businessResult.IsSuccess) {
                    session.Complete();
                }
            }
            finally {
                // The null check guards the Dispose call in the finally block.
                if (session != null) {
                    session.Dispose();
                }
            }
            // The returned result carries any failure recorded by the session or by the commands
            // during the loop.
            return businessResult;
        }
        #endregion
    }
}
