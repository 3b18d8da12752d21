/*
 * Reads and writes rows of the GCGestCom.DecondiBt table. Each public method opens its own
 * GCDataAccessSession, runs one SQL statement and completes the session only when the
 * BusinessResult it reports into holds no error. Inserts and updates fill their parameters in two
 * passes: first MvtStockDAL.RemplirParametreSql, then RemplirParametresSQLDecondiBtDetail. Reads
 * share one SELECT text from RemplirRequeteSelect and one row mapper,
 * RenvoyerDecondiBtAPartirDataReader. Selects, updates and deletes filter on the DomaineId
 * returned by GCService.RenvoyerDomaine. The three purge methods share their criteria through
 * RenseignerParametrePurge, so counting, listing and deleting target the same rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits.DAL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe d'accès aux données réservée aux objets DecondiBt.
    /// </summary>
    public static class DecondiBtDAL
    {
        /// <summary>
        /// Permet d'ajouter un détail "débondage production".
        /// </summary>
        /// <param name="decondiBt">Le détail débondage production (bon de condi) à ajouter.</param>
        /// <param name="gestionErreur">L'objet BusinessResult dans lequel le retour du traitement de l'action va être renseigné.</param>
        public static void Ajouter(DecondiBt decondiBt, BusinessResult gestionErreur)
        {
            // The caller owns gestionErreur and reads the outcome from it afterwards, so a null
            // value is rejected before any session is opened.
            Requires.NotNull(gestionErreur, "gestionErreur");
            // The session reports into gestionErreur, and it is completed below only if that
            // result still shows success, so a failed insert leaves the session uncompleted when
            // it is disposed.
            using (var session = new GCDataAccessSession(gestionErreur, typeof(DecondiBtDAL)))
            {
                // Création de la commande
                using (var command = session.CreateSqlCommand(
                    @"INSERT INTO GCGestCom.DecondiBt(Id, Dt, NrPiece, DtSysteme, Commentaire, ProduitId, LotId, MillesimeId, DomaineId, DepotId, SocieteId, EmplacementId,
CuveeId, MvtStockId, MvtComptaMatId, EtatFiscalLogeId, DetentionDroitId, CondiId, Quantite, VolumeReel, VolumeEcart, QtRemiseEnStock, LotCondiEnStockId, RemettreCondiEnStock,
UniteStockId, PrixUnitaire, LotVracId, VracObtenuProduitId)
VALUES(@DECONDIBTID, @DATE, @NRPIECE, CURRENT_TIMESTAMP, @COMMENTAIRE, @PRODUITID, @LOTID,
       @MILLESIMEID, @DOMAINEID, @DEPOTID, @SOCIETEID, @EMPLACEMENTID,
       @CUVEEID, @MVTSTOCKID, @MVTCOMPTAMATID, @ETATFISCALLOGEID, @DETENTIONDROITID, @CONDIID,
       @QUANTITE, @VOLREEL, @VOLECART, @QTEREMISEENSTOCK,
       @LOTCONDIENSTOCKID, @REMETTRECONDIENSTOCK, @UNITESTOCKID, @PRIXUNITAIRE, @LOTVRACID, @VRACOBTENUPRODUITID)"))
                {

                    // The INSERT also needs @DATE, @NRPIECE, @COMMENTAIRE, @DOMAINEID and
                    // @MVTSTOCKID, which this class never sets itself, so this call must stay
                    // ahead of ExecuteNonQuery.
                    MvtStockDAL.RemplirParametreSql(decondiBt, command);
                    // This sets the row's own columns, turning null or empty Guid identifiers into
                    // SQL NULL, so a missing lot, cuvée or packaging is stored as NULL rather than
                    // as an all-zero key.
                    RemplirParametresSQLDecondiBtDetail(decondiBt, command);
                    command.ExecuteNonQuery();
                }

                // Only a result without errors completes the session; otherwise disposal happens
                // without Complete.
                if (gestionErreur.IsSuccess)
                    session.Complete();
            }
        }

        /// <summary>
        /// Permet de modifier un détail "débondage production".
        /// </summary>
        /// <param name="decondiBt">Le détail débondage production (bon de condi) à modifier.</param>
        /// <param name="gestionErreurs">L'objet GestionErreurs dans lequel le retour du traitement de l'action va être renseigné.</param>
        public static void Modifier(DecondiBt decondiBt, BusinessResult gestionErreurs)
        {
            // The caller reads the outcome of the update from gestionErreurs, so it must not be
            // null.
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(DecondiBtDAL)))
            {
                // Création de la commande
                using (var command = session.CreateSqlCommand(
                    @"UPDATE GCGestCom.DecondiBt
SET Dt = @DATE, NrPiece = @NRPIECE, DtSysteme = CURRENT_TIMESTAMP, Commentaire = @COMMENTAIRE, ProduitId = @PRODUITID, LotId = @LOTID,
    MillesimeId = @MILLESIMEID, EmplacementId = @EMPLACEMENTID, SocieteId = @SOCIETEID, DepotId = @DEPOTID, Quantite = @QUANTITE,
    CuveeId = @CUVEEID, EtatFiscalLogeId = @ETATFISCALLOGEID, DetentionDroitId = @DETENTIONDROITID, CondiId = @CONDIID,
    VolumeReel = @VOLREEL, VolumeEcart = @VOLECART, QtRemiseEnStock = @QTEREMISEENSTOCK,
    LotCondiEnStockId = @LOTCONDIENSTOCKID, RemettreCondiEnStock = @REMETTRECONDIENSTOCK,
    MvtComptaMatId = @MVTCOMPTAMATID, UniteStockId = @UNITESTOCKID, PrixUnitaire = @PRIXUNITAIRE,  LotVracId = @LOTVRACID,
    VracObtenuProduitId = @VRACOBTENUPRODUITID
WHERE DomaineId = @DOMAINEID AND Id = @DECONDIBTID"))
                {
                    // The same two fill passes as Ajouter are used, so both statements draw on one
                    // set of parameter names.
                    MvtStockDAL.RemplirParametreSql(decondiBt, command);
                    RemplirParametresSQLDecondiBtDetail(decondiBt, command);
                    // The UPDATE matches on DomaineId and Id together, so an Id from another
                    // domain, or one that does not exist, changes zero rows, and nothing in this
                    // method treats that as an error. MvtStockId and DomaineId are not in the SET
                    // list, so they keep their inserted values.
                    command.ExecuteNonQuery();
                }

                // The session is completed only when gestionErreurs reports success.
                if (gestionErreurs.IsSuccess)
                    session.Complete();
            }
        }

        /// <summary>
        /// Permet de charger un détail "débondage production".
        /// </summary>
        /// <param name="decondiBtId">L'id du détail "débondage production" à charger.</param>
        /// <param name="gestionErreurs">L'objet GestionErreurs dans lequel le retour du traitement de l'action va être renseigné.</param>
        public static DecondiBt ChargerParId(Guid decondiBtId, BusinessResult gestionErreurs)
        {
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            
            // Stays null when no row matches, so callers must test the returned value before using
            // it.
            DecondiBt decondiBt = null;
            // The WHERE clause below is appended straight after the shared SELECT, which ends with
            // a space after its table alias, so the concatenated text stays valid.
            using (var session = new GCDataAccessSession(gestionErreurs, typeof(DecondiBtDAL)))
            {
                // Création de la commande
                using (var command = session.CreateSqlCommand(RemplirRequeteSelect()
                    + " WHERE DomaineId = @DOMAINEID "
                    + " AND Id = @DECONDIBTID"))
                {
                    // The domain filter comes from the service rather than from the caller, so a
                    // record can only be loaded within the current domain.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.DecondiBt.DecondiBtId.ParameterName, decondiBtId);

                    using (var reader = command.ExecuteReader())
                    {
                        // A single Read is enough, because the filter is on the row's Id within a
                        // domain.
                        if (reader.Read())
                            decondiBt = RenvoyerDecondiBtAPartirDataReader(reader);
                    }
                }

                // Completing the session after a read keeps the same success-gated pattern as the
                // writes.
                if (gestionErreurs.IsSuccess)
                    session.Complete();
            }
            return decondiBt;
        }
        /// <summary>
        /// Renvoi une correspondance entre l'Id de MvtStock et l'Id de MvtComptaMat liées à l'Id du détail "débondage production".
        /// </summary>
        /// <remarks>key = MvtStockId, value = MvtComptaMatId</remarks>
        public static BusinessResult<Dictionary<Guid?, Guid?>> RenvoyerIdsMvtsStockMvtComptaMat(Guid interventionId)
        {
            // Value starts as an empty dictionary, so a caller always gets a non-null map that is
            // empty when no row matches.
            var businessResult = new BusinessResult<Dictionary<Guid?, Guid?>> { Value = new Dictionary<Guid?, Guid?>() };
            using (var session = new GCDataAccessSession(businessResult, typeof(DecondiBtDAL)))
            {
                // The row is selected by its own Id, which is taken from the interventionId
                // argument, and only the two movement identifiers are read.
                const String requeteMvtStock = @"SELECT MvtStockId, MvtComptaMatId FROM GCGestCom.DecondiBt  WHERE DomaineId = @DOMAINEID AND Id = @INTERVENTIONID";
                using (var command = session.CreateSqlCommand(requeteMvtStock))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // The value is bound under the MvtDivers InterventionId parameter name, which
                    // must match the @INTERVENTIONID placeholder in the query text.
                    command.SetParam(ParametresSQLStock.MvtDivers.InterventionId.ParameterName, interventionId);

                    using (var dataReader = command.ExecuteReader())
                    {
                        // At most one entry is added, because only the first row is read.
                        if (dataReader.Read())
                        {
                            // The value is null when its column is null; a Dictionary rejects a
                            // null key, so a null MvtStockId is keyed as Guid.Empty.
                            businessResult.Value.Add(dataReader.GetNullableValue<Guid>("MvtStockId") ?? Guid.Empty, dataReader.GetNullableValue<Guid>("MvtComptaMatId"));
                        }
                    }
                }
                // The session is completed only when businessResult reports success.
                if (businessResult.IsSuccess)
                    session.Complete();
            }
            return businessResult;
        }
        /// <summary>
        /// Permet de supprimer un détail "débondage production".
        /// </summary>
        /// <param name="decondiBtId">L'id du détail "débondage production" à supprimer.</param>
        /// <param name="gestionErreur">L'objet GestionErreurs dans lequel le retour du traitement de l'action va être renseigné.</param>
        public static void SupprimerParId(Guid decondiBtId, BusinessResult gestionErreur)
        {
            // The caller reads the outcome of the delete from gestionErreur, so it must not be
            // null.
            Requires.NotNull(gestionErreur, "gestionErreur");    
            using (var session = new GCDataAccessSession(gestionErreur, typeof(DecondiBtDAL)))
            {
                // Création de la commande
                using (var command = session.CreateSqlCommand(
                    @"DELETE FROM GCGestCom.DecondiBt 
WHERE DomaineId = @DOMAINEID AND Id = @DECONDIBTID"))
                {
                    // As with loading, the delete is limited to the current domain, so an Id from
                    // another domain removes nothing.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.DecondiBt.DecondiBtId.ParameterName, decondiBtId);
                    // Zero affected rows raises nothing here.
                    command.ExecuteNonQuery();
                }

                // Only a successful delete completes the session.
                if (gestionErreur.IsSuccess)
                    session.Complete();
            }
        }

        /// <summary>
        /// Permet de charger la liste des bons de condi 
        /// en fonction d'une fourchette de date et en fonction de l'exploitation fiscale
        /// </summary>
        /// <param name="entrFiscId">L'id de l'exploitation fiscale dans laquelle charger la liste des bons de condi.</param>
        /// <param name="dateMin">La date minimum (exclu).</param>
        /// <param name="dateMax">La date maximum (inclu).</param>        
        /// <returns>Le résultat de la fonction avec la liste des bons de condi remplie si cela s'est bien passé</returns>
        public static BusinessResult<List<DecondiBt>> ChargerDecondiBtParEntrFiscDate(Guid? entrFiscId, DateTime? dateMin, DateTime? dateMax)
        {
            // Unlike the single-record methods, this one creates its own result object and hands
            // it back to the caller.
            BusinessResult<List<DecondiBt>> gestionErreurs = new BusinessResult<List<DecondiBt>>();
            List<DecondiBt> listeBonsCondi = new List<DecondiBt>();
            String requete = RemplirRequeteSelect();
            // A null or empty entrFiscId skips both the join and the filter, so every company and
            // depot in the domain is returned.
            if (!entrFiscId.IsNullOrEmpty())
            {
                // The join must be appended before the WHERE text, because the EntrFiscId filter
                // below refers to the ds alias it introduces.
                requete += "INNER JOIN GCGestCom.DepotSociete ds ON ds.DomaineId = db.DomaineId AND ds.SocieteId = db.SocieteId AND ds.DepotId = db.DepotId ";
            }
            // The domain condition is always present, so each optional filter can start with AND.
            requete += "WHERE db.DomaineId = @DOMAINEID ";
            if (!entrFiscId.IsNullOrEmpty())
            {
                requete += "AND ds.EntrFiscId = @ENTRFISCID ";
            }
            // The lower bound is exclusive and the upper bound inclusive. With dateMin at the end
            // of one month and dateMax at the end of the next, a record dated exactly dateMin is
            // left out and one dated exactly dateMax is kept.
            if (dateMin.HasValue)
            {
                requete += "AND db.Dt > @DATEMIN ";
            }
            if (dateMax.HasValue)
            {
                // This clause is appended last and has no trailing space, so it must remain the
                // final piece of the text.
                requete += "AND db.Dt <= @DATEMAX";
            }

            using (var session = new GCDataAccessSession(gestionErreurs, typeof(DecondiBtDAL)))
            {
                using (var command = session.CreateSqlCommand(requete))
                {
                    // Each optional parameter below is set under the same condition as its clause,
                    // so every placeholder in the query has a value and no unused parameter is
                    // bound.
                    command.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    if (!entrFiscId.IsNullOrEmpty())
                    {
                        command.SetParam("@ENTRFISCID", entrFiscId);
                    }
                    if (dateMin.HasValue)
                    {
                        command.SetParam("@DATEMIN", dateMin);
                    }
                    if (dateMax.HasValue)
                    {
                        command.SetParam("@DATEMAX", dateMax);
                    }
                    using (var reader = command.ExecuteReader())
                    {
                        // Each row is mapped by the same reader used for single loads, so list
                        // items and ChargerParId results are filled identically.
                        while (reader.Read())
                        {
                            var bonCondi = RenvoyerDecondiBtAPartirDataReader(reader);
                            listeBonsCondi.Add(bonCondi);
                        }
                    }

                    // Here Complete sits inside the command's using block, before the command is
                    // disposed, unlike the other methods.
                    if (gestionErreurs.IsSuccess)
                        session.Complete();
                }

                // The list is assigned whatever IsSuccess says, so callers should check success
                // before trusting its contents.
                gestionErreurs.Value = listeBonsCondi;

                return gestionErreurs;
            }
        }

        /// <summary>
        /// Permet de remplir les paramètres SQL d'un détail "débondage production".
        /// </summary>
        /// <param name="decondiBt">Le détail "débondage production" à modifié.</param>
        /// <param name="command">La commande SQL.</param>
        private static void RemplirParametresSQLDecondiBtDetail(DecondiBt decondiBt, DataAccessCommand command)
        {

            // Each Guid parameter follows the same rule: null or Guid.Empty is sent as SQL NULL,
            // otherwise the value itself is sent.
            command.SetParam(ParametresSQLStock.DecondiBt.DecondiBtId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.Id) ? decondiBt.Id : (Guid?)null);
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.SocieteId) ? decondiBt.SocieteId : (Guid?)null);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.DepotId) ? decondiBt.DepotId : (Guid?)null);
            command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.EmplacementId) ? decondiBt.EmplacementId : (Guid?)null);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.ProduitStockViti.LotId) ? decondiBt.ProduitStockViti.LotId : (Guid?)null);
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.ProduitStockViti.Id) ? decondiBt.ProduitStockViti.Id : (Guid?)null);
            command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.ProduitStockViti.MillesimeId) ? decondiBt.ProduitStockViti.MillesimeId : (Guid?)null);

            command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.ProduitStockViti.CuveeId) ? decondiBt.ProduitStockViti.CuveeId : (Guid?)null);
            // The detention right, fiscal state and stock unit values are passed as they are, with
            // no empty-to-null mapping.
            command.SetParam(ParametresSQL.DetentionsDroit.DetentionsDroitId.ParameterName, decondiBt.ProduitStockViti.DetentionDroitId);
            command.SetParam(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, decondiBt.ProduitStockViti.EtatFiscalId);
            command.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, decondiBt.ProduitStockViti.UniteStockId);
            // Qte is an integer here but is sent as a double. The reader converts it back with
            // Convert.ToInt32, which rounds to the nearest even integer.
            command.SetParam(ParametresSQLCommun.Commun.Quantite.ParameterName, Convert.ToDouble(decondiBt.Qte));
            command.SetParam(ParametresSQLStock.DecondiBt.VolReel.ParameterName, Convert.ToDouble(decondiBt.VolReel));
            command.SetParam(ParametresSQLStock.DecondiBt.VolEcart.ParameterName, Convert.ToDouble(decondiBt.VolEcart));
            // The packaging identifier comes from ProduitStockViti but is bound under the
            // DecondiBt parameter set.
            command.SetParam(ParametresSQLStock.DecondiBt.CondiId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.ProduitStockViti.CondiId) ? decondiBt.ProduitStockViti.CondiId : (Guid?)null);
            command.SetParam(ParametresSQLStock.DecondiBt.QteRemiseEnStock.ParameterName, decondiBt.QteRemiseEnStock);
            // Only this lot identifier is null-mapped, while QteRemiseEnStock and
            // RemettreCondiEnStock above are passed unchanged.
            command.SetParam(ParametresSQLStock.DecondiBt.LotCondiEnStockId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.LotCondiEnStockId) ? decondiBt.LotCondiEnStockId : (Guid?)null);
            command.SetParam(ParametresSQLStock.DecondiBt.RemettreCondiEnStock.ParameterName, decondiBt.RemettreCondiEnStock);
            command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, !GuidHelper.IsNullOrEmpty(decondiBt.MvtComptaMatId) ? decondiBt.MvtComptaMatId : (Guid?)null);
            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, decondiBt.PrixUnitaire);
            // LotVracId and VracObtenuProduitId are passed unchanged, unlike the Guid fields
            // mapped above.
            command.SetParam(ParametresSQLStock.DecondiBt.LotVracId.ParameterName, decondiBt.LotVracId);
            command.SetParam(ParametresSQLStock.DecondiBt.VracObtenuProduitId.ParameterName, decondiBt.VracObtenuProduitId);

        }
        /// <summary>
        /// Permet de remplir la requête select d'un détail "débondage production".
        /// </summary>
        private static String RemplirRequeteSelect()
        {
            // The column list must cover every name read in RenvoyerDecondiBtAPartirDataReader,
            // and the text ends after the db alias with a space so callers can append a JOIN or
            // WHERE clause. Both ChargerParId and the list loader rely on that.
            return "SELECT db.Id, db.Dt, db.NrPiece, db.DtSysteme, db.Commentaire, db.ProduitId, db.LotId, db.MillesimeId,"
                   + "db.DomaineId, db.DepotId, db.SocieteId, db.EmplacementId, db.CondiId, db.CuveeId,"
                   + "db.MvtStockId, db.MvtComptaMatId, db.EtatFiscalLogeId, db.DetentionDroitId, db.Quantite, db.VolumeReel,"
                   + "db.VolumeEcart, db.RemettreCondiEnStock, db.LotCondiEnStockId, db.QtRemiseEnStock, db.UniteStockId,"
                   + "db.PrixUnitaire, db.LotVracId, db.VracObtenuProduitId "
                   + "FROM GCGestCom.DecondiBt db ";

        }
        /// <summary>
        /// Permet de renvoyer un détail "débondage production", à partir d'un DataReader.
        /// </summary>
        /// <param name="dataReader">Le DataReader dans lequel lire les informations.</param>
        private static DecondiBt RenvoyerDecondiBtAPartirDataReader(IDataReader dataReader)
        {

            var decondiBt = new DecondiBt();
            // Identifiers read with Guid.Empty as the second argument become non-nullable Guids,
            // while those read with default(Guid?) keep null.
            decondiBt.Id = dataReader.LitDataReader("Id", Guid.Empty);
            decondiBt.MvtStockId = dataReader.LitDataReader("MvtStockId", Guid.Empty);
            decondiBt.MvtComptaMatId = dataReader.LitDataReader("MvtComptaMatId", Guid.Empty);
            decondiBt.SocieteId = dataReader.LitDataReader("SocieteId", Guid.Empty);            
            decondiBt.DepotId = dataReader.LitDataReader("DepotId", Guid.Empty);
            decondiBt.EmplacementId = dataReader.LitDataReader("EmplacementId", Guid.Empty);
            // DateTime.Now is given as the second argument for both dates, so a record without a
            // date would appear to carry the time it was read.
            decondiBt.Dt = dataReader.LitDataReader("Dt", DateTime.Now);
            decondiBt.DtSysteme = dataReader.LitDataReader("DtSysteme", DateTime.Now);
            decondiBt.NrPiece = dataReader.LitDataReader("NrPiece", 0);
            decondiBt.Commentaire = dataReader.LitDataReader("Commentaire", string.Empty);
            // Quantite is read as a double and converted to int. Convert.ToInt32 rounds 12.5 to 12
            // and 13.5 to 14, so a fractional stored quantity is not kept.
            decondiBt.Qte = Convert.ToInt32(dataReader.LitDataReader("Quantite", 0d));
            decondiBt.ProduitStockViti.Id = dataReader.LitDataReader("ProduitId", Guid.Empty);
            decondiBt.ProduitStockViti.LotId = dataReader.LitDataReader("LotId", default(Guid?));
            // CondiId is read with Guid.Empty, unlike LotId and CuveeId. On save,
            // RemplirParametresSQLDecondiBtDetail maps Guid.Empty back to NULL, so the round trip
            // stays consistent.
            decondiBt.ProduitStockViti.CondiId = dataReader.LitDataReader("CondiId", Guid.Empty);
            decondiBt.ProduitStockViti.CuveeId = dataReader.LitDataReader("CuveeId", default(Guid?));
            // These three values are read with an empty string as the second argument, matching
            // the unmapped way they are written.
            decondiBt.ProduitStockViti.DetentionDroitId = dataReader.LitDataReader("DetentionDroitId",string.Empty);
            decondiBt.ProduitStockViti.EtatFiscalId = dataReader.LitDataReader("EtatFiscalLogeId", string.Empty);
            decondiBt.ProduitStockViti.MillesimeId = dataReader.LitDataReader("MillesimeId", default(Guid?));
            decondiBt.ProduitStockViti.UniteStockId = dataReader.LitDataReader("UniteStockId", "");
            decondiBt.VolReel = dataReader.LitDataReader("VolumeReel", Decimal.Zero);
            decondiBt.VolEcart = dataReader.LitDataReader("VolumeEcart", Decimal.Zero);
            // VolTheorique is not stored but derived as real volume plus gap: a VolumeReel of 75.0
            // with a VolumeEcart of 0.5 gives 75.5. It must be computed after both volumes are
            // read.
            decondiBt.VolTheorique = decondiBt.VolReel + decondiBt.VolEcart;
            decondiBt.RemettreCondiEnStock = dataReader.LitDataReader("RemettreCondiEnStock", false);
            // QtRemiseEnStock is converted with the same rounding rule as Quantite.
            decondiBt.QteRemiseEnStock = Convert.ToInt32(dataReader.LitDataReader("QtRemiseEnStock", 0d));
            decondiBt.LotCondiEnStockId = dataReader.LitDataReader("LotCondiEnStockId", default(Guid?));
            decondiBt.PrixUnitaire = dataReader.LitDataReader("PrixUnitaire", 0d);
            decondiBt.LotVracId = dataReader.LitDataReader("LotVracId", default(Guid?));
            decondiBt.VracObtenuProduitId = dataReader.LitDataReader("VracObtenuProduitId", default(Guid?));

            // The returned object is new for each row, so list items never share state.
            return decondiBt;
        }
        /// <summary>
        /// Permet de charger les identifiants des décondi à purger.
        /// </summary>
        /// <param name="dtSuppression">La date de suppression</param>        
        /// <param name="societeId">Identifiant de la société a purger</param> 
        public static BusinessResult<List<Guid>> ChargerDecondiBtIdAPurger(DateTime dtSuppression, Guid societeId)
        {
            // Value is initialised before the session opens, so the caller gets an empty list
            // rather than null when nothing qualifies.
            var businessResult = new BusinessResult<List<Guid>>();
            businessResult.Value = new List<Guid>();
            using (var session = new GCDataAccessSession(businessResult, typeof(MvtProduitOenoDAL)))
            {
                // The criteria match PurgerHistoriqueDecondiBt and CompterNombreEnregistrement
                // exactly, so the same rows are listed, counted and deleted as long as the table
                // does not change between calls. The bound is inclusive, so a record dated exactly
                // dtSuppression is included.
                const string requete = "SELECT db.Id FROM GCGestCom.DecondiBt db WHERE db.DomaineId = @DOMAINEID AND db.SocieteId = @SOCIETEID AND db.Dt <= @DTSUP";
                using (var command = session.CreateSqlCommand(requete))
                {
                    // The shared helper binds @DOMAINEID, @DTSUP and @SOCIETEID, which are the
                    // only placeholders in this query.
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Id comes from the primary table alias, so each qualifying record
                            // contributes exactly one Guid.
                            businessResult.Value.Add(reader.GetGuidValue("Id"));
                        }
                    }
                }
                // Only a successful read completes the session.
                if (businessResult.IsSuccess)
                    session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// Permet de supprimer les enregistrements correspondants à la purge
        /// Renvoie le nombre de décondi de bouteille purgés
        /// </summary>
        /// <param name="dtSuppression">La date de suppression</param>
        /// <param name="societeId">Identifiant de la société a purger</param>       
        /// <returns>retourne le résultat</returns>
        public static BusinessResult<int> PurgerHistoriqueDecondiBt(DateTime dtSuppression, Guid societeId)
        {
            // Value keeps its default until the DELETE returns its affected-row count.
            var businessResult = new BusinessResult<int>();
            using (var session = new GCDataAccessSession(businessResult, typeof(DecondiBtDAL)))
            {
                // The inclusive date bound means everything up to and including dtSuppression is
                // removed for the given company in the current domain.
                const string requete = "DELETE FROM GCGestCom.DecondiBt WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
                using (var command = session.CreateSqlCommand(requete))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // CommandResult carries the number of rows the DELETE removed. For example, if
                    // CompterNombreEnregistrement returned 40 just before, this also gives 40 when
                    // nothing changed in between.
                    businessResult.Value = command.ExecuteNonQuery().CommandResult;
                }
                // The delete is completed only when businessResult reports success.
                if (businessResult.IsSuccess)
                    session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// Permet de compter les enregistrements correspondants à la purge
        /// Renvoie le nombre de décondi de bouteille à purger
        /// </summary>
        /// <param name="dtSuppression">La date de suppression</param>
        /// <param name="societeId">Identifiant de la société a purger</param>   
        /// <returns>retourne le résultat</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            var businessResult = new BusinessResult<int>();
            // The count uses the same filter text as the delete, so it predicts how many rows a
            // purge will remove.
            const string requeteCount = "SELECT COUNT(1) FROM GCGestCom.DecondiBt WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (var session = new GCDataAccessSession(businessResult, typeof(DecondiBtDAL)))
            {
                using (var command = session.CreateSqlCommand(requeteCount))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // A null scalar result is reported as zero, so the caller always receives a
                    // number.
                    businessResult.Value = command.ExecuteScalar().CommandResultAsInt ?? 0;
                }
                // Only a successful count completes the session.
                if (businessResult.IsSuccess)
                    session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// All three purge queries use exactly these three placeholders, so changing a name here
        /// means changing it in each query text.
        /// </summary>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // The domain again comes from the service and not from the caller, which keeps purges
            // within the current domain.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }


    }
}
