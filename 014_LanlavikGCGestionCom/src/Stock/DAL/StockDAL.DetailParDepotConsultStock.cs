using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.DAL;
using Lanlavik.GC.LWNoyau.Contracts;
using Lanlavik.GC.Rules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    /// <summary>
    /// Gestion des stocks.
    /// </summary>
    public static partial class StockDAL
    {
        /// <summary>
        /// Méthode qui retourne le détail des produit du stock suivant le critères 'Dépot'
        /// </summary>
        /// <param name="requete"></param>
        /// <param name="consultStockParam"></param>
        /// <param name="businessResult"></param>
        /// <returns></returns>
        public static List<ConsultStockDetail> ChargerDetailParDepotConsultStock(ConsultStockRequete requete, ConsultStockParam consultStockParam, BusinessResult businessResult)
        {
            //Pour les critères autres que jour, affaire, protocole
            //On donne la liste finale des colonnes à trier en tenant compte des contraintes et des valeurs à NULL et en faisant les changements nécessaires
            ConsultStockRules.DonnerListeCriteresTriFinaux(consultStockParam.CriteresTri);

            List<ConsultStockDetail> result = new List<ConsultStockDetail>();

            //L'écran des produits se base sur le calcul des produits, il n'est donc pas possible de pouvoir choisir un mode de calcul.
            //Pour le reste des critères on choisi le mode "Détail par colisage"
            consultStockParam.ConsultStockModeCalcul = ConsultStockModeCalcul.StandardParColisage;
            List<VentilationStockVinAlc> hashConversionMap = new List<VentilationStockVinAlc>();
            List<VentilationId> listeVentId = new List<VentilationId>();

            string requeteDetailEnSQL = string.Empty;
            string clauseSelect = string.Empty;
            string clauseGroupBy = string.Empty;
            string clauseOrderBy = string.Empty;
            string clauseFrom = string.Empty;
            string clauseFromColis = string.Empty;

            using (var session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                //Faire la clause sélect et from en fonction des critères de tris
                clauseSelect = @" SELECT " + DonnerColonnesDetailDepotConsultStockSuivantCritere(requete, true, "1") +
                    " , SUM(QuantitePhysique) AS QteStock, SUM(QuantiteBRVente) AS QteReserve, SUM(QuantiteBCVente) AS QteCommande, SUM(QuantiteBCAchat) AS QteCommandeAchat ";
                clauseFrom = DonnerFromSuivantCritere(requete, consultStockParam, DetailVentillationConsultStock.DetailParDepot);

                //Faire la clause where en fonction des critères de choix et des critères généraux
                requeteDetailEnSQL = " WHERE " + DonnerConsutlStockWhereSuivantRequete(requete, consultStockParam, DetailVentillationConsultStock.DetailParDepot);

                //Faire la clause group by en fonction des critères de tris
                clauseGroupBy = " GROUP BY " + DonnerColonnesDetailDepotConsultStockSuivantCritere(requete, false, "1");

                //ConcaT des clauses
                requeteDetailEnSQL = clauseSelect + clauseFrom + requeteDetailEnSQL + clauseGroupBy;

                //Faire la clause order by en fonction des critères de tris
                clauseOrderBy = " ORDER BY DepotNom ";
                // ORDER BY must follow GROUP BY, and it can use the DepotNom alias from the
                // SELECT.
                requeteDetailEnSQL += clauseOrderBy;

                using (DataAccessCommand cmd = session.CreateSqlCommand(requeteDetailEnSQL))
                {
                    // Parameters are bound with the same DetailParDepot mode as the WHERE clause,
                    // so every placeholder written there gets a value.
                    RenseignerParametresConsultStockSuivantRequete(cmd, requete, consultStockParam, DetailVentillationConsultStock.DetailParDepot);
                    using (var rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            ConsultStockDetail item = new ConsultStockDetail();
                            item.DepotId = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "DepotId", Guid.Empty);
                            item.DepotLibelle = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "DepotNom", "");
                            // Location columns are in the result set only when locations are
                            // chosen, under the same check used by
                            // DonnerColonnesDetailDepotConsultStockSuivantCritere.
                            if (requete.ListeEmplacements.Items.Count > 0)
                            {
                                item.EmplacementId = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "EmplacementId", Guid.Empty);
                                item.EmplacementLibelle = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "EmplacementLibelle", "");
                            }
                            item.QteStock = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "QteStock", 0.0);
                            item.QteReserve = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "QteReserve", 0.0);
                            item.QteCommande = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "QteCommande", 0.0);
                            item.QteCommandeAchat = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "QteCommandeAchat", 0.0);
                            // UniteStockId is selected only for the Produit type. Otherwise the
                            // unit from the request applies to every row.
                            if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.Produit)
                            {
                                item.UniteStockId = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "UniteStockId", null as string);
                            }
                            else
                            {
                                item.UniteStockId = requete.ConsultStockCriteresInfo.UniteStockId;
                            }
                            // Rows whose four quantities are all zero are dropped and never reach
                            // the depot totals.
                            if (item.QteStock != 0 || item.QteReserve != 0 || item.QteCommande != 0 || item.QteCommandeAchat != 0)
                            {
                                if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.Produit)
                                {
                                    VentilationStockVinAlc ventilInfo = new VentilationStockVinAlc();
                                    ventilInfo.consultStockDetail = item;
                                    // Packaging columns are selected only for the Produit type,
                                    // the only case that reads them.
                                    ventilInfo.CondiCode = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "PdtCondiCode", null as string);
                                    ventilInfo.Loge = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "PdtCondiLoge", false);
                                    ventilInfo.UniteStockId = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "UniteStockId", null as string);
                                    ventilInfo.Volume = Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "PdtCondiVolume", 0m);
                                    // The per-package quantity only matters for Colis units.
                                    // Otherwise it stays null, so the multiplier below falls back
                                    // to 1.
                                    ventilInfo.QtColis = (ventilInfo.UniteStockId == StockCst.UniteStockCode.Colis) ?
                                                            Lanlavik.GC.Common.DAL.LectureEtConversionDonnees.LitDataReader(rdr, "QtColis", null as double?) : null;
                                    ventilInfo.DepotId = item.DepotId;
                                    // When no location is chosen, the key holds a null location,
                                    // so all rows of a depot merge into one total.
                                    if (requete.ListeEmplacements.Items.Count > 0)
                                    {
                                        ventilInfo.EmplacementId = item.EmplacementId;
                                    }
                                    else
                                    {
                                        ventilInfo.EmplacementId = null;
                                    }
                                    hashConversionMap.Add(ventilInfo);


                                    VentilationId ventId = new VentilationId() { IdString = "", IdTechnique = null, DepotId = ventilInfo.DepotId, EmplacementId = ventilInfo.EmplacementId };
                                    // Keeps one key per depot and location pair. Further rows of
                                    // the same pair, such as other packagings, reuse it.
                                    if (listeVentId.Find(v => v.DepotId == ventId.DepotId && v.EmplacementId == ventId.EmplacementId) == null)
                                    {
                                        listeVentId.Add(ventId);
                                    }
                                }

                                result.Add(item);
                            }
                        }
                    }
                }

                // The session is completed only when no error has been recorded.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // qt is reset for every row below, so no multiplier carries over from one row to the
            // next.
            bool logement = false;
            double qt = 1;
            //Effectue la conversion ici pour éviter de créer une session dans l'autre 
            if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.Produit)
            {
                //On récupère la liste des VentilStockModePrcCodeAlc ainsi que le MaP associés à l'entrée
                if (hashConversionMap.Count > 0 && listeVentId.Count > 0)
                {
                    // on ajoute un total par dépot 
                    foreach (VentilationId ventId in listeVentId)
                    {
                        IEnumerable<VentilationStockVinAlc> listeVentilStockModePrcCodeAlc = hashConversionMap.Where(v => Lanlavik.GuidHelper.IsEqual(v.DepotId, ventId.DepotId) && Lanlavik.GuidHelper.IsEqual(v.EmplacementId, ventId.EmplacementId));

                        //Si le mode de calcul est STANDARD_DETAIL_PAR_COLISAGE, on ne prend pas le logement.
                        if (consultStockParam.ConsultStockModeCalcul == ConsultStockModeCalcul.StandardDetailParColisage)
                        {
                            logement = false;
                        }
                        //Si le mode de calcul est STANDARD_PAR_COLISAGE, on regarde si il y a des logements ou non.
                        else
                        {
                            // Since the mode is forced to StandardParColisage above, logement is
                            // true only when every row of the group is housed (Loge); one unhoused
                            // row puts the total into volume units.
                            logement = !listeVentilStockModePrcCodeAlc.Where(vent => vent.Loge == false).Any(); ;
                        }

                        ConsultStockDetail elementAAjouter = new ConsultStockDetail();
                        // récup d'un des elements pour les champs par dépots 
                        elementAAjouter = CloneableManager.DeepCopy(listeVentilStockModePrcCodeAlc.First().consultStockDetail);
                        // On met tout à 0
                        elementAAjouter.QteStock = 0;
                        // The deep copy carries the first row's quantities and volumes, so every
                        // sum is zeroed before adding.
                        elementAAjouter.QteCommande = 0;
                        elementAAjouter.QteCommandeAchat = 0;
                        elementAAjouter.QteReserve = 0;
                        elementAAjouter.VolCommande = 0;
                        elementAAjouter.VolCommandeAchat = 0;
                        elementAAjouter.VolReserve = 0;
                        elementAAjouter.VolStock = 0;

                        //Si le mode de calcul n'est pas standard détail par colisage, tout est soit en vol, soit en qt.
                        foreach (var ventil in listeVentilStockModePrcCodeAlc)
                        {
                            if (!logement)
                            {
                                //On met l'UniteStockId à Volume pour pouvoir afficher les volumes dans leur unité
                                elementAAjouter.UniteStockId = StockCst.UniteStockCode.Volume;
                            }
                            // qt is the packaging multiplier. QtColis is set only for Colis stock
                            // units, so other units count as 1. Example: 3 in stock with QtColis 6
                            // adds 18 to QteStock.
                            if (ventil.QtColis != null)
                                qt = ventil.QtColis.Value;
                            else
                                qt = 1;


                            // This branch is always taken in this method, because the mode is set
                            // to StandardParColisage at the top.
                            if (consultStockParam.ConsultStockModeCalcul != ConsultStockModeCalcul.StandardDetailParColisage)
                            {
                                elementAAjouter.QteStock += ventil.consultStockDetail.QteStock * qt;
                                elementAAjouter.QteCommande += ventil.consultStockDetail.QteCommande * qt;
                                elementAAjouter.QteReserve += ventil.consultStockDetail.QteReserve * qt;
                                elementAAjouter.QteCommandeAchat += ventil.consultStockDetail.QteCommandeAchat * qt;

                                // Volumes are converted from the unmultiplied quantity, and a null
                                // QtColis is passed as 0.
                                elementAAjouter.VolStock += Convert.ToDouble(
                                                                    StockRules.ConvQtStockVersVolume(ventil.consultStockDetail.QteStock, ventil.UniteStockId, ventil.Volume, null, ventil.QtColis.GetValueOrDefault(), null, out _));
                                elementAAjouter.VolCommande += Convert.ToDouble(
                                                                    StockRules.ConvQtStockVersVolume(ventil.consultStockDetail.QteCommande, ventil.UniteStockId, ventil.Volume, null, ventil.QtColis.GetValueOrDefault(), null, out _));

                                elementAAjouter.VolReserve += Convert.ToDouble(
                                                                    StockRules.ConvQtStockVersVolume(ventil.consultStockDetail.QteReserve, ventil.UniteStockId, ventil.Volume, null, ventil.QtColis.GetValueOrDefault(), null, out _));
                                elementAAjouter.VolCommandeAchat += Convert.ToDouble(
                                                                    StockRules.ConvQtStockVersVolume(ventil.consultStockDetail.QteCommandeAchat, ventil.UniteStockId, ventil.Volume, null, ventil.QtColis.GetValueOrDefault(), null, out _));

                            }
                        }

                        //On enlève le détail du dépot de la liste et on y ajoute la nouvelle ligne 
                        result.RemoveAll(ele => ele.DepotId == elementAAjouter.DepotId && ele.EmplacementId == elementAAjouter.EmplacementId);
                        result.Add(elementAAjouter);
                    }

                }
            }

            return result;
        }



        /// <summary>
        /// Méthode qui permet de retourner le détail de la sélection commune à toutes les méthodes de chargement des consultations de stocks.
        /// </summary>
        /// <param name="requete"></param>
        /// <param name="clauseSelect"></param>
        /// <param name="codeRequete">La clause de sélection pour les unions</param>
        /// <returns></returns>
        private static string DonnerColonnesDetailDepotConsultStockSuivantCritere(ConsultStockRequete requete, bool clauseSelect, string codeRequete)
        {
            string resultat = "";
            //SELECT
            if (clauseSelect)
            {
                resultat = " Depot.Id AS DepotId, Depot.Nom AS DepotNom ";
            }
            else
            {
                resultat = " Depot.Id, Depot.Nom ";
            }
            //On prend en compte l'emplacement uniquement s'il est choisi
            if (requete.ListeEmplacements.Items.Count > 0)
            {
                if (clauseSelect)
                {
                    resultat += " , PdtStock.EmplacementId AS EmplacementId, Emplacement.Libelle AS EmplacementLibelle ";
                }
                else
                {
                    resultat += " , PdtStock.EmplacementId, Emplacement.Libelle ";
                }
            }
            if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.Produit)
            {
                if (clauseSelect)
                {
                    // These aliases are the names read back in ChargerDetailParDepotConsultStock.
                    // The GROUP BY branch below must list the same columns.
                    resultat += " , PdtStock.UniteStockId AS UniteStockId, PdtCondi.Code AS PdtCondiCode, PdtCondi.EstLoge AS PdtCondiLoge, PdtCondi.Volume AS PdtCondiVolume, PdtEmbal.QuantiteColis AS QtColis   ";
                }
                else
                {
                    resultat += " , PdtStock.UniteStockId , PdtCondi.Code, PdtCondi.EstLoge , PdtCondi.Volume, PdtEmbal.QuantiteColis ";
                }
            }

            //On n'oublie pas le code requête pour les unions.
            if (clauseSelect == true && string.IsNullOrEmpty(codeRequete) == false)
            {
                // The constant codeRequete column is prepended only to the SELECT, since a
                // constant needs no GROUP BY entry.
                resultat = codeRequete + ", " + resultat;
            }

            return resultat;
        }
    }
}
