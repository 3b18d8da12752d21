/*
 * Builds and runs a grouped SQL query over stock for the chosen consultation criterion, then turns
 * each grouped row into a ConsultStockElement. The SELECT, FROM and WHERE text comes from other
 * StockDAL methods, and RenseignerParametresConsultStockSuivantRequete fills the command
 * parameters, so all four must agree for the same request and DetailVentillationConsultStock
 * value. For wine products, each row is also recorded with its packaging data. Rows are then
 * merged by identifier into one element whose quantities and volumes are summed according to the
 * calculation mode: stock, fiscal state or duty status. Errors go to the BusinessResult passed in,
 * and the date of the last stock movement comes back through the out parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{

    /// <summary>
    /// Classe qui fournit les méthodes de la couche DAL pour les données de stock.
    /// </summary>
    public static partial class StockDAL
    {
         /// <summary>
        /// Donne la liste des consultations de stock (<see cref="ConsultStockElement"/>) vérifiant les critères du traitement.
        /// </summary>
        /// <param name="requete">Requête contenant les données pour réaliser la consultation du stock</param>
        /// <param name="parametre">Paramètres de la GestionCom (<see cref="ConsultStockParam"/>)</param>
        /// <param name="dtDerniereEcriture">Date de dernière écriture.</param>
        /// <param name="businessResult">Contient le message d'erreur dans le cas où le traitement aboutit à une erreur.</param>
        /// <returns>La liste des consultations de stock vérifiant les critères du traitement.</returns>
        private static List<ConsultStockElement> DonnerListeConsultStockElementSuivantCritere(ConsultStockRequete requete, 
            ConsultStockParam parametre, out DateTime dtDerniereEcriture, BusinessResult businessResult)
        {
            // Holds one element per SQL row at first; for wine, the rows of each identifier are
            // later replaced by a single merged element.
            var result = new List<ConsultStockElement>();
            // One packaging record per wine row, pointing at that row's element, used by the merge
            // step.
            var lstVentillationStockVinAlc = new List<VentilationStockVinAlc>();
            var lstVentillationId = new List<VentilationId>();
            var tmpBusinessResult = new BusinessResult();
            // Stays at the current time if the method exits early or the movement-date lookup is
            // skipped after an error.
            dtDerniereEcriture = DateTime.Now;
          
            // Without a criterion the query cannot be grouped or sorted, so an error is recorded
            // and null is returned, not an empty list.
            if (requete.ConsultStockCritere == null)
            {
                businessResult.AddError(BusinessErrorKindsGestionCom.ConsultStockParam.CritereTriObligatoire,
                    BusinessErrorResGestionCom.ConsultStockParam.CritereTriObligatoire);
                return null;
            }
            
            StockRules.EstAuMoinsUnCritereSurTableStock(parametre, requete);

            List<Couleur> lstCouleur = null;

            // Gestion du regroupement des couleurs vin
            if (requete.ConsultStockCritere == ConsultStockCritere.VinRegroupCodeCouleur)
            {
                // Loaded only for the colour-grouping criterion, because the labels of those rows
                // are taken from this list and not from a query column.
                lstCouleur = Lanlavik.GC.ComptaMat.Parametre.DAL.VinAlcDAL.ChargerListeCouleur(GCService.RenvoyerPaysClient(),
                        GCService.RenvoyerLangueClient(), businessResult);
                // A failed colour load returns the still-empty list rather than null, unlike the
                // missing-criterion case above.
                if (!businessResult.IsSuccess)
                    return result;
            }

            // The same column helper feeds SELECT and GROUP BY with the same request, so every
            // non-summed column is grouped; the four sum aliases are the names read back from each
            // row below.
            string columns = " SELECT " + DonnerColonnesConsultStockSuivantCritere(requete, parametre, true, "1") +
                    " , SUM(QuantitePhysique) AS QteStock, SUM(QuantiteBRVente) AS QteReserve, SUM(QuantiteBCVente) AS QteCommande, SUM(QuantiteBCAchat) AS QteCommandeAchat ";
            // TousLesEnfants is passed to FROM, WHERE and the parameter filling alike; changing it
            // in one place only would leave the SQL and its parameters out of step.
            string from = DonnerFromSuivantCritere(requete, parametre, DetailVentillationConsultStock.TousLesEnfants);
            string where = " WHERE " + DonnerConsutlStockWhereSuivantRequete(requete, parametre, DetailVentillationConsultStock.TousLesEnfants);
            string groupby = " GROUP BY " + DonnerColonnesConsultStockSuivantCritere(requete, parametre, false, "1");
            var reqSql = columns + from + where + groupby;
            string orderby = string.Empty;
            // For colour grouping the labels are filled after reading, so the query sorts by Id
            // only; CodeproduitDESC sorts labels descending, and every other criterion sorts
            // ascending, with Id as the tie-breaker.
            if (requete.ConsultStockCritere != null && requete.ConsultStockCritere == ConsultStockCritere.VinRegroupCodeCouleur)
            {
                orderby = " ORDER BY Id ";
            }
            else if (requete.ConsultStockCritere != null && requete.ConsultStockCritere == ConsultStockCritere.CodeproduitDESC)
            {
                orderby = " ORDER BY Libelle DESC,Id ";
            }
            else
            {
                orderby = " ORDER BY Libelle,Id ";
            }
            reqSql += orderby;

            // The session is completed only when businessResult is still successful after all rows
            // are read.
            using (var session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                using (var cmd = session.CreateSqlCommand(reqSql))
                {
                    // Must run after the command is created and before it executes, since the
                    // WHERE text refers to the parameters set here.
                    RenseignerParametresConsultStockSuivantRequete(cmd, requete, parametre, DetailVentillationConsultStock.TousLesEnfants);
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            var element = new ConsultStockElement();
                            // These criteria group on a text key, so Id is read as a string; all
                            // others read it as a nullable Guid. A new criterion with a text key
                            // must be added to this test.
                            if (requete.ConsultStockCritere == ConsultStockCritere.VinRegroupCodeCouleur || requete.ConsultStockCritere == ConsultStockCritere.CuverieNumeroCuve || requete.ConsultStockCritere == ConsultStockCritere.CuverieCodeRegroup || requete.ConsultStockCritere == ConsultStockCritere.VinCodeAppellation || requete.ConsultStockCritere == ConsultStockCritere.VinCodeMillesime || requete.ConsultStockCritere == ConsultStockCritere.VinCodeCouleur || requete.ConsultStockCritere == ConsultStockCritere.VinCodeQualite || requete.ConsultStockCritere == ConsultStockCritere.VinCodeConditionnement || requete.ConsultStockCritere == ConsultStockCritere.VinCodeCepage || requete.ConsultStockCritere == ConsultStockCritere.VinCodeDegre)
                                element.IdString = dataReader.LitDataReader<string>("Id");
                            else
                                element.IdTechnique = dataReader.LitDataReader<Guid?>("Id");

                            if (requete.ConsultStockCritere != ConsultStockCritere.VinRegroupCodeCouleur)
                            {
                                element.Libelle = dataReader.LitDataReader("Libelle", "");
                            }
                            else 
                            {
                                // lstCouleur is loaded at the top under the same criterion, so it
                                // is set here; the match is exact on the code, and with no match
                                // Libelle keeps its default.
                                var couleur = lstCouleur.Find((c)=>c.Id == element.IdString);
                                if(couleur != null)
                                {
                                    element.Libelle = couleur.Libelle;
                                }
                            }

                            if (requete.ConsultStockCritere != null)
                                element.ConsultStockCritere = (ConsultStockCritere)requete.ConsultStockCritere;

                            element.ConsultStockTypeProduit = requete.ConsultStockCriteresInfo.ConsultStockTypeProduit;

                            // Valeur par défaut
                            element.GestionStockLot = false;

                            // GestionStockLot is read only for the lot criterion, where that
                            // column is part of the grouped output.
                            if (requete.ConsultStockCritere == ConsultStockCritere.GestionStockLot)
                            {
                                element.GestionStockLot = dataReader.LitDataReader("GestionStockLot", false);
                            }

                            // Gestion des calculs par espèce
                            // Dans le cadre du calcul par Etat Fiscal
                            if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.VIN && parametre.ConsultStockModeCalcul == ConsultStockModeCalcul.Fiscal)
                            {
                                element.ConsultStockInfosViti = new ConsultStockInfosViti();
                                var etatFiscal = dataReader.LitDataReader<string>("EtatFiscal", null);
                                
                                if (string.IsNullOrEmpty(etatFiscal))
                                    element.ConsultStockInfosViti.VolVrac = dataReader.LitDataReader("QteStock", 0.0);
                                else if (etatFiscal.Equals(ParametreCst.EtatFiscalLogeCode.Neutre))
                                    element.ConsultStockInfosViti.QteNeutre = dataReader.LitDataReader("QteStock", 0.0);
                                else if (etatFiscal.Equals(ParametreCst.EtatFiscalLogeCode.Aucun))
                                {
                                    if(!dataReader.LitDataReader("PdtCondiLoge", false))
                                        element.ConsultStockInfosViti.VolVrac = dataReader.LitDataReader("QteStock", 0.0);
                                    else
                                        element.ConsultStockInfosViti.QteNonCapsule = dataReader.LitDataReader("QteStock", 0.0);
                                }
                                else if (etatFiscal.Equals(ParametreCst.EtatFiscalLogeCode.SousCRD))
                                    element.ConsultStockInfosViti.QteCRD = dataReader.LitDataReader("QteStock", 0.0);

                            }// Dans le cadre du calcul par Détention du Droit
                            else if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.VIN && parametre.ConsultStockModeCalcul == ConsultStockModeCalcul.Acquitte)
                            {
                                element.ConsultStockInfosViti = new ConsultStockInfosViti();
                                // The raw summed quantity is put in both the quantity and the
                                // volume field; the volume is only converted to a real volume
                                // during the merge below.
                                if (dataReader.LitDataReader<string>("DetentionDroit", null) == ParametreCst.DetentionDroitCode.Acquitte)
                                {
                                    element.ConsultStockInfosViti.QteAcquitte = dataReader.LitDataReader("QteStock", 0.0);
                                    element.ConsultStockInfosViti.VolAcquitte = dataReader.LitDataReader("QteStock", 0.0);

                                    // Flags that the row is bulk, not packaged, so the merged
                                    // element can show that bulk stock exists under this duty
                                    // status.
                                    if (!dataReader.LitDataReader("PdtCondiLoge", false))
                                        element.ConsultStockInfosViti.PossedeVracAcquitte = true;
                                }
                                else
                                {
                                    element.ConsultStockInfosViti.QteSuspendu = dataReader.LitDataReader("QteStock", 0.0);
                                    element.ConsultStockInfosViti.VolSuspendu = dataReader.LitDataReader("QteStock", 0.0);

                                    if (!dataReader.LitDataReader("PdtCondiLoge", false))
                                        element.ConsultStockInfosViti.PossedeVracSuspendu = true;
                                }
                            }
                            // Sans gestion du vin
                            else
                            {
                                // Covers every non-wine product and wine in any mode other than
                                // fiscal or duty status, where the four plain sums are kept as
                                // read.
                                element.QteStock = dataReader.LitDataReader("QteStock", 0.0);
                                element.QteReserve = dataReader.LitDataReader("QteReserve", 0.0);
                                element.QteCommande = dataReader.LitDataReader("QteCommande", 0.0);
                                element.QteCommandeAchat = dataReader.LitDataReader("QteCommandeAchat", 0.0);
                            }

                            if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.VIN)
                            {
                                // The record holds a reference to the row's element, not a copy,
                                // so the merge reads the values set above.
                                VentilationStockVinAlc stockVinAlc = new VentilationStockVinAlc();
                                stockVinAlc.ConsultStockElement = element;
                                stockVinAlc.CondiCode = dataReader.LitDataReader<string>("PdtCondiCode", null);
                                stockVinAlc.Loge = dataReader.LitDataReader<bool>("PdtCondiLoge", false);
                                stockVinAlc.UniteStockId = dataReader.LitDataReader<string>("UniteStockId", null);
                                stockVinAlc.Volume = dataReader.LitDataReader<decimal>("PdtCondiVolume", 0);
                                // The package count is kept only for the colis unit; null
                                // elsewhere makes the merge multiply by 1.
                                if (stockVinAlc.UniteStockId == StockCst.UniteStockCode.Colis)
                                    stockVinAlc.QtColis = dataReader.LitDataReader<double?>("QtColis");
                                else
                                    stockVinAlc.QtColis = null;
                                lstVentillationStockVinAlc.Add(stockVinAlc);

                                var Id = new VentilationId();
                                Id.IdString = stockVinAlc.ConsultStockElement.IdString;
                                Id.IdTechnique = stockVinAlc.ConsultStockElement.IdTechnique;

                                // Identifiers are kept once each, compared exactly on both parts,
                                // in the order they first appear, which follows the ORDER BY.
                                if (lstVentillationId.Find((v) => v.IdTechnique == Id.IdTechnique && v.IdString == Id.IdString) == null)
                                    lstVentillationId.Add(Id);
                            }
                            result.Add(element);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                    session.Complete();
            }

            bool uniteSurLoge = false;
            double qtColis = 1;
            if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.VIN)
            {
                // Merges the rows of each wine identifier into one element, since the grouping
                // also splits by packaging.
                if (lstVentillationStockVinAlc.Count > 0 && lstVentillationId.Count > 0)
                {
                    foreach(var Id in lstVentillationId)
                    {
                        // Matches rows to the identifier with GuidHelper and a case-insensitive
                        // text comparison; the query is deferred and is enumerated again by Any,
                        // First and the loop below.
                        var querry = lstVentillationStockVinAlc.Where((v) =>  Lanlavik.GuidHelper.IsEqual(v.ConsultStockElement.IdTechnique, Id.IdTechnique) && string.Equals(v.ConsultStockElement.IdString,Id.IdString,StringComparison.OrdinalIgnoreCase));
                        // In fiscal mode the unit is always forced to volume; otherwise the unit
                        // is kept only when every row of the identifier is packed.
                        if (parametre.ConsultStockModeCalcul == ConsultStockModeCalcul.Fiscal)
                            uniteSurLoge = false;
                        else
                            uniteSurLoge = !querry.Where((vent) => !vent.Loge).Any();

                        var elementAAjouter = new ConsultStockElement();
                        // A deep copy is required: zeroing the first row's own element would erase
                        // its quantities before the loop below adds them.
                        elementAAjouter = CloneableManager.DeepCopy<ConsultStockElement>(querry.First().ConsultStockElement);
                        // All totals start at zero because the copy carries the first row's
                        // values, which the loop adds again.
                        elementAAjouter.QteStock = 0;
                        elementAAjouter.QteCommande = 0;
                        elementAAjouter.QteCommandeAchat = 0;
                        elementAAjouter.QteReserve = 0;
                        elementAAjouter.VolCommande = 0;
                        elementAAjouter.VolCommandeAchat = 0;
                        elementAAjouter.VolReserve = 0;
                        elementAAjouter.VolStock = 0;

                        // Fiscal buckets are reset, creating the viti object if the copied element
                        // lacks one.
                        if (parametre.ConsultStockModeCalcul == ConsultStockModeCalcul.Fiscal)
                        {
                            if (elementAAjouter.ConsultStockInfosViti == null)
                                elementAAjouter.ConsultStockInfosViti = new ConsultStockInfosViti();

                            elementAAjouter.ConsultStockInfosViti.QteCRD = 0;
                            elementAAjouter.ConsultStockInfosViti.QteNeutre = 0;
                            elementAAjouter.ConsultStockInfosViti.QteNonCapsule = 0;
                            elementAAjouter.ConsultStockInfosViti.VolCRD = 0;
                            elementAAjouter.ConsultStockInfosViti.VolNeutre = 0;
                            elementAAjouter.ConsultStockInfosViti.VolNonCapsule = 0;
                            elementAAjouter.ConsultStockInfosViti.VolVrac = 0;
                        }

                        // Duty-status buckets are reset in the same way for the duty-status mode.
                        if (parametre.ConsultStockModeCalcul == ConsultStockModeCalcul.Acquitte)
                        {
                            if (elementAAjouter.ConsultStockInfosViti == null)
                                elementAAjouter.ConsultStockInfosViti = new ConsultStockInfosViti();

                            elementAAjouter.ConsultStockInfosViti.QteAcquitte = 0;
                            elementAAjouter.ConsultStockInfosViti.QteSuspendu = 0;
                            elementAAjouter.ConsultStockInfosViti.VolAcquitte = 0;
                            elementAAjouter.ConsultStockInfosViti.VolSuspendu = 0;
                        }


                        foreach (VentilationStockVinAlc vent in querry)
                        {
                            // When the unit is not kept, the merged element reports its totals in
                            // the volume unit.
                            if (!uniteSurLoge)
                                elementAAjouter.UniteStockId = StockCst.UniteStockCode.Volume;
                            // Reset for each row so that a row without a package count never
                            // reuses the previous row's multiplier.
                            if (vent.QtColis != null)
                                qtColis = (double)vent.QtColis;
                            else
                                qtColis = 1;

                            // Example: row A has QteStock 10 in colis with QtColis 6, and row B
                            // has QteStock 5 with no count; the merged QteStock is 10×6 + 5×1 =
                            // 65, while each volume is converted from the raw quantity by
                            // ConvQtStockVersVolume.
                            if (parametre.ConsultStockModeCalcul == ConsultStockModeCalcul.Stock)
                            {
                                elementAAjouter.QteStock += vent.ConsultStockElement.QteStock * qtColis;
                                elementAAjouter.QteCommande += vent.ConsultStockElement.QteCommande * qtColis;
                                elementAAjouter.QteReserve += vent.ConsultStockElement.QteReserve * qtColis;
                                elementAAjouter.QteCommandeAchat += vent.ConsultStockElement.QteCommandeAchat * qtColis;
                                // The package count is passed as 0 when absent, and the
                                // conversion's out value is discarded.
                                elementAAjouter.VolStock += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.QteStock, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));
                                elementAAjouter.VolCommande += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.QteCommande, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));
                                elementAAjouter.VolReserve += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.QteReserve, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));
                                elementAAjouter.VolCommandeAchat += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.QteCommandeAchat, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));

                            }
                            else if (parametre.ConsultStockModeCalcul == ConsultStockModeCalcul.Acquitte)
                            {
                                // Each row fills only acquitte or suspendu, so the first non-zero
                                // field decides where it is added; quantities here are not
                                // multiplied by the package count, and the raw volume read earlier
                                // is converted.
                                if (!vent.ConsultStockElement.ConsultStockInfosViti.QteAcquitte.Equals(0))
                                {
                                    elementAAjouter.ConsultStockInfosViti.QteAcquitte += vent.ConsultStockElement.ConsultStockInfosViti.QteAcquitte;
                                    elementAAjouter.ConsultStockInfosViti.VolAcquitte += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.ConsultStockInfosViti.VolAcquitte, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));
                                    if (vent.ConsultStockElement.ConsultStockInfosViti.PossedeVracAcquitte)
                                        elementAAjouter.ConsultStockInfosViti.PossedeVracAcquitte = true;

                                }
                                else if (!vent.ConsultStockElement.ConsultStockInfosViti.QteSuspendu.Equals(0))
                                {
                                    elementAAjouter.ConsultStockInfosViti.QteSuspendu += vent.ConsultStockElement.ConsultStockInfosViti.QteSuspendu;
                                    elementAAjouter.ConsultStockInfosViti.VolSuspendu += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.ConsultStockInfosViti.VolSuspendu, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));
                                    if (vent.ConsultStockElement.ConsultStockInfosViti.PossedeVracSuspendu)
                                        elementAAjouter.ConsultStockInfosViti.PossedeVracSuspendu = true;
                                }
                            }
                            else
                            {
                                // In fiscal mode each row has at most one non-zero bucket, tested
                                // in the order CRD, neutral, uncapped and bulk; the first three
                                // multiply the quantity by the package count.
                                if (!vent.ConsultStockElement.ConsultStockInfosViti.QteCRD.Equals(0))
                                {
                                    elementAAjouter.ConsultStockInfosViti.QteCRD += vent.ConsultStockElement.ConsultStockInfosViti.QteCRD * qtColis;
                                    elementAAjouter.ConsultStockInfosViti.VolCRD += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.ConsultStockInfosViti.QteCRD, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));
                                }
                                else if (!vent.ConsultStockElement.ConsultStockInfosViti.QteNeutre.Equals(0))
                                {
                                    elementAAjouter.ConsultStockInfosViti.QteNeutre += vent.ConsultStockElement.ConsultStockInfosViti.QteNeutre * qtColis;
                                    elementAAjouter.ConsultStockInfosViti.VolNeutre += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.ConsultStockInfosViti.QteNeutre, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));
                                }
                                else if (!vent.ConsultStockElement.ConsultStockInfosViti.QteNonCapsule.Equals(0))
                                {
                                    elementAAjouter.ConsultStockInfosViti.QteNonCapsule += vent.ConsultStockElement.ConsultStockInfosViti.QteNonCapsule * qtColis;
                                    elementAAjouter.ConsultStockInfosViti.VolNonCapsule += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.ConsultStockInfosViti.QteNonCapsule, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));
                                }
                                else if (!vent.ConsultStockElement.ConsultStockInfosViti.VolVrac.Equals(0))
                                {
                                    // Bulk holds only a volume, so there is no quantity total for
                                    // it, just the converted volume.
                                    elementAAjouter.ConsultStockInfosViti.VolVrac += Convert.ToDouble(StockRules.ConvQtStockVersVolume(vent.ConsultStockElement.ConsultStockInfosViti.VolVrac, vent.UniteStockId, vent.Volume, null, vent.QtColis.GetValueOrDefault(), null, out _));
                                }
                            }

                        }
                        // Removes the original rows of this identifier, compared exactly on both
                        // parts, then appends the merged element; taken in first-appearance order,
                        // the merged elements keep the query's ordering.
                        result.RemoveAll((ele) => { 
                            if(ele.IdString == elementAAjouter.IdString)
                            {
                                return ele.IdTechnique == elementAAjouter.IdTechnique;
                            }
                            return false;
                        });
                        result.Add(elementAAjouter);
                    }
                }
            }

            // The movement date is looked up only when no error has been recorded so far.
            if (businessResult.IsSuccess)
                dtDerniereEcriture = MvtStockDAL.DonnerDateDernierMvtStock(businessResult);

            // Errors from businessResult do not stop the list from being returned: only
            // tmpBusinessResult decides between the list and null, so callers must check
            // businessResult too.
            businessResult.Merge(tmpBusinessResult);

            if (tmpBusinessResult.IsSuccess)
                return result;

            return null;
        }
    }
}
