/*
 * Keeps the stock table GCGestCom.Stock up to date and answers existence questions about it.
 * SauverStock hands a stock line to MajStockInternal, which adds its quantities to the matching
 * row or inserts a new row when none matches. AjouterExterne and SupprimerExterne pass movement
 * details, sorted by MvtStockRules.TrierMvtDetail when given as a list, to
 * MajInternalAvecMvtStockDetail with false for an insert and true for a delete. GererPmpa
 * recalculates the PMPA after a movement and then refreshes its valuation history. Each query
 * opens its own GCDataAccessSession and completes it only while the BusinessResult it shares is
 * still a success.
 */
#region Namespace

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.DataModel.ParametersSqlGenerator;
using Lanlavik.Data.DataModel.ParametersSqlGenerator.Impl.DataAccessCommand;
using Lanlavik.Data.Filters;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC;
using Lanlavik.GC.Common.Base;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Tools;
using Lanlavik.GC.ComptaMat.Services.Tools.Issues;
using Lanlavik.GC.GestionCom.Issues;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.SynchroBase;
using Lanlavik.GC.SynchroBase.DAL;
using GCSynchro = Lanlavik.GC.SynchroBase.GCSynchro;
using Lanlavik.GC.CommandeLogistique.DAL;
using Lanlavik.GC.CommandeLogistique.Migration.DAL;
using Lanlavik.GC.GestionCom.Devis;
using Lanlavik.GC.GestionCom.Devis.DAL;
using Lanlavik.GC.GestionCom.Devis.Impl;
using Lanlavik.GC.GestionCom.Devis.WSEnvoiReponseDevis;
using Lanlavik.GC.GestionCom.Factures;
using Lanlavik.GC.GestionCom.Factures.Core.Issues;
using Lanlavik.GC.GestionCom.MouvementStock.DAL;
using Lanlavik.GC.GestionCom.Stocks.DAL;
using Lanlavik.GC.GestionCom.TransportQualite.DAL;
using Lanlavik.GC.GestionCom.TransportQualite.Impl;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.OutilsComptaStat;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Parametre.Impl;
using Lanlavik.GC.ComptaMat.Parametre.Impl.DAL;
using Lanlavik.GC.LBEL.SerializableEntities.TransportQualiteUtilisation;
using System.ServiceModel;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.Common;
using Lanlavik.GC.CommonExportCSV;
using Lanlavik.GC.CommonExportCSV.Enums;
using Lanlavik.GC.CommonExportCSV.Impl;
using Lanlavik.GC.GestionCom.ExportCSV.Criteres;
using Lanlavik.GC.GestionCom.ExportCSV.DAL;
using Lanlavik.GC.GestionCom.Stocks;
using Lanlavik.GC.ComptaMat.Services.Contacts;
using Lanlavik.GC.ComptaMat.Services.Contacts.DAL;
using Lanlavik.GC.ComptaMat.Services.Societes;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Client.DAL;
using Lanlavik.GC.GestionCom.DepotStockage;
using Lanlavik.GC.GestionCom.Fournisseur;
using Lanlavik.GC.GestionCom.Fournisseur.DAL;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.GC.ComptaMat.Services.Tools;
using Lanlavik.GC.ComptaMat.Services.Tools.Ponderation;
using Lanlavik.GC.triStock;
using Lanlavik.GC.GestionCom.Adresses;
using Lanlavik.GC.GestionCom.Adresses.DAL;
using Lanlavik.GC.GestionCom.Adresses.Impl;
using Lanlavik.GC.ComptaMat.Entities.Painting.Description;
using Lanlavik.GC.ComptaMat.Painting.DAL;
using Lanlavik.GC.Common.DAL.PelCommun;
using Lanlavik.GC.GestionCom.Commande.Devis;
using Lanlavik.GC.GestionCom.Commande.Devis.DAL;
using Lanlavik.GC.GestionCom.Commande.Devis.Impl;
using Lanlavik.GC.GestionCom.Literals;
using Lanlavik.GC.GestionCom.Logistique.DAL.Impl;
using Lanlavik.GC.GestionCom.Literals.Issues;
using Lanlavik.GC.GestionCom.Produits.Literals;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Impl;

#endregion

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class StockDAL
    {

        #region FONCTIONS INTERNES

        /// <summary>
        /// Procéduree de mise à jour des pmpa
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="mvtStockDetail"></param>
        /// <param name="produit"></param>
        /// <param name="paramStock"></param>
        /// <param name="annulation"></param>
        /// <param name="existeLigneInventairePost"></param>
        /// <returns></returns>
        private static BusinessResult GererPmpa(GestionCom.Stock.Stock stock, MvtStockDetail mvtStockDetail, Produit produit, ParamStock paramStock, bool annulation, bool? existeLigneInventairePost)
        {
            // This result is local to the method, so the caller sees failures only through the
            // returned value.
            BusinessResult businessResult = new BusinessResult();
            // The PMPA criteria use only company, depot, product, product type, CondiProduitId,
            // MillesimeId, CuveeId and EtatFiscalLogeId. Lot, location, DetentionDroitId and Degre
            // are left out, so stock lines that differ only in those share one PMPA.
            CriteresCalculPMPA criteresCalculPmpa = new CriteresCalculPMPA();
            criteresCalculPmpa.SocieteId = stock.SocieteId;
            criteresCalculPmpa.DepotId = stock.DepotId;
            criteresCalculPmpa.ProduitId = stock.ProduitId;
            criteresCalculPmpa.TypeProduitId = produit.TypeProduitId;
            criteresCalculPmpa.CondiProduitId = stock.CondiProduitId;
            criteresCalculPmpa.MillesimeId = stock.MillesimeId;
            criteresCalculPmpa.CuveeId = stock.CuveeId;
            criteresCalculPmpa.EtatFiscalLogeId = stock.EtatFiscalLogeId;

            // A caller that already knows whether an inventory line follows the movement can pass
            // that value and avoid this lookup. When it passes null, any value returned by the
            // lookup counts as "a later inventory line exists".
            if (!existeLigneInventairePost.HasValue)
            {
                existeLigneInventairePost = InventaireDAL.ExisteLigneInventairePosterieure(mvtStockDetail.Dt, stock, mvtStockDetail.Id, true, businessResult).HasValue;

                // If the inventory lookup fails, the method stops before any PMPA work and returns
                // the lookup's violations.
                if (!businessResult.IsSuccess)
                {
                    return businessResult;
                }

            }
            // Only entries (the sens code is compared case-insensitively) with no later inventory
            // line trigger a real-time recalculation. Exits, and entries followed by an inventory,
            // go straight to the history update below.
            if (String.Equals(StockCst.MvtStockSensCode.Entree, mvtStockDetail.MvtStockSensId, StringComparison.OrdinalIgnoreCase)
                && !existeLigneInventairePost.Value)
            {
                Exercice exerciceIntervient = null;
                // Only monthly calculation needs the exercise that follows the movement date. In
                // any other mode, exerciceIntervient stays null when it is passed on.
                if (paramStock.TypeCalcPmpa == StockCst.TypeCalcPmpaEnum.CalculPMPAMensuel)
                {
                    exerciceIntervient = ExerciceDAL.DonnerExerciceSuivantDate(mvtStockDetail.Dt, mvtStockDetail.SocieteId, businessResult);
                    if (!businessResult.IsSuccess)
                    {
                        return businessResult;
                    }
                    // With no matching exercise, an error carrying the movement's short date is
                    // recorded and the method returns, so the valuation history is not refreshed
                    // either.
                    if (exerciceIntervient == null)
                    {
                        businessResult.Violations.Add(BusinessErrorKindsGestionCom.CalculPmpa.ExerciceExistePas,
                                                      BusinessViolationLevel.Error, BusinessErrorResGestionCom.CalculPmpa.ExerciceExistePas,
                                                      mvtStockDetail.Dt.ToShortDateString());
                        return businessResult;
                    }
                }
                // Every earlier failure has already returned, so this test only guards the
                // recalculation itself.
                if (businessResult.IsSuccess)
                {
                    // A cancellation sends the quantity negated at the same unit price, so the
                    // recalculation removes the entry. For example, 10 units at 5 cancelled are
                    // sent as -10 at 5.
                    double q = annulation ? -mvtStockDetail.Quantite : mvtStockDetail.Quantite;
                    PmpaDAL.CalculerEtMettreAJourPMPATempsReel(paramStock, exerciceIntervient, q,
                                                               mvtStockDetail.PrixUnitaire, criteresCalculPmpa, businessResult);
                    if (!businessResult.IsSuccess)
                    {
                        return businessResult;
                    }
                }
            }

            // Runs for every movement that reaches this point, entry or exit, and merges its
            // result into the returned one.
            businessResult.Merge(PmpaDAL.MettreAJourPmpHistoValorisation(mvtStockDetail.Dt, criteresCalculPmpa));
            return businessResult;
        }

        /// <summary>
        /// Treats the stock's quantities and volumes as deltas. It adds them to the row with the
        /// same full key, or inserts them as the starting values of a new row. The SQL is rebuilt
        /// on each call because the key condition depends on which nullable keys are set.
        /// </summary>
        private static void MajStockInternal(GestionCom.Stock.Stock stock, BusinessResult businessResult)
        {
            string sqlUpdateStock, cond;

            // Covers every key column of a stock row. The nullable ones are rendered by
            // AdministrationBDD helpers from this stock's current values, so two stocks with
            // different null keys produce different condition text.
            cond = " (DomaineId=@DOMAINEID) AND  (SocieteId=@SOCIETEID) AND  (DepotId=@DEPOTID) AND  (ProduitId=@PRODUITID) AND  (UniteStockId=@UNITESTOCKID) AND  (" + AdministrationBDD.WhereGuidNull(stock.CondiProduitId, "CondiProduitId", string.Empty) + ") AND (" + AdministrationBDD.WhereGuidNull(stock.MillesimeId, "MillesimeId", string.Empty) + ") AND (" + AdministrationBDD.WhereStringNull(stock.DetentionDroitId, "DetentionDroitId", "@DETENTIONDROITID") + ") AND (" + AdministrationBDD.WhereGuidNull(stock.CuveeId, "CuveeId", string.Empty) + ") AND (" + AdministrationBDD.WhereGuidNull(stock.LotId, "LotId", string.Empty) + ") AND  (" + AdministrationBDD.WhereGuidNull(stock.EmplacementId, "EmplacementId", string.Empty) + ") AND  (" + AdministrationBDD.WhereStringNull(stock.EtatFiscalLogeId, "EtatFiscalLogeId", string.Empty) + ")";

            // Degre is part of the key; with no value, only rows with no degree match.
            if (stock.Degre.HasValue)
                cond += " AND Degre = @DEGRE";
            else
                cond += " AND Degre IS NULL";

            // Each quantity adds its delta rounded to 8 decimals, and a sum that rounds to 0 is
            // stored as an exact 0. For example, 12.5 plus -12.5000000001 becomes 0. Volume is
            // added without rounding. VolumeAP is cleared when physical quantity reaches zero and
            // the remaining VolumeAP rounds to plus or minus 0.0001. The batch inserts only when
            // the UPDATE touched no row.
            sqlUpdateStock = "UPDATE GCGestCom.Stock"
                             + " SET QuantitePhysique = CASE WHEN ROUND(QuantitePhysique + @QTPHYSIQUE, 8) = 0 THEN 0 ELSE ROUND(QuantitePhysique + @QTPHYSIQUE, 8) END, QuantiteBRVente = CASE WHEN ROUND(QuantiteBRVente + @QTBRVENTE, 8) = 0 THEN 0 ELSE  ROUND(QuantiteBRVente + @QTBRVENTE, 8) END, QuantiteBCVente = CASE WHEN ROUND(QuantiteBCVente + @QTBCVENTE, 8) = 0 THEN 0 ELSE ROUND(QuantiteBCVente + @QTBCVENTE, 8) END, QuantiteBCAchat = CASE WHEN ROUND(QuantiteBCAchat + @QTBCACHAT, 8) = 0 THEN 0 ELSE ROUND(QuantiteBCAchat + @QTBCACHAT, 8) END, Volume = Volume + @VOLUME, VolumeAP = CASE WHEN (ROUND(QuantitePhysique + @QTPHYSIQUE, 8) = 0 and ABS(ROUND(VolumeAP + @VolumeAP, 4)) = 0.0001) THEN 0 ELSE VolumeAP + @VOLUMEAP END "
                             + " WHERE " + cond + ""
                             + " IF @@ROWCOUNT=0 "
                             + " BEGIN "
                             + " INSERT INTO GCGestCom.Stock (Id, DomaineId, SocieteId, DepotId, ProduitId, UniteStockId, CondiProduitId, MillesimeId, DetentionDroitId, CuveeId, LotId, EtatFiscalLogeId, EmplacementId, QuantitePhysique, QuantiteBRVente, QuantiteBCVente, QuantiteBCAchat, Volume, VolumeAP, Degre) "
                             + " VALUES (@STOCKID, @DOMAINEID, @SOCIETEID, @DEPOTID, @PRODUITID, @UNITESTOCKID, @CONDIPRODUITID, @MILLESIMEID, @DETENTIONDROITID, @CUVEEID, @LOTID, @ETATFISCALLOGEID, @EMPLACEMENTID, @QTPHYSIQUE, @QTBRVENTE, @QTBCVENTE, @QTBCACHAT, @VOLUME";

            // Repeats the VolumeAP clearing rule for the insert branch, using the delta values,
            // since a new row starts from them. For example, QtPhysique 0 with VolumeAP -0.00012
            // rounds to 0.0001 in absolute value, so 0 is inserted.
            if (MathHelper.IsDoubleNull(stock.QtPhysique, 8) && Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), System.Math.Abs(stock.VolumeAP), 4) == 0.0001M)
            {
                sqlUpdateStock += ", 0";
            }
            else
            {
                sqlUpdateStock += ", @VOLUMEAP";
            }

            // Degre is the last inserted column, and this closes the VALUES list.
            sqlUpdateStock += ", @DEGRE)";

            // Closes the BEGIN block that holds the insert.
            sqlUpdateStock += " END ";

            using (GCDataAccessSession oSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                using (DataAccessCommand dalCommand = oSession.CreateSqlCommand(sqlUpdateStock))
                {
                    // The new Guid is used only if the insert branch runs; an update keeps the
                    // existing row's Id.
                    dalCommand.SetParam(ParametresSQLStock.Stock.StockId.ParameterName, Guid.NewGuid());
                    dalCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    // An empty Guid is sent as a database null, so an inserted row stores null
                    // rather than an empty identifier. The same rule applies to every Guid key
                    // below.
                    dalCommand.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, !GuidHelper.IsNullOrEmpty(stock.SocieteId) ? stock.SocieteId : (Guid?)null);
                    dalCommand.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, !GuidHelper.IsNullOrEmpty(stock.DepotId) ? stock.DepotId : (Guid?)null);

                    dalCommand.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, !GuidHelper.IsNullOrEmpty(stock.ProduitId) ? stock.ProduitId : (Guid?)null);
                    dalCommand.SetParam(ParametresSQLStock.UnitesStock.UnitesStockId.ParameterName, stock.UniteStockId);
                    dalCommand.SetParam(ParametresSQLStock.Stock.CondiProduitId.ParameterName, !GuidHelper.IsNullOrEmpty(stock.CondiProduitId) ? stock.CondiProduitId : (Guid?)null);
                    dalCommand.SetParam(ParametresSQL.Millesime.MillesimeId.ParameterName, !GuidHelper.IsNullOrEmpty(stock.MillesimeId) ? stock.MillesimeId : (Guid?)null);
                    // DetentionDroitId and EtatFiscalLogeId are strings and are passed as they
                    // are, without the empty-to-null conversion used for the Guid keys.
                    dalCommand.SetParam(ParametresSQL.DetentionsDroit.DetentionsDroitId.ParameterName, stock.DetentionDroitId);

                    dalCommand.SetParam(ParametresSQLStock.Cuvees.CuveesId.ParameterName, !GuidHelper.IsNullOrEmpty(stock.CuveeId) ? stock.CuveeId : (Guid?)null);
                    dalCommand.SetParam(ParametresSQLStock.Lots.LotsId.ParameterName, !GuidHelper.IsNullOrEmpty(stock.LotId) ? stock.LotId : (Guid?)null);
                    dalCommand.SetParam(ParametresSQL.EtatsFiscauxLoge.EtatsFiscauxLogeId.ParameterName, stock.EtatFiscalLogeId);
                    dalCommand.SetParam(ParametresSQLStock.Emplacements.EmplacementsId.ParameterName, !GuidHelper.IsNullOrEmpty(stock.EmplacementId) ? stock.EmplacementId : (Guid?)null);
                    // These are deltas to add on update, and starting values on insert.
                    dalCommand.SetParam(ParametresSQLStock.Stock.QtPhysique.ParameterName, stock.QtPhysique);
                    dalCommand.SetParam(ParametresSQLStock.Stock.QtBCAchat.ParameterName, stock.QtBCAchat);
                    dalCommand.SetParam(ParametresSQLStock.Stock.QtBCVente.ParameterName, stock.QtBCVente);
                    dalCommand.SetParam(ParametresSQLStock.Stock.QtBRVente.ParameterName, stock.QtBRVente);
                    dalCommand.SetParam(ParametresSQLStock.Stock.Volume.ParameterName, stock.Volume);
                    dalCommand.SetParam(ParametresSQLStock.Stock.VolumeAP.ParameterName, stock.VolumeAP);
                    // The literal name matches the @DEGRE used both in the key condition and in
                    // the insert. With no degree, only the insert sees the value, as null.
                    dalCommand.SetParam("@DEGRE", stock.Degre);

                    // One call runs the whole UPDATE and conditional INSERT batch.
                    dalCommand.ExecuteNonQuery();

                }

                // On failure the session is disposed without Complete being called.
                if (businessResult.IsSuccess)
                {
                    oSession.Complete();
                }

            }
        }

        #endregion FONCTIONS INTERNES

        #region FONCTIONS PUBLIQUES

        #region Sauvegarde de stock



        /// <summary>
        /// Sauvegarde le stock
        /// </summary>
        /// <param name="stock"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static void SauverStock(GestionCom.Stock.Stock stock, BusinessResult businessResult)
        {
            // No PMPA work happens on this path; only the stock row is written.
            MajStockInternal(stock, businessResult);

        }
        #endregion Sauvegarde de stock
        #region Fonctions méthodes pour mise à jour des clés

        #region Cas Delete

        /// <summary>
        /// Deletes the effect of one movement detail by calling MajInternalAvecMvtStockDetail with
        /// true, which gives back a fresh result.
        /// </summary>
        public static void SupprimerExterne(MvtStockDetail mvtStockDetail, BusinessResult businessResult, FournisseurAncetreMvtBase fournisseurDonnees = null)
        {
            // A null businessResult is rejected up front, before any stock work.
            Requires.NotNull(businessResult, "businessResult");
            BusinessResult newBusinessResult;
            MajInternalAvecMvtStockDetail(true,
                                          mvtStockDetail, out newBusinessResult, fournisseurDonnees);

            // The fresh result is merged only when it carries violations, so a clean run leaves
            // the caller's result untouched.
            if (newBusinessResult.HasViolations())
            {
                businessResult.Merge(newBusinessResult);
            }
        }

        /// <summary>
        /// A null list does nothing. Details are copied before sorting so the caller's list keeps
        /// its order.
        /// </summary>
        public static void SupprimerExterne(List<MvtStockDetail> listeMvtStockDetail, BusinessResult businessResult, FournisseurAncetreMvtBase fournisseurDonnees = null)
        {
            if (listeMvtStockDetail != null)
            {

                List<MvtStockDetail> listeTrieeAnnulation = new List<MvtStockDetail>();
                listeTrieeAnnulation.AddRange(listeMvtStockDetail);
                listeTrieeAnnulation.Sort(MvtStockRules.TrierMvtDetail);

                // Unlike the insert list, this loop carries on after a failure, so every detail is
                // attempted and all violations build up in businessResult.
                foreach (var mvtStockDetail in listeTrieeAnnulation)
                {
                    SupprimerExterne(mvtStockDetail, businessResult, fournisseurDonnees);
                }
            }
        }

        #endregion Cas Delete

        #region Cas Insert

        /// <summary>
        /// Applies one movement detail through MajInternalAvecMvtStockDetail with false. The
        /// optional inventory flag is passed on, and the fresh result is always merged.
        /// </summary>
        public static void AjouterExterne(MvtStockDetail mvtStockDetail, BusinessResult businessResult, FournisseurAncetreMvtBase fournisseurDonnees, bool? existeLigneInventairePost=null)
        {
            BusinessResult newBusinessResult;
            MajInternalAvecMvtStockDetail(false,
                                          mvtStockDetail, out newBusinessResult, fournisseurDonnees,existeLigneInventairePost);

            businessResult.Merge(newBusinessResult);

        }

        /// <summary>
        /// Applies the details in MvtStockRules.TrierMvtDetail order on a sorted copy. The
        /// inventory flag is not forwarded, so each detail uses its default of null.
        /// </summary>
        public static void AjouterExterne(List<MvtStockDetail> listeMvtStockDetail, BusinessResult businessResult, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            List<MvtStockDetail> listeTrieeSortie = new List<MvtStockDetail>();
            listeTrieeSortie.AddRange(listeMvtStockDetail);
            listeTrieeSortie.Sort(MvtStockRules.TrierMvtDetail);

            foreach (var mvtStockDetail in listeTrieeSortie)
            {
                AjouterExterne(mvtStockDetail, businessResult, fournisseurDonnees);
                // Tests the shared result, so a failure already present before the call still
                // stops the loop after the first detail.
                if (!businessResult.IsSuccess)
                {
                    return;
                }
            }


        }

        #endregion Cas Insert

        #endregion Fonctions méthodes pour mise à jour des clés

        #region Requêtes

        /// <summary>
        /// Fonction permettant de savoir si un produit existe dans le stock
        /// </summary>
        /// <param name="SocieteId"></param>
        /// <param name="DepotId"></param>
        /// <param name="ProduitId"></param>
        /// <param name="ExisteEnAcquit"></param>
        /// <param name="ExisteEnSuspend"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static void ExisterProduitStock(Guid SocieteId, Guid DepotId, Guid ProduitId, out bool ExisteEnAcquit, out bool ExisteEnSuspend, BusinessResult businessResult)
        {
            // Both flags start false and stay false if a query returns no row.
            ExisteEnSuspend = false;
            ExisteEnAcquit = false;
            // One session serves both queries and is completed once at the end.
            using (GCDataAccessSession oSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                //En suspend

                using (DataAccessCommand dalCommand = oSession.CreateSqlCommand("IF EXISTS (SELECT Id FROM GCGestCom.Stock WHERE DomaineId = @DOMAINEID AND SocieteId=@SOCIETEID AND DepotId=@DEPOTID AND ProduitId = @PRODUITID AND DetentionDroitId = '" + ParametreCst.DetentionDroitCode.Suspendu + "' AND QuantitePhysique>0 ) "
                                                                               + " SELECT 1 as Result "
                                                                               + " ELSE "
                                                                               + " SELECT 0 as Result"))
                {
                    dalCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dalCommand.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, SocieteId);
                    dalCommand.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, DepotId);
                    dalCommand.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, ProduitId);
                    using (DataAccessReaderResult reader = dalCommand.ExecuteReader())
                    {

                        if (reader.Read())
                        {
                            // The IF EXISTS batch returns a single row with 1 or 0 in the Result
                            // column.
                            ExisteEnSuspend = ((Int32)reader["Result"] == 1);
                        }
                    }
                }

                //En acquit
                using (DataAccessCommand dalCommand = oSession.CreateSqlCommand("IF EXISTS (SELECT Id FROM GCGestCom.Stock WHERE DomaineId = @DOMAINEID AND SocieteId=@SOCIETEID AND DepotId=@DEPOTID AND ProduitId = @PRODUITID AND DetentionDroitId = '" + ParametreCst.DetentionDroitCode.Acquitte + "' AND QuantitePhysique>0 ) "
                                                                               + " SELECT 1 as Result "
                                                                               + " ELSE "
                                                                               + " SELECT 0 as Result"))
                {
                    dalCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dalCommand.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, SocieteId);
                    dalCommand.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, DepotId);
                    dalCommand.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, ProduitId);
                    using (DataAccessReaderResult reader = dalCommand.ExecuteReader())
                    {

                        if (reader.Read())
                        {
                            ExisteEnAcquit = ((Int32)reader["Result"] == 1);
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    oSession.Complete();
                }
            }

        }

        /// <summary>
        /// Fonction permettant de savoir si un produit existe dans le stock
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        private static bool ExisterProduitStockToutConfondu(Guid produitId, BusinessResult businessResult)
        {
            // True when the current domain has any stock row for the product, whatever its
            // company, depot or quantity, including zero.
            Boolean toReturn = false;
            using (GCDataAccessSession oSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                using (DataAccessCommand dalCommand = oSession.CreateSqlCommand(
                    " IF EXISTS(SELECT ID FROM GCGestCom.Stock WHERE DomaineId = @DOMAINEID AND ProduitId=@PRODUITID) SELECT 1 AS Result ELSE SELECT 0 AS Result "))
                {
                    dalCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dalCommand.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    using (DataAccessReaderResult reader = dalCommand.ExecuteReader())
                    {
                        if (reader.Read())
                            toReturn = (Int32)reader["Result"] == 1;

                    }
                }
                if (businessResult.IsSuccess)
                {
                    oSession.Complete();
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Fonction permettant de savoir s'il y a des stocks
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static Boolean ExisterStock(BusinessResult businessResult)
        {
            // No domain filter is applied, so rows from any domain count. The single unnamed
            // column is read by position.
            Boolean toReturn = false;
            using (GCDataAccessSession oSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                using (DataAccessCommand dalCommand = oSession.CreateSqlCommand(
                    " IF EXISTS(SELECT ID FROM GCGestCom.Stock) SELECT 1 ELSE SELECT 0 "))
                {
                    using (DataAccessReaderResult reader = dalCommand.ExecuteReader())
                    {
                        if (reader.Read())
                            toReturn = (Int32)reader[0] == 1;
                    }
                }
                if (businessResult.IsSuccess)
                {
                    oSession.Complete();
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Fonction permettant de savoir si un produit existe dans le stock
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="societeId"></param>
        /// <param name="depotId"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        private static bool ExisterProduitStockToutConfondu(Guid produitId, Guid? societeId, Guid? depotId, BusinessResult businessResult)
        {
            // Company and depot filters are optional: a null or empty Guid leaves out its clause
            // and its parameter, so the clause text and the parameters always match.
            Boolean toReturn = false;

            // Selects rows rather than using IF EXISTS, so reading one row is enough to answer
            // true. With no rows, the result stays false.
            String sql = " SELECT ID FROM GCGestCom.Stock WHERE DomaineId = @DOMAINEID AND ProduitId=@PRODUITID";

            if (!GuidHelper.IsNullOrEmpty(societeId))
            {
                sql += " AND SocieteId=@SOCIETEID ";
            }

            if (!GuidHelper.IsNullOrEmpty(depotId))
            {
                sql += " AND DepotId=@DEPOTID ";
            }


            using (GCDataAccessSession oSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                using (DataAccessCommand dalCommand = oSession.CreateSqlCommand(sql))
                {
                    dalCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dalCommand.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);

                    if (!GuidHelper.IsNullOrEmpty(societeId))
                    {
                        dalCommand.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);
                    }

                    if (!GuidHelper.IsNullOrEmpty(depotId))
                    {
                        dalCommand.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);
                    }

                    using (DataAccessReaderResult reader = dalCommand.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            toReturn = true;
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    oSession.Complete();
                }
            }

            return toReturn;
        }

        /// <summary>
        /// Fonction permettant de savoir si une famille de produit non VRAC est présent dans le stock
        /// </summary>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static Boolean ExisterStockFamVASauf_Vrac(BusinessResult businessResult)
        {
            // True when the current domain's product-stock view holds a product of type
            // PRODUIT_VIN_ALCOOL_VRAC whose packaging product code differs from the Vrac code. The
            // inner join leaves out stock rows whose CondiProduitId finds no product.
            Boolean toReturn = false;
            using (GCDataAccessSession oSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                using (DataAccessCommand dalCommand = oSession.CreateSqlCommand(
                    " IF EXISTS( SELECT ID FROM GCGestCom.VueProduitStock S " +
                    " INNER JOIN GcGestCom.Produit CONDI ON CONDI.DomaineId=S.DomaineId AND CONDI.Id=S.CondiProduitId " +
                    " WHERE S.DomaineId = @DOMAINEID AND (S.TypeProduitId = " + ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName + ") " +
                    " AND (CONDI.Code <> " + ParametresSQLProduit.Produits.Code.ParameterName + ") ) SELECT 1 ELSE SELECT 0 "))
                {
                    // The parameter names were placed in the SQL text above, and their values are
                    // bound here.
                    dalCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dalCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.TypeProduit.TypeProduitId.ParameterName, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC));
                    dalCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.Code.ParameterName, ProduitCst.CodeCondiCst.Vrac));

                    using (DataAccessReaderResult reader = dalCommand.ExecuteReader())
                    {
                        if (reader.Read())
                            toReturn = (Int32)reader[0] == 1;

                    }
                }
                if (businessResult.IsSuccess)
                {
                    oSession.Complete();
                }
            }

            return toReturn;

        }


        /// <summary>
        /// Fonction permettant de controler s'il y a des stock a zero pour un depot societe
        /// </summary>
        /// <param name="societeId"></param>
        /// <param name="depotId"></param>
        /// <param name="gestionErreurs"></param>
        /// <returns></returns>
        public static bool ControleStockZeroPourDepotSociete(Guid societeId, Guid depotId, BusinessResult gestionErreurs)
        {
            // Sums physical stock minus sale delivery and order quantities plus purchase order
            // quantities for the company and depot. It returns true only for an exact 0. For
            // example, 10 physical, 4 on BR sale and 6 on BC sale gives 0, so the result is true.
            double quantiteTotale = 0;
            using (GCDataAccessSession oSession = new GCDataAccessSession(gestionErreurs, typeof(StockDAL)))
            {
                using (DataAccessCommand dalCommand = oSession.CreateSqlCommand(" SELECT Sum(QuantitePhysique)-Sum(QuantiteBRVente)-Sum(QuantiteBCVente)+Sum(QuantiteBCAchat) FROM GCGestCom.Stock WHERE DomaineId = @DOMAINEID AND SocieteId=@SOCIETEID AND DepotId=@DEPOTID "))
                {
                    dalCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dalCommand.SetParam(ParametresSQLCommun.Societe.SocieteId.ParameterName, societeId);
                    dalCommand.SetParam(ParametresSQLStock.Depot.DepotId.ParameterName, depotId);

                    // With no matching rows, SUM yields null, which GetValueOrDefault turns into
                    // 0. An empty depot therefore counts as zero stock.
                    quantiteTotale = dalCommand.ExecuteScalar().CommandResultAsDouble.GetValueOrDefault();
                }

                if (gestionErreurs.IsSuccess)
                {
                    oSession.Complete();
                }
            }

            // The comparison is exact, with no rounding. A leftover such as 0.0000001 makes it
            // false.
            return quantiteTotale == 0;
        }

        /// <summary>
        /// Charger produit total
        /// </summary>
        /// <param name="idProduit"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static ProduitListe ChargerProduitStock(Guid idProduit, BusinessResult businessResult)
        {
            // Reads from the product table, not the stock table. It returns null when the product
            // is not found in the current domain.
            ProduitListe toReturn = null;
            using (GCDataAccessSession oSession = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                // Requete
                String sql = " SELECT Pdt.Id, Pdt.Code, Pdt.LibelleCourt, Pdt.TypeProduitId FROM GCGestCom.Produit AS PDT " + " WHERE DomaineId = @DOMAINEID AND Id=@PRODUITID ";

                // Execution de la requete
                using (DataAccessCommand dalCommand = oSession.CreateSqlCommand(sql))
                {
                    // Defintion des parametres
                    dalCommand.SetParam(ParametresSQLCommun.Domaine.DomaineId.ParameterName, GCService.RenvoyerDomaine());
                    dalCommand.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLProduit.Produits.ProduitsId.ParameterName, idProduit));
                    using (DataAccessReaderResult reader = dalCommand.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Only the identifying fields selected above are loaded, matching the
                            // Identifiant loading level.
                            toReturn = RenvoyerProduitStockListe(reader, ProduitListeCst.ProduitInfosChargementEnum.Identifiant);

                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    oSession.Complete();
                }
            }

            return toReturn;
        }


        #endregion Requêtes

        #endregion FONCTIONS PUBLIQUES
    }
}
