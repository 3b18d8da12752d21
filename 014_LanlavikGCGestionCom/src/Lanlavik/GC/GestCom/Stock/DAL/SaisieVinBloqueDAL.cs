/*
 * Reads and writes blocked-wine records in the VinBloque table. A block row carries a volume, and
 * an unblock row points back to its block through VinBloqueGestComId. Most public methods open
 * their own GCDataAccessSession on the BusinessResult they receive or create, scope their SQL to
 * the domain returned by GCService.RenvoyerDomaine, and call Complete only when that result
 * reports success. Remaining balances are computed in SQL as blocked volume minus unblocked
 * volume, either per product key or per block row. Two private helpers map a reader row to a
 * VinBloque and bind a VinBloque to the insert and update parameters. The purge methods count,
 * select and delete one company's rows dated on or before a cutoff.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using static Lanlavik.GC.Common.CommonCst;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using static Lanlavik.GC.ComptaMat.Parametre.ParametreCst;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.DAL;

namespace Lanlavik.GC.GestCom.Stock.DAL
{
    public static class SaisieVinBloqueDAL
    {
        /// <summary>
        /// Obtient le Volume des vins bloqués ou rebloqués selon les paramètres passé
        /// </summary>
        /// <param name="gestionErreur">Message d'erreur</param>
        /// <param name="societeId">Clé étrangère de la table Societe</param>
        /// <param name="depotId">Clé étrangère de la table Depot</param>
        /// <param name="Id">Clé primaire de la table</param>
        /// <param name="produitId">Clé étrangère de la table Produit</param>
        /// <param name="millesimeId">Clé étrangère de la table Millesime</param>
        /// <param name="dtEcheance">Date d'ecehance de bloquage du vin</param>
        /// <param name="typeActionId">Type de VinBloque soit bloqué, soit debloqué</param>
        /// <param name="typeDeBlocageId">Type de bloquage soit administratif soit organisme</param>
        /// <returns>Renvoi le Volume</returns>
        public static decimal ObtenirSolde(Guid societeId, Guid depotId, Guid Id, Guid produitId, Guid? millesimeId, DateTime? dtEcheance, TypeActionEnum typeActionId, TypeDeBlocageEnum typeDeBlocageId, BusinessResult gestionErreur)
        {
            // Stays 0 when the query returns no row, for example when the block row in the second
            // branch does not match the given depot, product or company.
            decimal result = default(decimal);
            string sql = string.Empty;
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueDAL)))
            {
                // A new block has no Id yet, so its balance is computed over every block row with
                // the same key. In any other case, meaning an unblock or a block that already
                // exists, the balance is taken from the single block row named by Id.
                if ((typeActionId == TypeActionEnum.Blocage) && GuidHelper.IsNullOrEmpty(Id))
                {
                    // A missing vintage or due date filters on IS NULL rather than being skipped.
                    // A call without millesimeId therefore only counts rows whose MillesimeId is
                    // NULL, not rows of every vintage.
                    string millesimeIdStr = millesimeId.HasValue ? " AND MillesimeId = @MillesimeId" : " AND MillesimeId IS NULL";
                    string dtEcheanceStr = dtEcheance.HasValue ? " AND DtEcheance = @DtEcheance" : " AND DtEcheance IS NULL";
                    // Blocked and unblocked volumes are summed separately per key and joined on
                    // TypeDeBlocageId. The outer WHERE keeps only the requested blocking type.
                    // With blocks of 100 and 50 and one unblock of 30, the result is 150 - 30 =
                    // 120. With no unblock row, the left join gives NULL, so the subtraction is
                    // NULL and ISNULL falls back to the blocked total of 150.
                    sql = " SELECT ISNULL((VolumeBloque.Volume - VolumeDebloque.Volume), VolumeBloque.Volume) as Volume " + "FROM ( SELECT SUM(Volume) as Volume, DomaineId, SocieteId, DepotId, ProduitId, MillesimeId, DtEcheance, TypeDeBlocageId " +
                          " FROM " + TablesGC.GCGestCom.VinBloque +
                          " WHERE DomaineId=@DOMAINEID " +
                          " AND TypeActionId = '" + EnumHelper.GetDataValue(TypeActionEnum.Blocage) + "'" +
                          " AND SocieteId=@SOCIETEID " +
                          " AND DepotId=@DEPOTID " +
                          " AND ProduitId=@PRODUITID " +
                          millesimeIdStr +
                          dtEcheanceStr +
                          "  GROUP BY DomaineId, SocieteId, DepotId, ProduitId, MillesimeId, DtEcheance, TypeDeBlocageId ) VolumeBloque " +
                          " LEFT JOIN ( SELECT ISNULL(SUM(Volume),0) as Volume, DomaineId, SocieteId, DepotId, ProduitId, MillesimeId, DtEcheance, TypeDeBlocageId " +
                          "  FROM " + TablesGC.GCGestCom.VinBloque +
                          "  WHERE DomaineId=@DOMAINEID " +
                          "  AND TypeActionId = '" + EnumHelper.GetDataValue(TypeActionEnum.Deblocage) + "'" +
                          "  AND SocieteId=@SOCIETEID " +
                          "  AND DepotId=@DEPOTID " +
                          "  AND ProduitId=@PRODUITID " +
                           millesimeIdStr +
                          dtEcheanceStr +
                           "  GROUP BY DomaineId, SocieteId, DepotId, ProduitId, MillesimeId, DtEcheance, TypeDeBlocageId ) VolumeDebloque ON VolumeBloque.TypeDeBlocageId = VolumeDebloque.TypeDeBlocageId " +
                           "WHERE VolumeBloque.TypeDeBlocageId = @TYPEDEBLOCAGEID ";
                }
                else
                {
                    // Takes the Volume of the block row whose Id is @VINBLOQUEID and subtracts the
                    // sum of the rows that point to it through VinBloqueGestComId. ISNULL turns
                    // "no unblock" into 0. For example, a block of 200 with unblocks of 50 and 30
                    // gives 200 - 80 = 120. The outer WHERE returns no row unless that block
                    // belongs to the given depot, product and company.
                    sql = " SELECT (VolumeBloqueDuVin.Volume - VolumeDebloqueDuVin.Volume) as Volume " +
                          " FROM (SELECT Volume, DomaineId, SocieteId, DepotId, ProduitId, MillesimeId FROM " + TablesGC.GCGestCom.VinBloque + " WHERE DomaineId = @DOMAINEID AND Id = @VINBLOQUEID GROUP BY DomaineId, SocieteId, DepotId, ProduitId, MillesimeId, Volume) VolumeBloqueDuVin, " +
                          " (SELECT ISNULL(SUM(Volume),0) as Volume FROM " + TablesGC.GCGestCom.VinBloque + " WHERE DomaineId = @DOMAINEID AND VinBloqueGestComId = @VINBLOQUEID) VolumeDebloqueDuVin " +
                          " WHERE VolumeBloqueDuVin.DomaineId = @DOMAINEID AND VolumeBloqueDuVin.DepotId=@DEPOTID AND VolumeBloqueDuVin.ProduitId=@PRODUITID AND VolumeBloqueDuVin.SocieteId=@SOCIETEID ";
                }
                using (Lanlavik.Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // One parameter set serves both SQL texts. The TypeDeBlocageId and VinBloqueId
                    // values are bound whichever branch was built, including those the chosen text
                    // does not reference.
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);
                    command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);
                    command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    command.SetParam(ParametresSQL.VinBloque.TypeDeBlocageId.ParameterName, EnumHelper.GetDataValue(typeDeBlocageId));
                    command.SetParam(ParametresSQL.VinBloque.VinBloqueId.ParameterName, Id);
                    // These two parameters are bound only when the matching " = @..." filter was
                    // put in the SQL above, so the text and the bound parameters stay in step.
                    if (millesimeId.HasValue)
                    {
                        command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, millesimeId);
                    }
                    if (dtEcheance.HasValue)
                    {
                        command.SetParam(ParametresSQL.VinBloque.DtEcheance.ParameterName, dtEcheance);
                    }

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        // Only the first row is read. The first branch's GROUP BY and outer
                        // TYPEDEBLOCAGEID filter are meant to produce a single line.
                        if (results.Read())
                        {
                            result = LectureEtConversionDonnees.LitDataReader(results, "Volume", decimal.Zero);
                        }
                    }
                }

                // Complete is called only when gestionErreur reports success. Otherwise the
                // session is disposed without it. Every method in this class follows the same
                // pattern.
                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des vin bloqués et rebloqués pour la navigation entre les pages
        /// </summary>
        /// <param name="gestionErreur">Message d'erreur</param>
        /// <returns>Renvoi la liste  des VinBloqueListe</returns>
        public static IList<VinBloqueListe> ChargerPourListeNavigation(BusinessResult gestionErreur)
        {
            List<VinBloqueListe> vinBloqueListe = new List<VinBloqueListe>();

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueDAL)))
            {
                // Returns every row of the domain, blocks and unblocks alike, sorted by NrPiece so
                // the screen can page through them in document-number order.
                string sql = "SELECT Id, NrPiece, Dt, Commentaire, TypeActionId " +
                             " FROM " + TablesGC.GCGestCom.VinBloque +
                             " WHERE DomaineId=@DOMAINEID " +
                             " ORDER By NrPiece ";

                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        while (results.Read())
                        {
                            VinBloqueListe vinBloque = new VinBloqueListe();
                            vinBloque.Id = LectureEtConversionDonnees.LitDataReader(results, "Id", Guid.Empty);
                            vinBloque.NrPiece = LectureEtConversionDonnees.LitDataReader(results, "NrPiece", 0);
                            vinBloque.Commentaire = LectureEtConversionDonnees.LitDataReader(results, "Commentaire", string.Empty);
                            // A NULL date is shown as today rather than left empty.
                            vinBloque.Dt = LectureEtConversionDonnees.LitDataReader(results, "Dt", DateTime.Today);

                            // The enum is read with Deblocage as the default, then compared with
                            // Blocage through its data value. Any stored value other than the
                            // blocking code, including NULL, therefore ends up as Deblocage.
                            string typeActionIdStr = EnumHelper.GetDataValue(LectureEtConversionDonnees.LitDataReaderEnum(results, "TypeActionId", TypeActionEnum.Deblocage));
                            vinBloque.TypeActionId = typeActionIdStr == EnumHelper.GetDataValue(TypeActionEnum.Blocage) ? TypeActionEnum.Blocage : TypeActionEnum.Deblocage;
                            vinBloqueListe.Add(vinBloque);
                        }
                    }
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }

            return vinBloqueListe;
        }

        /// <summary>
        /// Charge les vins bloqués ou rebloqués selon l'id du vin bloqué passé en paramètre
        /// </summary>
        /// <param name="vinBloqueId">Clé primaire de la table VinBloque</param>
        /// <param name="gestionErreur">Message d'erreur</param>
        /// <returns>Renvoi un VinBloque</returns>
        public static VinBloque ChargerParId(Guid vinBloqueId, BusinessResult gestionErreur)
        {
            // result stays null when the Id does not exist in the current domain. The caller then
            // receives null and the count query below is skipped.
            VinBloque result = null;
            int resultEstAccessibleVolume = 0;

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueDAL)))
            {
                // RecolteDetail is left-joined on either of its two block references, so the
                // reader also sees RevendVinBloqueId and ReserveVinBloqueId.
                // RenvoyerVinBloqueAPartirDataReader uses them to decide whether the row is tied
                // to a harvest line.
                using (Lanlavik.Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(
                                   "SELECT " +
                                       "VB.Id, NrPiece, Commentaire, SocieteId, DepotId, VB.DomaineId, MillesimeId, VB.ProduitId, TypeDeBlocageId, TypeActionId," +
                                       "Dt, DtEcheance, Volume, Reference, VinBloqueGestComId, VinBloqueComptaMatId, RevendVinBloqueId, ReserveVinBloqueId " +

                                   " FROM " + TablesGC.GCGestCom.VinBloque + " VB " +

                                   " LEFT JOIN " + TablesGC.GCGestCom.RecolteDetail + " RD " +
                                       " ON (VB.DomaineId=RD.DomaineId) AND (VB.Id = RD.ReserveVinBloqueId OR VB.Id = RD.RevendVinBloqueId)" +

                                   " WHERE VB.DomaineId = @DOMAINEID AND VB.Id = @VINBLOQUEID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQL.VinBloque.VinBloqueId.ParameterName, vinBloqueId);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        // Only the first joined row is mapped. If several harvest lines reference
                        // the same block, the later ones are ignored.
                        if (results.Read())
                        {
                            result = RenvoyerVinBloqueAPartirDataReader(results);
                        }
                    }
                }
                // The count of unblock rows pointing to this block decides whether its volume can
                // still be edited.
                if (result != null)
                {
                    using (Lanlavik.Data.SqlClient.DataAccessCommand command1 = session.CreateSqlCommand(
                                       " SELECT COUNT(Id) as NbrDeblocagePourVinBloqueId" +
                                       " FROM " + TablesGC.GCGestCom.VinBloque +
                                       " WHERE DomaineId = @DOMAINEID AND VinBloqueGestComId = @VINBLOQUEID"))
                    {
                        command1.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                        command1.SetParam(ParametresSQL.VinBloque.VinBloqueId.ParameterName, vinBloqueId);
                        using (DataAccessReaderResult results = command1.ExecuteReader())
                        {
                            if (results.Read())
                            {
                                resultEstAccessibleVolume = LectureEtConversionDonnees.LitDataReader(results, "NbrDeblocagePourVinBloqueId", 0);
                                // EstAccessibleVolume is true only when no unblock references the
                                // block. For example, a count of 2 gives false, and a count of 0
                                // gives true.
                                result.EstAccessibleVolume = (resultEstAccessibleVolume != 0) ? false : true;
                            }
                        }
                    }
                }
                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }

                // The return sits inside the using block, so Complete has already run when the
                // session is disposed.
                return result;
            }
        }

        /// <summary>
        /// Renvoi la liste du soldes des vins bloqués et rebloqués
        /// </summary>
        /// <param name="gestionErreur">Message d'erreur</param>
        /// <returns>Renvoi la liste de VinBloquePdt </returns>
        public static IList<VinBloquePdt> ChargerListeVinBloquePdt(BusinessResult gestionErreur)
        {
            List<VinBloquePdt> listeVinBloquePdt = new List<VinBloquePdt>();
            VinBloquePdt vinBloquePdt;

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueDAL)))
            {
                // Builds a signed ledger. Each unblock row contributes -Volume under the Id of the
                // block it points to (VinBloqueGestComId), and each block row contributes +Volume
                // under its own Id. Grouping by Id then sums to the remaining balance of each
                // block. For example, a block of 100 with unblocks of 40 and 10 gives rows +100,
                // -40 and -10, so SoldeBloque is 50.
                string sql = 
                    "SELECT VinBloqueSolde.Id, VinBloqueSolde.ProduitId, VinBloqueSolde.DtEcheance, M.Code as CodeMillesime, P.LibelleCourt as LibelleProduit," +
                    " sum(VinBloqueSolde.Volume) as SoldeBloque, TypeDeBlocageId, DS.EntrFiscId " +
                    "FROM " +
                    "   (select DepotId, SocieteId, TypeDeBlocageId, MillesimeId, DtEcheance , VinBloqueGestComId as Id, ProduitId , (volume*-1) as Volume, DomaineId from " + TablesGC.GCGestCom.VinBloque +
                    "      where TypeActionId='" + EnumHelper.GetDataValue(TypeActionEnum.Deblocage) + "'" +
                    "      union all " +
                    "      select DepotId, SocieteId, TypeDeBlocageId, MillesimeId , DtEcheance, Id , ProduitId , Volume, DomaineId from " + TablesGC.GCGestCom.VinBloque +
                    "      where TypeActionId='" + EnumHelper.GetDataValue(TypeActionEnum.Blocage) + "') VinBloqueSolde " +
                    "   LEFT JOIN GCComptaMat.Millesime M ON VinBloqueSolde.DomaineId=M.DomaineId AND VinBloqueSolde.MillesimeId = M.Id " +
                    "   LEFT JOIN GCGestCom.DepotSociete DS ON VinBloqueSolde.DomaineId=DS.DomaineId AND VinBloqueSolde.DepotId = DS.DepotId AND VinBloqueSolde.SocieteId = DS.SocieteId " +
                    "   , GCGestCom.Produit P " +
                    "WHERE" +
                    "	VinBloqueSolde.DomaineId = @DOMAINEID " +
                    " AND  VinBloqueSolde.ProduitId = P.Id " +
                    " group by VinBloqueSolde.Id, VinBloqueSolde.ProduitId, VinBloqueSolde.DtEcheance, M.Code, P.LibelleCourt, TypeDeBlocageId, DS.EntrFiscId ";


                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        while (results.Read())
                        {
                            // A new instance is created for every row, so each list entry is a
                            // separate object.
                            vinBloquePdt = new VinBloquePdt();
                            vinBloquePdt.Id = LectureEtConversionDonnees.LitDataReader(results, "Id", Guid.Empty);
                            vinBloquePdt.LibelleProduit = LectureEtConversionDonnees.LitDataReader(results, "LibelleProduit", string.Empty);
                            vinBloquePdt.CodeMillesime = LectureEtConversionDonnees.LitDataReader(results, "CodeMillesime", string.Empty);
                            vinBloquePdt.DtEcheance = LectureEtConversionDonnees.LitDataReader(results, "DtEcheance", (DateTime?)null);
                            vinBloquePdt.SoldeBloque = LectureEtConversionDonnees.LitDataReader(results, "SoldeBloque", decimal.Zero);
                            vinBloquePdt.ProduitId = LectureEtConversionDonnees.LitDataReader(results, "ProduitId", Guid.Empty);
                            // TypeDeBlocageId is kept here as the raw stored string, not converted
                            // to TypeDeBlocageEnum.
                            vinBloquePdt.TypeDeBlocageId = LectureEtConversionDonnees.LitDataReader(results, "TypeDeBlocageId", string.Empty);
                            vinBloquePdt.EntrFiscId = LectureEtConversionDonnees.LitDataReader(results, "EntrFiscId", Guid.Empty);

                            listeVinBloquePdt.Add(vinBloquePdt);
                        }
                    }
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }

            return listeVinBloquePdt;
        }

        /// <summary>
        /// Insère un vin bloqué ou rebloqué dans la base de données à partir de l'écran GESTCOM
        /// </summary>
        /// <param name="vinBloque">Vin qui contient toutes les informations à inserer</param>
        /// <param name="vinBloqueId">Clé primaire de la table</param>
        /// <param name="gestionErreur">Message d'erreur</param>
        public static void Ajouter(VinBloque vinBloque, out Guid vinBloqueId, BusinessResult gestionErreur)
        {
            // The out value is set before anything else, so it holds Guid.Empty if the session or
            // the command cannot be created.
            vinBloqueId = Guid.Empty;
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueDAL)))
            {
                using (Lanlavik.Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand("INSERT INTO " + TablesGC.GCGestCom.VinBloque +
                       "(Id, Dt, DtSysteme, Commentaire, NrPiece, DomaineId, MillesimeId, ProduitId, TypeDeBlocageId, TypeActionId, DtEcheance, Volume, Reference, SocieteId, DepotId, VinBloqueGestComId, VinBloqueComptaMatId)" +
                       "VALUES(@VINBLOQUEID, @DATE, CURRENT_TIMESTAMP, @COMMENTAIRE, @NRPIECE, @DOMAINEID, @MILLESIMEID, @PRODUITID, @TYPEDEBLOCAGEID, " +
                       "        @TYPEACTIONID, @DTECHEANCE, @VOLUME, @REFERENCE, @SOCIETEID, @DEPOTID, @VINBLOQUEGESTCOMID, @VINBLOQUECOMPTAMATID)"))
                {
                    // The new key is written into vinBloque before the parameters are bound,
                    // because RemplirParametresSQLVinBloque reads the Id from the entity. The
                    // caller's object therefore carries its database Id afterwards.
                    vinBloqueId = Guid.NewGuid();
                    vinBloque.Id = vinBloqueId;
                    RemplirParametresSQLVinBloque(vinBloque, command);

                    // DtSysteme is not taken from the entity; the SQL sets it to the server's
                    // CURRENT_TIMESTAMP.
                    command.ExecuteNonQuery();
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Insère un vin bloqué ou rebloqué dans la base de données à partir de la récolte
        /// </summary>
        /// <param name="vinBloque">Vin qui contient toutes les informations à inserer</param>
        /// <param name="vinBloqueId">Clé primaire de la table</param>
        /// <param name="gestionErreur">Message d'erreur</param>
        public static void AjouterDepuisRecolte(VinBloque vinBloque, out Guid vinBloqueId, BusinessResult gestionErreur)
        {
            // Runs the same INSERT statement and key generation as Ajouter. The two entry points
            // differ only in name.
            vinBloqueId = Guid.Empty;
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueDAL)))
            {
                using (Lanlavik.Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand("INSERT INTO " + TablesGC.GCGestCom.VinBloque +
                       "(Id, Dt, DtSysteme, Commentaire, NrPiece, DomaineId, MillesimeId, ProduitId, TypeDeBlocageId, TypeActionId, DtEcheance, Volume, Reference, SocieteId, DepotId, VinBloqueGestComId, VinBloqueComptaMatId)" +
                       "VALUES(@VINBLOQUEID, @DATE, CURRENT_TIMESTAMP, @COMMENTAIRE, @NRPIECE, @DOMAINEID, @MILLESIMEID, @PRODUITID, @TYPEDEBLOCAGEID, " +
                       "        @TYPEACTIONID, @DTECHEANCE, @VOLUME, @REFERENCE, @SOCIETEID, @DEPOTID, @VINBLOQUEGESTCOMID, @VINBLOQUECOMPTAMATID)"))
                {
                    vinBloqueId = Guid.NewGuid();
                    vinBloque.Id = vinBloqueId;
                    RemplirParametresSQLVinBloque(vinBloque, command);

                    command.ExecuteNonQuery();
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Supprimer un vin bloqué ou rebloqué de la base de données à partir de son Id
        /// </summary>
        /// <param name="vinBloqueId">Clé primaire de la table</param>
        /// <param name="gestionErreur">Message d'erreur</param>
        public static void SupprimerParId(Guid vinBloqueId, BusinessResult gestionErreur)
        {
            // Unlike the other methods, this one checks gestionErreur up front, before a session
            // is opened on it.
            Requires.NotNull(gestionErreur, "gestionErreur");

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueDAL)))
            {
                using (Lanlavik.Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(
                                   "DELETE FROM " + TablesGC.GCGestCom.VinBloque +
                                   " WHERE DomaineId = @DOMAINEID AND Id = @VINBLOQUEID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQL.VinBloque.VinBloqueId.ParameterName, vinBloqueId);

                    // The DELETE runs inside a GCDataAccessSessionDelete scope that receives the
                    // session, the command, the schema, the table and the deleted key.
                    using (new GCDataAccessSessionDelete(session, command, SchemaBDDGC.GCGestCom, TablesGC.GCGestCom.VinBloque, vinBloqueId))
                    {
                        command.ExecuteNonQuery();
                    }
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Modifier un vin bloqué ou rebloqué
        /// </summary>
        /// <param name="vinBloque">Vin bloqué ou rebloqué à modifier</param>
        /// <param name="gestionErreur">Message d'erreur</param>
        public static void Modifier(VinBloque vinBloque, BusinessResult gestionErreur)
        {
            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(SaisieVinBloqueDAL)))
            {
                // NrPiece, DomaineId and VinBloqueComptaMatId are not in the SET list and keep
                // their stored values. RemplirParametresSQLVinBloque still binds them. The row is
                // found by vinBloque.Id, so an empty Id becomes NULL and matches nothing.
                using (Lanlavik.Data.SqlClient.DataAccessCommand command = session.CreateSqlCommand(
                                   "UPDATE " + TablesGC.GCGestCom.VinBloque +
                                   " SET Dt = @DATE, DtSysteme = CURRENT_TIMESTAMP, Commentaire = @COMMENTAIRE, " +
                                   "     MillesimeId = @MILLESIMEID, ProduitId = @PRODUITID, TypeDeBlocageId = @TYPEDEBLOCAGEID, " +
                                   "     TypeActionId = @TYPEACTIONID, DtEcheance = @DTECHEANCE, Volume = @VOLUME, Reference = @REFERENCE, " +
                                   "     SocieteId = @SOCIETEID, DepotId = @DEPOTID, VinBloqueGestComId = @VINBLOQUEGESTCOMID" +
                                   " WHERE DomaineId = @DOMAINEID AND Id = @VINBLOQUEID"))
                {
                    // The same binding helper as the inserts is used, so the names @DATE, @VOLUME
                    // and the others must stay identical in both SQL texts.
                    RemplirParametresSQLVinBloque(vinBloque, command);
                    command.ExecuteNonQuery();
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Sert pour les vins rebloqués
        /// </summary>
        /// <param name="vinBloqueId">Clé primaire de la table</param>
        /// <param name="gestionErreur">Message d'erreur</param>
        /// <returns>Renvoi le vinBloqueId depuis la base compta</returns>
        public static Guid? RenvoyerIdVinBloqueComptaMat(Guid vinBloqueId, BusinessResult gestionErreur)
        {
           // The query selects its single column under the alias Result and filters on @DOMAINEID
           // and @ID. The helper receives vinBloqueId alongside the SQL text.
           return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete(
           "SELECT VinBloqueComptaMatId as Result FROM " + TablesGC.GCGestCom.VinBloque +
           " WHERE DomaineId = @DOMAINEID AND Id = @ID", vinBloqueId, gestionErreur);
        }

        /// <summary>
        /// Fonction utilitaire, construit un VinBloque à partir d'un lecteur de données
        /// </summary>
        /// <param name="dataReader">Lecteur de données</param>
        /// <returns>Renvoi un VinBloque</returns>
        private static VinBloque RenvoyerVinBloqueAPartirDataReader(IDataReader dataReader)
        {
            // The Id is set in the initializer and the other fields afterwards. Every column has a
            // fallback, so NULLs in the row never throw here.
            VinBloque vinBloque = new VinBloque()
            {
                Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty)
            };
            vinBloque.MillesimeId = LectureEtConversionDonnees.LitDataReader(dataReader, "MillesimeId", (Guid?)null);
            vinBloque.ProduitId = LectureEtConversionDonnees.LitDataReader(dataReader, "ProduitId", Guid.Empty);
            // The fallbacks are Organisme for a NULL blocking type, Deblocage for a NULL action,
            // and the current time for a NULL Dt.
            vinBloque.TypeDeBlocageId = LectureEtConversionDonnees.LitDataReaderEnum(dataReader, "TypeDeBlocageId", TypeDeBlocageEnum.Organisme);
            vinBloque.TypeActionId = LectureEtConversionDonnees.LitDataReaderEnum(dataReader, "TypeActionId", TypeActionEnum.Deblocage);
            vinBloque.Dt = LectureEtConversionDonnees.LitDataReader(dataReader, "Dt", DateTime.Now);
            vinBloque.DtEcheance = LectureEtConversionDonnees.LitDataReader(dataReader, "DtEcheance", (DateTime?)null);
            vinBloque.Volume = LectureEtConversionDonnees.LitDataReader(dataReader, "Volume", decimal.Zero);
            vinBloque.Reference = LectureEtConversionDonnees.LitDataReader(dataReader, "Reference", string.Empty);
            vinBloque.NrPiece = LectureEtConversionDonnees.LitDataReader(dataReader, "NrPiece", 0);
            vinBloque.Commentaire = LectureEtConversionDonnees.LitDataReader(dataReader, "Commentaire", string.Empty);
            vinBloque.DepotId = LectureEtConversionDonnees.LitDataReader(dataReader, "DepotId", Guid.Empty);
            vinBloque.SocieteId = LectureEtConversionDonnees.LitDataReader(dataReader, "SocieteId", Guid.Empty);
            vinBloque.VinBloqueComptaMatId = LectureEtConversionDonnees.LitDataReader(dataReader, "VinBloqueComptaMatId", Guid.Empty);
            vinBloque.VinBloqueGestComId = LectureEtConversionDonnees.LitDataReader(dataReader, "VinBloqueGestComId", Guid.Empty);
            // Both references come from the outer join with RecolteDetail. When no harvest line
            // matches, the columns are NULL and read as Guid.Empty.
            Guid? idRevendVinBl = LectureEtConversionDonnees.LitDataReader(dataReader, "RevendVinBloqueId", Guid.Empty);
            Guid? idResVinBl = LectureEtConversionDonnees.LitDataReader(dataReader, "ReserveVinBloqueId", Guid.Empty);
            // EstAccessible is true only when neither harvest reference is set. A block used by a
            // harvest line as either a reserve or a resale block is therefore marked not
            // accessible.
            vinBloque.EstAccessible = (!GuidHelper.IsNullOrEmpty(idRevendVinBl) || !GuidHelper.IsNullOrEmpty(idResVinBl)) ? false : true;
            
            return vinBloque;
        }

        /// <summary>
        /// Fonction utilitaire, remplit les paramètres de la commande sql avec un VinBloque
        /// </summary>
        /// <param name="vinBloque">Vin bloqué à inserer</param>
        /// <param name="command">Commande métier</param>
        private static void RemplirParametresSQLVinBloque(VinBloque vinBloque, DataAccessCommand command)
        {
            // Empty Guid keys are sent as NULL rather than as an all-zero Guid, so optional
            // references are stored as NULL.
            command.SetParam(ParametresSQL.VinBloque.VinBloqueId.ParameterName, !GuidHelper.IsNullOrEmpty(vinBloque.Id) ? vinBloque.Id : (Guid?)null);
            // Enum values are bound through their data value, the same representation the SELECT
            // filters compare against.
            command.SetParam(ParametresSQL.VinBloque.TypeActionId.ParameterName, EnumHelper.GetDataValue(vinBloque.TypeActionId));
            command.SetParam(ParametresSQL.VinBloque.TypeDeBlocageId.ParameterName, EnumHelper.GetDataValue(vinBloque.TypeDeBlocageId));
            command.SetParam(ParametresSQL.VinBloque.DtEcheance.ParameterName, vinBloque.DtEcheance);
            command.SetParam(ParametresSQLCommun.Commun.Volume.ParameterName, vinBloque.Volume);
            command.SetParam(ParametresSQL.VinBloque.Reference.ParameterName, vinBloque.Reference);
            command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, !GuidHelper.IsNullOrEmpty(vinBloque.MillesimeId) ? vinBloque.MillesimeId : (Guid?)null);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, !GuidHelper.IsNullOrEmpty(vinBloque.DepotId) ? vinBloque.DepotId : (Guid?)null);
            command.SetParam(ParametresSQLStock.ParamStock.NrPiece.ParameterName, vinBloque.NrPiece);
            // The domain always comes from GCService, never from the entity. Inserts and updates
            // therefore stay inside the current domain.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, !GuidHelper.IsNullOrEmpty(vinBloque.SocieteId) ? vinBloque.SocieteId : (Guid?)null);
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, !GuidHelper.IsNullOrEmpty(vinBloque.ProduitId) ? vinBloque.ProduitId : (Guid?)null);
            command.SetParam(ParametresSQLCommun.Commun.Commentaire.ParameterName, vinBloque.Commentaire);
            command.SetParam(ParametresSQLCommun.Commun.Date.ParameterName, vinBloque.Dt);
            command.SetParam(ParametresSQLStock.VinBloque.VinBloqueGestComId.ParameterName, !GuidHelper.IsNullOrEmpty(vinBloque.VinBloqueGestComId) ? vinBloque.VinBloqueGestComId : (Guid?)null);
            command.SetParam(ParametresSQLStock.VinBloque.VinBloqueComptaMatId.ParameterName, !GuidHelper.IsNullOrEmpty(vinBloque.VinBloqueComptaMatId) ? vinBloque.VinBloqueComptaMatId : (Guid?)null);
        }

        /// <summary>
        /// Charger les VinBloques à purger
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Clef étrangère de la table Societe</param>
        /// <returns>Renvoi Un HashSet de Guid</returns>
        public static BusinessResult<HashSet<Guid>> ChargerVinBloqueGestComIdAPurger(DateTime dtSuppression, Guid societeId)
        {
            // The set starts empty, so a caller gets an empty set rather than null when nothing
            // matches or the query fails.
            BusinessResult<HashSet<Guid>> result = new BusinessResult<HashSet<Guid>>() { Value = new HashSet<Guid>() };
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(SaisieVinBloqueDAL)))
            {
                // Only rows with VinBloqueGestComId set are returned, meaning unblocks tied to a
                // block, dated on or before the cutoff for the given company.
                string sql = "SELECT Id FROM " + TablesGC.GCGestCom.VinBloque +
                             " WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND VinBloqueGestComId IS NOT NULL AND Dt <= @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        while (results.Read())
                        {
                            result.Value.Add(DataReaderHelper.GetGuidValue(results, "Id"));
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
        /// Charger les VinBloques à conserver
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Clef étrangère de la table Societe</param>
        /// <returns>Renvoi Un HashSet de Guid</returns>
        public static BusinessResult<HashSet<Guid>> ChargerVinBloqueGestComIdAGarder(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<HashSet<Guid>> result = new BusinessResult<HashSet<Guid>>() { Value = new HashSet<Guid>() };
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(SaisieVinBloqueDAL)))
            {
                // V is a block dated on or before the cutoff, and VB is an unblock of it dated
                // after the cutoff. VB.VinBloqueGestComId equals V.Id, so the result is the Ids of
                // old blocks still referenced by later unblocks. For example, a block on day 10
                // with cutoff day 30 and an unblock on day 40 is kept. The HashSet removes the
                // duplicate a block with several later unblocks would produce.
                string sql = "SELECT VB.VinBloqueGestComId FROM " + TablesGC.GCGestCom.VinBloque + " V " +
                             "INNER JOIN " + TablesGC.GCGestCom.VinBloque + " VB on V.DomaineId=VB.DomaineId and V.Id=VB.VinBloqueGestComId " +
                             "WHERE V.DomaineId = @DOMAINEID AND V.SocieteId = @SOCIETEID AND V.Dt <= @DTSUP AND VB.Dt > @DTSUP";
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);

                    using (DataAccessReaderResult results = command.ExecuteReader())
                    {
                        while (results.Read())
                        {
                            result.Value.Add(DataReaderHelper.GetGuidValue(results, "VinBloqueGestComId"));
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
        /// Purger les VinBloques
        /// </summary>
        /// <param name="listeVinBloqueIdASupprimer">Liste Guid des VinBloque à supprimer</param>
        /// <returns>Renvoi le nombre d'enregistrements supprimés</returns>
        public static BusinessResult<int> PurgerHistoriqueVinBloqueVinBloque(HashSet<Guid> listeVinBloqueIdASupprimer)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(SaisieVinBloqueDAL)))
            {
                // Deletes only the rows whose Id appears in the table-valued parameter and that
                // belong to the current domain. The join is on its [Id] column.
                string sql = "DELETE vb FROM " + TablesGC.GCGestCom.VinBloque + " vb INNER JOIN @LISTEID LISTEID ON LISTEID.[Id]= vb.Id WHERE vb.DomaineId = @DOMAINEID";

                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    // The set is copied to a list and sent as the @LISTEID table parameter that
                    // the DELETE joins on.
                    SQLHelperGC.AlimenterSqlParameterPourJointureTypeTable(listeVinBloqueIdASupprimer.ToList(), command, @"LISTEID", false);
                    command.SetParam(@"@DOMAINEID", GCService.RenvoyerDomaine());
                    // The value returned is the number of rows the DELETE affected.
                    result.Value = command.ExecuteNonQuery().CommandResult;
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Purger les VinBloques
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Clef étrangère de la table Societe</param>
        /// <param name="listeVinBloqueIdAGarder">Liste des VinBloques à garder</param>
        /// <returns>Renvoi le nombre d'enregistrements supprimés</returns>
        public static BusinessResult<int> PurgerHistoriqueVinBloque(DateTime dtSuppression, Guid societeId, HashSet<Guid> listeVinBloqueIdAGarder)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(SaisieVinBloqueDAL)))
            {
                // An anti-join: every row of the company dated on or before the cutoff is deleted
                // unless its Id appears in the keep table. A row that finds no match there has
                // VB.Value NULL. The keep table is matched on both DomainId and Value.
                string sql = "DELETE V FROM " + TablesGC.GCGestCom.VinBloque + " V " +
                             "LEFT JOIN @LISTEIDVINBLOQUE VB ON V.DomaineId=VB.DomainId AND V.Id=VB.Value " +
                             "WHERE V.DomaineId = @DOMAINEID AND V.SocieteId = @SOCIETEID AND V.Dt <= @DTSUP AND VB.Value IS NULL";
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // The keep list is sent as a domain-and-Guid table parameter named
                    // @LISTEIDVINBLOQUE, the name used in the LEFT JOIN above.
                    SQLHelperGC.AlimenterSqlDataRecordTypeTableDomainGuid(listeVinBloqueIdAGarder.ToList(), "@LISTEIDVINBLOQUE", command);
                    result.Value = command.ExecuteNonQuery().CommandResult;
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Compter le nombre d'enregistrement d'un VinBloque
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Clef étrangère de la table Societe</param>
        /// <returns>Renvoi Le Nombre d'enregistrement</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            string sql = "SELECT COUNT(1) FROM " + TablesGC.GCGestCom.VinBloque +
                         " WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(SaisieVinBloqueDAL)))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(sql))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, command);
                    // GetValueOrDefault turns a missing scalar into 0. The filter matches the one
                    // PurgerHistoriqueVinBloque applies before its keep list, so the count is of
                    // rows dated on or before the cutoff.
                    result.Value = command.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Renseigner les paramétres pour le purge
        /// </summary>
        /// <param name="dtSuppression">Date de suppression</param>
        /// <param name="societeId">Clef étrangère de la table Societe</param>
        /// <param name="commande">Command d'affaire</param>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // The literal names @DOMAINEID, @DTSUP and @SOCIETEID must match those written in
            // every purge query that calls this helper.
            commande.SetParam(@"@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam(@"@DTSUP", dtSuppression);
            commande.SetParam(@"@SOCIETEID", societeId);
        }
    }
}
