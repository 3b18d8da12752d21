/*
 * Reads and writes tasting exits, meaning Degust header rows and their DegustDetail lines in the
 * GCGestCom schema, always filtered on the current domain from GCService.RenvoyerDomaine. Most
 * public methods open a GCDataAccessSession bound to a BusinessResult and call Complete only while
 * that result is still successful, so errors travel through the result and not through return
 * values. Saving writes the header and then one detail row per line, and each line also gets a
 * MvtStockMetierDetail row keyed by the line id. Modifying reloads the stored lines to find the
 * removed ones, then deletes and rewrites every line. A separate purge group lists, counts and
 * deletes rows dated on or before a cutoff for one company, sharing RenseignerParametrePurge for
 * its parameters.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using System.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Declarations;

using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Holds no state of its own: every member is static, and all data passes through the entity
    /// arguments, the BusinessResult and the database.
    /// </summary>
    public static class DegustFamDAL
    {
        #region Méthodes

        #region Méthodes public

        /// <summary>
        /// Inserts the header, then every entry of Details through SauverDegustFamDetail, all
        /// sharing gestionErreur. A failure recorded by any line leaves IsSuccess false, so this
        /// outer session is not completed either. The header Id is not generated here and must be
        /// set by the caller, and each line's DegustFamId must match it, since that is the value
        /// the line row stores as DegustId.
        /// </summary>
        public static void SauverDegustFam(DegustFam degustFamASauver, BusinessResult gestionErreur)
        {
            using (GCDataAccessSession gcSession = new GCDataAccessSession(gestionErreur, typeof(DegustFamDAL)))
            {
                using (DataAccessCommand commandSauvegardeDegustFam = gcSession.CreateSqlCommand("INSERT INTO GCGestCom.Degust (Id,NrPiece,Commentaire,DtSysteme,Dt,MvtStockId,SocieteId,DomaineId,DepotId, MvtComptaMatId) VALUES(@DEGUSTID,@NRPIECE,@COMMENTAIRE,CURRENT_TIMESTAMP,@DATE,@MVTSTOCKID,@SOCIETEID,@DOMAINEID,@DEPOTID, @MVTCOMPTAMATID)"))
                {
                    // DtSysteme is filled by the server with CURRENT_TIMESTAMP, so the remaining
                    // columns are the only ones taken from parameters.
                    RemplirParametreSql(degustFamASauver, commandSauvegardeDegustFam);

                    // On exécute la création de l'enregistrement dans la base
                    commandSauvegardeDegustFam.ExecuteNonQuery();
                }

                // Sauvegarde des détail des bouteilles dégustées
                foreach (DegustFamDetail degustFamDetail in degustFamASauver.Details)
                {
                    // Runs while the header session is still open; the line opens its own session
                    // but records errors in the same gestionErreur.
                    SauverDegustFamDetail(degustFamDetail, gestionErreur);
                }

                // Actions selon erreur
                if (gestionErreur.IsSuccess)
                {
                    // On valide les transactions mises en place, car la sauvegarde s'est bien déroulée
                    gcSession.Complete();
                }
            }
        }

        /// <summary>
        /// Inserts one DegustDetail row and, only if it does not exist yet, the
        /// MvtStockMetierDetail row with the same Id. ModifierDegustFam also calls this after
        /// deleting every DegustDetail row of the tasting, so the plain INSERT does not meet an
        /// existing line, while the guarded insert lets a kept line reuse its MvtStockMetierDetail
        /// row.
        /// </summary>
        private static void SauverDegustFamDetail(DegustFamDetail degustFamDetail, BusinessResult gestionErreur)
        {
            using (GCDataAccessSession gcSession = new GCDataAccessSession(gestionErreur, typeof(DegustFamDAL)))
            {
                using (DataAccessCommand commandSauvegarde = gcSession.CreateSqlCommand("INSERT INTO GCGestCom.DegustDetail(Id,DegustId,TypeSortieDegustId,PaiementDroit,NbBouteilles,Volume,Degre,VolAlcPur,EmplacementId,CondiProduitId,ProduitId,CuveeId,MillesimeId,LotId,DetentionDroitId,EtatFiscalLogeId,DomaineId,CapsuProduitId,UniteStockId, CapsuleLotId, EstCRDTiers) VALUES(@DEGUSTDETAILID, @DEGUSTID, @TYPESORTIEDEGUSTID, @PAIEMENTDROIT, @NBBOUTEILLE, @VOLUME, @DEGRE, @VOLALCPUR, @EMPLACEMENTID, @CONDIPRODUITID, @PRODUITID, @CUVEEID, @MILLESIMEID, @LOTID, @DETENTIONDROITID, @ETATFISCALLOGEID, @DOMAINEID, @CAPSULEID, @UNITESTOCKID, @CAPSULELOTID, @ESTCRDTIERS)"))
                {
                    // Génération de l'identifiant s'il n'est pas renseigné
                    if (GuidHelper.IsNullOrEmpty(degustFamDetail.Id))
                    {
                        // The new Id is written back onto the detail object, so the caller's
                        // instance carries the stored key afterwards and the MvtStockMetierDetail
                        // insert below uses the same value.
                        degustFamDetail.Id = Guid.NewGuid();
                    }

                    RemplirParametreSql(degustFamDetail, commandSauvegarde);

                    // On exécute la création de l'enregistrement dans la base
                    commandSauvegarde.ExecuteNonQuery();
                }

                // Keyed on the line Id: when a row with that Id is already there, as for a line
                // kept by ModifierDegustFam, the insert is skipped, so two runs for one Id leave a
                // single row.
                using (DataAccessCommand commandMvtStockMetier = gcSession.CreateSqlCommand("IF NOT EXISTS ( SELECT Id FROM GCGestCom.MvtStockMetierDetail WHERE Id = @Id) INSERT INTO GCGestCom.MvtStockMetierDetail (Id,DomaineId) VALUES (@Id,@DOMAINEID) "))
                {
                    commandMvtStockMetier.SetParam(ParametresSQLStock.MvtStockMetierDetail.MvtStockMetierDetailId.ParameterName, degustFamDetail.Id);
                    // The domain comes from the service context, matching the domain written on
                    // the DegustDetail row.
                    commandMvtStockMetier.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                    // On exécute la création de l'enregistrement dans la base
                    commandMvtStockMetier.ExecuteNonQuery();
                }

                // Actions selon erreur
                if (gestionErreur.IsSuccess)
                {
                    // On valide les transactions mises en place, car la sauvegarde s'est bien déroulée
                    gcSession.Complete();
                }
            }
        }


        /// <summary>
        /// Remplir parametre depuis le degust fill/valider
        /// </summary>
        /// <param name="degustFamSource"></param>
        /// <param name="command"></param>
        private static void RemplirParametreSql(DegustFam degustFamSource, DataAccessCommand command)
        {
            // Fields shared with other stock movements are filled by
            // MvtStockDAL.RemplirParametreSql; this filler serves both the INSERT in
            // SauverDegustFam and the UPDATE in ModifierDegustFam, so both statements rely on the
            // same parameter names.
            MvtStockDAL.RemplirParametreSql(degustFamSource, command);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, degustFamSource.DepotId);
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, degustFamSource.SocieteId);
            command.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, degustFamSource.Id);
            // An unset accounting movement id is sent as SQL NULL rather than an empty Guid;
            // ChargerParId reads a NULL back as Guid.Empty, and the next save turns that into NULL
            // again, so the value round-trips.
            command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, (!(GuidHelper.IsNullOrEmpty(degustFamSource.MvtComptaMatId))) ? degustFamSource.MvtComptaMatId : (Guid?)null);
        }

        /// <summary>
        /// Remplir parametre sql pour degustfam detail
        /// </summary>
        /// <param name="degustFamDetailSource"></param>
        /// <param name="command"></param>
        private static void RemplirParametreSql(DegustFamDetail degustFamDetailSource, DataAccessCommand command)
        {
            // Reached only after SauverDegustFamDetail has made sure Id is not empty.
            command.SetParam(ParametresSQLStock.DegustDetail.DegustDetailId.ParameterName, degustFamDetailSource.Id);
            command.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, degustFamDetailSource.DegustFamId);
            // The exit type is stored as the value EnumHelper.GetDataValue gives for the enum, and
            // ChargerParId converts it back with LitDataReaderEnum.
            command.SetParam(ParametresSQLStock.TypeSortieDegust.TypeSortieDegustId.ParameterName, EnumHelper.GetDataValue(degustFamDetailSource.TypeSortie));
            command.SetParam(ParametresSQLStock.DegustDetail.PaiementDroit.ParameterName, degustFamDetailSource.PaiementDroit);
            command.SetParam(ParametresSQLStock.DegustDetail.NbBouteilles.ParameterName, degustFamDetailSource.NbBouteilles);
            command.SetParam(ParametresSQLCommun.Commun.Volume.ParameterName, degustFamDetailSource.Volume);
            command.SetParam(ParametresSQLCommun.Commun.VolumeAlcPur.ParameterName, degustFamDetailSource.VolAlcPur);
            // Degree, packaging, product, cuvée, vintage, lot, custody right, fiscal state and
            // stock unit all come from the nested ProduitDetail, so that object has to be present
            // or these accesses throw.
            command.SetParam(ParametresSQLCommun.Commun.Degre.ParameterName, degustFamDetailSource.ProduitDetail.Degre);
            // Optional references follow one pattern: a null or empty Guid is sent as NULL,
            // otherwise the id itself; DetentionDroitId, EtatFiscalId and UniteStockId are passed
            // as they are, without that conversion.
            command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, (!(GuidHelper.IsNullOrEmpty(degustFamDetailSource.EmpltId))) ? degustFamDetailSource.EmpltId : (Guid?)null);
            command.SetParam(ParametresSQLProduit.Produits.CondiProduitId.ParameterName, (!(GuidHelper.IsNullOrEmpty(degustFamDetailSource.ProduitDetail.CondiId))) ? degustFamDetailSource.ProduitDetail.CondiId : (Guid?)null);
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, (!(GuidHelper.IsNullOrEmpty(degustFamDetailSource.ProduitDetail.Id))) ? degustFamDetailSource.ProduitDetail.Id : (Guid?)null);
            command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, (!(GuidHelper.IsNullOrEmpty(degustFamDetailSource.ProduitDetail.CuveeId))) ? degustFamDetailSource.ProduitDetail.CuveeId : (Guid?)null);
            command.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, (!(GuidHelper.IsNullOrEmpty(degustFamDetailSource.ProduitDetail.MillesimeId))) ? degustFamDetailSource.ProduitDetail.MillesimeId : (Guid?)null);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, (!(GuidHelper.IsNullOrEmpty(degustFamDetailSource.ProduitDetail.LotId))) ? degustFamDetailSource.ProduitDetail.LotId : (Guid?)null);
            command.SetParam(ParametresSQL.DetentionsDroit.DetentionsDroitId.ParameterName, degustFamDetailSource.ProduitDetail.DetentionDroitId);
            command.SetParam(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, degustFamDetailSource.ProduitDetail.EtatFiscalId);
            // The domain is taken from the service context, not from the detail object, so the row
            // is always written under the caller's domain.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLStock.DegustDetail.CapsuleId.ParameterName, (!(GuidHelper.IsNullOrEmpty(degustFamDetailSource.CapsuleId))) ? degustFamDetailSource.CapsuleId : (Guid?)null);
            command.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, degustFamDetailSource.ProduitDetail.UniteStockId);
            // The capsule lot is written only when a capsule id is present; without a capsule the
            // lot goes out as NULL, whatever LotCapsuleId holds.
            if (degustFamDetailSource.CapsuleId != null)
            {
                command.SetParam(ParametresSQLStock.DegustDetail.CapsuleLotId.ParameterName, degustFamDetailSource.LotCapsuleId);
            }
            else
            {
                command.SetParam(ParametresSQLStock.DegustDetail.CapsuleLotId.ParameterName, (Guid?)null);
            }
            command.SetParam("@EstCRDTiers", degustFamDetailSource.EstCRDTiers);
        }


        /// <summary>
        /// Returns null when no header with this id exists in the current domain. Otherwise it
        /// returns the header, its lines and, for each line, the container ids of its stock
        /// movement detail. The reads share one session and businessResult.
        /// </summary>
        public static DegustFam ChargerParId(Guid IdACharger, BusinessResult businessResult)
        {
            DegustFam degustFamResultat = null;

            // Composition de l'enregistrement
            using (GCDataAccessSession gcSession = new GCDataAccessSession(businessResult, typeof(DegustFamDAL)))
            {
                // Reads the header columns only; DomaineId and DtSysteme serve as a filter or are
                // written on save, but are not read back.
                using (DataAccessCommand commandChargement = gcSession.CreateSqlCommand("SELECT Id, NrPiece, Commentaire, Dt, MvtStockId, SocieteId, DepotId, MvtComptaMatId FROM GCGestCom.Degust  WHERE DomaineId = @DOMAINEID  AND Id = @DEGUSTID"))
                {
                    commandChargement.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandChargement.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, IdACharger);

                    using (DataAccessReaderResult ReaderResult = commandChargement.ExecuteReader())
                    {
                        // Domain plus id identifies a single header, so only the first row is
                        // read.
                        if (ReaderResult.Read() == true)
                        {
                            degustFamResultat = new DegustFam();
                            // Id comes from the argument rather than the column, and
                            // MvtStockDAL.LireDataReader fills the fields shared with other stock
                            // movements.
                            degustFamResultat.Id = IdACharger;
                            MvtStockDAL.LireDataReader(degustFamResultat,ReaderResult);
                            degustFamResultat.SocieteId = LectureEtConversionDonnees.LitDataReader<Guid>(ReaderResult, "SocieteId", Guid.Empty);
                            degustFamResultat.DepotId = LectureEtConversionDonnees.LitDataReader<Guid>(ReaderResult, "DepotId", Guid.Empty);
                            // A NULL column becomes Guid.Empty here, which RemplirParametreSql
                            // turns back into NULL on the next save.
                            degustFamResultat.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader<Guid>(ReaderResult, "MvtComptaMatId", Guid.Empty);
                        }
                    }
                }

                // Lines are only queried when the header was found, so an unknown id costs one
                // query and yields null.
                if (degustFamResultat != null)
                {
                    // Loads every line of this tasting within the domain; the query sets no order,
                    // so Details follows the order the server returns.
                    using(DataAccessCommand commandChargementDegustFam = gcSession.CreateSqlCommand("SELECT Id, DegustId, TypeSortieDegustId, PaiementDroit, NbBouteilles, Volume, Degre, VolAlcPur, EmplacementId, CondiProduitId, ProduitId, CuveeId, MillesimeId, LotId, DetentionDroitId, EtatFiscalLogeId, CapsuProduitId, UniteStockId, CapsuleLotId, EstCRDTiers FROM GCGestCom.DegustDetail WHERE DomaineId = @DOMAINEID AND DegustId = @DEGUSTID"))
                    {
                        commandChargementDegustFam.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, IdACharger);
                        commandChargementDegustFam.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult ReaderResultDegust = commandChargementDegustFam.ExecuteReader())
                        {
                            while (ReaderResultDegust.Read() == true)
                            {
                                DegustFamDetail degustFamDetailResultat = new DegustFamDetail();

                                degustFamDetailResultat.DegustFamId = IdACharger;
                                degustFamDetailResultat.Id = LectureEtConversionDonnees.LitDataReader<Guid>(ReaderResultDegust, "Id", Guid.Empty);
                                // A NULL exit type falls back to Couvreur; the other columns use
                                // the defaults given in each call, for example NbBouteilles null
                                // and Volume 0.
                                degustFamDetailResultat.TypeSortie = LectureEtConversionDonnees.LitDataReaderEnum<StockCst.DegustFamTypeSortie>(ReaderResultDegust, "TypeSortieDegustId", StockCst.DegustFamTypeSortie.Couvreur);
                                degustFamDetailResultat.PaiementDroit = LectureEtConversionDonnees.LitDataReader<bool>(ReaderResultDegust, "PaiementDroit", false);
                                degustFamDetailResultat.NbBouteilles = LectureEtConversionDonnees.LitDataReader<int?>(ReaderResultDegust, "NbBouteilles", null);
                                degustFamDetailResultat.Volume = LectureEtConversionDonnees.LitDataReader<decimal>(ReaderResultDegust, "Volume", 0);
                                degustFamDetailResultat.ProduitDetail.Degre = LectureEtConversionDonnees.LitDataReader<double?>(ReaderResultDegust, "Degre", null);
                                degustFamDetailResultat.VolAlcPur = LectureEtConversionDonnees.LitDataReader<decimal?>(ReaderResultDegust, "VolAlcPur", null);
                                degustFamDetailResultat.EmpltId = LectureEtConversionDonnees.LitDataReader<Guid?>(ReaderResultDegust, "EmplacementId", null);
                                // Packaging and product default to Guid.Empty, which the save path
                                // sends back as NULL.
                                degustFamDetailResultat.ProduitDetail.CondiId = LectureEtConversionDonnees.LitDataReader<Guid>(ReaderResultDegust, "CondiProduitId", Guid.Empty);
                                degustFamDetailResultat.ProduitDetail.Id = LectureEtConversionDonnees.LitDataReader<Guid>(ReaderResultDegust, "ProduitId", Guid.Empty);
                                degustFamDetailResultat.ProduitDetail.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(ReaderResultDegust, "CuveeId", null);
                                degustFamDetailResultat.ProduitDetail.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(ReaderResultDegust, "MillesimeId", null);
                                degustFamDetailResultat.ProduitDetail.LotId = LectureEtConversionDonnees.LitDataReader<Guid?>(ReaderResultDegust, "LotId", null);
                                degustFamDetailResultat.ProduitDetail.DetentionDroitId = LectureEtConversionDonnees.LitDataReader<string>(ReaderResultDegust, "DetentionDroitId", "");
                                degustFamDetailResultat.ProduitDetail.EtatFiscalId = LectureEtConversionDonnees.LitDataReader<string>(ReaderResultDegust, "EtatFiscalLogeId", "");
                                degustFamDetailResultat.CapsuleId = LectureEtConversionDonnees.LitDataReader<Guid?>(ReaderResultDegust, "CapsuProduitId", null);
                                degustFamDetailResultat.ProduitDetail.UniteStockId = LectureEtConversionDonnees.LitDataReader<string>(ReaderResultDegust, "UniteStockId", string.Empty);
                                degustFamDetailResultat.LotCapsuleId = LectureEtConversionDonnees.LitDataReader<Guid?>(ReaderResultDegust, "CapsuleLotId", null);
                                degustFamDetailResultat.EstCRDTiers = LectureEtConversionDonnees.LitDataReader<bool>(ReaderResultDegust, "EstCRDTiers", false);
                                // Added to the Details list of the header built above, so every
                                // line read is attached to the returned object.
                                degustFamResultat.Details.Add(degustFamDetailResultat);

                            }
                        }
                    }

                    // Container ids are loaded after the line reader is closed, with one
                    // StockDAL.ChargerMvtStockMetierDetail call per line; a tasting with three
                    // lines makes three extra calls, all reporting into businessResult.
                    if (degustFamResultat.Details.Count > 0)
                    {
                        foreach (DegustFamDetail detail in degustFamResultat.Details)
                        {
                            List<MvtStockMetierDetailContenant> listContenants = StockDAL.ChargerMvtStockMetierDetail(detail.Id, businessResult);
                            if (listContenants.Count > 0)
                            {
                                foreach (MvtStockMetierDetailContenant obj in listContenants)
                                {
                                    // Only the ContenantId of each returned entry is kept,
                                    // appended to the line's ProduitDetail.ListeContenantId.
                                    detail.ProduitDetail.ListeContenantId.Add(obj.ContenantId);
                                }
                            }
                        }
                    }
                }


                // Actions selon erreur
                if (businessResult.IsSuccess)
                {
                    // On termine la session BDD
                    gcSession.Complete();
                }
            }

            // Still null when the header query found no row.
            return degustFamResultat;

        }

        /// <summary>
        /// Removes a tasting and its lines within the current domain. The four statements share one
        /// session, which is completed only if businessResult is still successful at the end.
        /// </summary>
        public static void SupprimerParId(Guid IdASupprimer, BusinessResult businessResult)
        {
            // Suppression de l'enregistrement
            using (GCDataAccessSession gcSession = new GCDataAccessSession(businessResult, typeof(DegustFamDAL)))
            {
                // Rewrites Commentaire with its own value, so the header's data stays the same; it
                // runs in the session before any of the deletes.
                using (DataAccessCommand commandMAJNrPiece = gcSession.CreateSqlCommand("UPDATE GCGestCom.Degust SET Commentaire = Commentaire WHERE DomaineId = @DOMAINEID AND Id = @DEGUSTID"))
                {
                    commandMAJNrPiece.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandMAJNrPiece.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, IdASupprimer);
                    commandMAJNrPiece.ExecuteNonQuery();

                }
                // Deletes the lines of the tasting; the header itself is deleted last, after the
                // statements that go through its lines.
                using (DataAccessCommand commandSuppression = gcSession.CreateSqlCommand("DELETE FROM GCGestCom.DegustDetail WHERE DomaineId = @DOMAINEID AND DegustId = @DEGUSTID"))
                {
                    commandSuppression.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, IdASupprimer);
                    commandSuppression.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandSuppression.ExecuteNonQuery();
                }
                // Targets MvtStockMetierDetail rows whose Id and domain match a DegustDetail row
                // of this tasting, found through the join.
                using (DataAccessCommand commandSuppressionMvtStockMetierDetail = gcSession.CreateSqlCommand("DELETE msmd FROM GCGestCom.MvtStockMetierDetail msmd JOIN GCGestCom.DegustDetail dd on msmd.DomaineId = dd.DomaineId AND msmd.Id = dd.Id WHERE msmd.DomaineId = @DOMAINEID AND dd.DegustId=@DEGUSTID"))
                {
                    commandSuppressionMvtStockMetierDetail.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandSuppressionMvtStockMetierDetail.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, IdASupprimer);
                    commandSuppressionMvtStockMetierDetail.ExecuteNonQuery();
                }
                using (DataAccessCommand commandDegustSuppression = gcSession.CreateSqlCommand("DELETE FROM GCGestCom.Degust WHERE DomaineId = @DOMAINEID AND Id = @DEGUSTID"))
                {
                    commandDegustSuppression.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandDegustSuppression.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, IdASupprimer);
                    commandDegustSuppression.ExecuteNonQuery();
                }

                // Actions selon erreur
                if (businessResult.IsSuccess)
                {
                    // On termine la session BDD
                    gcSession.Complete();
                }

            }
        }

        /// <summary>
        /// Updates the header and replaces the lines. Example: stored lines {A, B, C} and incoming
        /// {B, C, D} give A as the removed set. Every DegustDetail row is deleted, then A's
        /// MvtStockMetierDetail row, and then B, C and D are inserted again. B and C keep their
        /// existing MvtStockMetierDetail rows through the IF NOT EXISTS guard, and D gets a new
        /// one.
        /// </summary>
        public static void ModifierDegustFam(DegustFam degustFamAModifier, BusinessResult gestionErreur)
        {
            // The stored line ids are read before this method's session opens, through
            // ChargerParId with the same gestionErreur.
            List<Guid> listeDegustDetailIdOrigine = ChargerParId(degustFamAModifier.Id, gestionErreur).Details.Select(degustFamDetailOrigine => degustFamDetailOrigine.Id).ToList();
            List<Guid> listeDegustDetailIdModif = degustFamAModifier.Details.Select(degustFamDetailModifie => degustFamDetailModifie.Id).ToList();
            // Except is evaluated lazily, when the loop below walks it; both source lists are
            // already built by ToList, so the result reflects the ids read above.
            IEnumerable<Guid> listeDegustDetailIdSup = listeDegustDetailIdOrigine.Except(listeDegustDetailIdModif);

            using (GCDataAccessSession gcSession = new GCDataAccessSession(gestionErreur, typeof(DegustFamDAL)))
            {
                using (DataAccessCommand commandSauvegardeDegustFam = gcSession.CreateSqlCommand("UPDATE GCGestCom.Degust SET NrPiece = @NRPIECE, Commentaire = @COMMENTAIRE, DtSysteme = CURRENT_TIMESTAMP, Dt = @DATE, MvtStockId = @MVTSTOCKID, SocieteId = @SOCIETEID, MvtComptaMatId = @MVTCOMPTAMATID, DepotId = @DEPOTID WHERE DomaineId = @DOMAINEID AND Id = @DEGUSTID "))
                {
                    // Fills the same parameters as SauverDegustFam; the WHERE clause uses the
                    // header Id set there as @DEGUSTID.
                    RemplirParametreSql(degustFamAModifier, commandSauvegardeDegustFam);
                    // On exécute la modification de l'enregistrement dans la base
                    commandSauvegardeDegustFam.ExecuteNonQuery();
                }

                // Suppression des dégustations détaillés remplacés par les nouveaux envoyés.
                using (DataAccessCommand commandSuppressionDegustFamDetailReference = gcSession.CreateSqlCommand("DELETE FROM GCGestCom.DegustDetail WHERE DomaineId = @DOMAINEID AND DegustId = @DEGUSTID"))
                {
                    // Clears every line of the tasting, kept ones included; the kept ones are
                    // written again by the loop at the end.
                    commandSuppressionDegustFamDetailReference.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, degustFamAModifier.Id);
                    commandSuppressionDegustFamDetailReference.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandSuppressionDegustFamDetailReference.ExecuteNonQuery();
                }

                using (DataAccessCommand commandSuppressionDegustFamDetailMvtStockMetier = gcSession.CreateSqlCommand("DELETE FROM GCGestCom.MvtStockMetierDetail WHERE DomaineId = @DOMAINEID AND Id=@DEGUSTDETAILID"))
                {
                    commandSuppressionDegustFamDetailMvtStockMetier.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // One parameter object is added once and only its Value changes per removed
                    // id, so the command runs once per id; with no removed lines it never runs.
                    System.Data.SqlClient.SqlParameter sqlParamDegustDetail = new System.Data.SqlClient.SqlParameter(ParametresSQLStock.DegustDetail.DegustDetailId.ParameterName, System.Data.SqlDbType.UniqueIdentifier);
                    commandSuppressionDegustFamDetailMvtStockMetier.Parameters.Add(sqlParamDegustDetail);
                    foreach (Guid degustDetailIdSuppression in listeDegustDetailIdSup)
                    {
                        sqlParamDegustDetail.Value = degustDetailIdSuppression;
                        commandSuppressionDegustFamDetailMvtStockMetier.ExecuteNonQuery();
                    }


                }


                // Sauvegarde des détail des bouteilles dégustées
                foreach (DegustFamDetail degustFamDetail in degustFamAModifier.Details)
                {
                    // Each incoming line is inserted again after the delete above; a line without
                    // an Id receives a new one here.
                    SauverDegustFamDetail(degustFamDetail, gestionErreur);
                }

                // Actions selon erreur
                if (gestionErreur.IsSuccess)
                {
                    // On termine la session BDD
                    gcSession.Complete();
                }
            }
        }


        /// <summary>
        /// Delegates to AdministrationBDD.ExisterElementDansTable with the tasting id, its
        /// parameter descriptor and a query filtered on domain and id.
        /// </summary>
        public static bool ExisterDegustFam(Guid IdAVerifier, BusinessResult gestionErreur)
        {
            bool existence = AdministrationBDD.ExisterElementDansTable(IdAVerifier, ParametresSQLStock.Degust.DegustId, "SELECT Id FROM GCGestCom.Degust WHERE DomaineId = @DOMAINEID AND Id = @DEGUSTID", gestionErreur);

            return existence;
        }


        /// <summary>
        /// Returns a dictionary with at most one entry, mapping the tasting's stock movement id to
        /// its accounting movement id, and empty when no header matches. The method takes no
        /// BusinessResult, so errors are carried by the returned result. Example: a header with
        /// stock movement X and no accounting movement gives {X: null}.
        /// </summary>
        public static BusinessResult<Dictionary<Guid?, Guid?>> RenvoyerIdsMvtsStockMvtComptaMat(Guid degustId)
        {
            BusinessResult<Dictionary<Guid?, Guid?>> brResult = new BusinessResult<Dictionary<Guid?, Guid?>>();
            brResult.Value = new Dictionary<Guid?, Guid?>();

            using (GCDataAccessSession gcSession = new GCDataAccessSession(brResult, typeof(DegustFamDAL)))
            {
                string commandText = "SELECT MvtStockId, MvtComptaMatId FROM GCGestCom.Degust  WHERE DomaineId = @DOMAINEID AND Id = @DEGUSTID";
                using (DataAccessCommand commandChargement = gcSession.CreateSqlCommand(commandText))
                {
                    commandChargement.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    commandChargement.SetParam(ParametresSQLStock.Degust.DegustId.ParameterName, degustId);

                    using (DataAccessReaderResult readerResult = commandChargement.ExecuteReader())
                    {
                        if (readerResult.Read() == true)
                        {
                            // A NULL MvtComptaMatId is read as a null Guid; a NULL MvtStockId is
                            // keyed as Guid.Empty, since a dictionary key cannot be null.
                            brResult.Value.Add(DataReaderHelper.GetNullableValue<Guid>(readerResult, "MvtStockId") ?? Guid.Empty, DataReaderHelper.GetNullableValue<Guid>(readerResult, "MvtComptaMatId"));
                        }
                    }
                }

                if (brResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return brResult;
        }


        #region Méthodes public pour le service de purge

        /// <summary>
        /// Charger la liste des identifiants des lignes de dégustation dont la date est plus vielle que la date donnée
        /// </summary>
        /// <param name="dtSuppression">La date de suppression.</param>
        /// <param name="societeId">Id de la société</param>
        /// <returns>La liste de résultat (jamais null) avec, en cas d'erreur,  IsSuccess = false et les infos d'erreurs renseignées.</returns>
        public static BusinessResult<List<Guid>> ChargerDegustFamDetailIdAPurger(DateTime dtSuppression, Guid societeId)
        {
            // Value is set up front, so callers receive an empty list rather than null, even on
            // failure.
            var brResult = new BusinessResult<List<Guid>> { Value = new List<Guid>() };

            using (var gcSession = new GCDataAccessSession(brResult, typeof(DegustFamDAL)))
            {
                // The cutoff is inclusive: a tasting dated exactly at dtSuppression is listed. The
                // join on Degust means this has to run before PurgerHistoriqueDegustFam removes
                // the headers.
                string commandText = "SELECT dd.Id FROM GCGestCom.Degust d INNER JOIN GCGestCom.DegustDetail dd ON dd.DomaineId = d.DomaineId AND dd.DegustId = d.Id WHERE d.DomaineId = @DOMAINEID AND d.SocieteId = @SOCIETEID AND d.Dt <= @DTSUP";

                using (var commande = gcSession.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);

                    using (var reader = commande.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Only the line ids are collected; header ids are not returned.
                            brResult.Value.Add(reader.GetGuidValue("Id"));
                        }
                    }
                }

                if (brResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return brResult;
        }

        /// <summary>
        /// Purger l'historique des détails des dégustations pour un période donnée.
        /// </summary>
        /// <param name="dtSuppression">Date de fin de purge.</param>
        /// <param name="societeId">Id de la société</param>
        /// <returns>Résultat de la purge avec IsSuccess = false en cas d'erreur</returns>
        public static BusinessResult PurgerHistoriqueDegustFamDetail(DateTime dtSuppression, Guid societeId)
        {
            var brResult = new BusinessResult();

            // Suppression de l'enregistrement
            using (var gcSession = new GCDataAccessSession(brResult, typeof(DegustFamDAL)))
            {
                // Finds lines through their header's date and company, so it has to run while the
                // headers still exist; once PurgerHistoriqueDegustFam has deleted them, the join
                // matches nothing.
                string commandText = "DELETE dd FROM GCGestCom.DegustDetail dd INNER JOIN GCGestCom.Degust d ON d.DomaineId = dd.DomaineId AND d.Id = dd.DegustId WHERE dd.DomaineId = @DOMAINEID AND d.SocieteId = @SOCIETEID AND d.Dt <= @DTSUP";

                using (var commande = gcSession.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    commande.ExecuteNonQuery();
                }

                if (brResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return brResult;
        }

        /// <summary>
        /// Purger l'historique des dégustations pour un période donnée.
        /// </summary>
        /// <param name="dtSuppression">Date de fin de purge.</param>
        /// <param name="societeId">Id de la société</param>
        /// <returns>Résultat de la purge avec IsSuccess = false en cas d'erreur</returns>
        public static BusinessResult<int> PurgerHistoriqueDegustFam(DateTime dtSuppression, Guid societeId)
        {
            var brResult = new BusinessResult<int>();

            // Suppression de l'enregistrement
            using (var gcSession = new GCDataAccessSession(brResult, typeof(DegustFamDAL)))
            {
                // Deletes headers only, leaving line rows untouched;
                // PurgerHistoriqueDegustFamDetail deals with those and relies on these headers
                // still being present.
                string commandText = "DELETE FROM GCGestCom.Degust WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";

                using (var commande = gcSession.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // The affected row count becomes Value; for example, 12 deleted headers give
                    // 12.
                    brResult.Value = commande.ExecuteNonQuery().CommandResult;
                }
                
                if (brResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return brResult;
        }

        /// <summary>
        /// Compter le nombre d'enregistrements dégustation pour un période donnée.
        /// </summary>
        /// <param name="dtSuppression">Date de fin de purge.</param>
        /// <param name="societeId">Id de la société</param>
        /// <returns>BusinessResult comprenant le résultat en nombre d'enregistrements.
        /// IsSuccess vaut False et ErrorsList renseignée en cas de problème</returns>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
        {
            BusinessResult<int> brResult = new BusinessResult<int>();

            // Uses the same filter as PurgerHistoriqueDegustFam, so with the same inputs it counts
            // the headers that purge would delete.
            string commandText = "SELECT COUNT(1) FROM GCGestCom.Degust WHERE DomaineId = @DOMAINEID AND SocieteId = @SOCIETEID AND Dt <= @DTSUP";
            using (var gcSession = new GCDataAccessSession(brResult, typeof(DegustFamDAL)))
            {
                using (var commande = gcSession.CreateSqlCommand(commandText))
                {
                    RenseignerParametrePurge(dtSuppression, societeId, commande);
                    // A null scalar becomes 0 through GetValueOrDefault.
                    brResult.Value = commande.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }

                if (brResult.IsSuccess)
                {
                    gcSession.Complete();
                }
            }

            return brResult;
        }

        /// <summary>
        /// Renseigner les paramètres de la commande.
        /// </summary>
        /// <param name="dtSuppression">La date de suppression.</param>
        /// <param name="societeId">Id de la société</param>
        /// <param name="commande">La commande.</param>
        private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
        {
            // The names are literal strings matching the purge queries; the domain again comes
            // from the service context, so every purge query stays within the current domain.
            commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
            commande.SetParam("@DTSUP", dtSuppression);
            commande.SetParam("@SOCIETEID", societeId);
        }

        #endregion

        #endregion

        #endregion
    }
}
