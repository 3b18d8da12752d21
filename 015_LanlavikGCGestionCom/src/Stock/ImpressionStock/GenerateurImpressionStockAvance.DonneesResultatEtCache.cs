/*
 * Builds the column, grouping and sort lists for the advanced stock journal print, runs the stock
 * service query with them, and keeps the result in module caches for the generic print.
 * ChargerDonneesResultat copies the caller's columns and, depending on whether the edition is
 * Simple or movement detail, adds hidden columns that breaks, sorts or checks depend on. It then
 * calls IStockService only while the BusinessResult holds no error. On success, TransfererEnCache
 * fills three caches resolved from the module by description keys, and ViderCache empties those
 * same three caches. AjouterColonneAEditerSaisieMetier builds one visible column from the full
 * field list. A three-step progress dialog runs throughout and is stopped in a finally block.
 */
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using System.Globalization;
using System;
using System.Linq;

namespace Lanlavik.GC.GestionCom.Stock.ImpressionStock
{
    /// <summary>
    /// Classe de génération de listing de l'impression de l'édition avancée du journal de stock
    /// </summary>
    public static partial class GenerateurImpressionStockAvance
    {
        /// <summary>
        /// Méthode permettant de charger les données du résultat de l'édition avancée du journal de stock
        /// </summary>
        /// <param name="ImpressionCritereFiltre">Critères de filtre</param>
        /// <param name="ImpressionOptions">Options d'impression</param>
        /// <param name="AvecSelectionEnum">Sélection retenu pour le filtre</param>
        /// <param name="lstCompleteChampsAEditer">La liste complète des champs à éditer</param>
        /// <param name="Tri1">Le tri 1</param>
        /// <param name="TotalisationTri1">Flag permettant de savoir si l'on doit totaliser le tri 1</param>
        /// <param name="Tri2">Le tri 2</param>
        /// <param name="TotalisationTri2">Flag permettant de savoir si l'on doit totaliser le tri 2</param>
        /// <param name="Tri3">Le tri 3</param>
        /// <param name="TotalisationTri3">Flag permettant de savoir si l'on doit totaliser le tri 3</param>
        /// <param name="Tri4">Le tri 4</param>
        /// <param name="TotalisationTri4">Flag permettant de savoir si l'on doit totaliser le tri 4</param>
        /// <param name="ForcerTris">Flag permettant de savoir si l'on force si tris sont activé</param>
        /// <param name="DetailMvtTri1">Le tri 1 des détails des mouvements</param>
        /// <param name="TotalisationMvtTri1">Flag permettant de savoir si l'on doit totaliser le tri 1 des détails des mouvements</param>
        /// <param name="DetailMvtTri2">Le tri 2 des détails des mouvements</param>
        /// <param name="TotalisationMvtTri2">Flag permettant de savoir si l'on doit totaliser le tri 2 des détails des mouvements</param>
        /// <param name="DetailMvtTri3">Le tri 3 des détails des mouvements</param>
        /// <param name="TotalisationMvtTri3">Flag permettant de savoir si l'on doit totaliser le tri 3 des détails des mouvements</param>
        /// <param name="DetailMvtTri4">Le tri 4 des détails des mouvements</param>
        /// <param name="TotalisationMvtTri4">Flag permettant de savoir si l'on doit totaliser le tri 4 des détails des mouvements</param>
        /// <param name="lstColonnesAEditerInitial">La liste des colonnes à éditées</param>
        /// <param name="champsUniques">Les champs uniques pour l'entête de la liste</param>
        /// <param name="module">L'accès au module GC</param>
        /// <param name="lstColonnesAEditer">La liste des colonnes à éditées modifier</param>
        /// <param name="lstColonnesARegrouper">La liste des colonnes à regrouper complétée</param>
        /// <param name="br">Le résultat de la requete</param>
        /// <returns>Returns the list.</returns>
        public static List<ImpressionStockIterationARTICLE> ChargerDonneesResultat(ImpressionStockCritereFiltre ImpressionCritereFiltre,
                                                                                   ImpressionStockOptions ImpressionOptions,
                                                                                   Dictionary<StockCst.AvecSelectionEnum, StockCst.EditionJournalStockAvanceTypeSelection> AvecSelectionEnum,
                                                                                   List<ImpressionStockAvanceChampAEditer> lstCompleteChampsAEditer,
                                                                                   string Tri1, bool TotalisationTri1,
                                                                                   string Tri2, bool TotalisationTri2,
                                                                                   string Tri3, bool TotalisationTri3,
                                                                                   string Tri4, bool TotalisationTri4,
                                                                                   bool ForcerTris,
                                                                                   string DetailMvtTri1, bool TotalisationMvtTri1,
                                                                                   string DetailMvtTri2, bool TotalisationMvtTri2,
                                                                                   string DetailMvtTri3, bool TotalisationMvtTri3,
                                                                                   string DetailMvtTri4, bool TotalisationMvtTri4,
                                                                                   List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditerInitial,
                                                                                   ImpressionStockChampUnique champsUniques,
                                                                                   IObjectProvider module,
                                                                                   out List<ImpressionStockAvanceColonneAEditer> lstColonnesAEditer,
                                                                                   out List<ImpressionStockAvanceColonneARegrouper> lstColonnesARegrouper,
                                                                                   out BusinessResult br)
        {
            // br gathers the violations added during preparation and the results merged from the
            // stock parameter service and the query; its IsSuccess decides whether the query runs
            // and whether the caches are filled.
            br = new BusinessResult();
            // Starts as an empty list and is returned unchanged when a violation stops the method
            // before the query, so callers must check br rather than rely on an empty list alone.
            var lstIteration = new List<ImpressionStockIterationARTICLE>();

            // Created outside the try so that the finally block can always reach it and call Stop,
            // even when Start or a later step throws.
            Wait w = new Wait();

            try
            {
                // On démarre le sablier pour la requête
                w.Start(WaitDialogMode.Monitored, WaitOptions.NoResult, 3, ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.JaugeTraitement"), ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.JaugeConstruction"));
                // First of the three progress steps announced to Start; the other two follow the
                // preparation and the query.
                w.ProgressOne();

                // Incremented before each use, so the first grouping is named Regroup2, not
                // Regroup1. For example, a depot break plus a totalised Tri1 yields Regroup2 on
                // DepotCode and Regroup3 on the Tri1 field.
                var idRupture = 1; // Permet d'avoir des rupture unique

                lstColonnesARegrouper = new List<ImpressionStockAvanceColonneARegrouper>();

                // Holds field codes in the order the query must sort by; it is passed to
                // ChargerDonneesAImprimerPourEditionAvancee next to the grouping list.
                var LstColATrier = new List<string>();

                #region Préparation listing

                // On rempli la liste des colonnes à éditées en récupérant les propriétés de l'initiale
                lstColonnesAEditer = new List<ImpressionStockAvanceColonneAEditer>();
                // AddRange copies the references, so adding or inserting columns below leaves the
                // caller's list unchanged, but the column objects themselves are shared between
                // both lists.
                lstColonnesAEditer.AddRange(lstColonnesAEditerInitial);

                lstColonnesARegrouper.Clear();
                LstColATrier.Clear();

                // Simple editions use Tri1 to Tri4 and the optional depot break; every other
                // edition type goes through the movement-detail branch, which uses DetailMvtTri1
                // to DetailMvtTri4 or a fixed sort.
                if (ImpressionOptions.TypeEditionAvanceeStock == StockCst.TypeEditionAvanceeStockEnum.Simple)
                {
                    // The depot break is added to the grouping list before any sort-driven
                    // grouping, so DepotCode always holds the first position and the lowest
                    // Regroup number. DepotCode is not added to LstColATrier here.
                    if (ImpressionOptions.RuptureDepotAvance)
                    {
                        // On ajoute la colonne manquante du tri
                        if (lstColonnesAEditer.Find(delegate(ImpressionStockAvanceColonneAEditer col)
                        {
                            return col.NomColonne == "DepotCode";
                        }) == null)
                        {
                            // The hidden DepotCode column takes its data type from the entry with
                            // the same code in lstCompleteChampsAEditer; that entry must exist,
                            // since Find returns null otherwise and reading DataType throws.
                            ImpressionStockAvanceColonneAEditer colAAjouter = new ImpressionStockAvanceColonneAEditer();
                            colAAjouter.NomColonne = "DepotCode";
                            colAAjouter.VisibiliteColonne = false;
                            colAAjouter.DataTypeColonne = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                            {
                                return lst.ChampAEditerCode == colAAjouter.NomColonne;
                            }).DataType;
                            lstColonnesAEditer.Add(colAAjouter);
                        }

                        // Tri 
                        ImpressionStockAvanceColonneARegrouper regroupement = new ImpressionStockAvanceColonneARegrouper();
                        idRupture++;
                        regroupement.NomRegroup = "Regroup" + idRupture.ToString(CultureInfo.InvariantCulture);
                        regroupement.NomColonneARegrouper = "DepotCode";
                        lstColonnesARegrouper.Add(regroupement);
                    }

                    // A Tri code that is empty or absent from the full field list is skipped
                    // without a violation. A found field is always added to the sort list; it only
                    // gets a grouping (and so a subtotal) when its totalisation flag is set. Codes
                    // are not deduplicated, so Tri1 equal to Tri2 adds the field twice to both
                    // lists.
                    if (!string.IsNullOrEmpty(Tri1))
                    {
                        var champ1 = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                        {
                            return lst.ChampAEditerCode == Tri1;
                        });
                        if (champ1 != null)
                        {
                            LstColATrier.Add(champ1.ChampAEditerCode);

                            // On lance la totalisation
                            if (TotalisationTri1)
                            {
                                ImpressionStockAvanceColonneARegrouper regroupement = new ImpressionStockAvanceColonneARegrouper();
                                idRupture++;
                                regroupement.NomRegroup = "Regroup" + idRupture.ToString(CultureInfo.InvariantCulture);
                                regroupement.NomColonneARegrouper = champ1.ChampAEditerCode;
                                lstColonnesARegrouper.Add(regroupement);
                            }
                        }
                    }
                    // Same rule as Tri1, applied to the second sort level; it runs whether or not
                    // Tri1 was set or found.
                    if (!string.IsNullOrEmpty(Tri2))
                    {
                        var champ2 = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                        {
                            return lst.ChampAEditerCode == Tri2;
                        });
                        if (champ2 != null)
                        {
                            LstColATrier.Add(champ2.ChampAEditerCode);

                            // On lance la totalisation
                            if (TotalisationTri2)
                            {
                                ImpressionStockAvanceColonneARegrouper regroupement = new ImpressionStockAvanceColonneARegrouper();
                                idRupture++;
                                regroupement.NomRegroup = "Regroup" + idRupture.ToString(CultureInfo.InvariantCulture);
                                regroupement.NomColonneARegrouper = champ2.ChampAEditerCode;
                                lstColonnesARegrouper.Add(regroupement);
                            }
                        }
                    }
                    // Same rule for the third sort level; its grouping number depends on how many
                    // groupings were created before it.
                    if (!string.IsNullOrEmpty(Tri3))
                    {
                        var champ3 = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                        {
                            return lst.ChampAEditerCode == Tri3;
                        });
                        if (champ3 != null)
                        {
                            LstColATrier.Add(champ3.ChampAEditerCode);

                            // On lance la totalisation
                            if (TotalisationTri3)
                            {
                                ImpressionStockAvanceColonneARegrouper regroupement = new ImpressionStockAvanceColonneARegrouper();
                                idRupture++;
                                regroupement.NomRegroup = "Regroup" + idRupture.ToString(CultureInfo.InvariantCulture);
                                regroupement.NomColonneARegrouper = champ3.ChampAEditerCode;
                                lstColonnesARegrouper.Add(regroupement);
                            }
                        }
                    }
                    // Same rule for the fourth sort level. With only Tri4 totalised and no depot
                    // break, its grouping is named Regroup2.
                    if (!string.IsNullOrEmpty(Tri4))
                    {
                        var champ4 = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                        {
                            return lst.ChampAEditerCode == Tri4;
                        });
                        if (champ4 != null)
                        {
                            LstColATrier.Add(champ4.ChampAEditerCode);

                            // On lance la totalisation
                            if (TotalisationTri4)
                            {
                                ImpressionStockAvanceColonneARegrouper regroupement = new ImpressionStockAvanceColonneARegrouper();
                                idRupture++;
                                regroupement.NomRegroup = "Regroup" + idRupture.ToString(CultureInfo.InvariantCulture);
                                regroupement.NomColonneARegrouper = champ4.ChampAEditerCode;
                                lstColonnesARegrouper.Add(regroupement);
                            }
                        }
                    }
                }
                else
                {
                    // Si on est en mode détails mvt ou si on a des validation qui dépendent de la colonne logiquement le requêteur la renvoi
                    if (lstColonnesAEditer.FirstOrDefault(col => col.NomColonne == "StockDebutMvt" || col.NomColonne == "StockFinMvt"
                        || col.NomColonne == "StockDebutMvtLAP" || col.NomColonne == "StockFinMvtLAP") != null)
                    {
                        // On rajoute l'article 
                        if (lstColonnesAEditer.FirstOrDefault(col => col.NomColonne == "ArtCodeMvt") == null)
                        {
                            // A start or end stock movement column needs the article of each
                            // movement, so ArtCodeMvt is added hidden when it was not selected.
                            // For example, selecting only StockFinMvt adds a hidden ArtCodeMvt
                            // typed from the full field list, which must contain that code.
                            ImpressionStockAvanceColonneAEditer colAAjouter = new ImpressionStockAvanceColonneAEditer();
                            colAAjouter.NomColonne = "ArtCodeMvt";
                            colAAjouter.VisibiliteColonne = false;
                            colAAjouter.DataTypeColonne = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                            {
                                return lst.ChampAEditerCode == colAAjouter.NomColonne;
                            }).DataType;
                            lstColonnesAEditer.Add(colAAjouter);
                        }

                        // On rajoute le millesime si besoin
                        if (lstColonnesAEditer.FirstOrDefault(col => col.NomColonne == "MillesimeMvt") != null)
                        {
                            // On ajoute l'id millesime non visible mais qui sera utilisé pour afficher le code 
                            if (lstColonnesAEditer.FirstOrDefault(col => col.NomColonne == "MillesimeId") == null)
                            {
                                // MillesimeId is added hidden with the fixed data type "A" instead
                                // of a type read from the full field list. It is added only when
                                // MillesimeMvt is selected together with one of the four stock
                                // movement columns.
                                ImpressionStockAvanceColonneAEditer colAAjouter = new ImpressionStockAvanceColonneAEditer();
                                colAAjouter.NomColonne = "MillesimeId";
                                colAAjouter.VisibiliteColonne = false;
                                colAAjouter.DataTypeColonne = "A";
                                lstColonnesAEditer.Add(colAAjouter);
                            }
                        }

                        if (lstColonnesAEditer.FirstOrDefault(col => col.NomColonne == "EtatFiscLibMvt") != null)
                        {
                            // The stock parameters are read only when EtatFiscLibMvt is selected
                            // alongside a stock movement column; otherwise the service is never
                            // resolved.
                            ParamStockUIService paramStockSvc = module.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription);
                            BusinessResult brLocal;
                            ParamStock paramStock = paramStockSvc.DonnerElement(out brLocal);
                            // Merging makes any error from reading the parameters fail br, which
                            // alone skips the query further down.
                            br.Merge(brLocal);

                            // When the parameters could not be read or came back null, no
                            // violation about the fiscal state column is added here; only the
                            // merged result can then stop the query.
                            if (br.IsSuccess && paramStock != null)
                            {
                                if (!paramStock.StockPhyBtParFisca) // Sinon impossible de l'activer
                                    br.Violations.Add(BusinessErrorKindsGestionCom.ImpressionAvanceeStock.SelectionColEtatFiscMvtImpossible, BusinessViolationLevel.Error,
                                        BusinessErrorResGestionCom.ImpressionAvanceeStock.SelectionColEtatFiscMvtImpossible);
                            }
                        }

                        // LotCodeMvt with a stock movement column is refused with an error
                        // violation when lot management in articles is not visible. That violation
                        // stops the query but does not end preparation, so the column lists are
                        // still built and returned.
                        if (lstColonnesAEditer.FirstOrDefault(col => col.NomColonne == "LotCodeMvt") != null &&
                           !VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.GestionDesLotsDansArticles).Visible)
                            br.Violations.Add(BusinessErrorKindsGestionCom.ImpressionAvanceeStock.SelectionColLotCodeMvtImpossible, BusinessViolationLevel.Error,
                                             BusinessErrorResGestionCom.ImpressionAvanceeStock.SelectionColLotCodeMvtImpossible);
                    }

                    // Without forced sorting, the movement-detail sort levels follow the same
                    // rules as the Simple branch: unknown codes are ignored, every found field is
                    // sorted, and a grouping is created only when its totalisation flag is set.
                    if (!ForcerTris)
                    {
                        // First detail sort level; the depot break option is not consulted in this
                        // branch, so idRupture reaches at most 5 here.
                        if (!string.IsNullOrEmpty(DetailMvtTri1))
                        {
                            var champ1 = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                            {
                                return lst.ChampAEditerCode == DetailMvtTri1;
                            });
                            if (champ1 != null)
                            {
                                LstColATrier.Add(champ1.ChampAEditerCode);

                                // On lance la totalisation
                                if (TotalisationMvtTri1)
                                {
                                    ImpressionStockAvanceColonneARegrouper regroupement = new ImpressionStockAvanceColonneARegrouper();
                                    idRupture++;
                                    regroupement.NomRegroup = "Regroup" + idRupture.ToString(CultureInfo.InvariantCulture);
                                    regroupement.NomColonneARegrouper = champ1.ChampAEditerCode;
                                    lstColonnesARegrouper.Add(regroupement);
                                }
                            }
                        }
                        // Second detail sort level, independent of whether the first one was set.
                        if (!string.IsNullOrEmpty(DetailMvtTri2))
                        {
                            var champ2 = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                            {
                                return lst.ChampAEditerCode == DetailMvtTri2;
                            });
                            if (champ2 != null)
                            {
                                LstColATrier.Add(champ2.ChampAEditerCode);

                                // On lance la totalisation
                                if (TotalisationMvtTri2)
                                {
                                    ImpressionStockAvanceColonneARegrouper regroupement = new ImpressionStockAvanceColonneARegrouper();
                                    idRupture++;
                                    regroupement.NomRegroup = "Regroup" + idRupture.ToString(CultureInfo.InvariantCulture);
                                    regroupement.NomColonneARegrouper = champ2.ChampAEditerCode;
                                    lstColonnesARegrouper.Add(regroupement);
                                }
                            }
                        }
                        // Third detail sort level.
                        if (!string.IsNullOrEmpty(DetailMvtTri3))
                        {
                            var champ3 = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                            {
                                return lst.ChampAEditerCode == DetailMvtTri3;
                            });
                            if (champ3 != null)
                            {
                                LstColATrier.Add(champ3.ChampAEditerCode);

                                // On lance la totalisation
                                if (TotalisationMvtTri3)
                                {
                                    ImpressionStockAvanceColonneARegrouper regroupement = new ImpressionStockAvanceColonneARegrouper();
                                    idRupture++;
                                    regroupement.NomRegroup = "Regroup" + idRupture.ToString(CultureInfo.InvariantCulture);
                                    regroupement.NomColonneARegrouper = champ3.ChampAEditerCode;
                                    lstColonnesARegrouper.Add(regroupement);
                                }
                            }
                        }
                        // Fourth detail sort level; the order of these four blocks is the order of
                        // LstColATrier sent to the query.
                        if (!string.IsNullOrEmpty(DetailMvtTri4))
                        {
                            var champ4 = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                            {
                                return lst.ChampAEditerCode == DetailMvtTri4;
                            });
                            if (champ4 != null)
                            {
                                LstColATrier.Add(champ4.ChampAEditerCode);

                                // On lance la totalisation
                                if (TotalisationMvtTri4)
                                {
                                    ImpressionStockAvanceColonneARegrouper regroupement = new ImpressionStockAvanceColonneARegrouper();
                                    idRupture++;
                                    regroupement.NomRegroup = "Regroup" + idRupture.ToString(CultureInfo.InvariantCulture);
                                    regroupement.NomColonneARegrouper = champ4.ChampAEditerCode;
                                    lstColonnesARegrouper.Add(regroupement);
                                }
                            }
                        }
                    }
                    // Si le tri est forcé, l'utilisateur doit voir les lignes empilés sur les bons articles
                    else
                    {
                        // Forced sorting ignores DetailMvtTri1 to DetailMvtTri4 and sorts on nine
                        // fixed movement fields, ending with DateMvt, and creates no grouping, so
                        // no subtotals. Each of these codes must exist in the full field list for
                        // the hidden-column step below.
                        LstColATrier.Add("SocieteCodeMvt");
                        LstColATrier.Add("DepotCodeMvt");
                        LstColATrier.Add("ArtCodeMvt");
                        LstColATrier.Add("CondiCodeMvt");
                        LstColATrier.Add("MillesimeMvt");
                        LstColATrier.Add("CuveeCodeCompoMvt");
                        LstColATrier.Add("EtatFiscLibMvt");
                        LstColATrier.Add("DetDroitLibMvt");
                        LstColATrier.Add("DateMvt");
                    }
                }

                // Every grouped field must be a column of the query. Missing ones are inserted
                // hidden at index 0, with label, type and width taken from the full field list.
                // Each insert goes in front of the previous one: if Regroup2 on A and Regroup3 on
                // B are both missing, the list starts with B, then A.
                foreach (var colARegrouper in lstColonnesARegrouper)
                {
                    // On ajoute la colonne manquante à colonne à éditer
                    if (lstColonnesAEditer.Find(delegate(ImpressionStockAvanceColonneAEditer col)
                    {
                        return col.NomColonne == colARegrouper.NomColonneARegrouper;
                    }) == null)
                    {
                        ImpressionStockAvanceColonneAEditer colAAjouter = new ImpressionStockAvanceColonneAEditer();
                        colAAjouter.NomColonne = colARegrouper.NomColonneARegrouper;
                        colAAjouter.VisibiliteColonne = false;
                        colAAjouter.LibelleColonne = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                        {
                            return lst.ChampAEditerCode == colARegrouper.NomColonneARegrouper;
                        }).ChampAEditerLibelle;
                        colAAjouter.DataTypeColonne = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                        {
                            return lst.ChampAEditerCode == colARegrouper.NomColonneARegrouper;
                        }).DataType;
                        // Width comes from DefinirTailleColonnes for the column code, as
                        // AjouterColonneAEditerSaisieMetier also does when it receives a width of
                        // 0.
                        colAAjouter.LargeurColonne = DefinirTailleColonnes(colAAjouter.NomColonne);
                        lstColonnesAEditer.Insert(0, colAAjouter);
                    }
                }

                // On ajoute les colonnes utilisés pour le tri
                foreach (var colATrier in LstColATrier)
                {
                    // Sort fields still missing are appended hidden at the end with a data type
                    // only, no label or width. Because the grouping loop runs first, a field that
                    // is both sorted and grouped is found here and is not added twice.
                    if (lstColonnesAEditer.Find(delegate(ImpressionStockAvanceColonneAEditer col)
                        {
                            return col.NomColonne == colATrier;
                        }) == null)
                    {
                        ImpressionStockAvanceColonneAEditer colAAjouter = new ImpressionStockAvanceColonneAEditer();
                        colAAjouter.NomColonne = colATrier;
                        colAAjouter.VisibiliteColonne = false;
                        colAAjouter.DataTypeColonne = lstCompleteChampsAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                        {
                            return lst.ChampAEditerCode == colATrier;
                        }).DataType;
                        lstColonnesAEditer.Add(colAAjouter);
                    }
                }
                #endregion

                // Second progress step, marking the end of preparation and the start of the data
                // search.
                w.Status = ApplicationResources.Instance.GetString("GestionCom.Stock.ImpressionStockAvanceeForm.JaugeRecherche");
                w.ProgressOne();

                // On lance le requêteur si les champs à éditer sont valides
                if (br.IsSuccess)
                {
                    BusinessResult brCharger;
                    // The query receives the completed column list, the groupings and the sort
                    // order, together with the filter, the options and the selection map, all
                    // passed through unchanged.
                    lstIteration = ServiceProviderHelper<IStockService>.Instance.ChargerDonneesAImprimerPourEditionAvancee(lstColonnesAEditer,
                                    lstColonnesARegrouper,
                                    LstColATrier,
                                    ImpressionCritereFiltre,
                                    ImpressionOptions,
                                    AvecSelectionEnum,
                                    out brCharger);

                    // Merging here means a failed query leaves br failing, which keeps the caches
                    // untouched below.
                    br.Merge(brCharger);

                    // Si le rétour est sans erreur on récupère les listes et on les transfère en cache
                    if (br.IsSuccess)
                    {
                        // The caches are filled only after a successful query; on any error they
                        // are not touched by this method.
                        TransfererEnCache(lstColonnesARegrouper, lstIteration, champsUniques, module);
                    }
                }

                // Third and last progress step, reached only when no exception was raised.
                w.ProgressOne();
            }
            finally
            {
                // Closes the progress dialog on every exit path, including an exception thrown by
                // the query or by a failed Find during preparation.
                w.Stop();
            }

            // The out lists are assigned inside the try, so they hold their prepared contents here
            // even when br reports an error.
            return lstIteration;
        }

        /// <summary>
        /// Méthode permettant de transférer les donnée en cache
        /// </summary>
        /// <param name="lstColonnesARegrouper">Les colonnes à regrouper</param>
        /// <param name="lstIteration">Les données de l'impression</param>
        /// <param name="champsUniques">Les champs uniques pour l'entête de la liste</param>
        /// <param name="module">L'accès au module GC</param>
        private static void TransfererEnCache(List<ImpressionStockAvanceColonneARegrouper> lstColonnesARegrouper, List<ImpressionStockIterationARTICLE> lstIteration, ImpressionStockChampUnique champsUniques, IObjectProvider module)
        {
            // On concerve les informations en cache pour l'impression générique
            Cache<int, ImpressionStockAvanceColonneARegrouper> cacheTriAvancee = module.InstanceFor<Cache<int, ImpressionStockAvanceColonneARegrouper>>(Impressions.ImpressionStockRG.ImpressionStockRuptureCacheDescription);
            // The three caches come from the module through the same description keys that
            // ViderCache uses, so both methods work on the same shared state.
            Cache<int, ImpressionStockIterationARTICLE> cacheIteration = module.InstanceFor<Cache<int, ImpressionStockIterationARTICLE>>(Impressions.ImpressionStockRG.ImpressionStockIterationARTICLECacheDescription);
            Cache<int, ImpressionStockChampUnique> cacheChampsUnique = module.InstanceFor<Cache<int, ImpressionStockChampUnique>>(Impressions.ImpressionStockRG.ImpressionStockChampUniqueCacheDescription);
            // The whole iteration list is added at once; this method only adds and never clears,
            // so emptying the caches is left to ViderCache.
            cacheIteration.Add(lstIteration);
            // The unique header fields are cached as passed in, with no check for null.
            cacheChampsUnique.Add(champsUniques);

            // On ajoute les colonnes à régrouper en cache
            var id = 1;
            // Ids are renumbered from 1 in list order, apart from the Regroup numbers. With a
            // depot break and a totalised Tri1, the groups named Regroup2 and Regroup3 get Ids 1
            // and 2. The objects are the ones in the caller's out list, so the caller sees these
            // Ids as well.
            foreach (var colonneARegrouper in lstColonnesARegrouper)
            {
                colonneARegrouper.Id = id;
                id++;
                cacheTriAvancee.Add(colonneARegrouper);
            }
        }

        /// <summary>
        /// Méthode permettant de vider les caches utilisées
        /// </summary>
        /// <param name="module">L'accès au module GC</param>
        public static void ViderCache(IObjectProvider module)
        {
            // Resolves the same three caches as TransfererEnCache through the same description
            // keys.
            Cache<int, ImpressionStockAvanceColonneARegrouper> cacheTriAvancee = module.InstanceFor<Cache<int, ImpressionStockAvanceColonneARegrouper>>(Impressions.ImpressionStockRG.ImpressionStockRuptureCacheDescription);
            Cache<int, ImpressionStockIterationARTICLE> cacheIteration = module.InstanceFor<Cache<int, ImpressionStockIterationARTICLE>>(Impressions.ImpressionStockRG.ImpressionStockIterationARTICLECacheDescription);
            Cache<int, ImpressionStockChampUnique> cacheChampsUnique = module.InstanceFor<Cache<int, ImpressionStockChampUnique>>(Impressions.ImpressionStockRG.ImpressionStockChampUniqueCacheDescription);

            // All three caches are cleared in one call, so iterations, groupings and unique header
            // fields are emptied together.
            cacheIteration.Clear();
            cacheTriAvancee.Clear();
            cacheChampsUnique.Clear();
        }

        /// <summary>
        /// Méthode privée permettant de gèrer les colonnes à éditer pour la requete principale (également modifié dans le requeteur)
        /// </summary>
        /// <param name="nomColonne">Le nom de la colonne</param>
        /// <param name="largeur">La largeur de la colonne (0 pour la largeur par défaut)</param>
        /// <param name="lstCompleteAEditer">La liste complète des champs à éditer</param>
        /// <param name="lstColonneAEditer">La liste des colonnes à éditer</param>
        static void AjouterColonneAEditerSaisieMetier(string nomColonne, int largeur, List<ImpressionStockAvanceChampAEditer> lstCompleteAEditer, List<ImpressionStockAvanceColonneAEditer> lstColonneAEditer)
        {
            // When the code is absent from the full field list, nothing is added and no error is
            // reported. When it is present, the same entry is looked up again for the label and
            // the data type.
            if (lstCompleteAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
            {
                return lst.ChampAEditerCode == nomColonne;
            }) != null)
            {
                ImpressionStockAvanceColonneAEditer colonne = new ImpressionStockAvanceColonneAEditer();

                colonne.NomColonne = nomColonne;
                // Unlike the hidden helper columns added during loading, columns built here are
                // visible.
                colonne.VisibiliteColonne = true;
                colonne.LibelleColonne = lstCompleteAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                {
                    return lst.ChampAEditerCode == colonne.NomColonne;
                }).ChampAEditerLibelle;
                colonne.DataTypeColonne = lstCompleteAEditer.Find(delegate(ImpressionStockAvanceChampAEditer lst)
                {
                    return lst.ChampAEditerCode == colonne.NomColonne;
                }).DataType;

                // A width of 0 falls back to DefinirTailleColonnes: largeur 0 gives the default
                // width for nomColonne, while largeur 120 keeps 120.
                colonne.LargeurColonne = largeur != 0 ? largeur : DefinirTailleColonnes(colonne.NomColonne);

                // Appended at the end, so the caller's call order is the column order of the list.
                lstColonneAEditer.Add(colonne);
            }
        }
    }
}
