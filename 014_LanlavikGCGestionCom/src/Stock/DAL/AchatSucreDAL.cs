/*
 * Reads and writes sugar purchase records in the GCGestCom.AchatSucre table. Each public method
 * opens its own GCDataAccessSession bound to the caller's BusinessResult and runs one command. It
 * calls Complete only when that result still reports success. Every query is filtered on the
 * domain returned by GCService.RenvoyerDomaine, and the purge and count methods also filter on the
 * company. Insert and update share two parameter fillers: MvtStockDAL.RemplirParametreSql for the
 * common stock movement fields and RemplirParametresSQLAchatSucreDetail for this table's own
 * columns. RecupererParamVisuel also asks the additional products service whether a default sugar
 * product should be proposed on the purchase screen.
 */
using System;
using System.Transactions;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.GestionCom.Produits.DAL;
using static Lanlavik.GC.GestionCom.Produits.ProduitCst;
using Lanlavik.GC.GestionCom.Tiers.Entities;
using Lanlavik.GC.GestionCom.Stock.Entities;
using Lanlavik.GC.GestionCom.Stock.Rules;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;

using Lanlavik.GC.Cuverie.Parametres;

using System.Collections.Generic;

using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Entities;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Classe d'accès aux données des entrées sucres
    /// </summary>
    public static class AchatSucreDAL
    {
        /// <summary>
        /// Ajouter l'entrée sucre dans la base de données
        /// </summary>
        /// <param name="achatSucre">L'entrée sucre à ajouter</param>
        /// <param name="achatSucreId">Identifiant de l'achat sucre créé</param>
        /// <param name="gestionErreurs">Gestion d'erreurs</param>
        public static void Ajouter(AchatSucre achatSucre, out System.Guid achatSucreId, BusinessResult gestionErreurs)
        {
            // Starts at Guid.Empty so the out value is defined before the session or command is
            // created.
            achatSucreId = System.Guid.Empty; 

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(AchatSucreDAL)))
            {
                // DtSysteme is set by the server's CURRENT_TIMESTAMP, not by a parameter. The
                // detail filler below sets no value for @DATE, @NRPIECE, @COMMENTAIRE, @MVTSTOCKID
                // or @DOMAINEID, so those have to come from the MvtStockDAL call.
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand("INSERT INTO GCGestCom.AchatSucre(id, MvtStockId, TiersId, MvtStockNatureId, EmplacementId, SocieteId, DepotId, DomaineId, ProduitId, LotId, Dt, NrPiece, DtSysteme, Commentaire, Quantite, MvtComptaMatId, NrDaaDsa, TypeTitreMvtId, ContenantId) VALUES(@ACHATSUCREID, @MVTSTOCKID, @TIERSID, @MVTSTOCKNATUREID, @EMPLACEMENTID, @SOCIETEID, @DEPOTID, @DOMAINEID, @PRODUITID, @LOTID,        @DATE, @NRPIECE, CURRENT_TIMESTAMP, @COMMENTAIRE, @QUANTITE, @MVTCOMPTAMATID, @NRDAADSA, @TYPETITREMVTID, @CONTENANTID)"))
                {
                    // The key is generated here and stored on the entity before the parameters are
                    // filled, because RemplirParametresSQLAchatSucreDetail reads achatSucre.Id for
                    // the row id. Reversing these steps would send a null id.
                    achatSucreId = Guid.NewGuid();
                    achatSucre.Id = achatSucreId;

                    //Ajout de l'entrée "mère"
                    MvtStockDAL.RemplirParametreSql(achatSucre, dataCommand);

                    //Ajout de l'entrée "fille"
                    // Paramètres "AchatSucreDetail"
                    RemplirParametresSQLAchatSucreDetail(achatSucre, dataCommand);

                    dataCommand.ExecuteNonQuery();
                }

                // Complete is reached only when no error was recorded in gestionErreurs during the
                // command.
                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>Modifier Entrée Sucre</summary>
        /// <param name="achatSucre">achatSucre à modifier</param>
        /// <param name="gestionErreurs">gestionErreurs</param>
        public static void Modifier(AchatSucre achatSucre, BusinessResult gestionErreurs)
        {
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(AchatSucreDAL)))
            {
                // MvtStockId, MvtStockNatureId, NrPiece and DomaineId are not in the SET list, so
                // they keep the values written at insert. The entity must already carry its Id: an
                // empty Id is sent as null, and Id = NULL matches no row, so nothing is updated.
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand("UPDATE GCGestCom.AchatSucre SET TiersId = @TIERSID, EmplacementId = @EMPLACEMENTID, SocieteId = @SOCIETEID, DepotId = @DEPOTID,     ProduitId = @PRODUITID, LotId = @LOTID,     Dt = @DATE, DtSysteme = CURRENT_TIMESTAMP, Commentaire = @COMMENTAIRE, Quantite = @QUANTITE,     MvtComptaMatId = @MVTCOMPTAMATID,     NrDaaDsa = @NRDAADSA, TypeTitreMvtId = @TYPETITREMVTID, ContenantId = @CONTENANTID WHERE DomaineId=@DOMAINEID AND Id = @ACHATSUCREID"))
                {
                    MvtStockDAL.RemplirParametreSql(achatSucre, dataCommand);

                    RemplirParametresSQLAchatSucreDetail(achatSucre, dataCommand);

                    dataCommand.ExecuteNonQuery();
                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>Charger Entrée Sucre par son id</summary>
        /// <param name="achatSucreId"></param>
        /// <param name="gestionErreurs"></param>
        public static AchatSucre ChargerParId(Guid achatSucreId, BusinessResult gestionErreurs)
        {
            // Stays null when no row matches the id in the current domain, and null is what the
            // caller receives in that case.
            AchatSucre achatSucre = null;

            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreurs, typeof(AchatSucreDAL)))
            {
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand("SELECT id, MvtComptaMatId, MvtStockId, TiersId, MvtStockNatureId, EmplacementId, SocieteId, DepotId, DomaineId, ProduitId, LotId, Dt, NrPiece, DtSysteme, Commentaire, Quantite, NrDaaDsa, TypeTitreMvtId, ContenantId  FROM GCGestCom.AchatSucre  WHERE DomaineId=@DOMAINEID AND Id = @ACHATSUCREID"))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dataCommand.SetParam(ParametresSQLStock.AchatSucre.AchatSucreId.ParameterName, achatSucreId);

                    using (DataAccessReaderResult dataReader = dataCommand.ExecuteReader())
                    {
                        // Only the first row is read. Id plus DomaineId identify a single record.
                        if (dataReader.Read())
                        {
                            achatSucre = RenvoyerAchatSucreAPartirDataReader(dataReader);
                        }
                    }
                }

                if (gestionErreurs.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return achatSucre;
        }

        /// <summary>Supprimer Entrée Sucre par son id</summary>
        /// <param name="achatSucreId"></param>
        /// <param name="gestionErreur"></param>
        public static void SupprimerParId(Guid achatSucreId, BusinessResult gestionErreur)
        {
            using (GCDataAccessSession dataAccessSession = new GCDataAccessSession(gestionErreur, typeof(AchatSucreDAL)))
            {
                // Only the AchatSucre row is removed. Its linked stock and compta-mat movement ids
                // are no longer readable through RenvoyerIdMvtStock or RenvoyerIdMvtComptaMat once
                // this has run. An unknown id deletes nothing and is not reported as an error
                // here.
                using (DataAccessCommand dataCommand = dataAccessSession.CreateSqlCommand("DELETE FROM GCGestCom.AchatSucre  WHERE DomaineId=@DOMAINEID AND Id = @ACHATSUCREID"))
                {
                    dataCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dataCommand.SetParam(ParametresSQLStock.AchatSucre.AchatSucreId.ParameterName, achatSucreId);

                    dataCommand.ExecuteNonQuery();
                }

                if (gestionErreur.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
        }

        /// <summary>Ajouter les parametres généraux de l'écran achat sucre</summary>
        /// <param name="estLogicielViticoleSeul"></param>
        /// <param name="gestionErreur"></param>
        /// <param name="produitId"></param>
        /// <param name="dernierFournisseurId"></param>
        public static void RecupererParamVisuel(bool estLogicielViticoleSeul, out Guid produitId, out Guid? dernierFournisseurId, out BusinessResult gestionErreur)
        {
            // Both the error holder and the outputs are reset, so an early return leaves produitId
            // at Guid.Empty and dernierFournisseurId at null.
            gestionErreur = new BusinessResult();
            produitId = Guid.Empty;
            dernierFournisseurId = null;
            Lanlavik.GC.Cuverie.Parametres.PdtAdditionnelLookupFilter theFilter;

            // The default sugar product is only proposed when estLogicielViticoleSeul is true.
            // Otherwise produitId stays Guid.Empty and only the last supplier is looked up.
            if (estLogicielViticoleSeul)
            {

                bool unite = true;
                //Verification dans les produit additionnel de type chaptalisant s'il existe une unité sucre
                 theFilter = new Lanlavik.GC.Cuverie.Parametres.PdtAdditionnelLookupFilter()
                {
                    TypeProduitAdditionnel = Cuverie.Parametres.TypePdtAdditionnelEnum.Chapalisant
                };
                BusinessResult<List<PdtAdditionnel>> resultPdtAdditionnel = SharedServiceProviderHelper<IProduitAdditionnelService>.Instance.ChargerProduitsAdditionnelsListeSelonFiltre(theFilter);
                // Errors from the service call are merged into gestionErreur, and any failure ends
                // the method before the supplier lookup runs.
                gestionErreur.Merge(resultPdtAdditionnel);
                if (!gestionErreur.IsSuccess)
                {
                    return;                
                }

                //S'il y a une unité, on est plus dans cette configuration
                if (resultPdtAdditionnel.Value.Exists(p => !string.IsNullOrEmpty(p.UniteStockId)))
                {                     
                    unite = false;
                }
                else
                {
                    //Verification dans les produit additionnel de type acidifiant s'il existe une unité sucre
                    theFilter = new Lanlavik.GC.Cuverie.Parametres.PdtAdditionnelLookupFilter()
                    {
                        TypeProduitAdditionnel = Cuverie.Parametres.TypePdtAdditionnelEnum.Acidifiant
                    };
                    resultPdtAdditionnel = SharedServiceProviderHelper<IProduitAdditionnelService>.Instance.ChargerProduitsAdditionnelsListeSelonFiltre(theFilter);
                    gestionErreur.Merge(resultPdtAdditionnel);
                    if (!gestionErreur.IsSuccess)
                    {
                        return;
                    }

                    //S'il y a une unité, on est plus dans cette configuration
                    if (resultPdtAdditionnel.Value.Exists(p => !string.IsNullOrEmpty(p.UniteStockId)))
                    {
                        unite = false;
                    }
                }

                //On est bien dans le scénario où il n'y a pas d'unité de stock dans les produit additionnels autre que sucre.
                if (unite)
                {                                          
                    //On récup le produit sucre 
                    Lanlavik.GC.GestionCom.Produits.Produit prdSucre = Lanlavik.GC.GestionCom.Produits.DAL.ProduitDAL.ChargerProduitParCode(CodeProduitCst.SUCRE, gestionErreur);
                    produitId = prdSucre.Id;
                    
                }
            }

            //on recupere le dernier fournisseur
            dernierFournisseurId = RetournerDernierFournisseurId(gestionErreur);
        }

        /// <summary>Renvoyer l'identifiant du mouvement de stock associé</summary>
        /// <param name="achatSucreId"></param>
        /// <param name="gestionErreur"></param>
        /// <returns>Identifiant du mouvement de stock associé</returns>
        public static Guid? RenvoyerIdMvtStock(Guid achatSucreId, BusinessResult gestionErreur)
        {
            // Returns the MvtStockId column of the purchase in the current domain. The shared
            // helper receives achatSucreId for the @ID parameter.
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT MvtStockId as Result FROM GCGestCom.AchatSucre " +
                " WHERE DomaineId=@DOMAINEID AND Id = @ID", achatSucreId, gestionErreur);
        }

        /// <summary>Renvoyer l'identifiant du mouvement de compta-mat associé</summary>
        /// <param name="achatSucreId"></param>
        /// <param name="gestionErreur"></param>
        /// <returns>Identifiant du mouvement de compta-mat associé</returns>
        public static Guid? RenvoyerIdMvtComptaMat(Guid achatSucreId, BusinessResult gestionErreur)
        {
            // Same lookup as RenvoyerIdMvtStock, but on the MvtComptaMatId column.
            return AdministrationBDD.RenvoyerIdSuivantEntiteIdRequete("SELECT MvtComptaMatId as Result FROM GCGestCom.AchatSucre " +
                " WHERE DomaineId=@DOMAINEID AND Id = @ID", achatSucreId, gestionErreur);            
        }

        /// <summary>Supprimer les données en historique au delà d'une certaine date sur la table Entrée sucre </summary>
        /// <param name="dt">Date inférieur voir égale au sucre à conserver</param>
        /// <param name="societeId">Identifiant la société</param>
        /// <returns>BusinessResult contenant le nombre de données supprimée</returns>
        internal static BusinessResult<int> PurgerHistoriqueAchatSucre(DateTime dt, System.Guid societeId)
        {
            BusinessResult<int> result = new BusinessResult<int>();

            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AchatSucreDAL)))
            {
                // The command is created with empty text, and its text is assigned after the
                // parameters are set.
                using (DataAccessCommand dataCommand = session.CreateSqlCommand(string.Empty))
                {
                    dataCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataCommand.SetParam("@DTSUP", dt);
                    dataCommand.SetParam("@SOCIETEID", societeId);

                    // The date bound is inclusive (Dt <= @DTSUP). Only rows of the given company
                    // in the current domain are removed.
                    dataCommand.CommandText = "DELETE FROM GCGestCom.AchatSucre where DomaineId=@DOMAINEID AND SocieteId=@SOCIETEID AND Dt<=@DTSUP";
                    // CommandResult is stored as the number of rows deleted, which is what the
                    // method returns in result.Value.
                    result.Value = dataCommand.ExecuteNonQuery().CommandResult;
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>Compte le nombre d'enregistrement dans la table AchatSucre</summary>
        /// <param name="dtSuppression">à supprimer</param>
        /// <param name="entrepriseId">Identifiant de l'entreprise</param>
        /// <returns>Nombre de ligne à supprimer</returns>
        internal static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> result = new BusinessResult<int>();
            // Uses the same filter as PurgerHistoriqueAchatSucre, with an inclusive date, company
            // and domain. The count therefore matches the rows that the purge would delete with
            // the same arguments. entrepriseId is bound to @SOCIETEID.
            string sql = "SELECT COUNT(1) FROM GCGestCom.AchatSucre where DomaineId=@DOMAINEID AND SocieteId=@SOCIETEID AND Dt<=@DTSUP";
            
            using (GCDataAccessSession session = new GCDataAccessSession(result, typeof(AchatSucreDAL)))
            {
                using (DataAccessCommand dataCommand = session.CreateSqlCommand(sql))
                {
                    dataCommand.SetParam("@DOMAINEID", GCService.RenvoyerDomaine());
                    dataCommand.SetParam("@DTSUP", dtSuppression);
                    dataCommand.SetParam("@SOCIETEID", entrepriseId);

                    // GetValueOrDefault turns a missing scalar into 0.
                    result.Value = dataCommand.ExecuteScalar().CommandResultAsInt.GetValueOrDefault();
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }
            return result;
        }

        #region Méthodes privées

        /// <summary>
        /// Remplir les parametres de la commande de l'achat sucre
        /// </summary>
        /// <param name="achatSucre"></param>
        /// <param name="command"></param>
        private static void RemplirParametresSQLAchatSucreDetail(AchatSucre achatSucre, DataAccessCommand command)
        {
            // Id values flagged by IsNullOrEmpty are sent as database nulls instead of their own
            // value. The same pattern applies to the company, depot, location, product, lot and
            // compta-mat ids below.
            command.SetParam(ParametresSQLStock.AchatSucre.AchatSucreId.ParameterName, achatSucre.Id.IsNullOrEmpty() ? (Guid?)null : achatSucre.Id);
            command.SetParam(ParametresSQLStock.AchatSucre.MvtStockNatureId.ParameterName, achatSucre.MvtStockNatureId);
            //Pour l'achat de sucre il faut le "SocieteId"
            command.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, achatSucre.SocieteId.IsNullOrEmpty() ? (Guid?)null : achatSucre.SocieteId);
            command.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, achatSucre.DepotId.IsNullOrEmpty() ? (Guid?)null : achatSucre.DepotId);
            command.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, achatSucre.EmplacementId.IsNullOrEmpty() ? (Guid?)null : achatSucre.EmplacementId);
            command.SetParam(Lanlavik.GC.GestionCom.Produits.DAL.ParametresSQLProduit.Produits.ProduitsId.ParameterName, achatSucre.ProduitId.IsNullOrEmpty() ? (Guid?)null : achatSucre.ProduitId);
            command.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, achatSucre.LotId.IsNullOrEmpty() ? (Guid?)null : achatSucre.LotId);
            command.SetParam(ParametresSQLCommun.Commun.Quantite.ParameterName, achatSucre.Quantite);
            command.SetParam("@NRDAADSA", achatSucre.NrDaaDsa);
            // A blank or whitespace-only TypeTitreMvtId is written as null rather than as the
            // text. By contrast, NrDaaDsa and ContenantId are passed through unchanged.
            if (string.IsNullOrWhiteSpace(achatSucre.TypeTitreMvtId))
                command.SetParam("@TYPETITREMVTID", (string)null);
            else
                command.SetParam("@TYPETITREMVTID", achatSucre.TypeTitreMvtId);
            command.SetParam("@CONTENANTID", achatSucre.ContenantId);

            // FournisseurId is stored in the TiersId column, and an empty supplier id is written
            // as null.
            if (achatSucre.FournisseurId.IsNullOrEmpty())
                {
                    command.SetParam(Lanlavik.GC.GestionCom.Tiers.DAL.ParametresSQLTiers.Tiers.TiersId.ParameterName, (Guid?)null);
                }
            else
            {
                command.SetParam(Lanlavik.GC.GestionCom.Tiers.DAL.ParametresSQLTiers.Tiers.TiersId.ParameterName, achatSucre.FournisseurId);
            }
            command.SetParam(Lanlavik.GC.ComptaMat.Declarations.ParametresSQLDeclarations.MvtComptaMat.MvtComptaMatId.ParameterName, achatSucre.MvtComptaMatId.IsNullOrEmpty() ? (Guid?)null : achatSucre.MvtComptaMatId);
        }

        /// <summary>Renvoyer l'achat sucre à partir du reader</summary>
        /// <param name="dataReader">Reader</param>
        /// <returns>AchatSucre</returns>
        private static AchatSucre RenvoyerAchatSucreAPartirDataReader(DataAccessReaderResult dataReader)
        {
            AchatSucre achatSucre = new AchatSucre();
            // Id is read before MvtStockDAL.LireDataReader fills the shared movement fields. The
            // remaining reads then cover the columns specific to this table.
            achatSucre.Id = LectureEtConversionDonnees.LitDataReader(dataReader, "Id", Guid.Empty);
            MvtStockDAL.LireDataReader(achatSucre, dataReader);
            achatSucre.SocieteId = LectureEtConversionDonnees.LitDataReader(dataReader, "SocieteId", Guid.Empty);
            achatSucre.DepotId = LectureEtConversionDonnees.LitDataReader(dataReader, "DepotId", Guid.Empty);
            achatSucre.EmplacementId = LectureEtConversionDonnees.LitDataReader(dataReader, "EmplacementId", Guid.Empty);
            // DateTime.Now is the default given for DtSysteme, and Guid.Empty is the default for
            // most ids. LotId, the supplier and ContenantId get a null default instead.
            achatSucre.DtSysteme = LectureEtConversionDonnees.LitDataReader(dataReader, "DtSysteme", DateTime.Now);
            // Quantite is read as a double and converted with Convert.ToInt32, which rounds to the
            // nearest integer with ties to even. For example, 2.6 gives 3, 2.5 gives 2 and 3.5
            // gives 4.
            achatSucre.Quantite = Convert.ToInt32(LectureEtConversionDonnees.LitDataReader(dataReader, "Quantite", 0.0));
            achatSucre.ProduitId = LectureEtConversionDonnees.LitDataReader(dataReader, "ProduitId", Guid.Empty);
            achatSucre.LotId = LectureEtConversionDonnees.LitDataReader(dataReader, "LotId", (Guid?)null);
            // The TiersId column maps back to FournisseurId, mirroring the parameter filler.
            achatSucre.FournisseurId = LectureEtConversionDonnees.LitDataReader(dataReader, "TiersId", (Guid?)null);
            achatSucre.MvtStockNatureId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtStockNatureId", string.Empty);
            achatSucre.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader(dataReader, "MvtComptaMatId", Guid.Empty);
            achatSucre.ContenantId = LectureEtConversionDonnees.LitDataReader(dataReader, "ContenantId", (Guid?)null);
            achatSucre.NrDaaDsa = LectureEtConversionDonnees.LitDataReader(dataReader, "NrDaaDsa", string.Empty);
            achatSucre.TypeTitreMvtId = LectureEtConversionDonnees.LitDataReader(dataReader, "TypeTitreMvtId", string.Empty);
            return achatSucre;
        }

        /// <summary>Retourner le dernier fournisseur id </summary>
        /// <param name="gestionErreur"></param>
        /// <returns>Id du dernier fournisseur</returns>
        private static Guid? RetournerDernierFournisseurId(BusinessResult gestionErreur)
        {
            Guid? result = null;

            using (GCDataAccessSession session = new GCDataAccessSession(gestionErreur, typeof(AchatSucreDAL)))
            {
                // Takes the supplier of the purchase with the highest NrPiece in the current
                // domain, across all companies. When the table has no row for the domain, result
                // stays null.
                using (DataAccessCommand command = session.CreateSqlCommand("SELECT TOP 1 TiersId FROM GCGestCom.AchatSucre WHERE DomaineId = @DOMAINEID ORDER BY NrPiece DESC"))
                {
                    command.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Guid.Empty is the default passed here, not null, so a matched row
                            // does not give null as its default.
                            result = LectureEtConversionDonnees.LitDataReader(reader, "TiersId", Guid.Empty);
                        }
                    }
                }

                if (gestionErreur.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion
    }
}
