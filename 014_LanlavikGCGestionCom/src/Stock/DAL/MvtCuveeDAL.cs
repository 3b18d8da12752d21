using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System;
using System.Data;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Static data access for GCGestCom.MvtCuvee rows. Every query filters on the current domain
    /// from GCService.RenvoyerDomaine(). Each public method opens its own GCDataAccessSession and
    /// completes it only when the BusinessResult reports success.
    /// </summary>
    public static class MvtCuveeDAL
    {
        /// <summary>
        /// Ajoute un MvtCuvee en bdd
        /// </summary>
        /// <param name="mvtCuvee">Le MvtCuvee à ajouter</param>
        /// <param name="gestionErreurs">Le gestionnaire d'erreur</param>
        public static void AjouterMvtCuvee(MvtCuvee mvtCuvee, BusinessResult gestionErreurs)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(MvtCuveeDAL)))
            {
                // Préparer l'ordre SQL
                string sql = "INSERT INTO GCGestCom.MvtCuvee(Id, MvtStockId, DomaineId, SocieteId, DepotId, MillesimeId, Dt, DtSysteme, NrPiece, " +
                    " Commentaire, Volume, PrixUnitaire, QuantiteBouteilles, CondiProduitId, PdtUtiliseProduitId, PdtObtenuProduitId, PdtUtiliseCuveeId, PdtObtenuCuveeId," +
                    " PdtUtiliseLotId, PdtObtenuLotId, PdtUtiliseUniteStockId, PdtObtenuUniteStockId, EtatFiscalLogeId, DetentionDroitId, EmplacementUtiliseId, EmplacementObtenuId) " +
                    " VALUES(@MVTCUVEEID, @MVTSTOCKID, @DOMAINEID, @SOCIETEID, @DEPOTID, @MILLESIMEID, @DATE, CURRENT_TIMESTAMP, @NRPIECE, " +
                    "        @COMMENTAIRE, @VOLUME, @PRIXUNITAIRE, @QTBOUTEILLES, @CONDIPRODUITID, @PRODUITUTILID, @PRODUITOBTID, @CUVEEUTILID, @CUVEEOBTID, " +
                    "        @LOTUTILID, @LOTOBTID, @UNITEUTILID, @UNITEOBTID, @ETATFISCALLOGEID, @DETENTIONDROITID, @EMPLACEMENTUTILISEID, @EMPLACEMENTOBTENUID)";
                using (DataAccessCommand commande = session.CreateSqlCommand(sql))
                {
                    // Renseigner les paramètres sql hérités de MvtStock
                    MvtStockDAL.RemplirParametreSql(mvtCuvee, commande);
                    // The INSERT also uses @DOMAINEID, @MVTSTOCKID, @DATE, @NRPIECE and
                    // @COMMENTAIRE, and RemplirParametresSQLMvtCuvee sets none of these. The
                    // MvtStockDAL call must stay, and both fillers must write to the same command.
                    RemplirParametresSQLMvtCuvee(mvtCuvee, commande);

                    // Exécuter l'ordre SQL
                    commande.ExecuteNonQuery();
                }

                // Valider si tout s'est bien déroulé
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Modifie un MvtCuvee en bdd
        /// </summary>
        /// <param name="mvtCuvee">Le MvtCuvee à modifier</param>
        /// <param name="gestionErreurs">Le gestionnaire d'erreur</param>
        public static void ModifierMvtCuvee(MvtCuvee mvtCuvee, BusinessResult gestionErreurs)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(MvtCuveeDAL)))
            {
                // Préparer l'ordre SQL
                string sql = "UPDATE GCGestCom.MvtCuvee" +
                    " SET SocieteId = @SOCIETEID, DepotId = @DEPOTID, MillesimeId = @MILLESIMEID, Dt = @DATE, DtSysteme = CURRENT_TIMESTAMP, NrPiece = @NRPIECE, " +
                    "     Commentaire = @COMMENTAIRE, Volume = @VOLUME, PrixUnitaire = @PRIXUNITAIRE, QuantiteBouteilles = @QTBOUTEILLES, CondiProduitId = @CONDIPRODUITID, PdtUtiliseProduitId = @PRODUITUTILID, PdtObtenuProduitId = @PRODUITOBTID," +
                    "     PdtUtiliseCuveeId = @CUVEEUTILID, PdtObtenuCuveeId = @CUVEEOBTID, PdtUtiliseLotId = @LOTUTILID, PdtObtenuLotId = @LOTOBTID, " +
                    "     PdtUtiliseUniteStockId = @UNITEUTILID, PdtObtenuUniteStockId = @UNITEOBTID, EtatFiscalLogeId = @ETATFISCALLOGEID, DetentionDroitId = @DETENTIONDROITID," +
                    "     EmplacementUtiliseId = @EMPLACEMENTUTILISEID, EmplacementObtenuId = @EMPLACEMENTOBTENUID" +
                    " WHERE DomaineId = @DOMAINEID AND Id = @MVTCUVEEID";
                using (DataAccessCommand commande = session.CreateSqlCommand(sql))
                {
                    // Renseigner le domaine et le Id du MvtCuvee sur le filtre WHERE
                    MvtStockDAL.RemplirParametreSql(mvtCuvee, commande);
                    // The UPDATE leaves MvtStockId and DomaineId out of SET, so a movement cannot
                    // be re-linked to another stock movement or moved to another domain through
                    // this method.
                    RemplirParametresSQLMvtCuvee(mvtCuvee, commande);

                    // Exécuter l'ordre SQL
                    commande.ExecuteNonQuery();
                }

                // Valider si tout s'est bien déroulé
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Remplit les parametres sql spécifiques au MvtCuvee
        /// </summary>
        /// <param name="mvtCuvee">Le mvtcuvee à partir duquel récupérer les informations</param>
        /// <param name="command">La commande sql à remplancer par les parametres</param>
        /// <remarks>EV-64164 - La cuvée obtenue peut être null (réception de vin blanc extérieur en fermentation blanche)</remarks>
        private static void RemplirParametresSQLMvtCuvee(MvtCuvee mvtCuvee, DataAccessCommand command)
        {
            // An Id that GuidHelper reports as null or empty is sent as a NULL parameter instead
            // of its Guid value. The Guid fields below follow the same rule.
            command.SetParam(ParametresSQLStock.MvtCuvee.MvtCuveeId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.Id) ? (Guid?)mvtCuvee.Id : null));
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.SocieteId) ? (Guid?)mvtCuvee.SocieteId : null));
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.DepotId) ? (Guid?)mvtCuvee.DepotId : null));

            // MillesimeId is already nullable, so no cast is needed. Only the used product's
            // vintage is written. On load it is copied to ProduitObtenu, so a different vintage on
            // the obtained product is not stored.
            command.SetParam(Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.Millesime.MillesimeId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitUtilise.MillesimeId) ? mvtCuvee.ProduitUtilise.MillesimeId : null));
            // CondiId is taken from the used product only and is mirrored to ProduitObtenu on
            // load.
            command.SetParam(Lanlavik.GC.GestionCom.Produits.DAL.ParametresSQLProduit.Produits.CondiProduitId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitUtilise.CondiId) ? (Guid?)mvtCuvee.ProduitUtilise.CondiId : null));
            command.SetParam(ParametresSQLStock.MvtCuvee.ProduitUtiliseId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitUtilise.Id) ? (Guid?)mvtCuvee.ProduitUtilise.Id : null));
            command.SetParam(ParametresSQLStock.MvtCuvee.ProduitObtenuId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitObtenu.Id) ? (Guid?)mvtCuvee.ProduitObtenu.Id : null));
            command.SetParam(ParametresSQLStock.MvtCuvee.CuveeUtiliseeId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitUtilise.CuveeId) ? mvtCuvee.ProduitUtilise.CuveeId : null));
            // The obtained tank is nullable. When it is empty, the column receives NULL.
            command.SetParam(ParametresSQLStock.MvtCuvee.CuveeObtenueId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitObtenu.CuveeId) ? mvtCuvee.ProduitObtenu.CuveeId : null));  // EV-64164 - La cuvée obtenue peut être null (réception de vin blanc extérieur en fermentation blanche)
            command.SetParam(ParametresSQLStock.MvtCuvee.LotUtiliseId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitUtilise.LotId) ? mvtCuvee.ProduitUtilise.LotId : null));
            command.SetParam(ParametresSQLStock.MvtCuvee.LotObtenuId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.ProduitObtenu.LotId) ? mvtCuvee.ProduitObtenu.LotId : null));
            // Stock unit codes are passed as they are, without the empty-to-NULL conversion
            // applied to the Guid fields.
            command.SetParam(ParametresSQLStock.MvtCuvee.UniteStockUtiliseeId.ParameterName, mvtCuvee.ProduitUtilise.UniteStockId);
            command.SetParam(ParametresSQLStock.MvtCuvee.UniteStockObtenueId.ParameterName, mvtCuvee.ProduitObtenu.UniteStockId);

            command.SetParam(ParametresSQLStock.MvtCuvee.Volume.ParameterName, mvtCuvee.Volume);
            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, mvtCuvee.PrixUnitaire);
            command.SetParam(ParametresSQLStock.MvtCuvee.QteBouteilles.ParameterName, mvtCuvee.QteBouteilles);
            // The fiscal state and duty holding come from the used product only. On load, both are
            // copied to the obtained product.
            command.SetParam(Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, mvtCuvee.ProduitUtilise.EtatFiscalId);
            command.SetParam(Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL.DetentionsDroit.DetentionsDroitId.ParameterName, mvtCuvee.ProduitUtilise.DetentionDroitId);
            // An empty location is written as NULL. On load, NULL comes back as Guid.Empty (see
            // RenvoyerMvtCuveeAPartirDataReader), so a round trip keeps "no location" consistent.
            command.SetParam(ParametresSQLStock.MvtCuvee.EmplacementUtiliseId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.EmplacementUtiliseId) ? (Guid?)mvtCuvee.EmplacementUtiliseId : null));
            command.SetParam(ParametresSQLStock.MvtCuvee.EmplacementObtenuId.ParameterName, (!GuidHelper.IsNullOrEmpty(mvtCuvee.EmplacementObtenuId) ? (Guid?)mvtCuvee.EmplacementObtenuId : null));
        }

        /// <summary>
        /// Charge un MvtCuvee en fonction de son identifiant
        /// </summary>
        /// <param name="mvtCuveeID">L'id du MvtCuvee à charger</param>
        /// <param name="gestionErreurs">Le gestionnaire d'erreur</param>
        /// <returns>Le MvtCuvee chargé</returns>
        public static MvtCuvee ChargerMvtCuveeParID(Guid mvtCuveeID, BusinessResult gestionErreurs)
        {
            // When no row matches the domain and Id, the caller gets this fresh, empty MvtCuvee,
            // never null. Callers must check its Id to detect "not found".
            MvtCuvee mvtCuvee = new MvtCuvee();

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreurs, typeof(MvtCuveeDAL)))
            {
                // Préparer l'ordre SQL
                string sql = "SELECT Id, MvtStockId, SocieteId, DepotId, MillesimeId, Dt, DtSysteme, NrPiece, " +
                    " Commentaire, Volume, PrixUnitaire, QuantiteBouteilles, CondiProduitId, PdtUtiliseProduitId, PdtObtenuProduitId, PdtUtiliseCuveeId, PdtObtenuCuveeId," +
                    " PdtUtiliseLotId, PdtObtenuLotId, PdtUtiliseUniteStockId, PdtObtenuUniteStockId, EtatFiscalLogeId, DetentionDroitId, EmplacementUtiliseId, EmplacementObtenuId" +
                    " FROM GCGestCom.MvtCuvee" +
                    " WHERE DomaineId = @DOMAINEID AND Id = @MVTCUVEEID";
                using (DataAccessCommand commande = session.CreateSqlCommand(sql))
                {
                    // The domain filter means an Id that belongs to another domain is treated as
                    // not found.
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam(ParametresSQLStock.MvtCuvee.MvtCuveeId.ParameterName, mvtCuveeID);

                    // Exécuter l'ordre SQL
                    using (DataAccessReaderResult readerResult = commande.ExecuteReader())
                    {
                        // Charger les données
                        if (readerResult.Read())
                        {
                            // Only the first row is read. Domain plus Id is expected to identify
                            // at most one movement.
                            mvtCuvee = RenvoyerMvtCuveeAPartirDataReader(readerResult);
                        }
                    }
                }

                // Valider si tout s'est bien déroulé
                if (gestionErreurs.IsSuccess)
                {
                    session.Complete();
                }
            }

            return mvtCuvee;
        }

        /// <summary>
        /// Extrait les données d'un datareader pour créer un MvtCuvee
        /// </summary>
        /// <param name="dataReader">Le datareader à partir duquel charger les données</param>
        /// <returns>Le MvtCuvee renvoyé</returns>
        private static MvtCuvee RenvoyerMvtCuveeAPartirDataReader(IDataReader dataReader)
        {
            MvtCuvee mvtCuvee = new MvtCuvee();
            // Each read falls back to the given default when the column is NULL. For example, a
            // NULL Volume becomes 0.0M and a NULL NrPiece becomes 0.
            mvtCuvee.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty);
            mvtCuvee.MvtStockId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtStockId", Guid.Empty);
            mvtCuvee.SocieteId = LectureEtConversionDonnees.LitDataReader(dataReader, "SocieteId", Guid.Empty);
            mvtCuvee.DepotId = LectureEtConversionDonnees.LitDataReader(dataReader, "DepotId", Guid.Empty);

            // The vintage is read once and shared by both products, which mirrors the write side,
            // where only ProduitUtilise.MillesimeId is stored.
            mvtCuvee.ProduitUtilise.MillesimeId = LectureEtConversionDonnees.LitDataReader(dataReader, "MillesimeId", (Guid?)null);
            mvtCuvee.ProduitObtenu.MillesimeId = mvtCuvee.ProduitUtilise.MillesimeId;

            // A NULL date is replaced by the current local time at load, not by a fixed value. Two
            // loads of the same row can therefore differ.
            mvtCuvee.Dt = LectureEtConversionDonnees.LitDataReader(dataReader, "Dt", DateTime.Now);
            mvtCuvee.DtSysteme = LectureEtConversionDonnees.LitDataReader(dataReader, "DtSysteme", DateTime.Now);
            mvtCuvee.NrPiece = LectureEtConversionDonnees.LitDataReader(dataReader, "NrPiece", 0);
            mvtCuvee.Commentaire = LectureEtConversionDonnees.LitDataReader(dataReader, "Commentaire", string.Empty);
            mvtCuvee.Volume = LectureEtConversionDonnees.LitDataReader(dataReader, "Volume", 0.0M);
            mvtCuvee.PrixUnitaire = LectureEtConversionDonnees.LitDataReader(dataReader, "PrixUnitaire", 0.0);
            mvtCuvee.QteBouteilles = LectureEtConversionDonnees.LitDataReader(dataReader, "QuantiteBouteilles", 0);

            // CondiProduitId is a single column, so both products end up with the same packaging.
            mvtCuvee.ProduitUtilise.CondiId = LectureEtConversionDonnees.LitDataReader(dataReader, "CondiProduitId", Guid.Empty);
            mvtCuvee.ProduitObtenu.CondiId = mvtCuvee.ProduitUtilise.CondiId;
            mvtCuvee.ProduitUtilise.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "PdtUtiliseProduitId", Guid.Empty);
            mvtCuvee.ProduitObtenu.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "PdtObtenuProduitId", Guid.Empty);
            // Tank and lot Ids stay nullable on load, so a missing obtained tank remains null
            // rather than Guid.Empty.
            mvtCuvee.ProduitUtilise.CuveeId = LectureEtConversionDonnees.LitDataReader(dataReader, "PdtUtiliseCuveeId", (Guid?)null);
            mvtCuvee.ProduitObtenu.CuveeId = LectureEtConversionDonnees.LitDataReader(dataReader, "PdtObtenuCuveeId", (Guid?)null);
            mvtCuvee.ProduitUtilise.LotId = LectureEtConversionDonnees.LitDataReader(dataReader, "PdtUtiliseLotId", (Guid?)null);
            mvtCuvee.ProduitObtenu.LotId = LectureEtConversionDonnees.LitDataReader(dataReader, "PdtObtenuLotId", (Guid?)null);
            // Stock units, fiscal state and duty holding are internal codes read with
            // LitDataReaderCodeInterne, defaulting to null.
            mvtCuvee.ProduitUtilise.UniteStockId = LectureEtConversionDonnees.LitDataReaderCodeInterne(dataReader, "PdtUtiliseUniteStockId", null);
            mvtCuvee.ProduitObtenu.UniteStockId = LectureEtConversionDonnees.LitDataReaderCodeInterne(dataReader, "PdtObtenuUniteStockId", null);

            mvtCuvee.ProduitUtilise.EtatFiscalId = LectureEtConversionDonnees.LitDataReaderCodeInterne(dataReader, "EtatFiscalLogeId", null);
            // The obtained product has no column of its own for fiscal state or duty holding, so
            // it inherits the used product's values.
            mvtCuvee.ProduitObtenu.EtatFiscalId = mvtCuvee.ProduitUtilise.EtatFiscalId;
            mvtCuvee.ProduitUtilise.DetentionDroitId = LectureEtConversionDonnees.LitDataReaderCodeInterne(dataReader, "DetentionDroitId", null);
            mvtCuvee.ProduitObtenu.DetentionDroitId = mvtCuvee.ProduitUtilise.DetentionDroitId;
            // Locations default to Guid.Empty when NULL, matching the write side, which turns
            // empty back into NULL.
            mvtCuvee.EmplacementUtiliseId = LectureEtConversionDonnees.LitDataReader(dataReader, "EmplacementUtiliseId", Guid.Empty);
            mvtCuvee.EmplacementObtenuId = LectureEtConversionDonnees.LitDataReader(dataReader, "EmplacementObtenuId", Guid.Empty);
            return mvtCuvee;
        }

        /// <summary>
        /// Renvoi le Id du mouvement principal de stock correspondant au mouvement de cuve
        /// </summary>
        /// <param name="mvtCuveeId">Id du mouvement cuve dont il faut récupérer le mouvement stock</param>
        /// <param name="gestionErreurs">le gestionnaire d'erreurs</param>
        /// <returns>Retourne le Id du mouvement associé</returns>
        public static Guid? RenvoyerIdMvtStock(Guid mvtCuveeId, BusinessResult gestionErreurs)
        {
            // Exécuter la requêtte
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT MvtStockId as Result FROM GCGestCom.MvtCuvee " +
                " WHERE DomaineId = @DOMAINEID AND Id = @ID", mvtCuveeId, gestionErreurs);
        }

        /// <summary>
        /// Supprimer le mouvement de cuvée en base de données
        /// </summary>
        /// <param name="IdMvtCuvee">Id du mouvement de cuvée à supprimer</param>
        /// <param name="businessResult">BusinessResult</param>
        public static void SupprimerParId(Guid IdMvtCuvee, BusinessResult businessResult)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtCuveeDAL)))
            {
                // Préparer l'ordre SQL
                string sql = "DELETE FROM GCGestCom.MvtCuvee" +
                    " WHERE DomaineId = @DOMAINEID AND Id = @MVTCUVEEID";
                using (DataAccessCommand commande = session.CreateSqlCommand(sql))
                {
                    // The delete is scoped to the current domain. An Id from another domain
                    // deletes nothing and raises no error here.
                    commande.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commande.SetParam(ParametresSQLStock.MvtCuvee.MvtCuveeId.ParameterName, IdMvtCuvee);

                    // Exécuter l'ordre SQL
                    commande.ExecuteNonQuery();
                }

                // Valider si tout s'est bien déroulé
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Purge l'historique des mouvements de cuvée d'une société en s'appuyant sur une date de suppression.
        /// </summary>
        /// <param name="dtSuppression">L'horizon de suppression des données , exemple : si pardefaut = 10 ans , on supprime les données avant 2010, donc dtsuppression = 01/01/2010</param>
        /// <param name="societeId">L'identifiant de la société sur laquelle la suppression doit s'effectuer</param>
        /// <returns>le nombre d'enregistrements supprimés</returns>
        public static BusinessResult<int> PurgerHistoriqueMvtCuvee(DateTime dtSuppression, Guid societeId)
        {
            // Créer un business result en retour
            BusinessResult<int> businessResult = new BusinessResult<int>();

            // The BusinessResult is created locally and handed to the session, so errors raised
            // during the purge end up in the returned result.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtCuveeDAL)))
            {
                // Préparer l'ordre sql pour supprimer les mouvements en base de données
                string sql = "DELETE " +
                                "FROM GCGestCom.MvtCuvee " +
                                "WHERE DomaineId = @DOMAINEID " +
                                "AND SocieteId = @SOCIETEID " +
                                "AND Dt <= @DTSUP";

                using (DataAccessCommand commandeSql = session.CreateSqlCommand(sql))
                {
                    // Purge and count share RenseignerParametrePurge and the same WHERE clause, so
                    // the count announced beforehand matches the rows this DELETE targets for the
                    // same date, company and domain.
                    RenseignerParametrePurge(dtSuppression, societeId, commandeSql);

                    // Exécuter l'ordre sql en le stockant le nombre d'enregistrements supprimés dans le businessResult
                    businessResult.Value = commandeSql.ExecuteNonQuery().CommandResult;
                }

                // Valider si tout s'est bien déroulé
                if (businessResult.IsSuccess)
                {
                    // When an error was recorded, the session is left uncompleted, and the
                    // returned Value must not be read as rows actually removed.
                    session.Complete();
                }
            }

            // Retourner le résultat
            return businessResult;
        }

        /// <summary>
        /// Compter le nombre d'enregistrements à supprimer
        /// </summary>
        /// <param name="dtSuppression">L'horizon de suppression des données , exemple : si pardefaut = 10 ans , on supprime les données avant 2010, donc dtsuppression = 01/01/2010</param>
        /// <param name="societeId">L'identifiant de la société sur laquelle le comptage doit s'effectuer</param>
        /// <returns>le nombre d'enregistrements à supprimer</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            // Créer un business result en retour
            BusinessResult<int> businessResult = new BusinessResult<int>();

            // Préparer l'ordre sql pour compter les mouvements en base de données
            string sql = "SELECT COUNT(1) " +
                            "FROM GCGestCom.MvtCuvee " +
                            "WHERE DomaineId = @DOMAINEID " +
                            "AND SocieteId = @SOCIETEID " +
                            "AND Dt <= @DTSUP";

            // The session is still opened and completed for this read-only count so that errors
            // are recorded in the returned BusinessResult like the other methods.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(MvtCuveeDAL)))
            {
                using (DataAccessCommand commandeSql = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commandeSql);

                    // Exécuter l'ordre SQL
                    businessResult.Value = commandeSql.ExecuteScalar().CommandResultAsInt ?? 0;
                }

                // Valider si tout s'est bien déroulé
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }

            }


            // Retourner le résultat
            return businessResult;
        }

        /// <summary>
        /// Renseigner les paramètres de la commande sql pour la fonctionnalité de purge du stock
        /// </summary>
        /// <param name="dtSuppression">L'horizon de suppression des données , exemple : si pardefaut = 10 ans , on supprime les données avant 2010, donc dtsuppression = 01/01/201</param>
        /// <param name="societeId">L'identifiant de la société </param>
        /// <param name="commande">La commande sql sur laquelle renseigner les paramètres</param>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // These names are written as literals and must match @DOMAINEID, @DTSUP and @SOCIETEID
            // in both purge and count statements. Renaming a placeholder in either SQL string
            // requires changing it here too.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            // The date is passed as it is, time included. A value with a time part moves the
            // inclusive cut-off to that exact moment.
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }
    }
}
