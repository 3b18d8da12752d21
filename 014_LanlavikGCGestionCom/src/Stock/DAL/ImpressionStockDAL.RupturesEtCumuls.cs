/*
 * Helpers for the simplified stock report as it walks article rows in sorted order: one detects
 * when a row starts a new group and, within a group, a new lot; one adds a row's quantities into a
 * running total row; one copies a row's figures onto a per-lot detail line; and one picks a
 * movement date for rows that carry none. Break detection compares each row with key values kept
 * in a RuptureStockInfo supplied by the caller. That object is overwritten on every call, so the
 * same instance has to be passed for consecutive rows for the comparison to mean "previous row".
 */
using System;
using System.Transactions;
using System.Linq.Expressions;

using IW;
using IW.Data;


using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Entities;

using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;

using System.Data.Common;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{    
    static public partial class ImpressionStockDAL
    {
        /// <summary>
        /// Compares the current row's grouping key with the key saved from the previous call and
        /// reports two flags. The first flag, ruptureStock, marks a new group. The second,
        /// sousRuptureLot, marks a new lot section inside the group and is only ever set when
        /// detailLot is true. Example with detailLot true and three rows sharing one key, with lots
        /// A, A and B: the second row yields (false, false) and the third yields (false, true).
        /// </summary>
        private static void RuptureStockEditionSimplifie(Guid cleChampAComparer, ImpressionStockIterationARTICLE iteration, RuptureStockInfo ruptureStockInfo, bool detailLot, out bool ruptureStock, out bool sousRuptureLot)
        {
            // Both outputs start false, so an unchanged key with an unchanged lot (or with
            // detailLot off) returns (false, false).
            ruptureStock = false;
            sousRuptureLot = false;
            // The key is the tuple of field key, product, vintage id, the four sort criteria and
            // the printed detail label. A difference in any single component is a group break. The
            // label goes through StringHelperGc.CompareNullable instead of IsEqual, and any
            // nonzero result counts as different.
            if (!cleChampAComparer.IsEqual(ruptureStockInfo.ChampAComparer) ||
                !iteration.ProduitId.IsEqual(ruptureStockInfo.ProduitId) ||
                !iteration.MillesimeId.IsEqual(ruptureStockInfo.MillesimeId) ||

                !iteration.IdCritereTri1.IsEqual(ruptureStockInfo.Crit1) ||
                !iteration.IdCritereTri2.IsEqual(ruptureStockInfo.Crit2) ||
                !iteration.IdCritereTri3.IsEqual(ruptureStockInfo.Crit3) ||
                !iteration.IdCritereTri4.IsEqual(ruptureStockInfo.Crit4) ||
                StringHelperGc.CompareNullable(iteration.LibDetailAImprimer, ruptureStockInfo.LibAComparer) != 0)
            {
                ruptureStock = true;
                // Saving the new key is what makes the next call compare against this row; if it
                // were not saved, every later row differing from the old key would report a break
                // again.
                ruptureStockInfo.ChampAComparer = cleChampAComparer;
                ruptureStockInfo.ProduitId = iteration.ProduitId;
                ruptureStockInfo.MillesimeId = iteration.MillesimeId;

                ruptureStockInfo.Crit1 = iteration.IdCritereTri1;
                ruptureStockInfo.Crit2 = iteration.IdCritereTri2;
                ruptureStockInfo.Crit3 = iteration.IdCritereTri3;
                ruptureStockInfo.Crit4 = iteration.IdCritereTri4;
                ruptureStockInfo.LibAComparer = iteration.LibDetailAImprimer;

                // On a group break with lot detail, a lot section always opens for the first lot
                // of the new group, even when its LotId equals the previous row's.
                if (detailLot)
                {
                    sousRuptureLot = true;
                }
                else
                {
                    sousRuptureLot = false;
                }
                // LotId is saved in both branches so the lot comparison is always against the
                // immediately preceding row.
                ruptureStockInfo.LotId = iteration.LotId;
            }
            else
            {
                if (detailLot)
                {
                    // A lot change counts only within an unchanged group and only when lot detail
                    // is requested; otherwise lot ids are tracked but never reported.
                    if (!iteration.LotId.IsEqual(ruptureStockInfo.LotId))
                    {
                        sousRuptureLot = true;
                    }
                }
                ruptureStockInfo.LotId = iteration.LotId;
            }
        }

        /// <summary>
        /// Delegates entirely to the journal info object, which keeps its own state; this variant
        /// reports only a group break and has no lot sub-break.
        /// </summary>
        private static void RuptureStockJournalAvance(ImpressionStockIterationARTICLE iteration, RuptureStockInfoJournalAvance ruptureStockInfoAvance, out bool ruptureStock)
        {
            ruptureStock = ruptureStockInfoAvance.RuptureStockJournalAvance(iteration);
        }

        /// <summary>
        /// Adds each quantity of elementACumuler into elementResultat, so calling it once per row
        /// of a group builds that group's total in place. For example, StockDebut 10 plus 5 gives
        /// 15. The optional capsule, accounting and fiscal blocks are added only when the source
        /// has them. The result's matching block is used without a null check, so it must already
        /// exist whenever the source's block does.
        /// </summary>
        private static void CumulerEditionSimplifiee(ImpressionStockIterationARTICLE elementACumuler, ImpressionStockIterationARTICLE elementResultat)
        {
            // Each quantity is paired with its volume equivalent; the opening-stock fields,
            // entries, exits, closing stock and order/reservation figures are all summed the same
            // way.
            elementResultat.StockDebut += elementACumuler.StockDebut;
            elementResultat.StockDebutEnVol += elementACumuler.StockDebutEnVol;
            elementResultat.StockDebutLAP += elementACumuler.StockDebutLAP;
            elementResultat.StockDebutTotalEnVol += elementACumuler.StockDebutTotalEnVol;

            // Movement counts are summed as well, so a total row reports the number of entries and
            // exits of the whole group, not of its last row.
            elementResultat.NbEntreesSurPeriodeSelectionnee += elementACumuler.NbEntreesSurPeriodeSelectionnee;
            elementResultat.MvtEntreeQt += elementACumuler.MvtEntreeQt;
            elementResultat.MvtEntreeEnVol += elementACumuler.MvtEntreeEnVol;
            elementResultat.MvtEntreeLAP += elementACumuler.MvtEntreeLAP;
            elementResultat.MvtEntreeTotalEnVol += elementACumuler.MvtEntreeTotalEnVol;

            elementResultat.NbSortiesSurPeriodeSelectionnee += elementACumuler.NbSortiesSurPeriodeSelectionnee;
            elementResultat.MvtStockSortieQt += elementACumuler.MvtStockSortieQt;
            elementResultat.MvtSortieEnVol += elementACumuler.MvtSortieEnVol;
            elementResultat.MvtSortieLAP += elementACumuler.MvtSortieLAP;
            elementResultat.MvtSortieTotalEnVol += elementACumuler.MvtSortieTotalEnVol;

            elementResultat.StockFin += elementACumuler.StockFin;
            elementResultat.StockFinEnVol += elementACumuler.StockFinEnVol;
            elementResultat.StockFinLAP += elementACumuler.StockFinLAP;
            elementResultat.StockFinTotalEnVol += elementACumuler.StockFinTotalEnVol;

            elementResultat.QteCommandee += elementACumuler.QteCommandee;
            elementResultat.QteCommandeeEnVol += elementACumuler.QteCommandeeEnVol;

            elementResultat.QteCommandeeAchat += elementACumuler.QteCommandeeAchat;
            elementResultat.QteCommandeeAchatEnVol += elementACumuler.QteCommandeeAchatEnVol;
            elementResultat.QteDispo += elementACumuler.QteDispo;
            elementResultat.QteDispoEnVol += elementACumuler.QteDispoEnVol;
            elementResultat.QteReservee += elementACumuler.QteReservee;
            elementResultat.QteReserveeEnVol += elementACumuler.QteReserveeEnVol;
            elementResultat.VolDispo += elementACumuler.VolDispo;
            
            // The condition tests only the source row's block; elementResultat.DonneesEtatCapsule
            // is assumed present.
            if (elementACumuler.DonneesEtatCapsule != null)
            {
                elementResultat.DonneesEtatCapsule.StockDebutCapsule += elementACumuler.DonneesEtatCapsule.StockDebutCapsule;
                elementResultat.DonneesEtatCapsule.StockFinCapsule += elementACumuler.DonneesEtatCapsule.StockFinCapsule;
                elementResultat.DonneesEtatCapsule.EntreesCapsule += elementACumuler.DonneesEtatCapsule.EntreesCapsule;
                elementResultat.DonneesEtatCapsule.SortiesCapsule += elementACumuler.DonneesEtatCapsule.SortiesCapsule;
            }

            // All accounting quantities and their volume equivalents are accumulated, including
            // this block's own opening and closing stock.
            if (elementACumuler.DonneesEtatComptable != null)
            {
                elementResultat.DonneesEtatComptable.QteAutresEntrees += elementACumuler.DonneesEtatComptable.QteAutresEntrees;
                elementResultat.DonneesEtatComptable.QteAutresEntreesEnVol += elementACumuler.DonneesEtatComptable.QteAutresEntreesEnVol;

                elementResultat.DonneesEtatComptable.QteAutresSorties += elementACumuler.DonneesEtatComptable.QteAutresSorties;
                elementResultat.DonneesEtatComptable.QteAutresSortiesEnVol += elementACumuler.DonneesEtatComptable.QteAutresSortiesEnVol;

                elementResultat.DonneesEtatComptable.QteDegustConso += elementACumuler.DonneesEtatComptable.QteDegustConso;
                elementResultat.DonneesEtatComptable.QteDegustConsoEnVol += elementACumuler.DonneesEtatComptable.QteDegustConsoEnVol;

                elementResultat.DonneesEtatComptable.QteEntreesMises += elementACumuler.DonneesEtatComptable.QteEntreesMises;
                elementResultat.DonneesEtatComptable.QteEntreesMisesEnVol += elementACumuler.DonneesEtatComptable.QteEntreesMisesEnVol;

                elementResultat.DonneesEtatComptable.QtePertesAnnuelles += elementACumuler.DonneesEtatComptable.QtePertesAnnuelles;
                elementResultat.DonneesEtatComptable.QtePertesAnnuellesEnVol += elementACumuler.DonneesEtatComptable.QtePertesAnnuellesEnVol;

                elementResultat.DonneesEtatComptable.QteRecolte += elementACumuler.DonneesEtatComptable.QteRecolte;
                elementResultat.DonneesEtatComptable.QteRecolteEnVol += elementACumuler.DonneesEtatComptable.QteRecolteEnVol;

                elementResultat.DonneesEtatComptable.QteSortiesMises += elementACumuler.DonneesEtatComptable.QteSortiesMises;
                elementResultat.DonneesEtatComptable.QteSortiesMisesEnVol += elementACumuler.DonneesEtatComptable.QteSortiesMisesEnVol;

                elementResultat.DonneesEtatComptable.QteTransfertDepot += elementACumuler.DonneesEtatComptable.QteTransfertDepot;
                elementResultat.DonneesEtatComptable.QteTransfertDepotEnVol += elementACumuler.DonneesEtatComptable.QteTransfertDepotEnVol;

                elementResultat.DonneesEtatComptable.QteVentesFrance += elementACumuler.DonneesEtatComptable.QteVentesFrance;
                elementResultat.DonneesEtatComptable.QteVentesFranceEnVol += elementACumuler.DonneesEtatComptable.QteVentesFranceEnVol;

                elementResultat.DonneesEtatComptable.QteVentesHorsUE += elementACumuler.DonneesEtatComptable.QteVentesHorsUE;
                elementResultat.DonneesEtatComptable.QteVentesHorsUEEnVol += elementACumuler.DonneesEtatComptable.QteVentesHorsUEEnVol;

                elementResultat.DonneesEtatComptable.QteVentesUE += elementACumuler.DonneesEtatComptable.QteVentesUE;
                elementResultat.DonneesEtatComptable.QteVentesUEEnVol += elementACumuler.DonneesEtatComptable.QteVentesUEEnVol;

                elementResultat.DonneesEtatComptable.StockDebut += elementACumuler.DonneesEtatComptable.StockDebut;
                elementResultat.DonneesEtatComptable.StockDebutEnVol += elementACumuler.DonneesEtatComptable.StockDebutEnVol;

                elementResultat.DonneesEtatComptable.StockFin += elementACumuler.DonneesEtatComptable.StockFin;
                elementResultat.DonneesEtatComptable.StockFinEnVol += elementACumuler.DonneesEtatComptable.StockFinEnVol;
            }

            // Fiscal stock is accumulated by category (CRD, neutral, bare), each with its volume
            // figure.
            if (elementACumuler.DonneesEtatFiscalise != null)
            {
                elementResultat.DonneesEtatFiscalise.StockCRD += elementACumuler.DonneesEtatFiscalise.StockCRD;
                elementResultat.DonneesEtatFiscalise.StockCRDEnVol += elementACumuler.DonneesEtatFiscalise.StockCRDEnVol;

                elementResultat.DonneesEtatFiscalise.StockNeutre += elementACumuler.DonneesEtatFiscalise.StockNeutre;
                elementResultat.DonneesEtatFiscalise.StockNeutreEnVol += elementACumuler.DonneesEtatFiscalise.StockNeutreEnVol;

                elementResultat.DonneesEtatFiscalise.StockNu += elementACumuler.DonneesEtatFiscalise.StockNu;
                elementResultat.DonneesEtatFiscalise.StockNuEnVol += elementACumuler.DonneesEtatFiscalise.StockNuEnVol;
            }
        }

        /// <summary>
        /// Overwrites, rather than adds, the lot detail line with one row's figures, so it must
        /// receive the row (or total) that represents that lot. The TotalEnVol fields and the entry
        /// and exit counts are not copied. Extra blocks depend on the edition type, and the
        /// movement identity depends on editionJournal.
        /// </summary>
        private static void TransfererEditionSimplifieeLot(ImpressionStockIterationARTICLE iteration, ImpressionStockDonneesDetailParLot ligneLot, StockCst.TypeEditionSimplifieeStockEnum typeEdition, bool editionJournal)
        {
            ligneLot.LotStockDebut = iteration.StockDebut;
            ligneLot.LotStockDebutEnVol = iteration.StockDebutEnVol;
            ligneLot.LotStockDebutLAP = iteration.StockDebutLAP;
            ligneLot.LotMvtEntreeQt = iteration.MvtEntreeQt;
            ligneLot.LotNbMvtEntreeEnVol = iteration.MvtEntreeEnVol;
            ligneLot.LotMvtEntreeLAP = iteration.MvtEntreeLAP;
            ligneLot.LotMvtSortieQt = iteration.MvtStockSortieQt;
            ligneLot.LotNbMvtSortieEnVol = iteration.MvtSortieEnVol;
            ligneLot.LotMvtSortieLAP = iteration.MvtSortieLAP;
            ligneLot.LotStockFin = iteration.StockFin;
            ligneLot.LotStockFinEnVol = iteration.StockFinEnVol;
            ligneLot.LotStockFinLAP = iteration.StockFinLAP;
            // The sale and purchase order quantities are copied with their volume figures; the
            // order of assignment has no effect since each target is distinct.
            ligneLot.LotQteCommandee = iteration.QteCommandee;
            ligneLot.LotQteCommandeeEnVol = iteration.QteCommandeeEnVol;
            ligneLot.LotQteCommandeeAchatEnVol = iteration.QteCommandeeAchatEnVol;
            ligneLot.LotQteCommandeeAchat = iteration.QteCommandeeAchat;
            ligneLot.LotQteDispo = iteration.QteDispo;
            ligneLot.LotQteDispoEnVol = iteration.QteDispoEnVol;
            ligneLot.LotVolDispo = iteration.VolDispo;
            ligneLot.LotQteReservee = iteration.QteReservee;
            ligneLot.LotQteReserveeEnVol = iteration.QteReserveeEnVol;

            // For the per-state edition the fiscal block is read directly, so DonneesEtatFiscalise
            // must be non-null for this type. Only the quantities are copied, not their volume
            // figures.
            if (typeEdition == StockCst.TypeEditionSimplifieeStockEnum.ParETAT)
            {
                ligneLot.LotStockCRD = iteration.DonneesEtatFiscalise.StockCRD;
                ligneLot.LotStockNu = iteration.DonneesEtatFiscalise.StockNu;
                ligneLot.LotStockNeutre = iteration.DonneesEtatFiscalise.StockNeutre;
            }            

            // For the other-states edition the accounting block must be non-null. Its own
            // StockDebut and StockFin and the volume figures are not copied, since the lot line
            // already holds the row's opening and closing stock.
            if (typeEdition == StockCst.TypeEditionSimplifieeStockEnum.ParAutresEtats)
            {
                ligneLot.LotAutresEntrees = iteration.DonneesEtatComptable.QteAutresEntrees;
                ligneLot.LotAutresSorties = iteration.DonneesEtatComptable.QteAutresSorties;
                ligneLot.LotDegustConso = iteration.DonneesEtatComptable.QteDegustConso;
                ligneLot.LotEntreesMises = iteration.DonneesEtatComptable.QteEntreesMises;
                ligneLot.LotPertes = iteration.DonneesEtatComptable.QtePertesAnnuelles;
                ligneLot.LotRecolte = iteration.DonneesEtatComptable.QteRecolte;
                ligneLot.LotSortiesMises = iteration.DonneesEtatComptable.QteSortiesMises;
                ligneLot.LotTransfDpo = iteration.DonneesEtatComptable.QteTransfertDepot;
                ligneLot.LotVentesFrance = iteration.DonneesEtatComptable.QteVentesFrance;
                ligneLot.LotVentesHorsUE = iteration.DonneesEtatComptable.QteVentesHorsUE;
                ligneLot.LotVentesUE = iteration.DonneesEtatComptable.QteVentesUE;
            }

            // In the journal edition each lot line is a movement, so it also carries the document
            // number, origin, movement nature and movement date.
            if (editionJournal)
            {
                ligneLot.NrPiece = iteration.NrPiece;
                ligneLot.Origine = iteration.Origine;
                ligneLot.MvtStockNatureId = iteration.MvtStockNatureId;
                ligneLot.DateMvt = iteration.DateMvtStock;
            }
        }
    
        /// <summary>
        /// Returns the row's own movement date when it has one. Otherwise the date falls back to
        /// the filter's DateDebut, then its DateFin, then the current local time. For example, a
        /// row with no date and a filter that has only DateFin gets DateFin.
        /// </summary>
        private static DateTime DonnerDateMvtStock(DateTime? dateMvtStock, FiltresImpression critereFiltres)
        {
            if (dateMvtStock.HasValue)
            {
                return dateMvtStock.Value;
            }
            else
            {
                //Si la donnée dateMvtStock n'est pas renseigné, c'est que l'enregistrement courant vient de la requête de stock à une date donnée
                //dans ce cas là il n'existe pas dans les critères d'inventaire de parametre "date fin inventaire" mais seulement à "date fin" du filtre
                //on donne la priorité à date début puis date fin
             
                //Cela correspondant à la dernière date de l'inventaire - cela représente le mieux l'intention de l'utilisateur, dans ce cas il n'y aura qu'un seul mouvement (le stock actuel), car les autres mouvements sont ignorés
                //ATTENTION il peux y avoir plusieurs mouvements s'il y a plusieurs origines d'articles
                if (critereFiltres.DateDebut.HasValue)
                {
                    return critereFiltres.DateDebut.Value;
                }

                if (critereFiltres.DateFin.HasValue)
                {
                    // Reached only when DateDebut is empty; the filter dates are returned as they
                    // are, with their time part unchanged.
                    return critereFiltres.DateFin.Value;
                } 
                //La date ne pourras pas null car elle référence un stock des articles à une certaine date, si il n'y a ni date de début ni date de fin c'est que de toute manière les article sont tous antérieurs à aujourd'hui
                //retour à la date courante.
                return DateTime.Now;
            }
        }
    }
}
