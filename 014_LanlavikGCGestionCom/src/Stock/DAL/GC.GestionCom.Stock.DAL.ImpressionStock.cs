/*
 * Builds pieces of SQL for stock printing. A selection class turns a semicolon-separated list of
 * piece numbers into an AND filter, binding each value as its own parameter on the given command.
 * StockPeriodeIdJointure works out which identifier columns of the period CTE (alias STCTE) a
 * query needs, either from print options, filters and sort keys or from a list of chosen advanced
 * fields. StockResultatJointure then hands out JOIN clauses, and its flags ensure each table alias
 * is joined only once. One instance of it must therefore be passed to every join call of a single
 * query. Join methods that depend on another alias call that method first, so for example the
 * colour join pulls in the wine/alcohol, family and product joins in order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.ComptaMat.Dal;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Entities;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
	/// <summary>
	/// Accès aux données dédiées à l'impression de la table STOCK
	/// </summary>
	public static partial class ImpressionStockDAL
	{
        #region EditionAvanceeJournalSelectionMvt

        /// <summary>
        /// Informations communes à toutes les éditions avancées du Journal - selection des mouvements de stock 
        /// => Valeurs passées en "xx" et nomChampNrPiece, nomChampNatureMvt en PARAMETRES 
        /// </summary>
        public partial class EditionAvanceeJournalSelectionMvt
        {
            #region Propriétés

            public bool MvtEntrees
            {
                get;
                set;
            }

            public bool MvtSorties
            {
                get;
                set;
            }

            public bool BLVente
            {
                get;
                set;

            }

            public bool FactureVente
            {
                get;
                set;

            }

            public bool BLAchat
            {
                get;
                set;

            }

            public bool FactureAchat
            {
                get;
                set;

            }

            public bool Inventaires
            {
                get;
                set;
            }

            public bool TransfertsDepots
            {
                get;
                set;

            }

            public string RefBLVente
            {
                get;
                set;

            }

            public string RefFactureVente
            {
                get;
                set;

            }

            public string RefBLAchat
            {
                get;
                set;

            }

            public string RefFactureAchat
            {
                get;
                set;

            }

            public string RefInventaires
            {
                get;
                set;

            }

            public string RefTransfertsDepots
            {
                get;
                set;

            }

            /// <summary>
            /// Semicolon-separated piece numbers. When it is null or empty,
            /// DonnerRefPieceStockHorsInventaireSql adds no condition and binds no parameter.
            /// </summary>
            public string RefPieceStockHorsInventaire
            {
                get;
                set;
            }

            public NatureMouvementStockEnum NatureMouvementStockEnum
            {
                get;
                set;
            }


            #endregion

            #region Methodes Sql

            /// <summary>
            /// Sql pour les mouvements non inventaires (Inventaire exclu)
            /// </summary>
            public string DonnerRefPieceStockHorsInventaireSql(string nomChampNatureMvt, string nomChampNrPiece, string suffixeParamSql, DataAccessCommand command)
            {
                // Builds an " AND (...)" fragment to append to a WHERE clause, and adds its
                // parameters to the same command. The fragment keeps three kinds of rows: rows
                // with piece number 0, rows whose movement nature is the inventory code, and rows
                // of any other nature whose piece number is in the list.
                StringBuilder sql = new StringBuilder();

                // Nothing is bound in this case, and the method returns an empty string, so
                // callers can append the result unconditionally.
                if (!string.IsNullOrEmpty(RefPieceStockHorsInventaire))
                {
                    //ajout databag pour eviter bug dans conversion chaine en tableau "SqlParameterAjouterTableau" sur Chaine avec une "," dans le texte 
                    string sqlParAppel = ParametresSQLStock.MvtStockNatures.MvtStockNatureId.ParameterName + suffixeParamSql + "_" + StockCst.MvtStockNatureCode.Inventaire;
                    // suffixeParamSql is part of both parameter names, so several fragments built
                    // on the same command with different suffixes do not collide.
                    string sqlParRefPiece = ParametresSQLStock.Inventaire.NrPiece.ParameterName + suffixeParamSql + "RefAvancePieceStock";
                    // Numbers the reference parameters from 1, giving names ending in
                    // RefAvancePieceStock1, RefAvancePieceStock2 and so on.
                    int countAddBag = 0;

                    //conversion des references en tableau
                    List<string> refArray = RefPieceStockHorsInventaire.Split(';').ToList();
                    // With refs "12;15" the text becomes " AND ( nr = 0 OR nat = @inv OR
                    // (nat<>@inv AND nr IN (@r1,@r2))) ", where nr, nat, @inv and @r1/@r2 stand
                    // for the given column names and generated parameter names. The parentheses
                    // opened here are closed after the loop.
                    sql.Append(" AND ( " + nomChampNrPiece + " = 0 OR " + nomChampNatureMvt + " = " + sqlParAppel + " OR (" + nomChampNatureMvt + "<>" + sqlParAppel + " AND " + nomChampNrPiece + " IN (");
                    // The inventory nature code is bound once and referenced twice in the
                    // condition.
                    SQLParameterHelper.SqlParameterAjouter(sqlParAppel, StockCst.MvtStockNatureCode.Inventaire, command);

                    // Empty before the first item and a comma afterwards, so the IN list has no
                    // leading or trailing comma.
                    string separateur = "";
                    foreach (string item in refArray)
                    {
                        countAddBag++;
                        // Invariant culture keeps the numeric suffix as plain digits whatever the
                        // current culture.
                        string nomParam = sqlParRefPiece + countAddBag.ToString(CultureInfo.InvariantCulture);
                        // Each reference is sent as a parameter value rather than written into the
                        // SQL text. Split keeps empty entries, so "12;" binds "12" and an empty
                        // string.
                        SQLParameterHelper.SqlParameterAjouter(nomParam, item, command);

                        sql.Append(separateur + nomParam);
                        separateur = ",";
                    }
                    // Closes, in order, the IN list, the inner AND group and the outer AND group
                    // opened above.
                    sql.Append("))) ");
                }

                // Empty when no references were given, otherwise the full fragment ending in a
                // space.
                return sql.ToString();
            }
            #endregion
        }
        #endregion

        #region OptionsImpression d'une table

        /// <summary>
        /// Informations simplifiées de jointure entre  GcGestCom.TblStockPeriodeCTE et les tables
        /// </summary>
        private class StockPeriodeIdJointure
        {

            /// <summary>
            /// Decides which identifier columns are needed from print options, filters and sort
            /// keys. Flags are only ever set to true, so several options asking for the same column
            /// simply agree.
            /// </summary>
            public StockPeriodeIdJointure(OptionsImpression options, FiltresImpression critFiltres, ImpressionStockCritereTri critTris)
            {
                // The full stock-state edition needs all eleven identifiers, and none of the
                // options, filters or sorts are consulted in this case.
                if (options.EditionEtatStock)
                {
                    SocieteId = true;
                    DepotId = true;
                    ProduitId = true;
                    UniteStockId = true;
                    EtatFiscalLogeId = true;
                    DetentionDroitId = true;
                    CondiProduitId = true;
                    LotId = true;
                    MillesimeId = true;
                    CuveeId = true;
                    EmplacementId = true;
                }
                else
                {
                    // The article-detail option and the per-article simplified edition both need
                    // the product identifier.
                    if (options.DetailArticle)
                    {
                        ProduitId = true;
                    }
                    // TypeEditionSimplifiee holds a single value, so these three tests set at most
                    // one of ProduitId, DepotId and EtatFiscalLogeId.
                    if (options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ParArticle)
                    {
                        ProduitId = true;
                    }
                    if (options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ParDepot)
                    {
                        DepotId = true;
                    }
                    if (options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.ParEtatFiscal)
                    {
                        EtatFiscalLogeId = true;
                    }
                   

                    // Lot detail is the only option here that brings in the lot identifier.
                    if (options.DetailLot)
                    {
                        LotId = true;
                    }
                    // A wine/alcohol product-type filter needs conditioning, vintage and cuvee
                    // together.
                    if (critFiltres.ProduitTypeVA)
                    {
                        CondiProduitId = true;
                        MillesimeId = true;
                        CuveeId = true;
                    }

                    // A null sort list adds nothing. In this branch SocieteId, UniteStockId,
                    // DetentionDroitId and EmplacementId are never set by any option, filter or
                    // sort.
                    if (critTris.lstTris != null)
                    {
                        for (int i = 0; i < critTris.lstTris.Count; i++)
                        {
                            #region Tri sur les notions de produit

                            // Every sort key describing the product (family, wine/alcohol, label,
                            // appellation, denomination, customer reference, volume,
                            // characteristics, colour) is reached through the product, so it needs
                            // ProduitId.
                            if (critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParFam ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParVinAlc ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParDesignation ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParINAOAppel ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParINAODenomination ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParRefArticleCli ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParVolumeProduit ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParCarac1 ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParCarac2 ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParCarac3 ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParCarac4 ||
                                critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParCouleur)
                            {
                                ProduitId = true;
                            }
                            #endregion

                            // Vintage, cuvee and depot label sorts each need only their own
                            // identifier.
                            if (critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParMillesime)
                            {
                                MillesimeId = true;
                            }
                            if (critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParCuvee)
                            {
                                CuveeId = true;
                            }
                            if (critTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.ParDepotLib)
                            {
                                DepotId = true;
                            }
                        }
                    }


                }
            }

            /// <summary>
            /// Decides the needed identifiers from the advanced fields chosen for output, each
            /// field setting the identifier it is reached through. Fields with no case here add
            /// nothing, for example Centilisation, EtatFiscCode, DetDroitCode, the movement, client
            /// and supplier fields, and the capsule fields.
            /// </summary>
            public StockPeriodeIdJointure(OptionsImpression options, StockResultatChampRequete stockResultatChampRequete)
            {
                // Same rule as the other constructor: the full stock-state edition sets all eleven
                // flags and skips the field list.
                if (options.EditionEtatStock)
                {
                    SocieteId = true;
                    DepotId = true;
                    ProduitId = true;
                    UniteStockId = true;
                    EtatFiscalLogeId = true;
                    DetentionDroitId = true;
                    CondiProduitId = true;
                    LotId = true;
                    MillesimeId = true;
                    CuveeId = true;
                    EmplacementId = true;
                }
                else
                {

                    // ListeChamps is read without a null check, so it must be set. An empty list
                    // leaves every flag false.
                    for (int i = 0; i < stockResultatChampRequete.ListeChamps.Count; i++)
                    {
                        switch (stockResultatChampRequete.ListeChamps[i])
                        {

                            #region societe
                            // Company code and label both come from the company joined on
                            // SocieteId.
                            case NomChampAvanceEnum.SocieteCode:
                            case NomChampAvanceEnum.SocieteLib:
                                SocieteId = true;
                                break;
                            #endregion


                            #region depot
                            case NomChampAvanceEnum.DepotId:
                            case NomChampAvanceEnum.DepotCode:
                            case NomChampAvanceEnum.DepotLib:
                                DepotId = true;
                                break;
                            #endregion


                            #region Produit
                            // Family, wine/alcohol, colour, appellation, denomination, product and
                            // characteristic fields are all reached from the product row, so they
                            // only need ProduitId.
                            case NomChampAvanceEnum.FamId:
                            case NomChampAvanceEnum.FamArtCode:
                            case NomChampAvanceEnum.FamArtLib:

                            case NomChampAvanceEnum.VinAlcId:
                            case NomChampAvanceEnum.VinAlcCode:
                            case NomChampAvanceEnum.VinAlcLib:
                            case NomChampAvanceEnum.VinAlcOrdreTri:
                            case NomChampAvanceEnum.CouleurLib:
                            case NomChampAvanceEnum.INAOAppel:
                            case NomChampAvanceEnum.INAODenom:

                            case NomChampAvanceEnum.ProduitId:
                            case NomChampAvanceEnum.ProduitVolume:
                            case NomChampAvanceEnum.ProduitCode:
                            case NomChampAvanceEnum.ProduitLibCourt:
                            case NomChampAvanceEnum.ProduitLibLong:
                            case NomChampAvanceEnum.Degre:

                            case NomChampAvanceEnum.Car1Code:
                            case NomChampAvanceEnum.Car2Code:
                            case NomChampAvanceEnum.Car3Code:
                            case NomChampAvanceEnum.Car4Code:
                            case NomChampAvanceEnum.Car5Code:
                            case NomChampAvanceEnum.Car6Code:
                            case NomChampAvanceEnum.Car7Code:
                            case NomChampAvanceEnum.Car8Code:
                            case NomChampAvanceEnum.Car9Code:
                                ProduitId = true;
                                break;
                            #endregion


                            #region Condi
                            // Conditioning fields come from a second product row joined on
                            // CondiProduitId.
                            case NomChampAvanceEnum.CondiId:
                            case NomChampAvanceEnum.CondiCode:
                            case NomChampAvanceEnum.CondiLib:
                                CondiProduitId = true;
                                break;
                            #endregion


                            #region Millesime
                            case NomChampAvanceEnum.MillesimeId:
                            case NomChampAvanceEnum.MillesimeCode:
                                MillesimeId = true;
                                break;
                            #endregion


                            #region Cuvee
                            case NomChampAvanceEnum.CuveeId:
                            case NomChampAvanceEnum.CuveeLib:
                            case NomChampAvanceEnum.CuveeCode:
                                CuveeId = true;
                                break;
                            #endregion


                            #region Lot
                            // Lot number, bottling date and commercialisation type all come from
                            // the lot row, so they need LotId.
                            case NomChampAvanceEnum.LotId:
                            case NomChampAvanceEnum.NrLot:
                            case NomChampAvanceEnum.LotDtTirage:
                            case NomChampAvanceEnum.LotTypeCommercialisationLib:
                            case NomChampAvanceEnum.LotTypeCommercialisationComptamatADate:
                                LotId = true;
                                break;
                            #endregion


                            #region Emplacement
                            // Only the label triggers these joins for location, fiscal state,
                            // ownership by duty and stock unit. The EtatFiscCode and DetDroitCode
                            // fields do not set any flag.
                            case NomChampAvanceEnum.EmplacementLib:
                                EmplacementId = true;
                                break;
                            #endregion


                            #region Etat Fiscal
                            case NomChampAvanceEnum.EtatFiscLib:
                                EtatFiscalLogeId = true;
                                break;
                            #endregion


                            #region Detention Droit
                            case NomChampAvanceEnum.DetDroitLib:
                                DetentionDroitId = true;
                                break;
                            #endregion


                            #region Unite de stock
                            case NomChampAvanceEnum.UniteStockLib:
                            case NomChampAvanceEnum.UniteStockCode:
                                UniteStockId = true;
                                break;
                            #endregion
                        }
                    }
                }
            }

            /// <summary>
            /// Société
            /// </summary>
            public bool SocieteId {get; private set;}

            /// <summary>
            /// Dépôt comptable de stocks
            /// </summary>
            public bool DepotId {get; private set;}

            /// <summary>
            /// Produit
            /// </summary>
            public bool ProduitId {get; private set;}

            /// <summary>
            /// Unité de stock
            /// </summary>
            public bool UniteStockId {get; private set;}

            /// <summary>
            /// Etat fiscal de la loge
            /// </summary>
            public bool EtatFiscalLogeId {get; private set;}

            /// <summary>
            /// Détention par droit
            /// </summary>
            public bool DetentionDroitId {get; private set;}

            /// <summary>
            /// C - Conditionnement
            /// </summary>
            public bool CondiProduitId { get; private set; }

            /// <summary>
            /// Lot issu d'un tirage
            /// </summary>
            public bool LotId { get; private set; }

            /// <summary>
            /// Millesime du produit
            /// </summary>
            public bool MillesimeId { get; private set; }

            /// <summary>
            /// Cuvee du produit
            /// </summary>
            public bool CuveeId { get; private set; }

            /// <summary>
            /// Emplacement dans la loge
            /// </summary>
            public bool EmplacementId { get; private set; }
        }

        #endregion

        #region Table et alias

        /// <summary>
        /// Informations de jointure entre GcGestCom.StockResultat et les autres tables
        /// </summary>
        private class StockResultatJointure
        {
            #region Propriétes
            /// <summary>
            /// Each flag is true once the matching JOIN text has been handed out for the current
            /// query. The join methods set them, and a method returns an empty string when its flag
            /// is already true.
            /// </summary>
            public bool Conditionnement;
            public bool CouleurVinAlc;
            public bool Cuvee;
            public bool Depot;
            public bool DetentionDroit;
            public bool Document;
            public bool Emplacement;
            public bool EtatFiscalLoge;
            public bool FamPdt;
            public bool InaoAppel;
            public bool InaoDenom;

            public bool Lot;
            public bool Millesime;
            public bool NatureMvt;
            public bool Produit;
            public bool Societe;
            public bool Tiers;
            public bool UniteStock;
            public bool VinAlc;
            public bool TiersDescription;
            #endregion



            /// <summary>
            /// Returns the family join, first adding the product join when it is still missing,
            /// because the family ON clause refers to alias P. On a fresh instance the result is
            /// the product join followed by the family join. A second call returns an empty string.
            /// </summary>
            public static string DonnerJointureFamPdt(StockResultatJointure stockResultatJointure)
            {
                string joinFam = "";

                // DonnerJointureProduit checks the flag itself, so this test only avoids a
                // needless call.
                if (!stockResultatJointure.Produit)
                {
                    joinFam += DonnerJointureProduit(stockResultatJointure);
                }

                if (!stockResultatJointure.FamPdt)
                {
                    joinFam += " INNER JOIN GcGestCom.FamPdt F ON F.DomaineId = P.DomaineId AND F.Id = P.FamPdtId ";

                    // Set after the text is appended, so later calls, including those from the
                    // wine/alcohol joins, do not add F again.
                    stockResultatJointure.FamPdt = true;
                }
                return joinFam;
            }

            /// <summary>
            /// The first call sets the flag and returns the INNER JOIN on STCTE.ProduitId, so
            /// period rows without a matching product are dropped. Later calls return an empty
            /// string, which keeps alias P unique.
            /// </summary>
            public static string DonnerJointureProduit(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.Produit)
                {

                    stockResultatJointure.Produit = true;

                    return " INNER JOIN GcGestCom.Produit P ON P.DomaineId = STCTE.DomaineId AND P.Id = STCTE.ProduitId ";
                }
                return "";
            }

            /// <summary>
            /// LEFT JOIN keeps period rows with no conditioning and gives null CONDI columns. The
            /// table is the product table again under its own alias.
            /// </summary>
            public static string DonnerJointureCondiProduit(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.Conditionnement)
                {
                    stockResultatJointure.Conditionnement = true;
                    return " LEFT JOIN GcGestCom.Produit CONDI ON CONDI.DomaineId = STCTE.DomaineId AND CONDI.Id = STCTE.CondiProduitId ";
                }
                return "";
            }

            /// <summary>
            /// LEFT JOIN on STCTE.MillesimeId keeps rows without a vintage.
            /// </summary>
            public static string DonnerJointureMillesime(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.Millesime)
                {
                    stockResultatJointure.Millesime = true;
                    return " LEFT JOIN GcComptaMat.Millesime MI ON MI.DomaineId =STCTE.DomaineId AND MI.Id =STCTE.MillesimeId ";
                }
                return "";
            }

            /// <summary>
            /// LEFT JOIN on STCTE.CuveeId keeps rows without a cuvee.
            /// </summary>
            public static string DonnerJointureCuvee(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.Cuvee)
                {
                    stockResultatJointure.Cuvee = true;
                    return " LEFT JOIN GcGestCom.Cuvee CU ON CU.DomaineId =STCTE.DomaineId AND CU.Id =STCTE.CuveeId ";
                }
                return "";
            }

            /// <summary>
            /// With gestionLotReel true the lot is matched on D.LotReelId, which needs alias D in
            /// the caller's query; otherwise it is matched on STCTE.LotId. The flag is set either
            /// way, so within one query the first call decides which form is used.
            /// </summary>
            public static string DonnerJointureLot(StockResultatJointure stockResultatJointure, bool gestionLotReel)
            {
                if (!stockResultatJointure.Lot)
                {

                    stockResultatJointure.Lot = true;
                    if (gestionLotReel)
                    {
                        return " LEFT JOIN GcGestCom.Lot LOT ON LOT.DomaineId =D.DomaineId AND LOT.Id =D.LotReelId ";
                    }
                    else
                    {
                        
                        return " LEFT JOIN GcGestCom.Lot LOT ON LOT.DomaineId =STCTE.DomaineId AND LOT.Id =STCTE.LotId ";
                    }
                }
                return "";
            }

            /// <summary>
            /// INNER JOIN to the invoicing-company view on STCTE.SocieteId, so rows without a
            /// matching company are dropped.
            /// </summary>
            public static string DonnerJointureSociete(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.Societe)
                {
                    stockResultatJointure.Societe = true;
                    return " INNER JOIN Commun.VueEntrepriseFacturanteEdition SOC ON SOC.DomaineId = STCTE.DomaineId AND SOC.Id = STCTE.SocieteId ";
                }
                return "";
            }

            /// <summary>
            /// INNER JOIN on STCTE.DepotId, so rows without a matching depot are dropped.
            /// </summary>
            public static string DonnerJointureDepot(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.Depot)
                {
                    stockResultatJointure.Depot = true;
                    return " INNER JOIN GcGestCom.Depot DP ON DP.DomaineId = STCTE.DomaineId AND DP.Id = STCTE.DepotId ";
                }
                return "";
            }

            /// <summary>
            /// Returns the wine/alcohol join, first adding the family join (and through it the
            /// product join) when missing, because V is matched on F.VinAlcId. A fresh instance
            /// yields the P, F and V joins in that order.
            /// </summary>
            public static string DonnerJointureVinAlc(StockResultatJointure stockResultatJointure)
            {
                string joinVinAlc = "";
                if (!stockResultatJointure.FamPdt)
                {
                    joinVinAlc += DonnerJointureFamPdt(stockResultatJointure);

                }
                if (!stockResultatJointure.VinAlc)
                {
                    stockResultatJointure.VinAlc = true;
                    joinVinAlc += " LEFT JOIN GcComptaMat.VinAlc V ON V.DomaineId = F.DomaineId AND V.Id = F.VinAlcId ";
                }
                return joinVinAlc;
            }

            /// <summary>
            /// Returns the colour join, first adding the wine/alcohol chain when missing, since CO
            /// is matched on V.CouleurId. The colour text has no leading space, so whatever SQL
            /// precedes it must end in whitespace.
            /// </summary>
            public static string DonnerJointureCouleurVinAlc(StockResultatJointure stockResultatJointure)
            {

                string joinCouleurVinAlc = "";
                if (!stockResultatJointure.VinAlc)
                {
                    joinCouleurVinAlc += DonnerJointureVinAlc(stockResultatJointure);

                }
                if (!stockResultatJointure.CouleurVinAlc)
                {
                    stockResultatJointure.CouleurVinAlc = true;
                    joinCouleurVinAlc += "LEFT JOIN GCComptaMat.Couleur CO ON CO.Id = V.CouleurId ";
                }
                return joinCouleurVinAlc;
            }

            /// <summary>
            /// Appellation join on V.InaoAppellationId, adding the wine/alcohol chain first when V
            /// is not joined yet.
            /// </summary>
            public static string DonnerJointureInaoAppel(StockResultatJointure stockResultatJointure)
            {
                string joinInaoAppel = "";
                if (!stockResultatJointure.VinAlc)
                {
                    joinInaoAppel += DonnerJointureVinAlc(stockResultatJointure);

                }
                if (!stockResultatJointure.InaoAppel)
                {
                    stockResultatJointure.InaoAppel = true;
                    joinInaoAppel += " LEFT JOIN GcComptaMat.INAOAppellation INAOAppel ON INAOAppel.Id = V.InaoAppellationId ";
                }
                return joinInaoAppel;
            }

            /// <summary>
            /// Denomination join on V.InaoDenominationId, adding the wine/alcohol chain first when
            /// missing. Like the colour join, its text starts without a space.
            /// </summary>
            public static string DonnerJointureInaoDenom(StockResultatJointure stockResultatJointure)
            {
                string joinInaoDenom = "";

                if (!stockResultatJointure.VinAlc)
                {
                    joinInaoDenom += DonnerJointureVinAlc(stockResultatJointure);
                }
                if (!stockResultatJointure.InaoDenom)
                {
                    stockResultatJointure.InaoDenom = true;
                    joinInaoDenom += "LEFT JOIN GCComptaMat.INAODenomination INAODenom ON INAODenom.Id = V.InaoDenominationId ";
                }
                return joinInaoDenom;
            }

            /// <summary>
            /// LEFT JOIN on STCTE.EmplacementId keeps rows that have no location.
            /// </summary>
            public static string DonnerJointureEmplacement(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.Emplacement)
                {
                    stockResultatJointure.Emplacement = true;
                    return " LEFT JOIN GcGestCom.Emplacement EMP ON EMP.DomaineId =STCTE.DomaineId AND EMP.Id =STCTE.EmplacementId ";
                }
                return "";
            }

            /// <summary>
            /// With gesionEtatFiscalReel true the fiscal state is matched on
            /// D.EtatFiscalLogeReelId, which needs alias D; otherwise on STCTE.EtatFiscalLogeId.
            /// Being an INNER JOIN, rows without a matching fiscal state are dropped. The first
            /// call in a query fixes the form.
            /// </summary>
            public static string DonnerJointureEtatFiscalLoge(StockResultatJointure stockResultatJointure, bool gesionEtatFiscalReel)
            {
                if (!stockResultatJointure.EtatFiscalLoge)
                {
                    stockResultatJointure.EtatFiscalLoge = true;
                    if (gesionEtatFiscalReel)
                    {
                        return " INNER JOIN GcComptaMat.EtatFiscalLoge FISC ON FISC.Id =D.EtatFiscalLogeReelId ";
                    }
                    else
                    {
                        
                        return " INNER JOIN GcComptaMat.EtatFiscalLoge FISC ON FISC.Id =STCTE.EtatFiscalLogeId ";

                    }
                }
                return "";
            }

            /// <summary>
            /// INNER JOIN on STCTE.DetentionDroitId, matched on Id alone.
            /// </summary>
            public static string DonnerJointureDetentionDroit(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.DetentionDroit)
                {
                    stockResultatJointure.DetentionDroit = true;
                    return " INNER JOIN GcComptaMat.DetentionDroit DET ON DET.Id =STCTE.DetentionDroitId ";
                }
                return "";
            }

            /// <summary>
            /// INNER JOIN on STCTE.UniteStockId, matched on Id alone.
            /// </summary>
            public static string DonnerJointureUniteStock(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.UniteStock)
                {
                    stockResultatJointure.UniteStock = true;
                    return " INNER JOIN GcGestCom.UniteStock U ON U.Id =STCTE.UniteStockId ";
                }
                return "";
            }

            /// <summary>
            /// The join refers to alias MS, so it can only be used in queries that already expose
            /// the stock movement as MS.
            /// </summary>
            public static string DonnerJointureNatureMvt(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.NatureMvt)
                {
                    stockResultatJointure.NatureMvt = true;
                    return " INNER JOIN GcGestCom.MvtStockNature NAT ON NAT.Id =MS.MvtStockNatureId ";
                }
                return "";

            }

            /// <summary>
            /// LEFT JOIN from detail alias D to its document through MvtStockId, so movements
            /// without a document keep null DOC columns.
            /// </summary>
            public static string DonnerJointureDocument(StockResultatJointure stockResultatJointure)
            {
                if (!stockResultatJointure.Document)
                {
                    stockResultatJointure.Document = true;
                    return " LEFT JOIN GcGestCom.Document DOC ON DOC.DomaineId = D.DomaineId AND DOC.MvtStockId = D.MvtStockId ";
                }
                return "";
            }


            /// <summary>
            /// Always asks for the document join first, which is empty if already added, because
            /// the tiers condition uses DOC.TiersId. A tiers row matches either the document's
            /// tiers or the detail's supplier, limited to client and supplier tables.
            /// </summary>
            public static string DonnerJointureTiers(StockResultatJointure stockResultatJointure)
            {
                string joinTiers = DonnerJointureDocument(stockResultatJointure);

                if (!stockResultatJointure.Tiers)
                {
                    stockResultatJointure.Tiers = true;
                    joinTiers += " LEFT JOIN GCGestCom.Tiers TIERS ON TIERS.DomaineId = D.DomaineId" +
                                 " AND (TIERS.Id = DOC.TiersId OR TIERS.Id = D.FournisseurTiersId)" +
                                 " AND TIERS.NomTable IN ('CFGIP.Client', 'CFGIP.Fournisseur') ";
                }
                return joinTiers;
            }

            /// <summary>
            /// Chains document, then tiers, then two description joins. Each one is added only
            /// once, and this method's own flag guards the PP and ET joins.
            /// </summary>
            public static string DonnerJointureTiersDescription(StockResultatJointure stockResultatJointure)
            {
                //description du tiers personne physique
                string sqlTiers = DonnerJointureTiers(stockResultatJointure);
                if (!stockResultatJointure.TiersDescription)
                {
                    stockResultatJointure.TiersDescription = true;
                    // The inner join is wrapped in a LEFT JOIN, so a tiers that is not a natural
                    // person keeps its row with null PP/PPD columns. Only the description dated at
                    // DerniereDescriptionADate is joined, giving one description per person.
                    sqlTiers += " LEFT JOIN (CFGIP.VuePersonnePhysique PP INNER JOIN CFGIP.VuePersonnePhysiqueDescription PPD ON PPD.DomaineId = PP.DomaineId AND PPD.PersonnePhysiqueTiersId = PP.TiersId AND PPD.ADate = PP.DerniereDescriptionADate ) ON PP.DomaineId = TIERS.DomaineId " +
                                " AND PP.TiersId = TIERS.Id " + Environment.NewLine;

                    //Description du tiers entreprise
                    sqlTiers += " LEFT JOIN (CFGIP.VueEntreprise ET INNER JOIN CFGIP.VueEntrepriseDescription ETD ON ETD.DomaineId = ET.DomaineId AND ETD.EntrepriseTiersId = ET.TiersId AND ETD.ADate = ET.DerniereDescriptionADate ) ON ET.DomaineId = TIERS.DomaineId " +
                                " AND ET.TiersId = TIERS.Id ";
                }
                return sqlTiers;
            }

        }

        /// <summary>
        /// Alias de table
        /// </summary>
        private static class AliasTable
        {
            /// <summary>
            /// The join texts above write their aliases as literals (P, F, STCTE, D and so on), so
            /// changing a constant here does not change those joins.
            /// </summary>
            internal const string CouleurCapsule = "CC";
            internal const string CouleurVinAlc = "CO";
            internal const string Conditionnement = "CONDI";
            internal const string Cuvee = "CU";
            internal const string SituationMvtStockDetail = "D";
            internal const string DetentionDroit = "DET";
            internal const string Document = "DOC";
            internal const string Depot = "DP";
            internal const string Emballage = "EMBAL";
            internal const string Emplacement = "EMP";
            internal const string FamPdt = "F";
            internal const string EtatFiscalLoge = "FISC";
            internal const string InaoAppel = "INAOAppel";
            internal const string InaoDenom = "INAODenom";
            internal const string Lot = "LOT";
            internal const string Millesime = "MI";
            internal const string MvtStock = "MS";
            internal const string MvtStockDetail = "MD";
            internal const string TableTempFamPdt = "#ListeFam";
            internal const string StockDetailCumulESMvt = "MVT_ES";
            internal const string NatureMvt = "NAT";
            internal const string Produit = "P";
            internal const string VueProduitStock = "S";
            internal const string Societe = "SOC";
            internal const string StockPeriodeCTE = "STCTE";
            internal const string TypeCapsule = "TC";
            internal const string Tiers = "TIERS";
            internal const string UniteStock = "U";
            internal const string VinAlc = "V";
            internal const string VinAlcMillesime = "VM";
            internal const string PersonnePhysique = "PP";
            internal const string PersonnePhysiqueDescription = "PPD";
            internal const string Entreprise = "ET";
            internal const string EntrepriseDescription = "ETD";

        }

        /// <summary>
        /// Table du StockResultat
        /// </summary>
        private static class ClauseWhere
        {
            /// <summary>
            /// An always-false condition. Used as a WHERE clause, it makes a query return no rows.
            /// </summary>
            internal const string Null = "1=2";
        }
        #endregion

        #region Période de CUMUL

        //enum liée à 'StockPeriodeCumulES
        private enum StockPeriodeCumulES_DonneeACumuler : int
        {
            /// <summary>
            /// Explicit values fix the integer behind each kind of cumulated data: quantity,
            /// volume, pure-alcohol volume and movement count.
            /// </summary>
            Quantite = 0,
            Volume = 1,
            VolumeLAP = 2,
            NbMouvement = 3
        }

        //enum liée à 'StockPeriodeCumulES
        private enum StockPeriodeCumulES_Periode : int
        {
            /// <summary>
            /// Two cumul windows: inside the printed period, and from the end of that period to
            /// today.
            /// </summary>
            DansLaPeriore = 0,
            DeFinPeriodeAAujourdhui = 1
        }
        #endregion

        #region TypeTable 
        private static class NomAliasTypeTable
        {
            /// <summary>
            /// Names come in pairs: the SQL parameter name with its @ prefix, and the same word
            /// without @ used as the alias when the table-valued parameter is read in a query.
            /// </summary>
            internal const string NomTypeTableDepot = "@DPTIDS";
            internal const string AliasTypeTableDepot = "DPTIDS";

            internal const string NomTypeTableSociete = "@STEIDS";
            internal const string AliasTypeTableSociete = "STEIDS";

            internal const string NomTypeTableFamilleVA  = "@FVAIDS";
            internal const string AliasTypeTableFamilleVA = "FVAIDS";

            internal const string NomTypeTableLot = "@LOTIDS";
            internal const string AliasTypeTableLot = "LOTIDS";

            internal const string NomTypeTableEmplacement = "@EMPIDS";
            internal const string AliasTypeTableEmplacement = "EMPIDS";

            internal const string NomTypeTableProduit = "@PDTIDS";
            internal const string AliasTypeTableProduit = "PDTIDS";

            internal const string NomTypeTableTier = "@TIERIDS";
            internal const string AliasTypeTableTiers = "TIERIDS";
        }
        #endregion

        #region TriPerso

        private enum CritereTriVide : int
        {
            /// <summary>
            /// Four sort slots numbered 0 to 3.
            /// </summary>
            Tri1 = 0,
            Tri2 = 1,
            Tri3 = 2,
            Tri4 = 3
        }

        #endregion

        #region Enums

        /// <summary>
        /// Enums pour les Champs avancés d'impression Stock
        /// </summary>
        public enum NomChampAvanceEnum : int
        {
            /// <summary>
            /// Values run from 0 to 70 with no gaps. The second StockPeriodeIdJointure constructor
            /// maps part of them to the identifiers they need, and the rest set no identifier
            /// there.
            /// </summary>
            SocieteCode = 0,
            SocieteLib = 1,
            DepotId = 2,
            DepotCode = 3,
            DepotLib = 4,
            FamId = 5,
            FamArtCode = 6,
            FamArtLib = 7,
            VinAlcId = 8,
            VinAlcCode = 9,
            VinAlcLib = 10,
            VinAlcOrdreTri = 11,
            CouleurLib = 12,
            INAOAppel = 13,
            INAODenom = 14,
            ProduitId = 15,
            ProduitVolume = 16,
            ProduitCode = 17,
            ProduitLibCourt = 18,
            ProduitLibLong = 19,
            CondiId = 20,
            CondiCode = 21,
            CondiLib = 22,
            Centilisation = 23,
            MillesimeId = 24,
            MillesimeCode = 25,
            CuveeId = 26,
            CuveeLib = 27,
            CuveeCode = 28,
            LotId = 29,
            NrLot = 30,
            LotDtTirage = 31,
            LotTypeCommercialisationLib = 32,
            LotTypeCommercialisationComptamatADate = 33,
            Degre = 34,
            EmplacementLib = 35,
            EtatFiscLib = 36,
            EtatFiscCode = 37,
            EtatFiscIdMvt = 38,
            DetDroitLib = 39,
            DetDroitCode = 40,
            UniteStockLib = 41,
            UniteStockCode = 42,
            DegreMvt = 43,
            NatureMvtLibMvt = 44,
            CommentaireMvt = 45,
            DateMvt = 46,
            DtSystemeMvt = 47,
            RefPieceMvt = 48,
            ClientId = 49,
            ClientCode = 50,
            ClientNom = 51,
            FournisseurId = 52,
            FournisseurCode = 53,
            FournisseurNom = 54,
            Car1Code = 55,
            Car2Code = 56,
            Car3Code = 57,
            Car4Code = 58,
            Car5Code = 59,
            Car6Code = 60,
            Car7Code = 61,
            Car8Code = 62,
            Car9Code = 63,
            MvtComptaMatId = 64,
            MvtStockId = 65,
            NatureCode = 66,
            SensCode = 67,
            CentilisationCapsule = 68,
            CouleurCapsule = 69,
            TypeCapsule = 70
        }
        #endregion
	}
}
