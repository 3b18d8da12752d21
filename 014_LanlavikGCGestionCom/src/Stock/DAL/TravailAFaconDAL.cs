/*
 * Reads and writes contract-work records, each made of a header row in GCGestCom.TravailAFacon and
 * detail rows in GCGestCom.TravailAFaconDetail, for the current domain, and purges old records by
 * company and date. Each public method opens its own GCDataAccessSession with the caller's
 * BusinessResult and calls Complete only while that result reports success. Methods that call
 * other methods here pass the same BusinessResult on, so nested sessions share one error state.
 * Saves write the header first and then the details, while deletes remove the details first and
 * then the header. Private helpers map objects to SQL parameters and reader columns back to
 * objects, and two converters move data between the single EnvoiDetail and the Details list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.ComptaMat.Declarations;
using static Lanlavik.GC.ComptaMat.Parametre.DAL.ParametresSQL;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Gestion.Rules;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GuidBase;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Couche d'accès aux données pour les Travaux à Façon
    /// </summary>
    public static class TravailAFaconDAL
    {
        /// <summary>
        /// Renvoyer la description dun TravailAFacon à partir de son identifiant
        /// </summary>
        /// <param name="travailAFaconId">Identifiant de travail à façon</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        /// <returns>TravailAFacon</returns>
        public static TravailAFacon ChargerSuivantId(Guid travailAFaconId, BusinessResult gestionErreurs)
        {
            // gestionErreurs is required because it is handed to the session and, at the end,
            // decides whether the session is completed.
            Requires.NotNull(gestionErreurs, "gestionErreurs");

            // Stays null when no header row matches the id in the current domain. The detail query
            // and the container lookups are then skipped and null is returned.
            TravailAFacon travailAFaconARenvoyer = null;

            using (GCDataAccessSession sess = new GCDataAccessSession(gestionErreurs, typeof(TravailAFaconDAL)))
            {

                // Header query. The LEFT JOIN keeps the header even when it has no observation
                // row, and only the first row returned is used.
                using (DataAccessCommand command = sess.CreateSqlCommand(string.Concat(" SELECT TAF.Id ",
                                                                                             ", TAF.MvtStockId ",
                                                                                             ", TAF.MvtComptaMatId",
                                                                                             ", TAF.DepotId ",
                                                                                             ", TAF.PrestationId ",
                                                                                             ", TAF.SocieteId ",
                                                                                             ", TAF.MvtStockNatureId ",
                                                                                             ", TAF.TiersId ",
                                                                                             ", TAF.TypeMvtTravailAFaconId ",
                                                                                             ", TAF.EmplacementId ",
                                                                                             ", TAF.NrPiece ",
                                                                                             ", TAF.Dt ",
                                                                                             ", TAF.DtSyteme ",
                                                                                             ", TAF.Commentaire ",
                                                                                             ", TAF.NrTitreMvt",
                                                                                             ", TAF.TypeTitreMvtId",
                                                                                             ", OBS.Observations ",
                                                                                      " FROM GCGestCom.TravailAFacon TAF",
                                                                                      "    LEFT JOIN GCComptaMat.MvtComptaMatDRMDematObservations Obs on Obs.MvtComptaMatId = TAF.MvtComptaMatId ",
                                                                                      " WHERE TAF.DomaineId = @DOMAINEID",
                                                                                      " AND TAF.Id=@TRAVAILAFACONID")))
                {
                    // Both queries of this method filter on the domain returned by
                    // GCService.RenvoyerDomaine, so a header or detail of another domain is not
                    // found even with a matching id.
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.TravailAFacon.TravailAFaconId.ParameterName, travailAFaconId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The helper always builds a new TravailAFacon from the current row,
                            // and the out parameter replaces the null initial value, which is what
                            // lets the detail step below run.
                            RenseignerEnTeteTravailAFaconSuivantDataReader(reader, out travailAFaconARenvoyer);
                        }
                    }
                }

                if (travailAFaconARenvoyer != null)
                {
                    //Ajout des détail
                    using (DataAccessCommand command = sess.CreateSqlCommand(string.Concat(" SELECT Id ",
                                                                                          ", ProduitId ",
                                                                                          ", EtatFiscalLogeId ",
                                                                                          ", DetentionDroitId ",
                                                                                          ", MillesimeId ",
                                                                                          ", ProduitCondiId ",
                                                                                          ", TravailAFaconId ",
                                                                                          ", LotId ",
                                                                                          ", CuveeId ",
                                                                                          ", Volume ",
                                                                                          ", NbBouteilles ",
                                                                                          ", Degre ",
                                                                                          ", VolAlcoolPur",
                                                                                          ", PrixUnitaire",
                                                                                          ", UniteStockId",
                                                                                          ", CapsuleId",
                                                                                          ", QuantiteCRD",
                                                                                          ", EstCRDTiers",
                                                                                  " FROM GCGestCom.TravailAFaconDetail",
                                                                                  " WHERE DomaineId = @DOMAINEID",
                                                                                  " AND TravailAFaconId=@TRAVAILAFACONID")))
                    {
                        // Parameters are bound by name, so the order here can differ from the
                        // header query without effect.
                        command.SetParam(ParametresSQLStock.TravailAFacon.TravailAFaconId.ParameterName, travailAFaconId);
                        command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            // Each row becomes one TravailAFaconDetail appended to Details. The
                            // query has no ORDER BY, so the order of Details is whatever the
                            // database returns.
                            while (reader.Read())
                            {
                                TravailAFaconDetail travailAFaconDetail;
                                RenseignerDetailTravailAFaconSuivantDataReader(reader, out travailAFaconDetail);

                                travailAFaconARenvoyer.Details.Add(travailAFaconDetail);
                            }
                        }
                    }
                    if (travailAFaconARenvoyer.Details.Count > 0)
                    {
                        foreach (TravailAFaconDetail item in travailAFaconARenvoyer.Details)
                        {
                            // For every detail, one more query loads its stock move lines keyed by
                            // the detail Id, and each line's ContenantId is appended to
                            // ProduitDetail.ListeContenantId as returned, with no duplicate check.
                            // With three details this adds three round trips inside the same
                            // session and under the same gestionErreurs.
                            List<MvtStockMetierDetailContenant> mvtsStockMetierDetailsContenant = StockDAL.ChargerMvtStockMetierDetail(item.Id, gestionErreurs);
                            foreach (MvtStockMetierDetailContenant contenant in mvtsStockMetierDetailsContenant)
                            {
                                item.ProduitDetail.ListeContenantId.Add(contenant.ContenantId);
                            }
                        }
                    }
                }

                // Reads also complete the session only on success. When a nested load recorded an
                // error, the session is disposed without Complete, yet the partly filled object is
                // still returned below.
                if (gestionErreurs.IsSuccess)
                {
                    sess.Complete();
                }

            }
            return travailAFaconARenvoyer;
        }

        /// <summary>
        ///  Modifier un TravailAFacon
        /// </summary>
        /// <param name="travailAFacon">TravailAFacon à modifier</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        public static void ModifierTravailAFacon(TravailAFacon travailAFacon, BusinessResult gestionErreurs)
        {
            Requires.NotNull(travailAFacon, "travailAFacon");
            Requires.NotNull(gestionErreurs, "gestionErreurs");

            using (GCDataAccessSession sess = new GCDataAccessSession(gestionErreurs, typeof(TravailAFaconDAL)))
            {
                // The update rewrites every header column except Id and DomaineId. DtSyteme is
                // always set from the database clock, not from the object.
                using (DataAccessCommand command = sess.CreateSqlCommand(string.Concat("",
                                                             "UPDATE GCGestCom.TravailAFacon ",
                                                             "SET MvtStockId=@MVTSTOCKID",
                                                                ",DepotId=@DEPOTID",
                                                                ",PrestationId=@PRESTATIONID",
                                                                ",SocieteId=@SOCIETEID",
                                                                ",MvtStockNatureId=@MVTSTOCKNATUREID",
                                                                ",MvtComptaMatId=@MVTCOMPTAMATID",
                                                                ",TiersId=@TIERSID",
                                                                ",TypeMvtTravailAFaconId=@TYPEMVTTRAVAILAFACONID",
                                                                ",EmplacementId=@EMPLACEMENTID",
                                                                ",NrPiece=@NRPIECE",
                                                                ",Dt=@DATE",
                                                                ",DtSyteme=CURRENT_TIMESTAMP",
                                                                ",Commentaire=@COMMENTAIRE",
                                                                ",NrTitreMvt=@NRTITREMVT",
                                                                ",TypeTitreMvtId=@TYPETITREMVTID",
                                                      " WHERE DomaineId=@DOMAINEID",
                                                      " AND Id= @TRAVAILAFACONID")))
                {
                    // Binds the header values. See RemplirEnTeteTravailAFacon for the parameters
                    // that come from the shared stock move mapping.
                    RemplirEnTeteTravailAFacon(command, travailAFacon);
                    command.ExecuteNonQuery();
                }

                //Supprimer tous les enregistrements dans le détail
                SupprimerTravailAFaconDetail(travailAFacon.Id, gestionErreurs);

                //Transformer l'envoi détail en détail
                if (travailAFacon.TypeMvt == StockCst.TravailAFaconTypeMvtEnum.Envoi)
                {
                    // For an Envoi, the caller's EnvoiDetail replaces Details entirely: the list
                    // is cleared and one detail is built that reuses the header Id as its own Id.
                    // Any details the caller had placed in the list are dropped, while other
                    // movement types keep Details as given. This runs after the old detail rows
                    // were deleted, so the rebuilt detail, whose Id is the same on every save, is
                    // inserted only once the previous copy has been removed.
                    TransformerEnvoiDetailEnDetail(ref travailAFacon);
                }
                Requires.NotNull(travailAFacon, "travailAFacon");

                //Ajouter les travail à façon détail
                foreach (TravailAFaconDetail item in travailAFacon.Details)
                {
                    // The whole list is replaced rather than merged. Each detail is stamped with
                    // the header Id before insert, and a detail with an empty Id receives a new
                    // Guid inside AjouterTravailAFaconDetail.
                    item.TravailAFaconId = travailAFacon.Id;
                    AjouterTravailAFaconDetail(item, gestionErreurs);
                }

                // Completes only if the update, the detail delete and every detail insert left
                // gestionErreurs successful.
                if (gestionErreurs.IsSuccess)
                {
                    sess.Complete();
                }
            }
        }

        /// <summary>
        /// Ajouter un TravailAFacon
        /// </summary>
        /// <param name="travailAFacon">TravailAFacon à ajouter</param>
        /// <param name="gestionErreurs">Contient les informations d'erreur</param>
        public static void Ajouter(TravailAFacon travailAFacon, out Guid idNouvTravailAFacon, BusinessResult gestionErreurs)
        {
            Requires.NotNull(travailAFacon, "travailAFacon");
            Requires.NotNull(gestionErreurs, "gestionErreurs");
            // The out value stays Guid.Empty until the header insert has run and is assigned right
            // after it.
            idNouvTravailAFacon = Guid.Empty;

            using (GCDataAccessSession sess = new GCDataAccessSession(gestionErreurs, typeof(TravailAFaconDAL)))
            {
                using (DataAccessCommand command = sess.CreateSqlCommand(string.Concat("INSERT INTO ",
                                                                                       "GCGestCom.TravailAFacon ( Id",
                                                                                                              ",MvtStockId",
                                                                                                              ",MvtComptaMatId",
                                                                                                              ",DepotId",
                                                                                                              ",PrestationId",
                                                                                                              ",DomaineId",
                                                                                                              ",SocieteId",
                                                                                                              ",MvtStockNatureId",
                                                                                                              ",TiersId",
                                                                                                              ",TypeMvtTravailAFaconId",
                                                                                                              ",EmplacementId",
                                                                                                              ",NrPiece",
                                                                                                              ",Dt",
                                                                                                              ",DtSyteme",
                                                                                                              ",Commentaire",
                                                                                                              ",NrTitreMvt",
                                                                                                              ",TypeTitreMvtId )  VALUES (@TRAVAILAFACONID",
                                                                                                                                        ",@MVTSTOCKID",
                                                                                                                                        ",@MVTCOMPTAMATID",
                                                                                                                                        ",@DEPOTID",
                                                                                                                                        ",@PRESTATIONID",
                                                                                                                                        ",@DOMAINEID",
                                                                                                                                        ",@SOCIETEID",
                                                                                                                                        ",@MVTSTOCKNATUREID",
                                                                                                                                        ",@TIERSID",
                                                                                                                                        ",@TYPEMVTTRAVAILAFACONID",
                                                                                                                                        ",@EMPLACEMENTID",
                                                                                                                                        ",@NRPIECE",
                                                                                                                                        ",@DATE",
                                                                                                                                        ",CURRENT_TIMESTAMP",
                                                                                                                                        ",@COMMENTAIRE",
                                                                                                                                        ",@NRTITREMVT",
                                                                                                                                        ",@TYPETITREMVTID ) ")))
                {
                    // A header without an Id gets a fresh Guid, written back to the object itself.
                    // The caller's instance, its details and idNouvTravailAFacon therefore all
                    // carry the same value. For example, an Id of Guid.Empty on entry becomes a
                    // new Guid, which the loop below copies into each detail's TravailAFaconId.
                    if (GuidHelper.IsNullOrEmpty(travailAFacon.Id))
                    {
                        travailAFacon.Id = Guid.NewGuid();
                    }

                    RemplirEnTeteTravailAFacon(command, travailAFacon);
                    command.ExecuteNonQuery();
                    //Renseignement de l'id du travail à facon qui vient d'être créé
                    idNouvTravailAFacon = travailAFacon.Id;
                }

                //Ajout des sous classes
                foreach (TravailAFaconDetail item in travailAFacon.Details)
                {
                    // Unlike ModifierTravailAFacon, this inserts Details as given. An Envoi is not
                    // rebuilt from EnvoiDetail here, so the caller must already have filled
                    // Details.
                    item.TravailAFaconId = travailAFacon.Id;
                    AjouterTravailAFaconDetail(item, gestionErreurs);
                }

                // Completes only if the header insert and every detail insert left gestionErreurs
                // successful.
                if (gestionErreurs.IsSuccess)
                {
                    sess.Complete();
                }
            }
        }

        /// <summary>
        /// Ajouter un TravailAFaconDetail
        /// </summary>
        /// <param name="travailAFaconDetail">TravailAFaconDetail à ajouter</param>
        /// <param name="businessResult">Contient les informations d'erreur</param>
        public static void AjouterTravailAFaconDetail(TravailAFaconDetail travailAFaconDetail, BusinessResult businessResult)
        {
            Requires.NotNull(travailAFaconDetail, "travailAFaconDetail");
            Requires.NotNull(businessResult, "businessResult");

            // Opens its own session even when called from Ajouter or ModifierTravailAFacon.
            // Because it receives the caller's BusinessResult, an error recorded here also keeps
            // the caller from completing.
            using (GCDataAccessSession sess = new GCDataAccessSession(businessResult, typeof(TravailAFaconDAL)))
            {

                using (DataAccessCommand command = sess.CreateSqlCommand(string.Concat("INSERT INTO ",
                                                                            "GCGestCom.TravailAFaconDetail ( Id",
                                                                                                        ",ProduitId",
                                                                                                        ",EtatFiscalLogeId",
                                                                                                        ",DetentionDroitId",
                                                                                                        ",MillesimeId",
                                                                                                        ",TravailAFaconId",
                                                                                                        ",CuveeId",
                                                                                                        ",Volume",
                                                                                                        ",NbBouteilles",
                                                                                                        ",Degre",
                                                                                                        ",VolAlcoolPur",
                                                                                                        ",DomaineId",
                                                                                                        ",ProduitCondiId",
                                                                                                        ",LotId",
                                                                                                        ",PrixUnitaire",
                                                                                                        ",UniteStockId",
                                                                                                        ",CapsuleId",
                                                                                                        ",QuantiteCRD",
                                                                                                        ",EstCRDTiers",
                                                                                      " )  VALUES (@TRAVAILAFACONDETAILID",
                                                                                                ",@PRODUITID",
                                                                                                ",@ETATFISCALLOGEID",
                                                                                                ",@DETENTIONDROITID",
                                                                                                ",@MILLESIMEID",
                                                                                                ",@TRAVAILAFACONID",
                                                                                                ",@CUVEEID",
                                                                                                ",@VOLUME",
                                                                                                ",@NBBOUTEILLES",
                                                                                                ",@DEGRE",
                                                                                                ",@VOLALCPUR",
                                                                                                ",@DOMAINEID",
                                                                                                ",@CONDIPRODUITID",
                                                                                                ",@LOTID",
                                                                                                ",@PRIXUNITAIRE",
                                                                                                ",@UNITESTOCKID",
                                                                                                ",@CapsuleId",
                                                                                                ",@QuantiteCRD",
                                                                                                ",@EstCRDTiers",
                                                                                      " ) ")))
                {
                    // The generated Id is written back to the passed detail, so after the call the
                    // caller's object holds the key of the inserted row.
                    if (GuidHelper.IsNullOrEmpty(travailAFaconDetail.Id))
                    {
                        travailAFaconDetail.Id = Guid.NewGuid();
                    }

                    // Binds all parameters, turning empty product, packaging and capsule ids and a
                    // zero or missing CRD quantity into NULL.
                    RemplirDetailTravailAFacon(command, travailAFaconDetail);
                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    sess.Complete();
                }
            }
        }

        /// <summary>
        /// Supprimer un travail à façon
        /// </summary>
        /// <param name="travailAFaconIdTechniqueASup">Identifiant du travail à façon à supprimer</param>
        /// <param name="gestionErreurs">gestion des erreurs</param>
        public static void SupprimerTravailAFacon(Guid travailAFaconIdTechniqueASup, BusinessResult gestionErreurs)
        {
            Requires.NotNull(gestionErreurs, "gestionErreurs");

            // Details are deleted before the header within this session, so no detail row is left
            // pointing to a removed header. Deleting an id that does not exist affects no rows,
            // and nothing here treats that as an error.
            using (GCDataAccessSession sess = new GCDataAccessSession(gestionErreurs, typeof(TravailAFaconDAL)))
            {
                //Suppression des détail du travail à façon
                SupprimerTravailAFaconDetail(travailAFaconIdTechniqueASup, gestionErreurs);

                using (DataAccessCommand command = sess.CreateSqlCommand(" DELETE  GCGestCom.TravailAFacon"
                                                                       + " WHERE DomaineId = @DOMAINEID"
                                                                       + " AND Id= @TRAVAILAFACONID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.TravailAFacon.TravailAFaconId.ParameterName, travailAFaconIdTechniqueASup);

                    command.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    sess.Complete();
                }
            }
        }

        /// <summary>
        /// Supprimer les tf d'un travail à façon
        /// </summary>
        /// <param name="travailAFaconId">Identifiant du travail à façon à supprimer</param>
        /// <param name="businessResult">Contient les informations d'erreur</param>
        public static void SupprimerTravailAFaconDetail(Guid travailAFaconId, BusinessResult businessResult)
        {
            Requires.NotNull(businessResult, "businessResult");

            using (GCDataAccessSession sess = new GCDataAccessSession(businessResult, typeof(TravailAFaconDAL)))
            {

                // Removes every detail of one header in the current domain. ModifierTravailAFacon
                // relies on this to clear the list before re-inserting it.
                using (DataAccessCommand command = sess.CreateSqlCommand(" DELETE GCGestCom.TravailAFaconDetail"
                                                                       + " WHERE DomaineId = @DOMAINEID"
                                                                       + " AND TravailAFaconId= @TRAVAILAFACONID"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.TravailAFacon.TravailAFaconId.ParameterName, travailAFaconId);

                    command.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    sess.Complete();
                }
            }
        }

        /// <summary>
        /// Verifier que le TravailAFacon existe
        /// </summary>
        /// <param name="idAVerifier">Identifiant technique du TravailAFacon à trouver</param>
        /// <param name="gestionErreur">Resultat de la requete en base de donnees</param>
        /// <returns>True si elle existe, false sinon</returns>
        public static bool ExisterTravailAFacon(Guid idAVerifier, BusinessResult gestionErreur)
        {
            // Delegates to the shared existence check, passing the id, its parameter definition
            // and a query filtered on domain and id. The Boolean result comes from that helper.
            return AdministrationBDD.ExisterElementDansTable(idAVerifier,
                                                             ParametresSQLStock.TravailAFacon.TravailAFaconId,
                                                             " SELECT Id"
                                                           + " FROM GCGestCom.TravailAFacon"
                                                           + " WHERE DomaineId = @DOMAINEID"
                                                           + " AND Id = @TRAVAILAFACONID",
                                                           gestionErreur);
        }

        /// <summary>
        /// Remplir les parametres sql pour l'entête d'un TravailAFacon
        /// </summary>
        /// <param name="command">command SQL</param>
        /// <param name="travailAFacon">TravailAFacon concerné</param>
        private static void RemplirEnTeteTravailAFacon(DataAccessCommand command, TravailAFacon travailAFacon)
        {
            // The shared stock move mapping runs first. The header statements also use
            // @MVTSTOCKID, @NRPIECE, @DATE, @COMMENTAIRE and @DOMAINEID, and none of these are set
            // by the lines below, so the statements depend on that call to bind them.
            MvtStockDAL.RemplirParametreSql(travailAFacon, command);
            command.SetParam(ParametresSQLStock.TravailAFacon.TravailAFaconId.ParameterName, travailAFacon.Id);
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, travailAFacon.SocieteId);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, travailAFacon.DepotId);
            command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, travailAFacon.EmplacementId);
            command.SetParam(ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName, travailAFacon.MvtStockNatureId);
            // PrestataireId is bound to the TiersId parameter, and the Prestation string code is
            // bound to PrestationId. RenseignerEnTeteTravailAFaconSuivantDataReader maps the same
            // columns back the same way.
            command.SetParam(ParametresSQLStock.Tiers.TiersId.ParameterName, travailAFacon.PrestataireId);
            command.SetParam(ParametresSQLStock.Prestation.PrestationId.ParameterName, travailAFacon.Prestation);
            command.SetParam(ParametresSQLStock.TravailAFacon.NrTitreMvt.ParameterName, travailAFacon.NrTitreMvt);
            command.SetParam(ParametresSQLStock.TravailAFacon.TypeTitreMvtId.ParameterName, travailAFacon.TypeTitreMvtId);
            // The enum is stored as its data value from EnumHelper. Reading back uses
            // LitDataReaderEnum with Envoi as the default value.
            command.SetParam(ParametresSQLStock.TypeMvtTravailAFacon.TypeMvtTravailAFaconId.ParameterName, EnumHelper.GetDataValue(travailAFacon.TypeMvt));
            command.SetParam(ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, travailAFacon.MvtComptaMatId);
        }

        /// <summary>
        /// Remplir les parametres sql pour le détail d'un TravailAFacon
        /// </summary>
        /// <param name="command">command SQL</param>
        /// <param name="travailAFaconDetail">Détail de TravailAFacon concerné</param>
        private static void RemplirDetailTravailAFacon(DataAccessCommand command, TravailAFaconDetail travailAFaconDetail)
        {
            // Product and packaging ids are sent as NULL when empty, so Guid.Empty is not written
            // to those columns. On read, both use Guid.Empty as their default, which brings the
            // value back to what it was before the save.
            command.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName,
                            (GuidHelper.IsNullOrEmpty(travailAFaconDetail.ProduitDetail.Id)) ? (Guid?)null : travailAFaconDetail.ProduitDetail.Id);
            command.SetParam(ParametresSQLStock.TravailAFaconDetail.TravailAFaconDetailId.ParameterName, travailAFaconDetail.Id);
            command.SetParam(ParametresSQLStock.TravailAFacon.TravailAFaconId.ParameterName, travailAFaconDetail.TravailAFaconId);
            // EtatsFiscauxLoge, DetentionsDroit and Millesime are parameter groups reached through
            // the static import of ParametresSQL.
            command.SetParam(EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, travailAFaconDetail.ProduitDetail.EtatFiscalId);
            command.SetParam(DetentionsDroit.DetentionsDroitId.ParameterName, travailAFaconDetail.ProduitDetail.DetentionDroitId);
            command.SetParam(Millesime.MillesimeId.ParameterName, travailAFaconDetail.ProduitDetail.MillesimeId);
            command.SetParam(ParametresSQLProduit.Produits.CondiProduitId.ParameterName,
                            (GuidHelper.IsNullOrEmpty(travailAFaconDetail.ProduitDetail.CondiId)) ? (Guid?)null : travailAFaconDetail.ProduitDetail.CondiId);
            command.SetParam(ParametresSQLProduit.Lot.LotId.ParameterName, travailAFaconDetail.ProduitDetail.LotId);
            command.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, travailAFaconDetail.ProduitDetail.CuveeId);
            command.SetParam(ParametresSQLCommun.Commun.Volume.ParameterName, travailAFaconDetail.Volume);
            command.SetParam(ParametresSQLStock.TravailAFaconDetail.NbBouteilles.ParameterName, travailAFaconDetail.NbBouteilles);
            command.SetParam(ParametresSQLCommun.Commun.Degre.ParameterName, travailAFaconDetail.ProduitDetail.Degre);
            command.SetParam(ParametresSQLCommun.Commun.VolumeAlcPur.ParameterName, travailAFaconDetail.VolAlcPur);
            // The domain comes from GCService, not from the detail, so a detail is always inserted
            // under the current domain.
            command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
            command.SetParam(ParametresSQLCommun.Commun.PrixUnitaire.ParameterName, travailAFaconDetail.PrixUnitaire);
            command.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, travailAFaconDetail.ProduitDetail.UniteStockId);
            // An empty capsule id is stored as NULL. The reader uses Guid.Empty as the default for
            // CapsuleId, so the value round-trips unchanged.
            if (!GuidHelper.IsNullOrEmpty(travailAFaconDetail.CapsuleId))
                command.SetParam(ParametresSQLStock.TravailAFaconDetail.CapsuleId.ParameterName, travailAFaconDetail.CapsuleId);
            else
                command.SetParam(ParametresSQLStock.TravailAFaconDetail.CapsuleId.ParameterName, (Guid?)null);

            // A QuantiteCRD of null or 0 is stored as NULL, and the reader defaults it to 0. For
            // example, null is saved as NULL and reloads as 0, 0 also reloads as 0, and 24 stays
            // 24.
            if (travailAFaconDetail.QuantiteCRD.HasValue && travailAFaconDetail.QuantiteCRD != 0)
                command.SetParam(ParametresSQLStock.TravailAFaconDetail.QuantiteCRD.ParameterName, travailAFaconDetail.QuantiteCRD);
            else
                command.SetParam(ParametresSQLStock.TravailAFaconDetail.QuantiteCRD.ParameterName, (int?)null);

            // The parameter name is a literal and must match @EstCRDTiers in the insert statement.
            command.SetParam("@EstCRDTiers", travailAFaconDetail.EstCRDTiers);
        }

        /// <summary>
        /// Renseigner le TravailAFacon
        /// </summary>
        /// <param name="dataReader">DataReader utilisé pour renseigner les informations du TravailAFacon</param>
        /// <param name="travailAFaconARenvoyer">TravailAFacon à renvoyer</param>
        private static void RenseignerEnTeteTravailAFaconSuivantDataReader(IDataReader dataReader, out TravailAFacon travailAFaconARenvoyer)
        {
            // A new object is always created. MvtStockDAL.LireDataReader fills the shared stock
            // move fields first, and the assignments below then set the columns of this table, so
            // where both set the same property, the value below wins.
            travailAFaconARenvoyer = new TravailAFacon();
            MvtStockDAL.LireDataReader(travailAFaconARenvoyer, dataReader);

            travailAFaconARenvoyer.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty);
            travailAFaconARenvoyer.SocieteId = LectureEtConversionDonnees.LitDataReader(dataReader, "SocieteId", Guid.Empty);
            travailAFaconARenvoyer.DepotId = LectureEtConversionDonnees.LitDataReader(dataReader, "DepotId", Guid.Empty);
            travailAFaconARenvoyer.EmplacementId = LectureEtConversionDonnees.LitDataReader(dataReader, "EmplacementId", Guid.Empty);
            travailAFaconARenvoyer.PrestataireId = LectureEtConversionDonnees.LitDataReader(dataReader, "TiersId", Guid.Empty);
            // Prestation and MvtStockNatureId are string codes and default to null when the column
            // is NULL.
            travailAFaconARenvoyer.Prestation = LectureEtConversionDonnees.LitDataReader(dataReader, "PrestationId", (string)null);
            travailAFaconARenvoyer.MvtStockNatureId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtStockNatureId", (string)null);
            // Envoi is the default, so a header read without a usable movement type is treated as
            // an Envoi by callers such as ModifierTravailAFacon.
            travailAFaconARenvoyer.TypeMvt = LectureEtConversionDonnees.LitDataReaderEnum(dataReader, "TypeMvtTravailAFaconId", StockCst.TravailAFaconTypeMvtEnum.Envoi);
            travailAFaconARenvoyer.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtComptaMatId", Guid.Empty);
            travailAFaconARenvoyer.NrTitreMvt = LectureEtConversionDonnees.LitDataReader(dataReader, "NrTitreMvt", (string)null);
            travailAFaconARenvoyer.TypeTitreMvtId = LectureEtConversionDonnees.LitDataReader(dataReader, "TypeTitreMvtId", (string)null);
            // Observations comes from the LEFT JOIN and is null when the header has no observation
            // row.
            travailAFaconARenvoyer.ObservationsDRMDemat = LectureEtConversionDonnees.LitDataReader(dataReader, "Observations", (string)null);
        }

        /// <summary>
        /// Renseigner le TravailAFaconDetail
        /// </summary>
        /// <param name="dataReader">DataReader utilisé pour renseigner les informations du TravailAFaconDetail</param>
        /// <param name="travailAFaconDetailARenvoyer">TravailAFaconDetail à renvoyer</param>
        private static void RenseignerDetailTravailAFaconSuivantDataReader(IDataReader dataReader, out TravailAFaconDetail travailAFaconDetailARenvoyer)
        {
            //Chargement des informations communes
            travailAFaconDetailARenvoyer = new TravailAFaconDetail()
            {
                Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty),
                TravailAFaconId = LectureEtConversionDonnees.LitDataReader(dataReader, "TravailAFaconId", Guid.Empty)
            };

            // Every detail column is read with an explicit default. MillesimeId, LotId and CuveeId
            // stay null when missing, while ProduitId, ProduitCondiId and CapsuleId fall back to
            // Guid.Empty, matching how RemplirDetailTravailAFacon turns Guid.Empty into NULL.
            travailAFaconDetailARenvoyer.ProduitDetail.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "ProduitId", Guid.Empty);
            travailAFaconDetailARenvoyer.ProduitDetail.EtatFiscalId = LectureEtConversionDonnees.LitDataReader(dataReader, "EtatFiscalLogeId", (string)null);
            travailAFaconDetailARenvoyer.ProduitDetail.DetentionDroitId = LectureEtConversionDonnees.LitDataReader(dataReader, "DetentionDroitId", (string)null);
            travailAFaconDetailARenvoyer.ProduitDetail.MillesimeId = LectureEtConversionDonnees.LitDataReader(dataReader, "MillesimeId", (Guid?)null);
            travailAFaconDetailARenvoyer.ProduitDetail.LotId = LectureEtConversionDonnees.LitDataReader(dataReader, "LotId", (Guid?)null);
            travailAFaconDetailARenvoyer.ProduitDetail.CuveeId = LectureEtConversionDonnees.LitDataReader(dataReader, "CuveeId", (Guid?)null);
            travailAFaconDetailARenvoyer.ProduitDetail.CondiId = LectureEtConversionDonnees.LitDataReader(dataReader, "ProduitCondiId", Guid.Empty);
            // UniteStockId falls back to the literal unit code shown when the column is NULL.
            travailAFaconDetailARenvoyer.ProduitDetail.UniteStockId = LectureEtConversionDonnees.LitDataReader(dataReader, "UniteStockId", "Q1");
            travailAFaconDetailARenvoyer.Volume = LectureEtConversionDonnees.LitDataReader(dataReader, "Volume", 0M);
            // The bottle count is read as a double and converted with Convert.ToInt32, which
            // rounds to the nearest integer with ties to even. For example, 12.4 gives 12, 12.5
            // gives 12 and 13.5 gives 14.
            travailAFaconDetailARenvoyer.NbBouteilles = Convert.ToInt32(LectureEtConversionDonnees.LitDataReader(dataReader, "NbBouteilles", 0D));
            travailAFaconDetailARenvoyer.ProduitDetail.Degre = LectureEtConversionDonnees.LitDataReader(dataReader, "Degre", (double?)null);
            travailAFaconDetailARenvoyer.VolAlcPur = LectureEtConversionDonnees.LitDataReader(dataReader, "VolAlcoolPur", 0M);
            travailAFaconDetailARenvoyer.PrixUnitaire = LectureEtConversionDonnees.LitDataReader(dataReader, "PrixUnitaire", 0D);
            travailAFaconDetailARenvoyer.CapsuleId = LectureEtConversionDonnees.LitDataReader(dataReader, "CapsuleId", Guid.Empty);
            // QuantiteCRD defaults to 0, so a NULL stored by RemplirDetailTravailAFacon for zero
            // or missing quantities loads as 0.
            travailAFaconDetailARenvoyer.QuantiteCRD = LectureEtConversionDonnees.LitDataReader(dataReader, "QuantiteCRD", 0);
            travailAFaconDetailARenvoyer.EstCRDTiers = LectureEtConversionDonnees.LitDataReader(dataReader, "EstCRDTiers", false);
        }

        /// <summary>
        /// Cette méthode transforme les données des détails envoi en détail standard.
        /// </summary>
        /// <param name="travailAFacon">Le travail à facon dont les données sont a transformer en envoi détail</param>
        public static void TransformerEnvoiDetailEnDetail(ref TravailAFacon travailAFacon)
        {
            Requires.NotNull(travailAFacon, "travailAFacon");
            // Existing details are discarded first, so after the call Details holds exactly one
            // detail built from EnvoiDetail.
            travailAFacon.Details.Clear();

            // The detail reuses the header Id both as its own Id and as TravailAFaconId, so each
            // save of an Envoi produces a detail row with the same key. NbBouteilles takes
            // EnvoiDetail.Quantite.
            TravailAFaconDetail tfDetail = new TravailAFaconDetail()
            {
                Id = travailAFacon.Id,
                Volume = travailAFacon.EnvoiDetail.Volume,
                ProduitDetail = travailAFacon.EnvoiDetail.ProduitDetail,
                TravailAFaconId = travailAFacon.Id,
                VolAlcPur = travailAFacon.EnvoiDetail.VolAlcPur,
                CapsuleId = travailAFacon.EnvoiDetail.CapsuleId,
                QuantiteCRD = travailAFacon.EnvoiDetail.QuantiteCRD,
                NbBouteilles = travailAFacon.EnvoiDetail.Quantite
            };

            travailAFacon.Details.Add(tfDetail);
        }

        /// <summary>
        /// Cette méthode transforme les données des détails standard en détail envoi
        /// </summary>
        /// <param name="travailAFacon">Le travail à facon dont les données sont a transformer en envoi détail</param>
        public static void TransformerDetailEnEnvoiDetail(ref TravailAFacon travailAFacon)
        {
            Requires.NotNull(travailAFacon, "travailAFacon");

            // A fresh envoi detail is created even when Details is empty, in which case
            // EnvoiDetail ends up with that new object's initial values.
            TravailAFaconEnvoiDetail envoiDetail = new TravailAFaconEnvoiDetail();

            // Each pass writes to the same object, so with several details the values of the last
            // one remain. With one detail this mirrors TransformerEnvoiDetailEnDetail:
            // TravailAFaconId receives that detail's Id, which that method set to the header Id.
            foreach (TravailAFaconDetail item in travailAFacon.Details)
            {
                envoiDetail.Volume = item.Volume;
                envoiDetail.ProduitDetail = item.ProduitDetail;
                envoiDetail.TravailAFaconId = item.Id;
                envoiDetail.VolAlcPur = item.VolAlcPur;
                envoiDetail.CapsuleId = item.CapsuleId;
                envoiDetail.QuantiteCRD = item.QuantiteCRD;
                envoiDetail.Quantite = item.NbBouteilles;
            }
            travailAFacon.EnvoiDetail = envoiDetail;
            // Details is emptied after the copy, so from here on the object carries its movement
            // data only in EnvoiDetail.
            travailAFacon.Details.Clear();
        }

        /// <summary>
        /// Loads every prestation with a label resolved by the database function
        /// Commun.RenvoyerLibelle for the client's country and language, sorted by that label.
        /// Unlike the other queries here, it has no domain filter. Value is assigned after the
        /// session closes, so it holds the list read so far even when an error was recorded.
        /// </summary>
        public static BusinessResult<IEnumerable<Prestation>> ChargerListePrestation()
        {
            var resultat = new BusinessResult<IEnumerable<Prestation>>();
            List<Prestation> reponse = new List<Prestation>();


            using (GCDataAccessSession sess = new GCDataAccessSession(resultat, typeof(TravailAFaconDAL)))
            {
                using (DataAccessCommand command = sess.CreateSqlCommand(string.Concat(" SELECT Id, ResourceId,  Commun.",
                                                                                    "RenvoyerLibelle(P.ResourceId, @PAYSID, @LANGUEID) as Lib ", 
                                                                                    " FROM GCGestCom.Prestation P ORDER BY Lib")))
                {
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_PaysId.ParameterName, GCService.RenvoyerPaysClient());
                    command.SetParam(ParametresSQLCommun.Commun_ObtientParam_LangueId.ParameterName, GCService.RenvoyerLangueClient());

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var prestation = new Prestation()
                            {
                                Id = LectureEtConversionDonnees.LitDataReader(reader, "Id", ""),
                                Libelle = LectureEtConversionDonnees.LitDataReader(reader, "Lib", "")
                            };
                            reponse.Add(prestation);
                        }
                    }
                }
                if (resultat.IsSuccess)
                {
                    sess.Complete();
                }
            }
            resultat.Value = reponse;
            return resultat;
        }

        /// <summary>
        /// Retourne les identifiants des mouvements générés en fonction de l'identifiant du travail à façon passé en argument 
        /// </summary>
        /// <param name="travailAFaconId">Identifiant du travail à façon</param>
        /// <returns>Un dictionnaire où la clé est l'identifiant du MvtStock et la valeur de léntrée est l'identifiant MvtComptaMat</returns>
        public static BusinessResult<Dictionary<Guid?, Guid?>> RenvoyerIdsMvtsStockMvtComptaMat(Guid travailAFaconId)
        {
            // On utilise la notion de BusinessResult pour faire en sorte que si la méthode effectuant le traitement est appelée dans une transaction, celle-ci soit annulée en cas d'échec de la requête.
            var resultat = new BusinessResult<Dictionary<Guid?, Guid?>>() { Value = new Dictionary<Guid?, Guid?>() };

            using (GCDataAccessSession sess = new GCDataAccessSession(resultat, typeof(DegustFamDAL)))
            {
                // Reads the two movement ids stored on one header of the current domain. A missing
                // header leaves the dictionary empty.
                string requete = "SELECT MvtStockId, MvtComptaMatId"
                               + " FROM GCGestCom.TravailAFacon "
                               + " WHERE DomaineId = @DOMAINEID"
                               + " AND Id = @TRAVAILAFACONID";

                using (DataAccessCommand command = sess.CreateSqlCommand(requete))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    command.SetParam(ParametresSQLStock.TravailAFacon.TravailAFaconId.ParameterName, travailAFaconId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // The result holds at most one entry. When the order is missing it is
                            // empty. The value can be null, and a null key is stored as Guid.Empty.
                            resultat.Value.Add(reader.GetNullableValue<Guid>("MvtStockId") ?? Guid.Empty, reader.GetNullableValue<Guid>("MvtComptaMatId"));
                        }
                    }
                }

                if (resultat.IsSuccess)
                {
                    sess.Complete();
                }
            }

            return resultat;
        }
		
		/// <summary>
		/// Returns the ids of details whose header belongs to the given company in the current
		/// domain and is dated on or before dtSuppression. It uses the same join and filters as
		/// PurgerHistoriqueTravailAFaconDetail, so it must run before that delete to see the rows
		/// the delete will remove.
		/// </summary>
		public static BusinessResult<List<Guid>> ChargerTravailAFaconDetailIdAPurger(DateTime dtSuppression, Guid societeId)
		{
            var result = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };
			using (var sess = new GCDataAccessSession(result, typeof(TravailAFaconDAL)))
			{
				// The join matches on both domain and header id. If Dt holds a time of day, a
				// cutoff at midnight leaves out a header dated later that same day, because the
				// comparison is inclusive only up to the exact value.
				string requete = "SELECT tfd.Id"
							   + " FROM GCGestCom.TravailAFacon tf"
							   + "     INNER JOIN GCGestCom.TravailAFaconDetail tfd ON tfd.DomaineId = tf.DomaineId"
							   + "         AND tfd.TravailAFaconId = tf.Id"
							   + " WHERE tf.DomaineId = @DOMAINEID"
							   + " AND tf.SocieteId = @SOCIETEID"
							   + " AND tf.Dt <= @DTSUP";
							   
				using (var commande = sess.CreateSqlCommand(requete))
				{
					RenseignerParametrePurge(dtSuppression, societeId, commande);
					
					using (var reader = commande.ExecuteReader())
					{
						while (reader.Read())
						{
							// Each matching detail yields one id, in the order the database
							// returns them.
							result.Value.Add(reader.GetGuidValue("Id"));
						}
					}
				}
				
				if (result.IsSuccess)
				{
					sess.Complete();
				}
			}
			return result;
		}
		
		/// <summary>
		/// Deletes the details of the same headers as the purge id list. It must run before
		/// PurgerHistoriqueTravailAFacon, because once the headers are gone this join finds nothing
		/// and those details would remain.
		/// </summary>
		public static BusinessResult PurgerHistoriqueTravailAFaconDetail(DateTime dtSuppression, Guid societeId)
		{
			var result = new BusinessResult();
			using (var sess = new GCDataAccessSession(result, typeof(TravailAFaconDAL)))
			{
				string requete = "DELETE tfd"
							   + " FROM GCGestCom.TravailAFaconDetail tfd"
							   + "     INNER JOIN GCGestCom.TravailAFacon tf ON tf.DomaineId = tfd.DomaineId"
							   + "         AND tf.Id = tfd.TravailAFaconId"
							   + " WHERE tfd.DomaineId = @DOMAINEID"
							   + " AND tf.SocieteId = @SOCIETEID"
							   + " AND tf.Dt <= @DTSUP";
							   
                using (var commande = sess.CreateSqlCommand(requete))
				{
					RenseignerParametrePurge(dtSuppression, societeId, commande);

					// The affected row count is not used here; only success or failure is reported
					// through result.
					commande.ExecuteNonQuery();
				}
				
				if (result.IsSuccess)
				{
					sess.Complete();
				}
			}
			return result;
		}
		
		/// <summary>
		/// Deletes the headers of the company in the current domain dated on or before
		/// dtSuppression, and returns how many were removed. Run it after the detail purge, for the
		/// reason given there.
		/// </summary>
		public static BusinessResult<int> PurgerHistoriqueTravailAFacon(DateTime dtSuppression, Guid societeId)
		{
			var result = new BusinessResult<int>();
			using (var sess = new GCDataAccessSession(result, typeof(TravailAFaconDAL)))
			{
				string requete = "DELETE FROM GCGestCom.TravailAFacon"
							   + " WHERE DomaineId = @DOMAINEID"
							   + " AND SocieteId = @SOCIETEID"
							   + " AND Dt <= @DTSUP";
							   
				using (var commande = sess.CreateSqlCommand(requete))
				{
					RenseignerParametrePurge(dtSuppression, societeId, commande);
					
					// CommandResult holds the number of deleted headers, which is 0 when none
					// matched.
					result.Value = commande.ExecuteNonQuery().CommandResult;
				}
				
				if (result.IsSuccess)
				{
					sess.Complete();
				}
			}
			return result;
		}
		
		/// <summary>
		/// Counts the headers that PurgerHistoriqueTravailAFacon would remove, using identical
		/// filters. A NULL scalar becomes 0 through GetValueOrDefault, and no matching header also
		/// gives 0.
		/// </summary>
		public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid societeId)
		{
			var result = new BusinessResult<int>();
			string requete = "SELECT COUNT(1)"
						   + " FROM GCGestCom.TravailAFacon"
						   + " WHERE DomaineId = @DOMAINEID"
						   + " AND SocieteId = @SOCIETEID"
						   + " AND Dt <= @DTSUP";
			using (var sess = new GCDataAccessSession(result, typeof(TravailAFaconDAL)))
			{
				using (var commande = sess.CreateSqlCommand(requete))
				{
					RenseignerParametrePurge(dtSuppression, societeId, commande);
					result.Value = commande.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
				}
				if (result.IsSuccess)
				{
					sess.Complete();
				}
			}
			return result;
		}
		
		/// <summary>
		/// Binds the three placeholders shared by all purge statements, using their literal names.
		/// The domain comes from GCService, so the company and date filters apply only within the
		/// current domain.
		/// </summary>
		private static void RenseignerParametrePurge(DateTime dtSuppression, Guid societeId, DataAccessCommand commande)
		{
			commande.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
			commande.SetParam("@DTSUP", dtSuppression);
			commande.SetParam("@SOCIETEID", societeId);
		}
    }
}
