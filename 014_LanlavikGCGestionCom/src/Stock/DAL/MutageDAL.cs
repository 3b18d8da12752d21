/*
 * Reads and writes the mutage records of the GCGestCom schema: the Mutage header, its
 * MutageFourniture supply lines, and the stock-movement detail prices tied to it. Every public
 * method opens its own GCDataAccessSession around the BusinessResult it returns and calls Complete
 * only when that result still reports success. Every query is filtered on the domain returned by
 * GCService.RenvoyerDomaine, so rows of other domains are never read or changed. Saving the supply
 * lines goes through a session-scoped temporary table: it is created, filled row by row, merged
 * into the real table, then dropped, in that fixed order on one command. The purge methods delete
 * child rows by joining to Mutage on its date, so they must run before PurgerHistoriqueMutage
 * removes the headers they join to.
 */
using Lanlavik.GC.GestionCom.Rules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Rules;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Stateless data-access class. No field is shared between calls, and each method builds its
    /// SQL text and parameters afresh. The caller decides how these calls are combined, for example
    /// supply lines saved after the header they reference.
    /// </summary>
    public static class MutageDAL
    {
        #region ExisteMutage

        /// <summary>
        /// Reports whether a mutage with this id exists in the current domain. The check itself is
        /// delegated to AdministrationBDD.ExisterElementDansTable, which receives the id, the
        /// parameter definition for the Id column, the query and the result that collects any
        /// failure.
        /// </summary>
        public static BusinessResult<bool> ExisteMutage(Guid mutageId)
        {
            BusinessResult<bool> result = new BusinessResult<bool>();
            // The query binds both @DomaineId and @Id, so a mutage id from another domain counts
            // as absent.
            result.Value = AdministrationBDD.ExisterElementDansTable(mutageId, ParametresSQLStock.Mutage.Id,
                "SELECT Id FROM GCGestCom.Mutage WHERE DomaineId = @DomaineId AND Id = @Id", result);

            return result;
        }

        #endregion ExisteMutage

        #region ChargerMutageParId

        /// <summary>
        /// Loads one mutage with both product descriptions and their packaging ids. When no row
        /// matches, the returned Value is an empty Mutage rather than null, so callers cannot tell
        /// "not found" from the result alone and should use ExisteMutage for that.
        /// </summary>
        public static BusinessResult<Mutage> ChargerMutageParId(Guid mutageId)
        {
            BusinessResult<Mutage> result = new BusinessResult<Mutage>();
            // Preset so that Value is never null, even when the reader finds no row or the session
            // records a failure.
            result.Value = new Mutage();
            using (GCDataAccessSession databaseAccessSession
                                    = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                #region Commande SQL
                // Column names must match the names read back in
                // AlimenterMutageDepuisDataAccessReaderResult. The two CondiProduitId columns come
                // from the joined product rows and are aliased, because both joins expose the same
                // column name.
                string cmdSelect = "SELECT " + "m.Id, " + "m.MvtStockId, " + "m.MvtComptaMatId, " + "m.NrPiece, " + "m.Dt, " + "m.DtSysteme, " +
                    "m.DepotId, " + "m.SocieteId, " + "m.ContenantMoutId, " + " m.ContenantProduitUtiliseId, " + "m.ProduitMoutId, " + "m.VolumeMout, " +
                    "m.LotMoutId, " + "m.ProduitUtiliseId, " + "m.MillesimeProduitUtiliseId, " + "m.CuveeProduitUtiliseId, " + "m.DetentionDroitProduitUtiliseId, " +
                    "m.EtatFiscalLogeProduitUtiliseId, " + "m.LotProduitUtiliseId, " + "m.ProduitFabriqueId, " + "m.DetentionDroitProduitFabriqueId, " +
                    "m.EtatFiscalLogeProduitFabriqueId, " + "m.MillesimeProduitFabriqueId, " + "m.LotProduitFabriqueId, " + "m.CuveeProduitFabriqueId, " +
                    "m.ContenantProduitFabriqueId, " + "m.VolumeUtilise, " + "m.DegreProduitUtilise, " + "m.PMPAProduitUtilise, " +
                    "m.PMPAMout, " + "m.DegreProduitFabrique, " + "m.PrixRevient, " + "m.Pertes, " +
                    "prd.CondiProduitId as CondiProduitUtiliseId, " + "prdf.CondiProduitId as CondiProduitFabriqueId, " +
                    "m.NomenclatureId, m.ClientId ";
                string cmdFrom = " FROM GcGestCom.Mutage m";
                // Both joins are inner joins. If the used product or the fabricated product row is
                // missing from Produit, the mutage row is not returned at all and the caller gets
                // the empty Mutage described above.
                string cmdJoin = " INNER JOIN GCGestCom.Produit prd ON prd.DomaineId = m.DomaineId AND prd.Id = m.ProduitUtiliseId " + 
                    "INNER JOIN GCGestCom.Produit prdf ON prdf.DomaineId = m.DomaineId AND prdf.Id = m.ProduitFabriqueId";
                // The mutage is filtered on both domain and id, with the parameters filled by
                // RenseignerParamMutageBase.
                string cmdWhere = " WHERE m.DomaineId=@DomaineId AND m.Id=@Id";
                #endregion
                #region creation de la commande SQL et initialistaion de ses paramètres
                using (DataAccessCommand dataAccessCommand = databaseAccessSession.CreateSqlCommand(cmdSelect + cmdFrom + cmdJoin + cmdWhere))
                {
                    // RenseignerParamMutageBase supplies exactly the two parameters the WHERE
                    // clause needs: the domain and the id.
                    RenseignerParamMutageBase(dataAccessCommand, mutageId);
                #endregion

                    #region execution params
                    using (DataAccessReaderResult reader =
                                            dataAccessCommand.ExecuteReader())
                    {
                        // Only the first row is read. With DomaineId and Id in the filter at most
                        // one mutage is expected, and any further row would be ignored.
                        if (reader.Read())
                            AlimenterMutageDepuisDataAccessReaderResult(reader, result.Value);
                    }
                    #endregion
                }
                // Complete is skipped when a failure has been recorded on the result, so the
                // session ends without it.
                if (result.IsSuccess)
                {
                    databaseAccessSession.Complete();
                }
            }
            return result;
        }

        #endregion ChargerMutageParId

        #region SupprimerMutageParId

        /// <summary>
        /// Deletes the mutage header with this id in the current domain. Its MutageFourniture rows
        /// are not touched here; SupprimerMutageListeFourniture deletes those.
        /// </summary>
        public static BusinessResult SupprimerMutageParId(Guid mutageId)
        {
            BusinessResult result = new BusinessResult();
            using (GCDataAccessSession databaseAccessSession
                                    = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                #region Commande SQL
                string cmdDelete = "DELETE FROM GCGestCom.Mutage WHERE DomaineId=@DomaineId AND Id=@Id";
                #endregion
                #region creation de la commande SQL et initialistaion de ses paramètres
                using (DataAccessCommand dataAccessCommand = databaseAccessSession.CreateSqlCommand(cmdDelete))
                {
                    // The delete runs inside the scope of a GCDataAccessSessionDelete built from
                    // the session, the command, the schema and table constants, and the mutage id.
                    // Parameters and execution must stay inside this using block so they happen
                    // while that object is alive.
                    using(new GCDataAccessSessionDelete(databaseAccessSession, dataAccessCommand, CommonCst.SchemaBDDGC.GCGestCom, CommonCst.TablesGC.GCGestCom.Mutage,mutageId))
                    {
                    RenseignerParamMutageBase(dataAccessCommand, mutageId);
                    #endregion

                    #region execution params
                    // The number of rows affected is not inspected. Deleting an id that does not
                    // exist leaves the result successful.
                    dataAccessCommand.ExecuteNonQuery();
                    #endregion
                    }
                }
                if (result.IsSuccess)
                {
                    databaseAccessSession.Complete();
                }
            }
            return result;
        }
        #endregion SupprimerMutageParId

        #region ModifierMutage
        /// <summary>
        /// Méthode permettant de modifier un mutage dans le schéma GCGestCom
        /// </summary>
        /// <param name="mutage">Objet contenant les infos</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult ModifierMutage(Mutage mutage)
        {
            BusinessResult result = new BusinessResult();
            #region création du contexte de données
            using (GCDataAccessSession databaseAccessSession
                                    = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                #region Commande SQL
                // Rewrites every column of the row except DomaineId and Id. DtSysteme is reset to
                // the server's CURRENT_TIMESTAMP on each save, so it reflects the last write, not
                // the creation time.
                string commandUpdate = "UPDATE GCGestCom.Mutage " + "SET NrPiece = @NrPiece, " + "SocieteId = @SocieteId, " +
                    "DepotId = @DepotId, " + "DtSysteme = CURRENT_TIMESTAMP, " + "Dt = @Dt, " + "MvtStockId = @MvtStockId, " + "MvtComptaMatId = @MvtComptaMatId, " +
                    "ContenantMoutId= @ContenantMoutId, " + "ContenantProduitUtiliseId= @ContenantProduitUtiliseId, " + "ProduitMoutId= @ProduitMoutId, " +
                    "VolumeMout= @VolumeMout, " + "LotMoutId= @LotMoutId, " + "ProduitUtiliseId= @ProduitUtiliseId, " +
                    "DetentionDroitProduitUtiliseId= @DetentionDroitProduitUtiliseId, " + "MillesimeProduitUtiliseId= @MillesimeProduitUtiliseId, " +
                    "CuveeProduitUtiliseId= @CuveeProduitUtiliseId, " +
                    "EtatFiscalLogeProduitUtiliseId= @EtatFiscalLogeProduitUtiliseId, " + "LotProduitUtiliseId= @LotProduitUtiliseId, " +
                    "ProduitFabriqueId= @ProduitFabriqueId, " + "DetentionDroitProduitFabriqueId= @DetentionDroitProduitFabriqueId, " +
                    "EtatFiscalLogeProduitFabriqueId= @EtatFiscalLogeProduitFabriqueId, " + "MillesimeProduitFabriqueId= @MillesimeProduitFabriqueId, " +
                    "LotProduitFabriqueId= @LotProduitFabriqueId, " + "CuveeProduitFabriqueId= @CuveeProduitFabriqueId, " +
                    "ContenantProduitFabriqueId= @ContenantProduitFabriqueId, " + "VolumeUtilise= @VolumeUtilise, " + "DegreProduitUtilise= @DegreProduitUtilise, " +
                    "PMPAProduitUtilise= @PMPAProduitUtilise, " + "PMPAMout= @PMPAMout, " +
                    "DegreProduitFabrique = @DegreProduitFabrique, " + "PrixRevient = @PrixRevient, " + "Pertes = @Pertes, " + "NomenclatureId = @NomenclatureId, " +
                    "ClientId = @ClientId " + "WHERE DomaineId = @DomaineId AND Id = @Id";
                #endregion
                #region création de la commande SQL
                using (DataAccessCommand dataAccessCommand = databaseAccessSession.CreateSqlCommand(commandUpdate))
                {
                    #region initialisation des paramètres de la commande
                    // The same helper fills the INSERT in AjouterMutage. A column added to both
                    // statements only needs one extra SetParam there. Extra parameters the text
                    // does not use are simply bound but unused.
                    RenseignerParamCreerModifierTableMutage(dataAccessCommand, mutage);
                    #endregion
                    // An update that matches no row, for a wrong id or domain, is not detected
                    // here.
                    dataAccessCommand.ExecuteNonQuery();
                }
                #endregion

                if (result.IsSuccess)
                {
                    databaseAccessSession.Complete();
                }
            }
            #endregion
            return result;
        }
        #endregion ModifierMutage

        #region AjouterMutage

        /// <summary>
        /// Méthode permettant d'ajouter un mutage dans le schéma GCGestCom
        /// </summary>
        /// <param name="mutage">Objet contenant les infos</param>
        /// <returns>Le résultat de l'opération</returns>
        public static BusinessResult AjouterMutage(Mutage mutage)
        {
            BusinessResult result = new BusinessResult();
            #region création du contexte de données
            using (GCDataAccessSession databaseAccessSession
                                    = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                #region Commande SQL
                // The column list and the VALUES list are positional and must stay in the same
                // order. DtSysteme takes CURRENT_TIMESTAMP from the server, and every other value
                // comes from RenseignerParamCreerModifierTableMutage.
                string commandInsert = "INSERT INTO GcGestCom.Mutage" +
                    " (DomaineId, Id, NrPiece, SocieteId, DepotId, MvtComptaMatId, MvtStockId, Dt, DtSysteme, " +
                    "ContenantMoutId, ContenantProduitUtiliseId, " + "ProduitMoutId, VolumeMout, LotMoutId, ProduitUtiliseId, MillesimeProduitUtiliseId, CuveeProduitUtiliseId, DetentionDroitProduitUtiliseId, EtatFiscalLogeProduitUtiliseId, " +
                    "LotProduitUtiliseId, ProduitFabriqueId, DetentionDroitProduitFabriqueId, EtatFiscalLogeProduitFabriqueId, MillesimeProduitFabriqueId, LotProduitFabriqueId, CuveeProduitFabriqueId, ContenantProduitFabriqueId, VolumeUtilise, " +
                    "DegreProduitUtilise, PMPAProduitUtilise, PMPAMout, DegreProduitFabrique, PrixRevient, Pertes, NomenclatureId, ClientId) " + " VALUES(@DomaineId, @Id ," +
                    " @NrPiece, @SocieteId, @DepotId, @MvtComptaMatId, @MvtStockId, @Dt, CURRENT_TIMESTAMP, " +
                    " @ContenantMoutId, @ContenantProduitUtiliseId, @ProduitMoutId, @VolumeMout, @LotMoutId, @ProduitUtiliseId, @MillesimeProduitUtiliseId, @CuveeProduitUtiliseId, @DetentionDroitProduitUtiliseId, " +
                    "@EtatFiscalLogeProduitUtiliseId, @LotProduitUtiliseId, @ProduitFabriqueId, @DetentionDroitProduitFabriqueId, @EtatFiscalLogeProduitFabriqueId, @MillesimeProduitFabriqueId, @LotProduitFabriqueId, @CuveeProduitFabriqueId, @ContenantProduitFabriqueId, @VolumeUtilise, " +
                    "@DegreProduitUtilise, @PMPAProduitUtilise, @PMPAMout, @DegreProduitFabrique, @PrixRevient, @Pertes, @NomenclatureId, @ClientId) ";
                #endregion
                #region création de la commande SQL
                using (DataAccessCommand dataAccessCommand = databaseAccessSession.CreateSqlCommand(commandInsert))
                {

                    #region initialisation des paramètres de la commande
                    // mutage.Id must already be set by the caller. This method does not generate
                    // it, and a duplicate key makes the insert fail through the session.
                    RenseignerParamCreerModifierTableMutage(dataAccessCommand, mutage);
                    #endregion
                    dataAccessCommand.ExecuteNonQuery();
                }
                #endregion

                if (result.IsSuccess)
                {
                    databaseAccessSession.Complete();
                }
            }
            #endregion
            return result;
        }
        #endregion AjouterMutage

        #region DonnerVolumeMutageSurCampagnePourFamille

        /// <summary>
        /// Returns the total volume of all mutages dated from the campaign start onward, for one
        /// depot and company, whose fabricated product belongs to a family linked to the given
        /// VinAlcId.
        /// </summary>
        public static BusinessResult<decimal?> DonnerVolumeMutageSurCampagnePourFamille(Guid vinAlcId, Guid depotId, Guid societeId, DateTime dateDebutCampagne)
        {
            BusinessResult<decimal?> result = new BusinessResult<decimal?>();
            // Each row contributes alcohol plus must. For example, rows (VolumeUtilise 10,
            // VolumeMout 90) and (5, 45) give 100 + 50 = 150. A row where either column is NULL
            // adds NULL, and SUM skips it. With no matching row at all, SQL SUM returns NULL,
            // which is why the result type is decimal?.
            const string CommandText = "SELECT SUM(m.VolumeUtilise + m.VolumeMout) " +
                "FROM GCGestCom.Mutage m " +
                "INNER JOIN GCGestCom.Produit p ON p.DomaineId = m.DomaineId AND p.DomaineId = m.DomaineId AND p.Id = m.ProduitFabriqueId " +
                "INNER JOIN GCGestCom.FamPdt fp\tON fp.DomaineId = m.DomaineId AND p.FamPdtId= fp.Id " +
                "WHERE m.DomaineId = @DOMAINEID " +
                "AND fp.VinAlcId = @VINALCID " +
                "AND m.DepotId = @DEPOTID " +
                "AND m.SocieteId = @SOCIETEID " +
                "AND m.Dt >= @DTDEBUTCAMP";
            #region création du contexte de données
            using (GCDataAccessSession session
                                    = new GCDataAccessSession(result, typeof(ChaptalisationDAL)))
            {
                #region Création de la commande SQL
                using (DataAccessCommand command = session.CreateSqlCommand(CommandText))
                {
                    RenseignerParamDonnerVolumeMutageSurCampagnePourFamille(command, vinAlcId, depotId, societeId, dateDebutCampagne);
                    // CommandResultAsDecimal can be null for the empty case above, and it is
                    // stored as is. Callers must handle a null total.
                    result.Value = command.ExecuteScalar().CommandResultAsDecimal;
                }
                #endregion
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            #endregion
            return result;
        }

        #endregion DonnerVolumeMutageSurCampagnePourFamille

        #region MettreAJourSuiteValorisation

        /// <summary>
        /// Permet de répercuter les valeurs du mutage les valeurs du mouvements.
        /// </summary>
        /// <param name="mutage">le document final.</param>
        /// <param name="br">montage de BusinessResult.</param>
        public static void MettreAJourSuiteValorisation(Mutage mutage, BusinessResult br)
        {
            // Only br is checked. mutage is dereferenced immediately through MvtStockId and later
            // through its product objects and Fournitures.
            if (br == null)
            {
                throw new ArgumentNullException("br");
            }

            // The caller's BusinessResult is used directly, so failures from every update below
            // accumulate in br. This method returns nothing itself.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(HabillageDAL)))
            {
                // Loads the stock movement and its detail lines. Every detail line updated below
                // is chosen from this in-memory list, not by querying again.
                MvtStock mvtStock = MvtStockDAL.ChargerMvtStock(mutage.MvtStockId, br);

                // Both dictionaries are keyed by MutageFourniture.Id. This one maps to the entry
                // detail found in step 1; the other maps to the matching consumption (exit) detail
                // whose price step 2 updates.
                Dictionary<Guid, Guid?> dicoMvtStockFournitureVsMutageFourniture = new Dictionary<Guid, Guid?>();
                Dictionary<Guid, Guid?> dicoMvtStockConsoVsMutageFourniture = new Dictionary<Guid, Guid?>();

                #region Mise à jour du mutage
                // Writes the valued prices back onto the header: alcohol PMPA, must PMPA and cost
                // price of the fabricated article.
                using (DataAccessCommand commandEntete
                    = session.CreateSqlCommand("UPDATE GCGestCom.Mutage SET PMPAProduitUtilise=@PMPAALCOOL, PMPAMout=@PMPAMOUT, " +
                    "PrixRevient=@PRIXREVIENT " + " WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                {
                    commandEntete.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandEntete.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mutage.Id);
                    commandEntete.SetParam("@PMPAALCOOL", mutage.PMPAAlcoolUtilise);
                    commandEntete.SetParam("@PMPAMOUT", mutage.PMPAMout);
                    commandEntete.SetParam("@PRIXREVIENT", mutage.PrixRevientArticleFabrique);
                    commandEntete.ExecuteNonQuery();
                }
                #endregion

                #region Mise à jour du mouvement d'entrée du produit fabriqué
                // The entry line of the fabricated product is found by direction code, compared
                // case-insensitively, and by product id. If several lines match, only the first
                // gets the cost price.
                MvtStockDetail mvtStockDetailEntree =
                    mvtStock.MvtStockDetail.FirstOrDefault(mvt => (string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase)
                    && object.Equals(mutage.ProduitFabrique.Id, mvt.ProduitId)));
                if (mvtStockDetailEntree != null)
                {
                    using (DataAccessCommand command
                   = session.CreateSqlCommand(
                       "UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE" +
                       " WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        // The fabricated product enters stock at the mutage's cost price.
                        command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, mutage.PrixRevientArticleFabrique);
                        command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtStockDetailEntree.Id);
                        command.ExecuteNonQuery();
                    }
                }
                #endregion

                #region Mise à jour des MVT consommés dans la mutage à partir de la fourniture de produit
                #region Documents de mutage issus d'une chaine de production annexe (parfois appelé habillage) : Alcool seul dans le mutage, une seule ligne de fourniture mais plusieurs mouvements
                #region Maj du mouvement de sortie (Alcool)

                // The exit line whose product is the alcohol used gets the alcohol PMPA. When no
                // such line exists, the step is skipped silently.
                MvtStockDetail mvtStockDetailSortieAlcool =
                    mvtStock.MvtStockDetail.FirstOrDefault(mvt => (string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase)
                    && object.Equals(mutage.ProduitUtilise.Id, mvt.ProduitId)));

                if (mvtStockDetailSortieAlcool != null)
                {
                    using (DataAccessCommand command
                            = session.CreateSqlCommand(
                            "UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE" +
                                " WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, mutage.PMPAAlcoolUtilise);
                        command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtStockDetailSortieAlcool.Id);
                        command.ExecuteNonQuery();
                    }
                }

                #endregion

                #region Mise à jour du mouvement d'entrée de l'alcool (éclaté dans le mouvement de sortie)
                // Picks the first exit line that is not the alcohol, has no parent detail, and
                // whose quantity equals the must volume. For example, VolumeMout 120.5 matches a
                // line with Quantite 120.5 after Convert.ToDecimal, but not 120.4. That line is
                // priced at the must PMPA.
                MvtStockDetail mvtStockDetailEntreeEclateAlcool =
                    mvtStock.MvtStockDetail.FirstOrDefault(mvt => (string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase)
                    && !object.Equals(mutage.ProduitUtilise.Id, mvt.ProduitId) && Lanlavik.GuidHelper.IsNullOrEmpty(mvt.ParentMvtStockDetailId) && mutage.VolumeMout == Convert.ToDecimal(mvt.Quantite)));
                if (mvtStockDetailEntreeEclateAlcool != null)
                {
                    using (DataAccessCommand command
                        = session.CreateSqlCommand(
                        "UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE" +
                            " WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, mutage.PMPAMout);
                        command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, mvtStockDetailEntreeEclateAlcool.Id);
                        command.ExecuteNonQuery();
                    }
                }
                #endregion

                #region Mise à jour des mouvements de sortie de moût éclaté suivant les mouvements de fourniture de moût
                //Etape 1 : Récupération de l'id de document des mouvemnts de sortie correpondant aux mouvements d'entrée du moût fabriqué
                foreach (MutageFourniture detail in mutage.Fournitures)
                {
                    // Step 1 takes the first entry line of the movement. The lambda does not
                    // depend on the current supply line, so every supply line gets the same entry
                    // line.
                    MvtStockDetail mvtCorrespondant = mvtStock.MvtStockDetail.FirstOrDefault(mvt => (string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase)));
                    if (mvtCorrespondant != null)
                    {
                        // Dictionary.Add throws on a repeated key, so two supply lines with the
                        // same Id in mutage.Fournitures would raise an exception here.
                        dicoMvtStockFournitureVsMutageFourniture.Add(detail.Id, mvtCorrespondant.Id);
                        // Among the exit lines whose parent is that entry line, it keeps the first
                        // one matching the supply line on product, lot, depot, stock unit
                        // (case-insensitive) and exact quantity. For example, Qt 50 matches
                        // Quantite 50 but not 50.0001, since the double comparison is exact.
                        MvtStockDetail mvtFourni = mvtStock.MvtStockDetail.FindAll(mvt => (string.Equals(mvt.MvtStockSensId, StockCst.MvtStockSensCode.Sortie, StringComparison.OrdinalIgnoreCase) && (mvt.ParentMvtStockDetailId.Equals(mvtCorrespondant.Id))
                            )).FirstOrDefault(mvt => (mvt.ProduitId.Equals(detail.ProduitId) && Lanlavik.GuidHelper.IsEqual(mvt.LotId, detail.LotId) && Lanlavik.GuidHelper.IsEqual(mvt.DepotId, detail.DepotId) &&
                                string.Equals(mvt.UniteStockId, detail.UniteStockId, StringComparison.OrdinalIgnoreCase) && mvt.Quantite == Convert.ToDouble(detail.Qt)));
                        // A supply line with no matching exit line gets no entry in the
                        // consumption dictionary, so step 2 only updates its own Pmpa.
                        if (mvtFourni != null)
                        {
                            dicoMvtStockConsoVsMutageFourniture.Add(detail.Id, mvtFourni.Id);
                        }
                    }
                }
                #region Etape 2 : Mise à jout des MouvementCorrespondant MvtStock + MutageFourniture + MvtStockDetail (d'id stockée à l'étape 1)
                // Step 2 runs for every supply line, whether or not step 1 found a movement for
                // it.
                foreach (MutageFourniture fourniture in mutage.Fournitures)
                {
                    #region Maj mutageFourniture
                    // The supply line's Pmpa is stored even when it is null. SetParam receives the
                    // nullable value as it stands.
                    using (DataAccessCommand command
                        = session.CreateSqlCommand(
                        "UPDATE GCGestCom.MutageFourniture SET Pmpa=@PMPA" +
                            " WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                    {
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, fourniture.Id);
                        command.SetParam("@PMPA", fourniture.Pmpa);
                        command.ExecuteNonQuery();
                    }
                    #endregion
                    #region Maj détail des mouvements de conso dans la mutage
                    // The dictionary lookup guards the index below. Only supply lines matched in
                    // step 1 update a stock detail.
                    if (dicoMvtStockConsoVsMutageFourniture.ContainsKey(fourniture.Id))
                    {
                        using (DataAccessCommand command
                        = session.CreateSqlCommand(
                        "UPDATE GCGestCom.MvtStockDetail SET PrixUnitaire=@PRIXUNITAIRE" +
                            " WHERE DomaineId = @DOMAINEID AND Id=@ID"))
                        {
                            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                            // .Value is safe here because step 1 only stores non-null ids from
                            // found detail lines.
                            command.SetParam(ParametresSQLCommun.Commun.Id.ParameterName, dicoMvtStockConsoVsMutageFourniture[fourniture.Id].Value);
                            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, fourniture.Pmpa);
                            command.ExecuteNonQuery();
                        }
                    }
                    #endregion
                }
                #endregion
                #endregion
                #endregion
                #endregion

                // A single Complete covers the header, the detail lines and the supply lines.
                // Because each update runs in this one session, none is completed alone.
                if (br.IsSuccess)
                {
                    session.Complete();
                }
            }
        }
        #endregion MettreAJourSuiteValorisation

        #region DonnerListeIdepuisListeNrPiece

        /// <summary>
        /// Maps document numbers (NrPiece) to mutage ids in the current domain. Unknown numbers
        /// produce nothing, so the output can be shorter than the input. The order of the ids is
        /// not defined, because the query has no ORDER BY.
        /// </summary>
        public static BusinessResult<List<Guid>> DonnerListeIdepuisNrPiece(List<int> listeNrPiece)
        {
            // A null list is a caller error and throws. An empty list is handled just below.
            if (listeNrPiece == null)
            {
                throw new ArgumentNullException("listeNrPiece");
            }

            BusinessResult<List<Guid>> br = new BusinessResult<List<Guid>>();
            br.Value = new List<Guid>();
            // Returns the empty list without opening a session or sending an empty table parameter
            // to the server.
            if (listeNrPiece.Count == 0)
            {
                return br;
            }

            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PmpaDAL)))
            {
                // The command is created with empty text. The table parameter is attached first
                // and the SQL text is set afterwards, before execution.
                using (DataAccessCommand commande = session.CreateSqlCommand(""))
                {
                    #region parametres
                    // Table-valued parameter with one row per number: the domain and the integer
                    // value. These are read back in SQL as DomainId and [Value].
                    Lanlavik.Progiciel.Data.SqlClient.DataAccessTableParameterDomainInt paramTableListeNrPiece = new Progiciel.Data.SqlClient.DataAccessTableParameterDomainInt("@ListeNrPiece");
                    foreach (int nrPiece in listeNrPiece)
                    {
                        // A repeated number in listeNrPiece adds a second row. The inner join then
                        // returns the same mutage id twice.
                        paramTableListeNrPiece.AddLine(GCService.RenvoyerDomaine(), nrPiece);
                    }

                    commande.SetParam(paramTableListeNrPiece);
                    commande.SetParam("@DomaineId", GCService.RenvoyerDomaine());
                    #endregion

                    #region requete SQL
                    // The join matches both domain and number. If several mutages share a NrPiece,
                    // all of their ids are returned.
                    commande.CommandText = "SELECT M.Id "
                    + "FROM GcGestCom.Mutage M "
                    + " INNER JOIN @ListeNrPiece LISTENRPIECE ON LISTENRPIECE.DomainId=M.DomaineId AND LISTENRPIECE.[Value] = M.NrPiece "
                    + " WHERE M.DomaineId = @DOMAINEID ";
                    #endregion

                    using (DataAccessReaderResult dataReader = commande.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            br.Value.Add(dataReader.GetGuidValue("Id"));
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

        #endregion DonnerListeIdepuisListeNrPiece

        #region Mutage Fourniture
        #region SauverMutageListeFourniture

        /// <summary>
        /// Makes the stored supply lines of mutageId equal to listeFourniture: matching ids are
        /// updated, new ids are inserted, and rows of this mutage absent from the list are deleted.
        /// An empty list therefore deletes every supply line of the mutage.
        /// </summary>
        public static BusinessResult SauverMutageListeFourniture(Guid mutageId, List<MutageFourniture> listeFourniture)
        {
            // A null list is rejected before any session opens. An empty list is still valid and
            // means "no supply lines".
            Requires.NotNull(listeFourniture, "listeFourniture");

            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                // One command object carries every statement, so all of them run on the same
                // connection. The #tMutageFourniture local temp table is only visible on that
                // connection.
                using (DataAccessCommand command = session.CreateSqlCommand(""))
                {
                    //creation d'une table temporaire
                    ConstruireCommandCreerTempTableMutageFourniture(command);
                    command.ExecuteNonQuery();
                    // Clears parameters between statements, so that parameters from one step do
                    // not stay on the command for the next.
                    command.ClearParams();

                    // Each stage runs only if the previous ones left the result successful.
                    if (result.IsSuccess)
                    {
                        //remplissage de la table avec les factures fournitures
                        foreach (MutageFourniture item in listeFourniture)
                        {
                            // One INSERT per supply line. For n lines that means n round trips,
                            // each with its parameters rebuilt and then cleared.
                            ConstruireCommandRemplirTempTableMutageFourniture(command, item, mutageId);
                            command.ExecuteNonQuery();
                            command.Parameters.Clear();
                            // Stops filling at the first failure. The merge is then skipped, so
                            // the real table is left untouched.
                            if (!result.IsSuccess)
                            {
                                break;
                            }
                        }

                        if (result.IsSuccess)
                        {
                            //merge entre la table temporaire et la table de données
                            ConstruireCommandMergeMutageFourniture(command, mutageId);
                            // The merge is what changes GCGestCom.MutageFourniture. Everything
                            // before it only works on the temp table.
                            command.ExecuteNonQuery();
                            command.ClearParams();

                            if (result.IsSuccess)
                            {
                                // The temp table is dropped only on full success. After a failure
                                // it stays until SQL Server removes it at the end of the
                                // connection's session.
                                ConstruireCommandDetruireTempTableMutageFourniture(command);
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Drops the temp table. It must run last, after the merge that reads it.
        /// </summary>
        private static void ConstruireCommandDetruireTempTableMutageFourniture(DataAccessCommand command)
        {
            command.CommandText = "DROP table #tMutageFourniture;";
        }

        /// <summary>
        /// Builds the MERGE from the temp table into MutageFourniture, keyed on DomaineId and Id.
        /// </summary>
        private static void ConstruireCommandMergeMutageFourniture(DataAccessCommand command, Guid mutageId)
        {
            // In SQL Server a MERGE must end with a semicolon, hence the trailing ";". The NOT
            // MATCHED BY SOURCE branch is limited to this domain and mutage, so supply lines of
            // other mutages are never deleted. A matched row also gets its MutageId rewritten to
            // the Source value.
            command.CommandText = "MERGE INTO GCGestCom.MutageFourniture AS Target " +
                                   "USING #tMutageFourniture AS Source " +
                                   "ON Source.DomaineId = Target.DomaineId AND Target.Id = Source.Id " +
                                   "WHEN MATCHED THEN UPDATE SET Target.DepotId = Source.DepotId, Target.LotId = Source.LotId, Target.ProduitId = Source.ProduitId, " +
                                   "Target.Quantite = Source.Quantite, Target.QuantiteDispo = Source.QuantiteDispo, Target.UniteStockId = Source.UniteStockId, Target.FournisseurId = Source.FournisseurId, " +
                                   "Target.Pmpa = Source.Pmpa, Target.MutageId = Source.MutageId " +
                                   "WHEN NOT MATCHED BY TARGET THEN INSERT (DomaineId, Id, Quantite, QuantiteDispo, DepotId, LotId, ProduitId, FournisseurId, UniteStockId, MutageId, Pmpa) " +
                                   "VALUES (Source.DOMAINEID, Source.ID, Source.QUANTITE, Source.QUANTITEDISPO, Source.DEPOTID, Source.LOTID, Source.PRODUITID, Source.FOURNISSEURID, Source.UNITESTOCKID, Source.MUTAGEID, Source.PMPA) " +
                                   "WHEN NOT MATCHED BY Source AND Target.DomaineId = @DOMAINEID AND Target.MutageId = @MUTAGEID THEN DELETE " +
                                   ";";

            // These two parameters are used only by the delete branch of the MERGE, and they must
            // be bound after the previous ClearParams.
            command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("@MUTAGEID", mutageId);
        }

        /// <summary>
        /// Adds one supply line to the temp table. The column order matches the VALUES list, and
        /// every row is stamped with the target mutageId.
        /// </summary>
        private static void ConstruireCommandRemplirTempTableMutageFourniture(DataAccessCommand command, MutageFourniture fourniture, Guid mutageId)
        {
            command.CommandText = "INSERT INTO #tMutageFourniture (DomaineId, Id, Quantite, QuantiteDispo, DepotId, LotId, " +
                                  "ProduitId, FournisseurId, UniteStockId, MutageId, Pmpa) " +
                                  "VALUES(@DOMAINEID, @ID, @QUANTITE, @QUANTITEDISPO, @DEPOTID, @LOTID," +
                                  "@PRODUITID,@FOURNISSEURID, @UNITESTOCKID, @MUTAGEID, @PMPA) ";

            RenseignerParamCreerModifierTableMutageFourniture(command, fourniture, mutageId);
        }

        /// <summary>
        /// Must run first. SELECT INTO with a WHERE clause that is never true copies the column
        /// layout of MutageFourniture into #tMutageFourniture without copying any row.
        /// </summary>
        private static void ConstruireCommandCreerTempTableMutageFourniture(DataAccessCommand command)
        {
            command.CommandText = "SELECT * INTO #tMutageFourniture FROM GCGestCom.MutageFourniture WHERE 1=0";
        }
        #endregion

        #region SupprimerMutageListeFourniture
        ///<summary>Méthode permettant de supprimer les mutageFournitures d'un mutage dans le schéma GCGestCom</summary>
        ///<param name="mutageId">Objet contenant les infos du mutage</param>
        ///<returns>Le résultat de l'opération</returns>
        public static BusinessResult SupprimerMutageListeFourniture(Guid mutageId)
        {
            // Removes every supply line of the mutage in the current domain. The mutage header is
            // not touched.
            string cmdSQLDelete = "DELETE FROM GCGestCom.MutageFourniture WHERE DomaineId = @DOMAINEID AND MutageId = @MUTAGEID ";
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(cmdSQLDelete))
                {
                    command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
                    command.SetParam("MUTAGEID", mutageId);

                    command.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion

        #region ChargerMutageFournitureParId
        /// <summary>
        /// Returns the supply lines of one mutage. The list is empty, not null, when the mutage has
        /// none or is unknown.
        /// </summary>
        public static BusinessResult<List<MutageFourniture>> ChargerMutageFournitureParId(Guid mutageId)
        {
            BusinessResult<List<MutageFourniture>> result = new BusinessResult<List<MutageFourniture>>();
            result.Value = new List<MutageFourniture>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                // The rows are filtered on MutageId, not on the supply line's own Id.
                string cmdSQL = " SELECT "
                                + " m.Id, "
                                + " m.Quantite, "
                                + " m.QuantiteDispo, "
                                + " m.LotId, "
                                + " m.ProduitId, "
                                + " m.DepotId, "
                                + " m.FournisseurId, "
                                + " m.UniteStockId, "
                                + " m.Pmpa "
                                + " FROM GCGestCom.MutageFourniture m "
                                + " WHERE m.DomaineId = @DOMAINEID AND m.MutageId = @ID";

                using (DataAccessCommand command = session.CreateSqlCommand(cmdSQL))
                {
                    // RenseignerParamMutageBase binds the mutage id to the @ID parameter, which
                    // this query compares with MutageId.
                    RenseignerParamMutageBase(command, mutageId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            MutageFourniture mutageFourniture = AlimenterMutageFournitureDepuisDataReader(reader);
                            result.Value.Add(mutageFourniture);
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }
        #endregion
        #endregion
        #region Méthodes privées

        /// <summary>
        /// Binds the domain and the id, the two keys shared by the single-mutage statements and the
        /// supply-line read.
        /// </summary>
        private static void RenseignerParamMutageBase(DataAccessCommand commande, Guid mutageId)
        {
            commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            commande.SetParam("Id", mutageId);
        }

        /// <summary>
        /// Fills every parameter of both the INSERT and the UPDATE of Mutage. ProduitUtilise and
        /// ProduitFabrique must be non-null, because their properties are read directly.
        /// </summary>
        private static void RenseignerParamCreerModifierTableMutage(DataAccessCommand commande, Mutage mutage)
        {
            commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            commande.SetParam("Id", mutage.Id);
            commande.SetParam("NrPiece", mutage.NrPiece);
            commande.SetParam("SocieteId", mutage.SocieteId);
            commande.SetParam("DepotId", mutage.DepotId);
            commande.SetParam("MvtComptaMatId", mutage.MvtComptaMatId);
            // The mutage is linked to the stock movement it created. MettreAJourSuiteValorisation
            // later reloads that movement through this id.
            commande.SetParam("MvtStockId", mutage.MvtStockId); //id du mouvemnt créer "mere"
            commande.SetParam("Dt", mutage.Dt);
            commande.SetParam("ProduitUtiliseId", mutage.ProduitUtilise.Id);
            commande.SetParam("DetentionDroitProduitUtiliseId", mutage.ProduitUtilise.DetentionDroitId);
            commande.SetParam("EtatFiscalLogeProduitUtiliseId", mutage.ProduitUtilise.EtatFiscalId);
            commande.SetParam("MillesimeProduitUtiliseId", mutage.ProduitUtilise.MillesimeId);
            commande.SetParam("CuveeProduitUtiliseId", mutage.ProduitUtilise.CuveeId);
            commande.SetParam("LotProduitUtiliseId", mutage.ProduitUtilise.LotId);
            commande.SetParam("ContenantProduitUtiliseId", mutage.ContenantAlcoolUtiliseId);
            // Degree, PMPA and volume of the alcohol come from different properties: Degre from
            // the product object, the other two from the mutage itself.
            commande.SetParam("DegreProduitUtilise", mutage.ProduitUtilise.Degre);
            commande.SetParam("PMPAProduitUtilise", mutage.PMPAAlcoolUtilise);
            commande.SetParam("VolumeUtilise", mutage.VolumeAlcoolUtilise);
            commande.SetParam("ProduitMoutId", mutage.ProduitMoutId);
            commande.SetParam("VolumeMout", mutage.VolumeMout);
            commande.SetParam("PMPAMout", mutage.PMPAMout);
            commande.SetParam("LotMoutId", mutage.LotMoutId);
            commande.SetParam("ContenantMoutId", mutage.ContenantMoutId);
            commande.SetParam("ProduitFabriqueId", mutage.ProduitFabrique.Id);
            commande.SetParam("DetentionDroitProduitFabriqueId", mutage.ProduitFabrique.DetentionDroitId);
            commande.SetParam("EtatFiscalLogeProduitFabriqueId", mutage.ProduitFabrique.EtatFiscalId);
            commande.SetParam("MillesimeProduitFabriqueId", mutage.ProduitFabrique.MillesimeId);
            commande.SetParam("LotProduitFabriqueId", mutage.ProduitFabrique.LotId);
            commande.SetParam("CuveeProduitFabriqueId", mutage.ProduitFabrique.CuveeId);
            commande.SetParam("ContenantProduitFabriqueId", mutage.ContenantArticleFabriqueId);
            commande.SetParam("DegreProduitFabrique", mutage.ProduitFabrique.Degre);
            commande.SetParam("PrixRevient", mutage.PrixRevientArticleFabrique);
            commande.SetParam("Pertes", mutage.Pertes);
            commande.SetParam("NomenclatureId", mutage.NomenclatureId);
            commande.SetParam("ClientId", mutage.ClientId);
        }

        /// <summary>
        /// Parameter names match the @-names in the temp table INSERT. The quantity is bound from
        /// Qt and the available quantity from QtDispo.
        /// </summary>
        private static void RenseignerParamCreerModifierTableMutageFourniture(DataAccessCommand command, MutageFourniture mutageFourniture, Guid mutageId)
        {
            command.SetParam("DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("ID", mutageFourniture.Id);
            command.SetParam("DEPOTID", mutageFourniture.DepotId);
            command.SetParam("LOTID", mutageFourniture.LotId);
            command.SetParam("PRODUITID", mutageFourniture.ProduitId);
            command.SetParam("QUANTITE", mutageFourniture.Qt);
            command.SetParam("MUTAGEID", mutageId);
            command.SetParam("QUANTITEDISPO", mutageFourniture.QtDispo);
            command.SetParam("FOURNISSEURID", mutageFourniture.FournisseurId);
            command.SetParam("UNITESTOCKID", mutageFourniture.UniteStockId);
            command.SetParam("PMPA", mutageFourniture.Pmpa);
        }

        /// <summary>
        /// Binds the five filters of the campaign volume query. The date is passed as given, so the
        /// caller chooses the exact campaign start instant.
        /// </summary>
        private static void RenseignerParamDonnerVolumeMutageSurCampagnePourFamille(DataAccessCommand command, Guid vinAlcId, Guid depotId, Guid societeId, DateTime dateDebutCampagne)
        {
            command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            command.SetParam("@VINALCID", vinAlcId);
            command.SetParam("@DEPOTID", depotId);
            command.SetParam("@SOCIETEID", societeId);
            command.SetParam("@DTDEBUTCAMP", dateDebutCampagne);
        }

        /// <summary>
        /// Copies one reader row onto an existing Mutage. It replaces both product objects with new
        /// StockProduit instances, so no earlier product data on the object survives.
        /// </summary>
        private static void AlimenterMutageDepuisDataAccessReaderResult(DataAccessReaderResult reader, Mutage mutage)
        {
            mutage.Id = reader.GetGuidValue("Id");
            mutage.NrPiece = reader.GetValue<int>("NrPiece");
            mutage.SocieteId = reader.GetGuidValue("SocieteId");
            mutage.DepotId = reader.GetGuidValue("DepotId");
            mutage.MvtComptaMatId = reader.GetGuidValue("MvtComptaMatId");
            mutage.MvtStockId = reader.GetGuidValue("MvtStockId");
            mutage.Dt = reader.GetValue<DateTime>("Dt");
            mutage.DtSysteme = reader.GetValue<DateTime>("DtSysteme");

            // Product columns are split between the StockProduit object (id, packaging, tax ids,
            // vintage, cuvee, lot, degree) and properties on the mutage itself (container, PMPA,
            // volume).
            mutage.ProduitUtilise = new Produits.StockProduit();
            mutage.ProduitUtilise.Id = reader.GetGuidValue("ProduitUtiliseId");
            mutage.ProduitUtilise.CondiId = reader.GetGuidValue("CondiProduitUtiliseId");
            mutage.ProduitUtilise.DetentionDroitId = reader.GetStringValue("DetentionDroitProduitUtiliseId");
            mutage.ProduitUtilise.EtatFiscalId = reader.GetStringValue("EtatFiscalLogeProduitUtiliseId");
            mutage.ProduitUtilise.MillesimeId = reader.GetNullableValue<Guid>("MillesimeProduitUtiliseId");
            mutage.ProduitUtilise.CuveeId = reader.GetNullableValue<Guid>("CuveeProduitUtiliseId");
            mutage.ProduitUtilise.LotId = reader.GetNullableValue<Guid>("LotProduitUtiliseId");
            mutage.ContenantAlcoolUtiliseId = reader.GetNullableValue<Guid>("ContenantProduitUtiliseId");
            // Degree and volume are read as non-null values, while the PMPA is read as nullable.
            // Only the PMPA may be NULL in the database.
            mutage.ProduitUtilise.Degre = reader.GetValue<double>("DegreProduitUtilise");
            mutage.PMPAAlcoolUtilise = reader.GetNullableValue<double>("PMPAProduitUtilise");
            mutage.VolumeAlcoolUtilise = reader.GetValue<decimal>("VolumeUtilise");

            mutage.ProduitMoutId = reader.GetGuidValue("ProduitMoutId");
            mutage.VolumeMout = reader.GetValue<decimal>("VolumeMout");
            mutage.PMPAMout = reader.GetNullableValue<double>("PMPAMout");
            mutage.LotMoutId = reader.GetNullableValue<Guid>("LotMoutId");
            mutage.ContenantMoutId = reader.GetNullableValue<Guid>("ContenantMoutId");

            mutage.ProduitFabrique = new Produits.StockProduit();
            mutage.ProduitFabrique.Id = reader.GetGuidValue("ProduitFabriqueId");
            mutage.ProduitFabrique.CondiId = reader.GetGuidValue("CondiProduitFabriqueId");
            mutage.ProduitFabrique.DetentionDroitId = reader.GetStringValue("DetentionDroitProduitFabriqueId");
            mutage.ProduitFabrique.EtatFiscalId = reader.GetStringValue("EtatFiscalLogeProduitFabriqueId");
            mutage.ProduitFabrique.MillesimeId = reader.GetNullableValue<Guid>("MillesimeProduitFabriqueId");
            mutage.ProduitFabrique.LotId = reader.GetNullableValue<Guid>("LotProduitFabriqueId");
            mutage.ProduitFabrique.CuveeId = reader.GetNullableValue<Guid>("CuveeProduitFabriqueId");
            mutage.ContenantArticleFabriqueId = reader.GetNullableValue<Guid>("ContenantProduitFabriqueId");
            mutage.ProduitFabrique.Degre = reader.GetValue<double>("DegreProduitFabrique");
            // A NULL PrixRevient becomes 0: the empty nullable double is boxed to null, and
            // Convert.ToDecimal returns 0 for null. A stored 12.5 becomes 12.5m.
            mutage.PrixRevientArticleFabrique = Convert.ToDecimal(reader.GetNullableValue<double>("PrixRevient"), CultureInfo.CurrentCulture);
            mutage.NomenclatureId = reader.GetNullableValue<Guid>("NomenclatureId");
            mutage.ClientId = reader.GetNullableValue<Guid>("ClientId");
            // Pertes stays nullable, unlike PrixRevient, which is converted to 0 when NULL.
            mutage.Pertes = reader.GetNullableValue<decimal>("Pertes");
        }

        /// <summary>
        /// Builds a new supply line from one reader row. The column names must match the SELECT in
        /// ChargerMutageFournitureParId.
        /// </summary>
        private static MutageFourniture AlimenterMutageFournitureDepuisDataReader(DataAccessReaderResult dataReader)
        {
            MutageFourniture mutageFourniture = new MutageFourniture()
                                                     {
                                                         Id = dataReader.GetGuidValue("Id"),
                                                         DepotId = dataReader.GetGuidValue("DepotId"),
                                                         LotId = dataReader.GetNullableValue<Guid>("LotId"),
                                                         Qt = dataReader.GetValue<double>("Quantite"),
                                                         ProduitId = dataReader.GetGuidValue("ProduitId"),
                                                         QtDispo = dataReader.GetValue<double>("QuantiteDispo"),
                                                         FournisseurId = dataReader.GetNullableValue<Guid>("FournisseurId"),
                                                         UniteStockId = dataReader.GetStringValue("UniteStockId"),
                                                         Pmpa = dataReader.GetNullableValue<double>("Pmpa")
                                                     };
            return mutageFourniture;
        }
        #endregion

        #region Purge

        /// <summary>
        /// Deletes the supply lines of every mutage of the company dated on or before
        /// dtSuppression. The date filter is read from the parent Mutage row through the join.
        /// </summary>
        public static BusinessResult PurgerHistoriqueMutageFourniture(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession databaseAccessSession = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                #region Commande SQL
                // Must run before PurgerHistoriqueMutage: once the headers are deleted, the join
                // finds no parent and these child rows would no longer match.
                const string cmdDelete = "DELETE mf " +
                                         "FROM GCGestCom.MutageFourniture mf INNER JOIN GCGestCom.Mutage m ON m.DomaineId = mf.DomaineId AND m.Id = mf.MutageId " +
                                         "WHERE mf.DomaineId = @DOMAINEID AND m.SocieteId = @SOCIETEID " +
                                         "AND m.Dt <= @DTSUP";
                #endregion

                #region creation de la commande SQL et initialistaion de ses paramètres
                using (DataAccessCommand commande = databaseAccessSession.CreateSqlCommand(cmdDelete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    #endregion

                    #region execution params
                    commande.ExecuteNonQuery();
                    #endregion
                }

                if (result.IsSuccess)
                {
                    databaseAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the comments of mutages of the company dated on or before dtSuppression. It uses
        /// the same join on the parent header as the supply-line purge, so it must also run before
        /// the header purge.
        /// </summary>
        public static BusinessResult PurgerHistoriqueMutageCommentaire(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult result = new BusinessResult();

            using (GCDataAccessSession databaseAccessSession = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                #region Commande SQL
                const string cmdDelete = "DELETE mc " +
                                         "FROM GCGestCom.MutageCommentaire mc INNER JOIN GCGestCom.Mutage m ON m.DomaineId = mc.DomaineId AND m.Id = mc.MutageId " +
                                         "WHERE mc.DomaineId = @DOMAINEID AND m.SocieteId = @SOCIETEID " +
                                         "AND m.Dt <= @DTSUP";
                #endregion
                #region creation de la commande SQL et initialistaion de ses paramètres
                using (DataAccessCommand commande = databaseAccessSession.CreateSqlCommand(cmdDelete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    #endregion

                    #region execution params
                    commande.ExecuteNonQuery();
                    #endregion
                }

                if (result.IsSuccess)
                {
                    databaseAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes the mutage headers of the company dated on or before dtSuppression and returns
        /// how many rows were removed.
        /// </summary>
        public static BusinessResult<int> PurgerHistoriqueMutage(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            using (GCDataAccessSession databaseAccessSession = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                #region Commande SQL
                const string cmdDelete = "DELETE FROM GCGestCom.Mutage " +
                                        "WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID " +
                                        "AND Dt <= @DTSUP";
                #endregion

                #region creation de la commande SQL et initialistaion de ses paramètres
                using (DataAccessCommand commande = databaseAccessSession.CreateSqlCommand(cmdDelete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    #endregion

                    #region execution params
                    // CommandResult holds the affected row count of the DELETE, which becomes the
                    // purge count returned to the caller.
                    result.Value = commande.ExecuteNonQuery().CommandResult;
                    #endregion
                }
                if (result.IsSuccess)
                {
                    databaseAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Counts the headers that PurgerHistoriqueMutage would delete with the same arguments,
        /// because it uses the same WHERE clause and the same parameter helper.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            #region Commande SQL
            const string cmdCount = "SELECT COUNT(1) FROM GCGestCom.Mutage " +
                                  "WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID " +
                                  "AND Dt <= @DTSUP";
            #endregion

            using (GCDataAccessSession databaseAccessSession = new GCDataAccessSession(result, typeof(MutageDAL)))
            {
                #region creation de la commande SQL et initialistaion de ses paramètres
                using (DataAccessCommand commande = databaseAccessSession.CreateSqlCommand(cmdCount))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    #endregion

                    #region execution params
                    // A null scalar result is turned into 0, so Value always holds a count.
                    result.Value = commande.ExecuteScalar().CommandResultAsInt ?? 0;
                    #endregion
                }

                if (result.IsSuccess)
                {
                    databaseAccessSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Binds the domain, the inclusive cutoff date and the company, shared by the three purge
        /// deletes and by the count.
        /// </summary>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
        #endregion
    }
}
