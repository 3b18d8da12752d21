/*
 * Turns one row of a stock report query into an ImpressionStockIterationARTICLE, then either
 * appends it to the result list, merges it into the last entry, or adds it as lot detail to the
 * last entry. It runs once per reader row, so the result list, the label-to-key dictionary
 * listChamAComparer and ruptureStockInfo carry state from one row to the next, and the break logic
 * depends on the order of the rows. The options decide which detail containers are created and
 * which columns are read. They also decide whether start and end balances come from period totals
 * or, in journal mode, from a running balance carried over from the previous entry. A filter
 * decides whether the row is printed before the break helpers run or the result list changes.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.Common.Rules;
using Lanlavik.GC.Common.Rules.Documents;
using Lanlavik.GC.ComptaMat.Contracts;
using Lanlavik.GC.ComptaMat.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.ServiceAgents;
using Lanlavik.GC.ComptaMat.Services;
using Lanlavik.GC.Cuverie.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.DAL.Parametre;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Entities.Stock;
using Lanlavik.GC.GestionCom.Entities9;
using Lanlavik.GC.GestionCom.ServiceAgents;
using Lanlavik.GC.GestionCom.ServiceAgents9;
using Lanlavik.GC.GestionCom.Services;
using Lanlavik.GC.GestionCom.Services9;
using Lanlavik.GC.Gestioncom.Stock.DAL;
using Lanlavik.GC.Gestioncom.Stock.Services;
using Lanlavik.GC.Gestioncom.Stock.ServiceAgents;
using Lanlavik.GC.Gestioncom.Stock.Entities;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Gamma.Entities;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.Gamma.ServiceAgents;
using Lanlavik.GC.Common.Entities.Document.Printing;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class ImpressionStockDAL
    {

        #region Méthodes communes

        /// <summary>
        /// RenseignerDonneesIteration
        /// </summary>
        /// <param name="parametreDonneesIteration">parametreDonneesIteration</param>
        /// <param name="stockResultatChampRequete">stockResultatChampRequete</param>
        /// <param name="dataReader">dataReader</param>
        /// <param name="dictionnairesListeCritereTriGuidVide">dictionnairesListeCritereTriGuidVide</param>
        /// <param name="listChamAComparer">listChamAComparer</param>
        /// <param name="ruptureStockInfo">ruptureStockInfo</param>
        /// <param name="lstDonneesARenvoyer">lstDonneesARenvoyer</param>
        /// <param name="existeColonneStockDebutOuFin">existeColonneStockDebutOuFin</param>
        /// <param name="stockPeriodeIdJointure">stockPeriodeIdJointure</param>
        private static void RenseignerDonneesIteration(ParametreDonneesIteration parametreDonneesIteration,
                  StockResultatChampRequete stockResultatChampRequete, DataAccessReaderResult dataReader,
                  DictionnairesListeCritereTriGuidVide dictionnairesListeCritereTriGuidVide,
                  Dictionary<string, Guid> listChamAComparer, RuptureStockInfo ruptureStockInfo,
                  List<ImpressionStockIterationARTICLE> lstDonneesARenvoyer, bool existeColonneStockDebutOuFin,
                  StockPeriodeIdJointure stockPeriodeIdJointure)
        {
            // Stays empty unless the simplified branch below finds a key in the reader or builds
            // one from the detail label. An empty key is still passed to the simplified break
            // helper.
            Guid clefComparaison = Guid.Empty;
            // A new object for each row. Whether it ends up in the list depends on the filter and
            // break decisions near the end of the method.
            ImpressionStockIterationARTICLE iterationArticle = new ImpressionStockIterationARTICLE();

            // Only the container for the chosen simplified edition type is created here. The
            // blocks further down that write into DonneesEtatComptable, DonneesEtatFiscalise and
            // DonneesEtatCapsule test the same type, so they always find their object already
            // built.
            if (parametreDonneesIteration.Options.EditionSimplifiee)
            {
                if (parametreDonneesIteration.Options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Comptables)
                {
                    iterationArticle.DonneesEtatComptable = new ImpressionStockDonneesEtatComptable();
                }

                if (parametreDonneesIteration.Options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Fiscalises)
                {
                    iterationArticle.DonneesEtatFiscalise = new ImpressionStockDonneesEtatFiscalise();
                }

                if (parametreDonneesIteration.Options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Capsules)
                {
                    iterationArticle.DonneesEtatCapsule = new ImpressionStockDonneesEtatCapsules();
                }

                // LstDetailParLot is created only here, for a simplified edition with lot detail.
                // Later, whether this list is null is what sets ruptureJournal and what is passed
                // to the simplified break helper.
                if (parametreDonneesIteration.Options.DetailLot)
                {
                    iterationArticle.LstDetailParLot = new List<ImpressionStockDonneesDetailParLot>();
                }
            }
            else
            {
                // The advanced edition stores its optional fields in this object, which the field
                // switch further down fills.
                iterationArticle.DonneesEtatAvance = new ImpressionStockDonneesEtatAvance();
            }
            // The id is the list length plus one, so the first row gets 1. When a row is merged
            // into the previous entry instead of being appended, the next row gets the same id
            // again, because the list has not grown.
            iterationArticle.Id = lstDonneesARenvoyer.Count + 1;

            //on alimente le libCritereTri1...2...3...4
            if ((parametreDonneesIteration.CritTris.lstTris != null) && (parametreDonneesIteration.CritTris.lstTris.Count >= 1))
            {
                // Each sort level reads its label and id columns only when the sort list has at
                // least that many notions. With two sort notions, for example, LibCrit3/IdCrit3
                // and LibCrit4/IdCrit4 are never read, and those properties keep their initial
                // values.
                iterationArticle.LibCritereTri1 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibCrit1");
                // pour traiter le cas où le libellé n'est pas renseigné
                //on créé une clef basée sur le critère de tri1 avec un guid vide 
                // on enregistre un guid vide pour tt les critères vides de même type
                iterationArticle.IdCritereTri1 = dictionnairesListeCritereTriGuidVide.DonnerGuid(CritereTriVide.Tri1, iterationArticle.LibCritereTri1, LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "IdCrit1"));
            }
            // on fait idem pour tous les Tris pas seulement le tri1
            if ((parametreDonneesIteration.CritTris.lstTris != null) && (parametreDonneesIteration.CritTris.lstTris.Count >= 2))
            {
                // The second level follows the same rule as the first. The dictionary groups empty
                // criteria separately for each level, because the level constant is passed along
                // with the label and id.
                iterationArticle.LibCritereTri2 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibCrit2");
                //on créé une clef basée sur le critère de tri2 avec un guid vide sur le même principe qu'en tri1
                iterationArticle.IdCritereTri2 = dictionnairesListeCritereTriGuidVide.DonnerGuid(CritereTriVide.Tri2, iterationArticle.LibCritereTri2, LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "IdCrit2"));
            }
            // The third level is filled only when at least three sort notions are configured.
            if ((parametreDonneesIteration.CritTris.lstTris != null) && (parametreDonneesIteration.CritTris.lstTris.Count >= 3))
            {
                iterationArticle.LibCritereTri3 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibCrit3");
                //on créé une clef basée sur le critère de tri3 avec un guid vide sur le même principe qu'en tri1
                iterationArticle.IdCritereTri3 = dictionnairesListeCritereTriGuidVide.DonnerGuid(CritereTriVide.Tri3, iterationArticle.LibCritereTri3, LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "IdCrit3"));
            }
            // The fourth level is the last one handled. Any sort notions after the fourth are
            // ignored here.
            if ((parametreDonneesIteration.CritTris.lstTris != null) && (parametreDonneesIteration.CritTris.lstTris.Count >= 4))
            {
                iterationArticle.LibCritereTri4 = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibCrit4");
                //on créé une clef basée sur le critère de tri4 avec un guid vide sur le même principe qu'en tri1
                iterationArticle.IdCritereTri4 = dictionnairesListeCritereTriGuidVide.DonnerGuid(CritereTriVide.Tri4, iterationArticle.LibCritereTri4, LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "IdCrit4"));
            }

            // The simplified branch works out the grouping key and the detail label. Together
            // these drive the simplified break helper and the merging of consecutive rows.
            if (parametreDonneesIteration.Options.EditionSimplifiee)
            {
                // The reader may supply the grouping key directly. If it is empty, a key is built
                // from the detail label further down.
                clefComparaison = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "CleChampAComparer");
                if (!parametreDonneesIteration.Options.EditionJournal)
                {
                    //l'unité de stock en édi libre: mvts stock prod(==mouvements): colonne existe pas lors édi jouranl
                    iterationArticle.LigneUniteStockLib = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LigneUniteStockLib", "");
                }
                //champ à détailler en édi libre
                iterationArticle.LibDetailAImprimer = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "LibChampADetailler", "");

                // The outer test already guarantees EditionSimplifiee, so only EditionJournal
                // decides here. This block applies to simplified journal editions only.
                if ((parametreDonneesIteration.Options.EditionSimplifiee && parametreDonneesIteration.Options.EditionJournal))
                {
                    // si on détaille la famille VA pour produit VA
                    if (parametreDonneesIteration.CritFiltres.ProduitTypeVA)
                    {
                        // These four Fam VA columns are read only when the filter targets VA
                        // products. CuveeId and CondiVolume are set from them in this path, before
                        // the sort-notion loop at the end can fill CuveeId.
                        string libCouleurFamVA = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CondiLibFamVA");
                        string libVinAlcFamVA = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CuveeLibFamVA");
                        iterationArticle.CuveeId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "CuveeIdFamVA");
                        iterationArticle.CondiVolume = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "CondiVolumeFamVa");
                        // The labels are appended with a space in a fixed order: first the
                        // wine/alcohol label, then the colour label. Example: detail "X", wine
                        // label "Y" and colour "Z" give "X Y Z". An empty detail with wine label
                        // "Y" gives " Y", with a leading space.
                        if (!String.IsNullOrEmpty(libVinAlcFamVA))
                        {
                            iterationArticle.LibDetailAImprimer = iterationArticle.LibDetailAImprimer + " " + libVinAlcFamVA;
                        }
                        if (!String.IsNullOrEmpty(libCouleurFamVA))
                        {
                            iterationArticle.LibDetailAImprimer = iterationArticle.LibDetailAImprimer + " " + libCouleurFamVA;
                        }
                        // The combined label replaces the sort label only when at least one Fam VA
                        // label was found. Because this is an else-if chain, only the first sort
                        // level whose notion is FamilleVA is overwritten, even if FamilleVA
                        // appears at several levels.
                        if (!String.IsNullOrEmpty(libVinAlcFamVA) || !String.IsNullOrEmpty(libCouleurFamVA))
                        {
                            // on reporte dans le critère de trie  le libellé qui a servi a reculer la notion détaillée
                            if (parametreDonneesIteration.CritTris.lstTris != null)
                            {

                                // si la famille VA est en critère de tri1 
                                if ((parametreDonneesIteration.CritTris.lstTris.Count >= 1) && (parametreDonneesIteration.CritTris.lstTris[0] == StockCst.ImpressionStockTriNotionEnum.FamilleVA))
                                {
                                    iterationArticle.LibCritereTri1 = iterationArticle.LibDetailAImprimer;
                                }
                                else if ((parametreDonneesIteration.CritTris.lstTris.Count >= 2) && (parametreDonneesIteration.CritTris.lstTris[1] == StockCst.ImpressionStockTriNotionEnum.FamilleVA))
                                {
                                    iterationArticle.LibCritereTri2 = iterationArticle.LibDetailAImprimer;
                                }
                                else if ((parametreDonneesIteration.CritTris.lstTris.Count >= 3) && (parametreDonneesIteration.CritTris.lstTris[2] == StockCst.ImpressionStockTriNotionEnum.FamilleVA))
                                {
                                    iterationArticle.LibCritereTri3 = iterationArticle.LibDetailAImprimer;
                                }
                                else if ((parametreDonneesIteration.CritTris.lstTris.Count >= 4) && (parametreDonneesIteration.CritTris.lstTris[3] == StockCst.ImpressionStockTriNotionEnum.FamilleVA))
                                {
                                    iterationArticle.LibCritereTri4 = iterationArticle.LibDetailAImprimer;
                                }
                            }
                        }
                    }
                }

                // A key is built only when the reader gave none and the detail label is not empty.
                // If both are empty, clefComparaison stays Guid.Empty.
                if (GuidHelper.IsNullOrEmpty(clefComparaison) && !String.IsNullOrEmpty(iterationArticle.LibDetailAImprimer))
                {
                    Guid nouvelleKey;
                    bool estComparaisonPossible = false;

                    // listChamAComparer lives beyond this call, so every row with the same detail
                    // label gets the same key. Example: the first row labelled "A" stores a new
                    // Guid, and a later row labelled "A" finds and reuses that Guid.
                    if (listChamAComparer.TryGetValue(iterationArticle.LibDetailAImprimer, out nouvelleKey))
                    {
                        clefComparaison = nouvelleKey;
                        estComparaisonPossible = true;
                    }

                    // This runs only on a dictionary miss, so Add never sees a label that is
                    // already present and cannot throw for a duplicate key.
                    if (!estComparaisonPossible)
                    {
                        nouvelleKey = Guid.NewGuid();

                        listChamAComparer.Add(iterationArticle.LibDetailAImprimer, nouvelleKey);
                        clefComparaison = nouvelleKey;
                    }
                }
            }

            // The product id and short label are read only when detail per article is requested.
            // Advanced mode can also set both through the field switch further down, which
            // overwrites what is read here.
            if (parametreDonneesIteration.Options.DetailArticle)
            {
                iterationArticle.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "ProduitId");
                // le mill ne sert que pour les VA et en mode simplifié
                if (stockPeriodeIdJointure.MillesimeId && parametreDonneesIteration.CritFiltres.ProduitTypeVA)
                {
                    // The vintage id is read only when the join flag says the MillesimeId column
                    // was produced and the filter targets VA products. Otherwise MillesimeId stays
                    // empty, and the sort-notion loop at the end may fill it.
                    iterationArticle.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MillesimeId");
                }
                iterationArticle.LibCourt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ProduitLib");
            }
            // The lot id is read only with lot detail enabled.
            if (parametreDonneesIteration.Options.DetailLot)
            {
                iterationArticle.LotId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "LotId"); // guid vide si période sans stock pas de lot id 
            }

            //les colones restent identique pour éd simplifiée et libre
            iterationArticle.StockFin = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "StockFin") +
                LectureEtConversionDonnees.LitDataReader<double>(dataReader, "SortiesSurPeriodeDateFinAAujourdhui") -
                LectureEtConversionDonnees.LitDataReader<double>(dataReader, "EntreesSurPeriodeDateFinAAujourdhui");

            // The period quantities and the movement counts are read separately. The counts decide
            // whether a row with zero quantities is still printed.
            iterationArticle.MvtEntreeQt = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "EntreesSurPeriodeSelectionnee");
            //transfif en long : passage aussi en libre
            iterationArticle.NbEntreesSurPeriodeSelectionnee = LectureEtConversionDonnees.LitDataReader<Int64>(dataReader, "NbEntreesSurPeriodeSelectionnee");

            iterationArticle.MvtStockSortieQt = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "SortiesSurPeriodeSelectionnee");
            //transfif en long : passage aussi en libre
            iterationArticle.NbSortiesSurPeriodeSelectionnee = LectureEtConversionDonnees.LitDataReader<Int64>(dataReader, "NbSortiesSurPeriodeSelectionnee");
            // calcul du stock en debut de période
            iterationArticle.StockDebut = iterationArticle.StockFin + iterationArticle.MvtStockSortieQt - iterationArticle.MvtEntreeQt;
            // calcul de CSF : que la préf bilan soit cocher ou non le treatement est le même
            if (UniteLAPObligatoire(parametreDonneesIteration.CritFiltres, parametreDonneesIteration.Options))
            {
                // The LAP end stock is moved back to the end date the same way as the quantity,
                // using its own LAP columns. It is read only when UniteLAPObligatoire says the LAP
                // unit applies; otherwise the LAP fields stay unset and count as zero in the print
                // test.
                iterationArticle.StockFinLAP = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "StockFinLAP") +
                LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "SortiesLAPSurPeriodeDateFinAAujourdhui") -
                LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "EntreesLAPSurPeriodeDateFinAAujourdhui");

                iterationArticle.MvtEntreeLAP = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "EntreesLAPSurPeriodeSelectionnee");
                iterationArticle.MvtSortieLAP = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "SortiesLAPSurPeriodeSelectionnee");
                // The start LAP uses the same formula as the quantity: end + exits - entries.
                iterationArticle.StockDebutLAP = iterationArticle.StockFinLAP + iterationArticle.MvtSortieLAP - iterationArticle.MvtEntreeLAP;
            }
            if (parametreDonneesIteration.Options.AvecContreValeur)
            {
                // The volume figures follow the same back-dating and start-stock formulas as the
                // quantities, but only when the report includes the volume counter-value.
                iterationArticle.StockFinEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "StockFinVol") +
                    LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "SortiesVolSurPeriodeDateFinAAujourdhui") -
                    LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "EntreesVolSurPeriodeDateFinAAujourdhui");

                iterationArticle.MvtEntreeEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "EntreesVolSurPeriodeSelectionnee");
                iterationArticle.MvtSortieEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "SortiesVolSurPeriodeSelectionnee");
                iterationArticle.StockDebutEnVol = iterationArticle.StockFinEnVol + iterationArticle.MvtSortieEnVol - iterationArticle.MvtEntreeEnVol;
            }

            if (parametreDonneesIteration.Options.AvecInfoQtDisponible)
            {
                // The availability figures are read only when they are asked for. Otherwise all
                // four stay unset, so they do not make a row printable in the filter below.
                iterationArticle.QteCommandee = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QtBCVente");
                iterationArticle.QteCommandeeAchat = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QtBCAchat");
                iterationArticle.QteReservee = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QtBRVente");
                // Available quantity = end stock + quantity on purchase order - quantity on sales
                // order - reserved quantity. Example: 90 + 10 - 5 - 3 = 92.
                iterationArticle.QteDispo = iterationArticle.StockFin + iterationArticle.QteCommandeeAchat - iterationArticle.QteCommandee - iterationArticle.QteReservee;

                // The volume availability needs both options, because it builds on StockFinEnVol,
                // which is filled only with the counter-value.
                if (parametreDonneesIteration.Options.AvecContreValeur)
                {
                    iterationArticle.QteCommandeeEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolBCVente");
                    iterationArticle.QteCommandeeAchatEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolBCAchat");
                    iterationArticle.QteReserveeEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolBRVente");
                    iterationArticle.QteDispoEnVol = iterationArticle.StockFinEnVol + iterationArticle.QteCommandeeAchatEnVol - iterationArticle.QteCommandeeEnVol - iterationArticle.QteReserveeEnVol;
                }
            }

            // This block writes into the fiscal container created above for the Fiscalises type.
            // Each stock is moved back from the stored end to the end date by removing later
            // entries (E columns) and adding back later exits (S columns), the same logic as the
            // main StockFin.
            if (parametreDonneesIteration.Options.EditionSimplifiee && parametreDonneesIteration.Options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Fiscalises)
            {
                iterationArticle.DonneesEtatFiscalise.StockNu = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "StockFinNu") -
                    LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QtNuEDateFinAAujourdhui") +
                    LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QtNuSDateFinAAujourdhui");

                iterationArticle.DonneesEtatFiscalise.StockNeutre = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "StockFinNeutre") -
                    LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QtNeutreEDateFinAAujourdhui") +
                    LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QtNeutreSDateFinAAujourdhui");

                iterationArticle.DonneesEtatFiscalise.StockCRD = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "StockFinCRD") -
                    LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QtCRDEDateFinAAujourdhui") +
                    LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QtCRDSDateFinAAujourdhui");

                // The volume counterparts use the Vol columns with the same subtract-entries,
                // add-exits pattern. They are read regardless of AvecContreValeur.
                iterationArticle.DonneesEtatFiscalise.StockNuEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolStockFinNu") -
                     LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolNuEDateFinAAujourdhui") +
                     LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolNuSDateFinAAujourdhui");

                iterationArticle.DonneesEtatFiscalise.StockNeutreEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolStockFinNeutre") -
                    LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolNeutreEDateFinAAujourdhui") +
                    LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolNeutreSDateFinAAujourdhui");

                iterationArticle.DonneesEtatFiscalise.StockCRDEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolStockFinCRD") -
                    LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolCRDEDateFinAAujourdhui") +
                    LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolCRDSDateFinAAujourdhui");

            }

            // This block fills the accounting container with the period breakdown by movement
            // kind; each kind is read from its own column.
            if (parametreDonneesIteration.Options.EditionSimplifiee && parametreDonneesIteration.Options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Comptables)
            {

                iterationArticle.DonneesEtatComptable.QteAutresEntrees = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "AutresEntreesSurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QteAutresSorties = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "AutresSortiesSurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QteDegustConso = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "DegustSurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QteEntreesMises = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "MisesEntreesSurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QtePertesAnnuelles = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "PertesSurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QteRecolte = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "RecoltesSurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QteSortiesMises = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "MisesSortiesSurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QteTransfertDepot = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "TransfDepotSortiesSurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QteVentesFrance = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "VentesFranceSurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QteVentesHorsUE = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "VentesHorsUESurPeriodeSelectionnee");
                iterationArticle.DonneesEtatComptable.QteVentesUE = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "VentesUESurPeriodeSelectionnee");

                // The derived main balances are copied in so the accounting layout can print them.
                // The EnVol values are filled above only when AvecContreValeur is set.
                iterationArticle.DonneesEtatComptable.StockDebut = iterationArticle.StockDebut;
                iterationArticle.DonneesEtatComptable.StockDebutEnVol = iterationArticle.StockDebutEnVol;
                iterationArticle.DonneesEtatComptable.StockFin = iterationArticle.StockFin;
                iterationArticle.DonneesEtatComptable.StockFinEnVol = iterationArticle.StockFinEnVol;

                // The volume breakdown by movement kind is read only with the counter-value
                // option, and mirrors the quantity columns one to one.
                if (parametreDonneesIteration.Options.AvecContreValeur)
                {
                    iterationArticle.DonneesEtatComptable.QteAutresEntreesEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolAutresEntreesSurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QteEntreesMisesEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolMisesEntreesSurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QteRecolteEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolRecoltesSurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QteAutresSortiesEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolAutresSortiesSurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QteDegustConsoEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolDegustSurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QtePertesAnnuellesEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolPertesSurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QteSortiesMisesEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolMisesSortiesSurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QteTransfertDepotEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolTransfDepotSortiesSurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QteVentesFranceEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolVentesFranceSurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QteVentesHorsUEEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolVentesHorsUESurPeriodeSelectionnee");
                    iterationArticle.DonneesEtatComptable.QteVentesUEEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolVentesUESurPeriodeSelectionnee");
                }
            }

            // The capsule layout reuses the already derived start, end, entries and exits instead
            // of reading them again. Only colour, type and volume come from their own columns.
            if (parametreDonneesIteration.Options.EditionSimplifiee && parametreDonneesIteration.Options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Capsules)
            {
                iterationArticle.DonneesEtatCapsule.StockDebutCapsule = iterationArticle.StockDebut;
                iterationArticle.DonneesEtatCapsule.StockFinCapsule = iterationArticle.StockFin;
                iterationArticle.DonneesEtatCapsule.EntreesCapsule = iterationArticle.MvtEntreeQt;
                iterationArticle.DonneesEtatCapsule.SortiesCapsule = iterationArticle.MvtStockSortieQt;
                iterationArticle.DonneesEtatCapsule.CouleurCapsule = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CouleurCapsule");
                iterationArticle.DonneesEtatCapsule.TypeCapsule = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "TypeCapsule");
                // The volume is formatted with the current context language and the "##0.###"
                // pattern, followed by the configured litre label. Example: 0.750 becomes "0.75",
                // and 1 becomes "1". At most three decimals are kept.
                decimal volumeCapsule = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolumeCapsule");
                iterationArticle.DonneesEtatCapsule.VolumeCapsule = volumeCapsule.ToString("##0.###", ServiceContext.Current.Language) + " " + parametreDonneesIteration.MentionUniteLitreCapsule;
                // The capsule label is the detail label worked out in the simplified branch above,
                // including any Fam VA suffix.
                iterationArticle.DonneesEtatCapsule.LibCapsule = iterationArticle.LibDetailAImprimer;
            }

            // The journal reads the columns that identify the movement: nature, origin, document
            // number, and its date as passed through DonnerDateMvtStock with the filters.
            if (parametreDonneesIteration.Options.EditionSimplifiee && parametreDonneesIteration.Options.EditionJournal)
            {
                iterationArticle.MvtStockNatureId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "MvtStockNatureId", "");
                iterationArticle.Origine = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Origine", "");
                iterationArticle.NrPiece = LectureEtConversionDonnees.LitDataReader<int>(dataReader, "NrPiece");
                iterationArticle.DateMvtStock = DonnerDateMvtStock(LectureEtConversionDonnees.LitDataReader<DateTime?>(dataReader, "DateMvtStock"), parametreDonneesIteration.CritFiltres);
            }

            // For a depot edition, the detail label is also the depot label.
            if (parametreDonneesIteration.Options.EditionSimplifiee && parametreDonneesIteration.Options.TypeEditionSimplifiee == StockCst.TypeEditionSimplifieeStockEnum.Depots)
            {
                iterationArticle.LibDepot = iterationArticle.LibDetailAImprimer;
            }

            // Only the fields listed in stockResultatChampRequete.ListeChamps are read, each from
            // its own column. A listed field that has no case here is skipped by the default
            // branch.
            if (parametreDonneesIteration.Options.EditionAvancee)
            {
                foreach (NomChampAvanceEnum leChamp in stockResultatChampRequete.ListeChamps)
                {
                    switch (leChamp)
                    {
                        case NomChampAvanceEnum.SocieteCode:
                            iterationArticle.DonneesEtatAvance.CodeSociete = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "SocieteCode");
                            break;
                        case NomChampAvanceEnum.SocieteLib:
                            iterationArticle.DonneesEtatAvance.LibSociete = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "SocieteLib");
                            break;

                        case NomChampAvanceEnum.DepotCode:
                            iterationArticle.DonneesEtatAvance.CodeDepot = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DepotCode");
                            break;
                        case NomChampAvanceEnum.DepotLib:
                            iterationArticle.DonneesEtatAvance.LibDepot = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DepotLib");
                            break;

                        case NomChampAvanceEnum.FamArtCode:
                            iterationArticle.DonneesEtatAvance.FamArtCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "FamArtCode");
                            break;
                        case NomChampAvanceEnum.FamArtLib:
                            iterationArticle.DonneesEtatAvance.FamArtLib = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "FamArtLib");
                            break;
                        case NomChampAvanceEnum.VinAlcCode:
                            iterationArticle.DonneesEtatAvance.FamVACode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "VinAlcCode");
                            break;
                        case NomChampAvanceEnum.VinAlcLib:
                            iterationArticle.DonneesEtatAvance.FamVALib = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "VinAlcLib");
                            break;
                        case NomChampAvanceEnum.CouleurLib:
                            iterationArticle.DonneesEtatAvance.FamVACouleur = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CouleurLib");
                            break;
                        case NomChampAvanceEnum.INAOAppel:
                            iterationArticle.DonneesEtatAvance.INAOAppel = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "INAOAppel");
                            break;
                        case NomChampAvanceEnum.INAODenom:
                            iterationArticle.DonneesEtatAvance.INAODenom = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "INAODenom");
                            break;
                        case NomChampAvanceEnum.ProduitCode:
                            iterationArticle.DonneesEtatAvance.ArtCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ProduitCode");
                            break;
                        case NomChampAvanceEnum.ProduitLibCourt:
                            iterationArticle.DonneesEtatAvance.ArtLibCourt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ProduitLibCourt");
                            // The short product label is stored twice: once for the advanced
                            // layout and once in LibCourt, which replaces any label read under
                            // DetailArticle.
                            iterationArticle.LibCourt = iterationArticle.DonneesEtatAvance.ArtLibCourt;
                            break;
                        case NomChampAvanceEnum.ProduitLibLong:
                            iterationArticle.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "ProduitId");
                            break;
                        case NomChampAvanceEnum.ProduitId:
                            iterationArticle.ProduitId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "ProduitId");
                            break;

                        case NomChampAvanceEnum.CondiCode:
                            iterationArticle.DonneesEtatAvance.CondiCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CondiCode");
                            break;
                        case NomChampAvanceEnum.CondiLib:
                            iterationArticle.DonneesEtatAvance.CondiLib = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CondiLib");
                            break;
                        case NomChampAvanceEnum.Centilisation:
                            // Centilisation is filled from CondiVolume here and from
                            // CentilisationCapsule in the capsule case below. If both fields are
                            // requested, the later one in ListeChamps wins.
                            iterationArticle.DonneesEtatAvance.Centilisation = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "CondiVolume");
                            break;

                        case NomChampAvanceEnum.MillesimeId:
                            iterationArticle.MillesimeId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "MillesimeId");
                            break;
                        case NomChampAvanceEnum.MillesimeCode:
                            iterationArticle.MillesimeCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "MillesimeCode");
                            break;
                        case NomChampAvanceEnum.CuveeLib:
                            iterationArticle.DonneesEtatAvance.CuveeLib = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CuveeLib");
                            break;
                        case NomChampAvanceEnum.CuveeCode:
                            iterationArticle.DonneesEtatAvance.CuveeCodeCompo = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CuveeCode");
                            break;
                        case NomChampAvanceEnum.NrLot:
                            iterationArticle.DonneesEtatAvance.LotCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrLot");
                            // The lot code that stands for "no indication" is replaced by the
                            // configured no-lot mention, so the report shows readable text.
                            if (object.Equals(iterationArticle.DonneesEtatAvance.LotCode, StockCst.CodeLot_cst.SansIndication))
                            {
                                iterationArticle.DonneesEtatAvance.LotCode = parametreDonneesIteration.MentionPasDeLot;
                            }
                            break;
                        case NomChampAvanceEnum.LotDtTirage:
                            iterationArticle.DonneesEtatAvance.LotDtTirage = LectureEtConversionDonnees.LitDataReader<DateTime?>(dataReader, "LotDtTirage");
                            break;
                        case NomChampAvanceEnum.LotTypeCommercialisationLib:

                            // The commercialisation type is read as a nullable short and turned
                            // into the enum only when present. A null leaves
                            // LotTypeCommercialisationId untouched.
                            short? LotTypeCommercialisationId = LectureEtConversionDonnees.LitDataReader<short?>(dataReader, "LotTypeCommercialisationId");
                            if (LotTypeCommercialisationId != null)
                            {
                                iterationArticle.DonneesEtatAvance.LotTypeCommercialisationId = Lanlavik.Data.EnumHelper.GetValueOfEnum<StockCst.TypeCommercialisation>(LotTypeCommercialisationId.Value);
                            }

                            break;
                        case NomChampAvanceEnum.LotTypeCommercialisationComptamatADate:

                            // The same null-guarded enum conversion, but the column is read as a
                            // nullable int.
                            int? LotTypeCommercialisationComptaMatADate = LectureEtConversionDonnees.LitDataReader<int?>(dataReader, "LotTypeCommercialisationComptamatADate");
                            if (LotTypeCommercialisationComptaMatADate != null)
                            {
                                iterationArticle.DonneesEtatAvance.LotTypeCommercialisationComptaMatADate = Lanlavik.Data.EnumHelper.GetValueOfEnum<StockCst.TypeCommercialisation>(LotTypeCommercialisationComptaMatADate.Value);
                            }

                            break;
                        case NomChampAvanceEnum.Degre:
                            iterationArticle.Degre = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "Degre");
                            break;
                        case NomChampAvanceEnum.EmplacementLib:
                            iterationArticle.DonneesEtatAvance.Emplacement = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "EmplacementLib");
                            break;
                        case NomChampAvanceEnum.EtatFiscLib:
                            iterationArticle.DonneesEtatAvance.EtatFiscLib = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "EtatFiscLib");
                            break;
                        case NomChampAvanceEnum.EtatFiscCode:
                            iterationArticle.DonneesEtatAvance.EtatFiscCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "EtatFiscCode");
                            break;
                        case NomChampAvanceEnum.DetDroitLib:
                            iterationArticle.DonneesEtatAvance.DetDroitLib = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DetDroitLib");
                            break;
                        case NomChampAvanceEnum.DetDroitCode:
                            iterationArticle.DonneesEtatAvance.DetDroitCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "DetDroitCode");
                            break;
                        case NomChampAvanceEnum.UniteStockLib:
                            iterationArticle.DonneesEtatAvance.UniteStockLib = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteStockLib");
                            break;
                        case NomChampAvanceEnum.UniteStockCode:
                            iterationArticle.DonneesEtatAvance.UniteStockCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "UniteStockCode");
                            break;
                        case NomChampAvanceEnum.DegreMvt:
                            iterationArticle.DegreMvt = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "DegreMvt");
                            break;
                        case NomChampAvanceEnum.NatureMvtLibMvt:
                            iterationArticle.DonneesEtatAvance.NatureMvtLibMvt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NatureMvtLibMvt");
                            break;
                        case NomChampAvanceEnum.CommentaireMvt:
                            iterationArticle.DonneesEtatAvance.CommentaireMvt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CommentaireMvt");
                            break;
                        case NomChampAvanceEnum.DateMvt:
                            // The movement date goes through DonnerDateMvtStock with the filters,
                            // just like the simplified journal date.
                            iterationArticle.DonneesEtatAvance.DateMvt = DonnerDateMvtStock(LectureEtConversionDonnees.LitDataReader<DateTime?>(dataReader, "DateMvt"), parametreDonneesIteration.CritFiltres);
                            break;
                        case NomChampAvanceEnum.DtSystemeMvt:
                            iterationArticle.DonneesEtatAvance.DtSystemeMvt = LectureEtConversionDonnees.LitDataReader<DateTime>(dataReader, "DtSystemeMvt", DateTime.Now);
                            break;
                        case NomChampAvanceEnum.RefPieceMvt:
                            iterationArticle.DonneesEtatAvance.RefPieceMvt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "RefPieceMvt");
                            break;
                        case NomChampAvanceEnum.ClientCode:
                            iterationArticle.DonneesEtatAvance.CodeClientMvt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ClientCode");
                            break;
                        case NomChampAvanceEnum.ClientNom:
                            iterationArticle.DonneesEtatAvance.NomClientMvt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "ClientNom");
                            break;
                        case NomChampAvanceEnum.FournisseurCode:
                            iterationArticle.DonneesEtatAvance.CodeFournisseurMvt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "FournisseurCode");
                            break;
                        case NomChampAvanceEnum.FournisseurNom:
                            iterationArticle.DonneesEtatAvance.NomFournisseurMvt = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "FournisseurNom");
                            break;

                        case NomChampAvanceEnum.Car1Code:
                            iterationArticle.DonneesEtatAvance.Car1Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car1Code");
                            break;

                        case NomChampAvanceEnum.Car2Code:
                            iterationArticle.DonneesEtatAvance.Car2Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car2Code");
                            break;

                        case NomChampAvanceEnum.Car3Code:
                            iterationArticle.DonneesEtatAvance.Car3Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car3Code");
                            break;

                        case NomChampAvanceEnum.Car4Code:
                            iterationArticle.DonneesEtatAvance.Car4Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car4Code");
                            break;
                        case NomChampAvanceEnum.Car5Code:
                            iterationArticle.DonneesEtatAvance.Car5Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car5Code");
                            break;

                        case NomChampAvanceEnum.Car6Code:
                            iterationArticle.DonneesEtatAvance.Car6Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car6Code");
                            break;

                        case NomChampAvanceEnum.Car7Code:
                            iterationArticle.DonneesEtatAvance.Car7Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car7Code");
                            break;
                        case NomChampAvanceEnum.Car8Code:
                            iterationArticle.DonneesEtatAvance.Car8Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car8Code");
                            break;

                        case NomChampAvanceEnum.Car9Code:
                            iterationArticle.DonneesEtatAvance.Car9Code = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "Car9Code");
                            break;

                        case NomChampAvanceEnum.MvtComptaMatId:
                            iterationArticle.MvtComptaMatId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "MvtComptaMatId");
                            break;
                        case NomChampAvanceEnum.MvtStockId:
                            iterationArticle.MvtStockId = LectureEtConversionDonnees.LitDataReader<Guid>(dataReader, "MvtStockId");
                            break;
                        case NomChampAvanceEnum.EtatFiscIdMvt:
                            iterationArticle.DonneesEtatAvance.EtatFiscCode = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "EtatFiscId");
                            break;
                        case NomChampAvanceEnum.SensCode:
                            // The direction and the capsule type are read through the enum reader.
                            // The capsule type passes Aucun as its extra argument.
                            iterationArticle.MvtStockSensId = LectureEtConversionDonnees.LitDataReaderEnum<ComptaMat.Parametre.ParametreCst.MvtComptaMatSens>(dataReader, "MvtStockSensId");
                            break;
                        case NomChampAvanceEnum.NatureCode:
                            iterationArticle.MvtStockNatureId = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "MvtStockNatureId");
                            break;

                        case NomChampAvanceEnum.CentilisationCapsule:
                            iterationArticle.DonneesEtatAvance.Centilisation = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "CentilisationCapsule");
                            break;
                        case NomChampAvanceEnum.CouleurCapsule:
                            iterationArticle.DonneesEtatAvance.CouleurCapsule = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "CouleurCapsule");
                            break;
                        case NomChampAvanceEnum.TypeCapsule:
                            iterationArticle.DonneesEtatAvance.TypeCapsule = LectureEtConversionDonnees.LitDataReaderEnum<ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum>(dataReader, "TypeCapsule", ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Aucun);
                            break;
                        default:
                            break;

                    }
                }
                // The total volume figures are read only when ContreValeurTotauxAvances is set.
                // They are moved back to the end date with the same subtract-entries, add-exits
                // pattern as the other stocks.
                if (parametreDonneesIteration.Options.ContreValeurTotauxAvances != null)
                {
                    iterationArticle.StockFinTotalEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "TotalStockFinVol") -
                        LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "TotalEntreesVolSurPeriodeDateFinAAujourdhui") +
                        LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "TotalSortiesVolSurPeriodeDateFinAAujourdhui");

                    iterationArticle.MvtEntreeTotalEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "TotalEntreesVolSurPeriodeSelectionnee");
                    iterationArticle.MvtSortieTotalEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "TotalSortiesVolSurPeriodeSelectionnee");

                    // The start total is derived as end - entries + exits, which is the same
                    // relation as the other start stocks.
                    iterationArticle.StockDebutTotalEnVol = iterationArticle.StockFinTotalEnVol - iterationArticle.MvtEntreeTotalEnVol + iterationArticle.MvtSortieTotalEnVol;
                }
            }

            bool ligneAImprimer = true;

            // The first print test keeps any row that has something non-zero: start stock, period
            // quantities, movement counts, LAP figures or availability figures. The decimal LAP
            // values are rounded to four decimals, so a residue such as 0.00004 counts as zero.
            ligneAImprimer =
                iterationArticle.StockDebut != 0 ||
                iterationArticle.MvtEntreeQt != 0 ||
                iterationArticle.MvtStockSortieQt != 0 ||
                iterationArticle.NbEntreesSurPeriodeSelectionnee != 0 ||
                iterationArticle.NbSortiesSurPeriodeSelectionnee != 0 ||
                Math.Round(Math.RoundKind.Normal, iterationArticle.StockDebutLAP, 4) != 0 ||
                Math.Round(Math.RoundKind.Normal, iterationArticle.MvtEntreeLAP, 4) != 0 ||
                Math.Round(Math.RoundKind.Normal, iterationArticle.MvtSortieLAP, 4) != 0 ||
                iterationArticle.QteCommandee != 0 ||
                iterationArticle.QteCommandeeAchat != 0 ||
                iterationArticle.QteDispo != 0 ||
                iterationArticle.QteReservee != 0;
            if (ligneAImprimer)
            {
                // When rows without movements are not wanted, a row is judged only on activity,
                // but only if it has no start or end stock column or its start stock is zero. A
                // row with a non-zero start and such a column is always kept.
                if (!(parametreDonneesIteration.CritFiltres.SelectionnerNonMouvementes))
                {
                    if ((!existeColonneStockDebutOuFin) || (iterationArticle.StockDebut == 0))
                    {
                        // Example: start 0, no movement counts, QteCommandee 4. The row is kept
                        // when AvecInfoQtDisponible is set and dropped when it is not. The end
                        // stock and the period quantities play no part in this second test.
                        ligneAImprimer = (iterationArticle.NbEntreesSurPeriodeSelectionnee != 0 ||
                            iterationArticle.NbSortiesSurPeriodeSelectionnee != 0 ||

                            (parametreDonneesIteration.Options.AvecInfoQtDisponible &&
                                (iterationArticle.QteCommandee != 0 ||
                                iterationArticle.QteCommandeeAchat != 0 ||
                                iterationArticle.QteReservee != 0)
                            ));
                    }
                    else
                    {
                        ligneAImprimer = true;
                    }
                }
                else
                {
                    // With SelectionnerNonMouvementes set, any row that passed the first test is
                    // kept.
                    ligneAImprimer = true;
                }
            }
            // In the advanced journal, each row stands for one movement, so the decision is made
            // again from that movement's own quantities. The period results above only matter
            // because this test runs only when the row was still printable.
            if (ligneAImprimer && parametreDonneesIteration.Options.EditionAvancee && parametreDonneesIteration.Options.EditionJournal)
            {
                double mvtQte01Stock = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QuantiteMvtEntree");
                double mvtQte02Stock = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QuantiteMvtSortie");

                // The LAP movement columns are read only when the LAP unit applies; otherwise they
                // count as zero.
                decimal mvtLAP01 = UniteLAPObligatoire(parametreDonneesIteration.CritFiltres, parametreDonneesIteration.Options) ? LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolumeLAPMvtEntree") : 0;
                decimal mvtLAP02 = UniteLAPObligatoire(parametreDonneesIteration.CritFiltres, parametreDonneesIteration.Options) ? LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolumeLAPMvtSortie") : 0;

                // With SelectionnerNonMouvementes set, the row is kept even when both movement
                // quantities are zero.
                ligneAImprimer =
                    parametreDonneesIteration.CritFiltres.SelectionnerNonMouvementes ||
                    mvtQte01Stock != 0 ||
                    mvtQte02Stock != 0 ||
                    Math.Round(Math.RoundKind.Normal, mvtLAP01, 4) != 0 ||
                    Math.Round(Math.RoundKind.Normal, mvtLAP02, 4) != 0;
            }

            // Everything below changes shared state: the break information, the result list and
            // the lot details. So it runs only for rows that are printed.
            if (ligneAImprimer)
            {
                // These flags stay false unless the matching break helper sets them, so a mode
                // that skips a helper behaves as if there were no break.
                bool ruptureVaPid = false, ruptureVaPLot = false;
                bool ruptureVaDetailMvt = false;

                if (parametreDonneesIteration.Options.EditionSimplifiee)
                {
                    // The last argument tells the simplified helper whether this row collects lot
                    // details.
                    RuptureStockEditionSimplifie(clefComparaison, iterationArticle, ruptureStockInfo, iterationArticle.LstDetailParLot != null, out ruptureVaPid, out ruptureVaPLot);
                }

                if (parametreDonneesIteration.Options.EditionAvancee && parametreDonneesIteration.Options.EditionJournal)
                {
                    RuptureStockJournalAvance(iterationArticle, ruptureStockInfo.RuptureStockInfoAvance, out ruptureVaDetailMvt);
                }

                // This is true only when the simplified branch created a lot detail list, which
                // requires DetailLot.
                bool ruptureJournal = iterationArticle.LstDetailParLot != null;
                // In a simplified, non-journal edition, a row of the same product (no product
                // break) is merged into the last entry instead of being added. The list must
                // already hold an entry. Example: three rows of one product produce one entry with
                // summed figures.
                bool cumulerEdilibre = parametreDonneesIteration.Options.EditionSimplifiee && !ruptureVaPid && lstDonneesARenvoyer.Count > 0 && !parametreDonneesIteration.Options.EditionJournal;
                // A row gets its own entry in advanced mode, on a product break, or in a journal
                // without lot detail. When neither this nor cumulerEdilibre holds, the row adds no
                // entry of its own.
                bool ajouterLigneTableau = parametreDonneesIteration.Options.EditionAvancee || ruptureVaPid || (parametreDonneesIteration.Options.EditionJournal && !ruptureJournal);

                // on ne prend pas en compte les rupture de cumul en mode avancé parce qu'il n'y a pas de cumul

                bool cumulerDetailParLot = parametreDonneesIteration.Options.EditionSimplifiee && (ruptureVaPLot || parametreDonneesIteration.Options.EditionJournal && ruptureJournal); // VA P Lot

                // The journal replaces the period balances with a running balance. The start comes
                // from the previous entry or lot, or is derived for the first movement, and the
                // end is then start + this movement's entries - its exits.
                if (parametreDonneesIteration.Options.EditionJournal)
                {
                    bool ruptureLotSansValAvMvt = false;
                    bool ruptureReportStockDebut = false;
                    // This is the index of the last entry, or -1 when the list is empty; -1
                    // selects the first-movement branch below.
                    int nbLigNonCumul = lstDonneesARenvoyer.Count - 1;
                    if (nbLigNonCumul != -1)
                    {
                        if (parametreDonneesIteration.Options.EditionSimplifiee)
                        {
                            // In a simplified journal with lot detail, the start is carried over
                            // from the previous lot only when there is no lot break.
                            if (ruptureJournal)
                            {
                                // edi journal simplifiée par lot donc on met le stock de debut a 0 et non plus à précalculé pour le premier mvt le cumul est a réaliser
                                // dans le dernier lignes des mvts 
                                if (!ruptureVaPLot)
                                {
                                    ruptureReportStockDebut = true;
                                }
                            }
                            else
                            {
                                // In a simplified journal without lot detail, the start is carried
                                // over from the previous entry only when there is no product
                                // break.
                                if (!ruptureVaPid)
                                {
                                    ruptureLotSansValAvMvt = true;
                                }
                            }
                        }
                        else
                        {
                            // In the advanced journal, the start is carried over when the journal
                            // break helper reports no break in the movement detail.
                            if (!ruptureVaDetailMvt)
                            {
                                ruptureLotSansValAvMvt = true;
                            }
                        }

                        // Example: previous entry end 50, this movement enters 10 and exits 0. The
                        // start becomes 50 and the end, computed below, becomes 60.
                        if (ruptureLotSansValAvMvt) // on reprend le totaux de la ligne précendente pour faire les cumuls au fur et a mesure
                        {
                            iterationArticle.StockDebut = lstDonneesARenvoyer[nbLigNonCumul].StockFin;
                            iterationArticle.StockDebutLAP = lstDonneesARenvoyer[nbLigNonCumul].StockFinLAP;
                            if (parametreDonneesIteration.Options.AvecContreValeur)
                            {
                                iterationArticle.StockDebutEnVol = lstDonneesARenvoyer[nbLigNonCumul].StockFinEnVol;
                            }
                            // The total volume is carried over only in advanced mode, because only
                            // that mode fills StockFinTotalEnVol.
                            if (parametreDonneesIteration.Options.EditionAvancee)
                            {
                                iterationArticle.StockDebutTotalEnVol = lstDonneesARenvoyer[nbLigNonCumul].StockFinTotalEnVol;
                            }
                        }
                        else // on reporte le dernier lot du dernier produit pour les cumuls des autres lots
                        if (ruptureReportStockDebut)
                        {
                            // This is the index of the last lot detail of the previous entry. An
                            // empty lot list gives -1, which falls back to deriving the start from
                            // this row's own figures.
                            int nbLigParLotSurDernLigProd = lstDonneesARenvoyer.Count != -1 ? lstDonneesARenvoyer[nbLigNonCumul].LstDetailParLot.Count - 1 : -1;

                            if (nbLigParLotSurDernLigProd != -1)
                            {
                                // The start of this row is the end of the last lot detail of the
                                // previous entry, for quantity, LAP and, when requested, volume.
                                iterationArticle.StockDebut = lstDonneesARenvoyer[nbLigNonCumul].LstDetailParLot[nbLigParLotSurDernLigProd].LotStockFin;
                                iterationArticle.StockDebutLAP = lstDonneesARenvoyer[nbLigNonCumul].LstDetailParLot[nbLigParLotSurDernLigProd].LotStockFinLAP;
                                if (parametreDonneesIteration.Options.AvecContreValeur)
                                {
                                    iterationArticle.StockDebutEnVol = lstDonneesARenvoyer[nbLigNonCumul].LstDetailParLot[nbLigParLotSurDernLigProd].LotStockFinEnVol;
                                }
                            }
                            else //(pour le tout premier article|mouv)
                            {
                                // Here the start is derived with the same relation as for the
                                // period figures: end - entries + exits.
                                iterationArticle.StockDebut = iterationArticle.StockFin - iterationArticle.MvtEntreeQt + iterationArticle.MvtStockSortieQt;
                                iterationArticle.StockDebutLAP = iterationArticle.StockFinLAP - iterationArticle.MvtEntreeLAP + iterationArticle.MvtSortieLAP;
                                if (parametreDonneesIteration.Options.AvecContreValeur)
                                {
                                    iterationArticle.StockDebutEnVol = iterationArticle.StockFinEnVol - iterationArticle.MvtEntreeEnVol + iterationArticle.MvtSortieEnVol;
                                }
                            }
                        }
                    }
                    else //pour le tout premier mvt
                    {
                        // For the very first entry there is nothing to carry over, so the start
                        // comes from this row's period figures. The advanced total volume is
                        // derived the same way.
                        iterationArticle.StockDebut = iterationArticle.StockFin - iterationArticle.MvtEntreeQt + iterationArticle.MvtStockSortieQt;
                        iterationArticle.StockDebutLAP = iterationArticle.StockFinLAP - iterationArticle.MvtEntreeLAP + iterationArticle.MvtSortieLAP;
                        if (parametreDonneesIteration.Options.AvecContreValeur)
                        {
                            iterationArticle.StockDebutEnVol = iterationArticle.StockFinEnVol - iterationArticle.MvtEntreeEnVol + iterationArticle.MvtSortieEnVol;
                        }
                        if (parametreDonneesIteration.Options.EditionAvancee)
                        {
                            iterationArticle.StockDebutTotalEnVol = iterationArticle.StockFinTotalEnVol - iterationArticle.MvtEntreeTotalEnVol + iterationArticle.MvtSortieTotalEnVol;
                        }
                    }

                    // From here on, MvtEntreeQt and MvtStockSortieQt hold this movement's
                    // quantities, not the period totals used in the print tests above.
                    iterationArticle.MvtEntreeQt = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QuantiteMvtEntree");
                    iterationArticle.MvtStockSortieQt = LectureEtConversionDonnees.LitDataReader<double>(dataReader, "QuantiteMvtSortie");
                    // calcul de CSF : que la préf bilan soit cocher ou non le treatement est le même
                    if (UniteLAPObligatoire(parametreDonneesIteration.CritFiltres, parametreDonneesIteration.Options))
                    {
                        // The LAP movement volumes are overwritten only when the LAP unit applies;
                        // otherwise the period values read earlier stay in place.
                        iterationArticle.MvtEntreeLAP = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolumeLAPMvtEntree");
                        iterationArticle.MvtSortieLAP = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolumeLAPMvtSortie");
                    }

                    if (parametreDonneesIteration.Options.AvecContreValeur)
                    {
                        // The volume and total volume movements are overwritten under the same
                        // options that filled their period values.
                        iterationArticle.MvtEntreeEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolumeMvtEntree");
                        iterationArticle.MvtSortieEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolumeMvtSortie");
                    }
                    if (parametreDonneesIteration.Options.ContreValeurTotauxAvances != null)
                    {
                        iterationArticle.MvtEntreeTotalEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolumeMvtTotalEntree");
                        iterationArticle.MvtSortieTotalEnVol = LectureEtConversionDonnees.LitDataReader<decimal>(dataReader, "VolumeMvtTotalSortie");
                    }

                    // The end is recomputed as a running balance from the start just chosen. The
                    // LAP end is recomputed without an option check, from whatever LAP values the
                    // row holds.
                    iterationArticle.StockFin = iterationArticle.StockDebut + iterationArticle.MvtEntreeQt - iterationArticle.MvtStockSortieQt;
                    // calcul de CSF : que la préf bilan soit cocher ou non le treatement est le même
                    iterationArticle.StockFinLAP = iterationArticle.StockDebutLAP + iterationArticle.MvtEntreeLAP - iterationArticle.MvtSortieLAP;

                    if (parametreDonneesIteration.Options.AvecContreValeur)
                    {
                        iterationArticle.StockFinEnVol = iterationArticle.StockDebutEnVol + iterationArticle.MvtEntreeEnVol - iterationArticle.MvtSortieEnVol;
                    }
                    if (parametreDonneesIteration.Options.EditionAvancee)
                    {
                        // The total volume end is recomputed only in advanced mode, matching where
                        // its start was set.
                        iterationArticle.StockFinTotalEnVol = iterationArticle.StockDebutTotalEnVol + iterationArticle.MvtEntreeTotalEnVol - iterationArticle.MvtSortieTotalEnVol;
                    }

                    // Example: start 50, entries 10, so the end is 60, and then the displayed
                    // start is reset to 0. The end already holds the carried total, so the next
                    // entry continues from 60.
                    if (parametreDonneesIteration.Options.EditionSimplifiee && (ruptureLotSansValAvMvt || ruptureReportStockDebut))
                    {
                        iterationArticle.StockDebut = 0;
                        iterationArticle.StockDebutEnVol = 0m;
                        iterationArticle.StockDebutLAP = 0m; // decimal
                    }
                    // cas spécial ne pas cumuler mais prendre les donnée du stock de debut et fin de la derniere ligne cumulé
                    if (parametreDonneesIteration.Options.EditionAvancee && parametreDonneesIteration.Options.EditionJournal)
                    {
                        // This zeroing runs after this row's total volume end was computed from
                        // the previous entry's value. It therefore clears only the previous
                        // entry's total end and this row's total start.
                        if (ruptureLotSansValAvMvt)
                        {
                            lstDonneesARenvoyer[nbLigNonCumul].StockFinTotalEnVol = 0;
                            iterationArticle.StockDebutTotalEnVol = 0;
                        }
                    }
                }

                // Merging takes priority over adding a new entry. It always targets the last
                // entry, which cumulerEdilibre ensures exists.
                if (cumulerEdilibre)
                {
                    CumulerEditionSimplifiee(iterationArticle, lstDonneesARenvoyer[lstDonneesARenvoyer.Count - 1]);
                }
                else if (ajouterLigneTableau)
                {
                    // Ajout de l'itération en cours à la liste globale
                    lstDonneesARenvoyer.Add(iterationArticle);
                }

                // The lot detail is built from this row and added to the last entry in the list.
                // This step expects that entry to have a lot detail list; depending on the flags
                // above, that entry may be this very row.
                if (cumulerDetailParLot)
                {
                    ImpressionStockDonneesDetailParLot instanceDetailParLot = new ImpressionStockDonneesDetailParLot();

                    instanceDetailParLot.NrLot = LectureEtConversionDonnees.LitDataReader<string>(dataReader, "NrLot");

                    // A lot number that is empty or equals the "no indication" code is replaced by
                    // the configured no-lot mention.
                    if (object.Equals(instanceDetailParLot.NrLot, StockCst.CodeLot_cst.SansIndication) || string.IsNullOrEmpty(instanceDetailParLot.NrLot))
                    {
                        instanceDetailParLot.NrLot = parametreDonneesIteration.MentionPasDeLot;
                    }

                    // Copies this row's figures into the lot detail, as set by the simplified
                    // edition type and the journal flag.
                    TransfererEditionSimplifieeLot(iterationArticle, instanceDetailParLot, parametreDonneesIteration.Options.TypeEditionSimplifiee, parametreDonneesIteration.Options.EditionJournal);
                    lstDonneesARenvoyer[lstDonneesARenvoyer.Count - 1].LstDetailParLot.Add(instanceDetailParLot);
                }

            }

            // Reached only for printed rows in the simplified edition. It fills ids that the sort
            // criteria already provide, and may do so even on a row that was merged instead of
            // added.
            if (ligneAImprimer && parametreDonneesIteration.Options.EditionSimplifiee) // si on a pas inseré une ligne correspondante on ignore
            {
                //BR-IW-0038 : produits visé par la contrevaleur: == condi == millesime == cuvee == produit
                //permettre un premier regroupement comptable.
                //uniquement si le filtre est vide
                for (int i = 0; parametreDonneesIteration.CritTris.lstTris != null && i < parametreDonneesIteration.CritTris.lstTris.Count; i++)
                {
                    // MillesimeId is filled from the matching sort criterion only if it is still
                    // empty, that is, when neither DetailArticle nor the advanced fields set it.
                    if ((parametreDonneesIteration.CritTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.Millesime)
                        && (GuidHelper.IsNullOrEmpty(iterationArticle.MillesimeId)))
                    {
                        if (i == 0)
                        {
                            iterationArticle.MillesimeId = iterationArticle.IdCritereTri1;
                        }
                        else if (i == 1)
                        {
                            iterationArticle.MillesimeId = iterationArticle.IdCritereTri2;
                        }
                        else if (i == 2)
                        {
                            iterationArticle.MillesimeId = iterationArticle.IdCritereTri3;
                        }
                        else if (i == 3)
                        {
                            iterationArticle.MillesimeId = iterationArticle.IdCritereTri4;
                        }
                    }

                    // The packaging id is filled from the matching sort criterion, under the same
                    // rule that an existing value is kept.
                    if ((parametreDonneesIteration.CritTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.Condi)
                        && (GuidHelper.IsNullOrEmpty(iterationArticle.CondiProduitId)))
                    {
                        if (i == 0)
                        {
                            iterationArticle.CondiProduitId = iterationArticle.IdCritereTri1;
                        }
                        else if (i == 1)
                        {
                            iterationArticle.CondiProduitId = iterationArticle.IdCritereTri2;
                        }
                        else if (i == 2)
                        {
                            iterationArticle.CondiProduitId = iterationArticle.IdCritereTri3;
                        }
                        else if (i == 3)
                        {
                            iterationArticle.CondiProduitId = iterationArticle.IdCritereTri4;
                        }
                    }

                    // CuveeId may already have been set from the Fam VA columns in the simplified
                    // journal. In that case it is not overwritten here.
                    if ((parametreDonneesIteration.CritTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.Cuvee)
                        && (GuidHelper.IsNullOrEmpty(iterationArticle.CuveeId)))
                    {
                        if (i == 0)
                        {
                            iterationArticle.CuveeId = iterationArticle.IdCritereTri1;
                        }
                        else if (i == 1)
                        {
                            iterationArticle.CuveeId = iterationArticle.IdCritereTri2;
                        }
                        else if (i == 2)
                        {
                            iterationArticle.CuveeId = iterationArticle.IdCritereTri3;
                        }
                        else if (i == 3)
                        {
                            iterationArticle.CuveeId = iterationArticle.IdCritereTri4;
                        }
                    }
                    // DepotId is not nullable, so it takes the criterion's .Value only when that
                    // criterion id is neither null nor empty. Otherwise DepotId keeps its current
                    // value.
                    if ((parametreDonneesIteration.CritTris.lstTris[i] == StockCst.ImpressionStockTriNotionEnum.Depot)
                        && (GuidHelper.IsNullOrEmpty(iterationArticle.DepotId)))
                    {
                        if (i == 0)
                        {
                            if (!GuidHelper.IsNullOrEmpty(iterationArticle.IdCritereTri1))
                            {
                                iterationArticle.DepotId = iterationArticle.IdCritereTri1.Value;
                            }
                        }
                        else if (i == 1)
                        {
                            if (!GuidHelper.IsNullOrEmpty(iterationArticle.IdCritereTri2))
                            {
                                iterationArticle.DepotId = iterationArticle.IdCritereTri2.Value;
                            }
                        }
                        else if (i == 2)
                        {
                            if (!GuidHelper.IsNullOrEmpty(iterationArticle.IdCritereTri3))
                            {
                                iterationArticle.DepotId = iterationArticle.IdCritereTri3.Value;
                            }
                        }
                        else if (i == 3)
                        {
                            if (!GuidHelper.IsNullOrEmpty(iterationArticle.IdCritereTri4))
                            {
                                iterationArticle.DepotId = iterationArticle.IdCritereTri4.Value;
                            }
                        }
                    }
                }

                // When no sort criterion supplied a packaging id, the simplified journal for VA
                // products reads it directly from the CondiProduitId column.
                if (parametreDonneesIteration.Options.EditionSimplifiee && parametreDonneesIteration.Options.EditionJournal && parametreDonneesIteration.CritFiltres.ProduitTypeVA && GuidHelper.IsNullOrEmpty(iterationArticle.CondiProduitId))
                {
                    iterationArticle.CondiProduitId = LectureEtConversionDonnees.LitDataReader<Guid?>(dataReader, "CondiProduitId");
                }
            }
        }

        #endregion
    }
}
