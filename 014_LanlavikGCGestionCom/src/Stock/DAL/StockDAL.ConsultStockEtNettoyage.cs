/*
 * Builds stock-consultation views for a product or for a set of queries, and deletes a product's
 * stock rows. The product method loads the product and its family, checks that it has stock, and
 * picks a consultation type from the product type. It then queries stock level by level through
 * the sort criteria, nesting each level under the element that matches the product. Two other
 * methods run queries in one session: one returns de-duplicated product codes, the other returns
 * one result list per query. Two private methods delete the product's stock rows with a lot or
 * without a lot, with optional filtering on the bulk packaging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using System.Data.SqlClient;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;

namespace Lanlavik.GC.GestionCom.Stock.DAL
{
    public static partial class StockDAL
    {
        /// <summary>
        /// Returns a nested tree of stock elements leading down to the given product, or null when
        /// parameters, product, family or stock unit are missing or when no stock exists. Each
        /// query call goes through DonnerListeConsultStockElementSuivantCritere, and everything
        /// runs inside one data-access session.
        /// </summary>
        public static List<ConsultStockElement> DonnerListeConsultStockElementSuivantProduitId(Guid ProduitId, Guid? societeId, Guid? depotId, ConsultStockParam parametre, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDerniereEcriture, BusinessResult businessResult)
        {
            // Outputs get defaults first so that every early return leaves them assigned; nothing
            // below sets autresPagesACharger again.
            autresPagesACharger = false;
            dtDerniereEcriture = DateTime.MinValue;

            List<ConsultStockElement> liste = new List<ConsultStockElement>();
            List<ConsultStockElement> sousListe;

            Produit produitACharger = null;
            FamArt famArtProduit = null;

            // listeResult is the level currently being filled. It starts as the root list and
            // later points at the Details of the element matched for the product, so each deeper
            // query nests under its parent.
            List<ConsultStockElement> listeResult = liste;

            #region preparation ConsultStockRequete - stock a rechercher

            ConsultStockRequete requete = new ConsultStockRequete();
            requete.ConsultStockCriteresInfo = new ConsultStockCriteresInfo();

            // Depot
            if (!GuidHelper.IsNullOrEmpty(depotId))
            {
                // A depot or company filter is added only when a non-empty id is given; otherwise
                // the query covers all depots or companies.
                requete.ListeDepots.Items.Add(new GuidContainer() { GuidId = depotId.Value });
            }

            // Societe
            if (!GuidHelper.IsNullOrEmpty(societeId))
            {
                requete.ListeSocietes.Items.Add(new GuidContainer() { GuidId = societeId.Value });
            }

            // parametre
            if (parametre == null)
            {
                // When the caller passes no parameters they are loaded from the stock module, and
                // without them the consultation cannot be built.
                parametre = ParamStockDAL.ChargerConsultStockParam(businessResult);

                if (parametre == null || !businessResult.IsSuccess)
                {
                    return null; // inutile sans param du module
                }
            }

            // Finalises the sorting criteria list of the given or reloaded parameters before
            // anything reads it.
            ConsultStockRules.DonnerListeCriteresTriFinaux(parametre.CriteresTri);
            #endregion préparation ConsultStockRequete

            // Every early return below completes the session only while businessResult still
            // reports success, so a failed load leaves the session uncompleted when it is
            // disposed.
            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                #region apres clic sur un produit


                // récuperation du produit
                produitACharger = ProduitDAL.ChargerProduitParId(ProduitId, businessResult);

                // A failed load and a missing product both end here. The session is completed only
                // in the second case.
                if (!businessResult.IsSuccess || produitACharger == null)
                {
                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                    return null;
                }

                // récuperation de sa famille
                if (GuidHelper.IsNullOrEmpty(produitACharger.FamPdtId))
                {
                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                    return null;  // pas possible d'avoir un produit sans famille de produit
                }

                // A product must have a family; its TypeFamArt decides the consultation type of
                // sellable products further down.
                famArtProduit = FamArtDAL.ChargerParId(produitACharger.FamPdtId.Value, businessResult);

                if (famArtProduit == null || !businessResult.IsSuccess)
                {
                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                    return null;  // pas possible d'avoir un produit sans famille de produit
                }


                // récuperation des unite qui definissent le stock (Unite de stock)
                if (string.IsNullOrEmpty(produitACharger.UniteStockId))
                {
                    if (businessResult.IsSuccess)
                    {
                        session.Complete();
                    }
                    return null; // pas possible d'avoir un produit sans Unité de stock
                }

                if (businessResult.IsSuccess)
                {

                    #region verification existance Stock pour ce produit

                    // Stock is first checked across all companies and depots. The scoped check
                    // runs only when a company or depot filter was given, so a product with stock
                    // elsewhere still gets the ProduitSansStock warning and a null result.
                    if (!ExisterProduitStockToutConfondu(ProduitId, businessResult) || !businessResult.IsSuccess)
                    {
                        if (businessResult.IsSuccess)
                        {
                            businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ProduitSansStock, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.ProduitSansStock);
                        }
                        if (businessResult.IsSuccess)
                        {
                            session.Complete();
                        }
                        return null;
                    }
                    else if (!GuidHelper.IsNullOrEmpty(societeId) || !GuidHelper.IsNullOrEmpty(depotId))
                    {
                        // Unlike the general check above, this warning is added without first
                        // testing businessResult.
                        if (!ExisterProduitStockToutConfondu(ProduitId, societeId, depotId, businessResult))
                        {
                            businessResult.Violations.Add(BusinessErrorKindsGestionCom.Stock.ProduitSansStock, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.ProduitSansStock);
                            if (businessResult.IsSuccess)
                            {
                                session.Complete();
                            }
                            return null;
                        }
                    } 
                    #endregion

                    // determination du type de produit
                    if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
                    {
                        // Product types map one to one onto consultation types; a type matching
                        // none of these branches leaves ConsultStockTypeProduit at its initial
                        // value.
                        requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.Capsule;
                    }
                    else if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.CONDITIONNEMENT)
                    {
                        requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.Conditionnement;
                    }
                    else if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.EMBALLAGE)
                    {
                        requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.Emballage;
                    }
                    else if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.PALETTE)
                    {
                        requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.Palette;
                    }
                    else if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC)
                    {
                        requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.Vinalc;
                    }
                    else if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE)
                    {
                        requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.PdtOeno;
                    }
                    else if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.CUVE_PRODUIT_ENTRETIEN)
                    {
                        requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.PdtEntretien;
                    }
                    else if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL)
                    {
                        requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.PdtAdditif;
                    }
                    else if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.MATIERE_SECHE)
                    {
                        requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.PdtMatiereSeche;
                    }
                    else if (produitACharger.TypeProduitId == ProduitCst.TypeProduit.COMMERCIALISABLE ||
                        produitACharger.TypeProduitId == ProduitCst.TypeProduit.NON_COMMERCIALISABLE)
                    {
                        // comportement spécifique si la famille est une famille de d'unité de vin alcool
                        if (famArtProduit.TypeFamArt == ProduitCst.FamArtTypeFamille.FAMILLE_VIN_ALCOOL)
                        {
                            // For sellable and non-sellable products, a wine-alcohol family wins
                            // over the Structure flag. A structured product in such a family is
                            // consulted as Vinalc, not as PdtStockInfoStructure.
                            requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.Vinalc;
                        }
                        // si le produit est structuré defini comme tel
                        else if (produitACharger.Structure)
                        {

                            requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.PdtStockInfoStructure;
                        }
                        else
                        {
                            requete.ConsultStockCriteresInfo.ConsultStockTypeProduit = ConsultStockTypeProduit.PdtPropre;
                        }
                    }
                }

                #endregion apres clic sur un produit

               // détection d'un type de produit qui se base sur tous les critères (pdt_propre)
                if (! StockRules.TypeProduitBaseSurConsultStockCritere(requete.ConsultStockCriteresInfo.ConsultStockTypeProduit))
                {
                    // For types that StockRules does not base on the sort criteria, the request is
                    // set up from the product itself and queried directly rather than level by
                    // level.
                    ConsultStockRules.InitialiserRequetePourAutresArticlesSuivantProduit(requete, produitACharger);

                    if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.PdtPropre)
                    {
                        // ajout suplémentaire pour plateau
                        requete.ConsultStockCritere = ConsultStockCritere.Familles;

                        // For PdtPropre, the families level is loaded first. The product listing
                        // is then attached under the element of the product's own family.
                        liste.AddRange(DonnerListeConsultStockElementSuivantCritere(requete, parametre, out dtDerniereEcriture, businessResult));

                        if (liste.FirstOrDefault(elt => elt.IdTechnique==produitACharger.FamPdtId) != null)
                        {
                            // The family element is searched by IdTechnique against FamPdtId. When
                            // no such element exists, the listing query is skipped and only the
                            // families level is returned.
                            List<ConsultStockElement> sousListeToutConfonduPourLotDeLaFamille = liste.FirstOrDefault(elt => elt.IdTechnique==produitACharger.FamPdtId).Details;

                            requete.ConsultStockCritere = ConsultStockCritere.Listing;

                            if (sousListeToutConfonduPourLotDeLaFamille != null)
                            {                                      
                                // Listing rows are appended to the family element's Details only
                                // when that list exists.
                                sousListeToutConfonduPourLotDeLaFamille.AddRange(DonnerListeConsultStockElementSuivantCritere(requete, parametre, out dtDerniereEcriture, businessResult));
                            }
                        }
                    }
                    else
                    {
                        liste.AddRange(DonnerListeConsultStockElementSuivantCritere(requete, parametre, out dtDerniereEcriture, businessResult));
                    }
                }
                else
                {
                    #region dans le cas des type de produit qui se base sur tous les critères (pdt_propre)

                    // Listing is always added as the final level so that the drill-down ends at
                    // the product rows. This adds to the list held by parametre, so a caller that
                    // passed parametre sees the extra entry afterwards.
                    parametre.CriteresTri.Add(ConsultStockCritere.Listing);
                    ConsultStockElement unEltPrecedent;

                    // For criteria [Familles, Millesimes, Listing], the families are queried into
                    // the root list and the product's family is found. FamPdtId is set as a
                    // filter, and the next query fills that family's Details with millesimes. The
                    // same step then gives the product rows, where the loop stops.
                    foreach (ConsultStockCritere unCritereTri in parametre.CriteresTri)
                    {
                        requete.ConsultStockCritere = unCritereTri;
                        // Reset on each pass, so a criterion that finds no match for the product
                        // ends the loop at that level.
                        unEltPrecedent = null;
                        sousListe = DonnerListeConsultStockElementSuivantCritere(requete, parametre, out dtDerniereEcriture, businessResult);

                        // An empty level stops the drill-down, and the levels already built are
                        // returned as they are.
                        if (EnumerableHelper.IsNullOrEmpty(sousListe))
                        {
                            // arret
                            break;
                        }

                        // A failed query adds nothing, but the loop still goes on to search the
                        // current level.
                        if (businessResult.IsSuccess)
                        {
                            listeResult.AddRange(sousListe);
                        }

                        switch (unCritereTri)
                        {
                            case ConsultStockCritere.Familles:
                                // FamPdtId is known to be non-empty here because products without
                                // a family returned earlier.
                                requete.ConsultStockCriteresInfo.FamPdtId = produitACharger.FamPdtId.Value;

                                // react
                                if (produitACharger.FamPdtId.HasValue)
                                {
                                    // Filters are set on the shared request before the next pass,
                                    // so each deeper query is restricted by every value matched
                                    // above it.
                                    unEltPrecedent = listeResult.FirstOrDefault(c => c.IdTechnique == produitACharger.FamPdtId);
                                }
                                break;

                            case ConsultStockCritere.Millesimes:
                                requete.ConsultStockCriteresInfo.MillesimeId = produitACharger.MillesimeId;

                                // react
                                if (produitACharger.MillesimeId.HasValue)
                                {
                                    unEltPrecedent = listeResult.FirstOrDefault(c => c.IdTechnique == produitACharger.MillesimeId);
                                }
                                break;

                            case ConsultStockCritere.Conditionnements:
                                requete.ConsultStockCriteresInfo.CondiId = produitACharger.CondiProduitId;

                                // react
                                if (produitACharger.CondiProduitId.HasValue)
                                {
                                    unEltPrecedent = listeResult.FirstOrDefault(c => c.IdTechnique == produitACharger.CondiProduitId);
                                }
                                break;

                            case ConsultStockCritere.Cuvees:
                                requete.ConsultStockCriteresInfo.CuveeId = produitACharger.CuveeId;

                                // react
                                if (produitACharger.CuveeId.HasValue)
                                {
                                    unEltPrecedent = listeResult.FirstOrDefault(c => c.IdTechnique == produitACharger.CuveeId);
                                }
                                break;

                            case ConsultStockCritere.Emballages:
                                requete.ConsultStockCriteresInfo.EmballageId = produitACharger.EmballageId;

                                // react
                                if (produitACharger.EmballageId.HasValue)
                                {
                                    unEltPrecedent = listeResult.FirstOrDefault(c => c.IdTechnique == produitACharger.EmballageId);
                                }
                                break;


                            // Characteristic levels are matched on IdString, not IdTechnique. A
                            // null Car value matches an element whose IdString is also null.
                            case ConsultStockCritere.Carac1:
                                requete.ConsultStockCriteresInfo.Carac1 = produitACharger.Car1;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString==produitACharger.Car1);
                                break;

                            case ConsultStockCritere.Carac2:
                                requete.ConsultStockCriteresInfo.Carac2 = produitACharger.Car2;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString == produitACharger.Car2);
                                break;

                            case ConsultStockCritere.Carac3:
                                requete.ConsultStockCriteresInfo.Carac3 = produitACharger.Car3;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString == produitACharger.Car3);
                                break;

                            case ConsultStockCritere.Carac4:
                                requete.ConsultStockCriteresInfo.Carac4 = produitACharger.Car4;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString == produitACharger.Car4);
                                break;

                            case ConsultStockCritere.Carac5:
                                requete.ConsultStockCriteresInfo.Carac5 = produitACharger.Car5;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString == produitACharger.Car5);
                                break;

                            case ConsultStockCritere.Carac6:
                                requete.ConsultStockCriteresInfo.Carac6 = produitACharger.Car6;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString == produitACharger.Car6);
                                break;

                            case ConsultStockCritere.Carac7:
                                requete.ConsultStockCriteresInfo.Carac7 = produitACharger.Car7;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString == produitACharger.Car7);
                                break;

                            case ConsultStockCritere.Carac8:
                                requete.ConsultStockCriteresInfo.Carac8 = produitACharger.Car8;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString == produitACharger.Car8);
                                break;

                            case ConsultStockCritere.Carac9:
                                requete.ConsultStockCriteresInfo.Carac9 = produitACharger.Car9;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString == produitACharger.Car9);
                                break;

                            case ConsultStockCritere.Couleurs:
                                // recup de la couleur via le vin alcool de la famille
                                if (requete.ConsultStockCriteresInfo.ConsultStockTypeProduit == ConsultStockTypeProduit.Vinalc)
                                {
                                    // The colour comes from the wine-alcohol record of the
                                    // product's family and is only looked up for Vinalc
                                    // consultations. In every other case CouleurId is null, and
                                    // the level is matched against an element with a null
                                    // IdString.
                                    VinAlc unVinAlc = VinAlcDAL.ChargerVinAlcParId(famArtProduit.VinAlcId, VinAlcChargementEnum.VinAlc_Lignes, businessResult);

                                    if (unVinAlc != null && businessResult.IsSuccess)
                                    {
                                        requete.ConsultStockCriteresInfo.CouleurId = unVinAlc.CouleurId;
                                    }
                                    else
                                    {
                                        requete.ConsultStockCriteresInfo.CouleurId = null;
                                    }
                                }
                                else
                                {
                                    requete.ConsultStockCriteresInfo.CouleurId = null;
                                }

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdString == requete.ConsultStockCriteresInfo.CouleurId);
                                break;

                            // detail du produit
                            case ConsultStockCritere.Listing:
                                // The product rows are matched on the product's own id, and
                                // elements without an IdTechnique are excluded from the match.
                                requete.ConsultStockCriteresInfo.ProduitId = produitACharger.Id;

                                // react
                                unEltPrecedent = listeResult.FirstOrDefault(c => c.IdTechnique != null && c.IdTechnique == produitACharger.Id);
                                break;


                            case ConsultStockCritere.Lots:
                                // Reaching a Lots criterion aborts the whole consultation with an
                                // exception.
                                throw new Exception("Lot not implemented");

                            // None sets no filter and no matched element, so the loop stops once
                            // this level has been added.
                            case ConsultStockCritere.None: // pour LaTitude seul, un critere gere comme un article de stock infosupp
                                break;
                        }

                        // When no element at this level matches the product, there is no parent to
                        // nest the next level under.
                        if (unEltPrecedent == null)
                        {
                            // arret
                            break;
                        }

                        // The next level's results go into the matched element's Details.
                        listeResult = unEltPrecedent.Details;

                        // Listing is the deepest level, so any criteria after it are ignored.
                        if (unCritereTri == ConsultStockCritere.Listing)
                        {
                            break;
                        }
                    }

                    #endregion
                }

                // Reached after both branches; the session is completed only when no step failed.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }

            } // using auto close

            // The root list is returned. With the level-by-level walk, deeper levels are reached
            // only through the Details of the matched elements.
            return liste;
        }
        
        /// <summary>
        /// Returns the distinct product ids and codes in the stock matched by the request, ordered
        /// by code. It returns null when the request has no sort criterion or when any step fails.
        /// </summary>
        public static List<IdTechniqueCode> DonnerListeCodeProduitsSuivantConsultStockRequete(ConsultStockRequete requete, ConsultStockParam parametre, BusinessResult businessResult)
        {
            // Sort criteria are finalised on the parameter list before any SQL is built from them.
            ConsultStockRules.DonnerListeCriteresTriFinaux(parametre.CriteresTri);

            List<IdTechniqueCode> liste = new List<IdTechniqueCode>();

            // requete principale Select
            string reqsqlSelect = String.Empty;

            // requete principale where
            string reqsqlWhere = String.Empty;

            // sqlSelectTotal
            string reqsqlTotal = String.Empty;

            // requete from
            string reqsqlFrom = String.Empty;

            // requete trie
            string reqsqlTrie = String.Empty;

            #region Choix des colonnes et from (a partir du premier critere de tri sur le tri pour les details

            //createur de stock a nul part ailleurs 24/01/2017 hack pr éviter un crash en choissant stock dans le menu gestion sans avoir configuré le module stk
            if (requete.ConsultStockCritere == null)
            {
                // A request with no sort criterion cannot produce stock columns, so an error is
                // recorded instead of running a query.
                businessResult.AddError(BusinessErrorKindsGestionCom.ConsultStockParam.CritereTriObligatoire, BusinessErrorResGestionCom.ConsultStockParam.CritereTriObligatoire);
                return null; // pas possible d'avoir un stock sans critère de tri
            }

            // The request's criterion is swapped temporarily. Columns, FROM and GROUP BY are built
            // as for a product listing, while the WHERE keeps the caller's criterion; the original
            // value is restored afterwards.
            ConsultStockCritere? dernierCritere = requete.ConsultStockCritere;
            requete.ConsultStockCritere = ConsultStockCritere.Listing;
            // Quantities are summed per product row: physical stock, sales reservations and sales
            // and purchase orders.
            reqsqlSelect = " SELECT " + DonnerColonnesConsultStockSuivantCritere(requete, parametre, true, "1") + " , SUM(QuantitePhysique) AS QteStock, SUM(QuantiteBRVente) AS QteReserve, SUM(QuantiteBCVente) AS QteCommande, SUM(QuantiteBCAchat) AS QteCommandeAchat ";
            reqsqlFrom = DonnerFromSuivantCritere(requete, parametre, DetailVentillationConsultStock.TousLesEnfants);

            requete.ConsultStockCritere = dernierCritere;
            // The WHERE uses the caller's criterion, so filtering follows the requested level
            // while the grouping is done per product.
            reqsqlWhere = " WHERE " + DonnerConsutlStockWhereSuivantRequete(requete, parametre, DetailVentillationConsultStock.TousLesEnfants);
            requete.ConsultStockCritere = ConsultStockCritere.Listing;
            // GROUP BY repeats the Listing columns without aliasing (false), so it matches the
            // non-aggregated SELECT columns.
            reqsqlTotal = " GROUP BY " + DonnerColonnesConsultStockSuivantCritere(requete, parametre, false, "1");

            // The caller's request leaves this method with its original criterion.
            requete.ConsultStockCritere = dernierCritere;

            #endregion

            // Concaténation de la requete principale avec les conditions du where
            string req = reqsqlSelect + reqsqlFrom + reqsqlWhere + reqsqlTotal;

            //about trie
            reqsqlTrie = " ORDER BY Code ";
            // Ordering by Code means the de-duplication below keeps the row with the lowest code
            // for each id.
            req += reqsqlTrie;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                using (DataAccessCommand commande = session.CreateSqlCommand(req))
                {
                    // Parameter values are bound from the same request and parameters, with the
                    // criterion already restored to the caller's value.
                    RenseignerParametresConsultStockSuivantRequete(commande, requete, parametre, DetailVentillationConsultStock.TousLesEnfants);

                    using (DataAccessReaderResult reader = commande.ExecuteReader())
                    {
                        IdTechniqueCode idAAjouter;
                        while (reader.Read())
                        {
                            idAAjouter = new IdTechniqueCode();

                            // A null Code and Guid.Empty are used when the column value cannot be
                            // read.
                            idAAjouter.Code = LectureEtConversionDonnees.LitDataReader<string>(reader, "Code", null);
                            idAAjouter.IdTechnique = LectureEtConversionDonnees.LitDataReader<Guid>(reader, "Id", Guid.Empty);

                            // The same product can come back on several grouped rows, so only the
                            // first row per IdTechnique is kept.
                            if (!liste.Exists(p => p.IdTechnique==idAAjouter.IdTechnique))
                            {
                                liste.Add(idAAjouter);
                            }
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            // A list filled before a failure is discarded, and the caller gets null instead.
            if (businessResult.IsSuccess)
            {
                return liste;
            }

            return null;
        }
        
        /// <summary>
        /// Runs each request in turn inside one session and returns one entry per request, in the
        /// same order. An entry is null when its request found nothing, and the whole result is
        /// null on failure.
        /// </summary>
        public static List<List<ConsultStockElement>> DonnerListeConsultStockElementSuivantListeCritere(List<ConsultStockRequete> requetes, ConsultStockParam parametre, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDerniereEcriture, BusinessResult businessResult)
        {
            ConsultStockRules.DonnerListeCriteresTriFinaux(parametre.CriteresTri);

            List<List<ConsultStockElement>> liste = new List<List<ConsultStockElement>>();

            // requete principale Select
            dtDerniereEcriture = DateTime.MinValue;
            autresPagesACharger = false;

            List<ConsultStockElement> sousListe;
            // indice follows the position of the entry just added, so liste[indice] always refers
            // to the current request's slot.
            int indice = 0;

            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                foreach (ConsultStockRequete uneRequete in requetes)
                {
                    // A placeholder is added first and then replaced, which keeps the positions
                    // aligned with requetes. For three requests where the second finds nothing,
                    // the result is [rows, null, rows].
                    liste.Add(new List<ConsultStockElement>());
                    // dtDerniereEcriture is overwritten on each call, so it ends up with the value
                    // from the last request that ran.
                    sousListe = DonnerListeConsultStockElementSuivantCritere(uneRequete, parametre, out dtDerniereEcriture, businessResult);

                    // The first failure stops the loop; later requests are not run.
                    if (!businessResult.IsSuccess)
                    {
                        break;
                    }

                    if (sousListe.Count > 0)
                    {
                        liste[indice] = sousListe;
                    }
                    else
                    {
                        liste[indice] = null;
                    }

                    indice++;
                }
                // Completing the shared session covers all the queries run in the loop.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            if (businessResult.IsSuccess)
            {
                return liste;
            }

            return null;
        }
        
        #region suppression et nettoyage

        /// <summary>
        /// Deletes the product's stock rows that carry a lot, within the current domain. For a bulk
        /// product with exactly one of the two detail flags set, deletion is limited to one side of
        /// the bulk packaging.
        /// </summary>
        private static void SupprimerStockAvecLotSuivantProduitId(Guid produitId,
            bool produitVrac, bool stockDetailLotVrac, bool stockDetailTireBoucheVrac,BusinessResult businessResult)
        {
            // Only rows with a LotId are targeted; rows without a lot are removed by
            // SupprimerStockLotNullSuivantProduitId.
            string reqSql = "DELETE FROM GCGestCom.Stock where DomaineId = @DOMAINEID AND ProduitId = @PRODUITID AND LotId is not null ";


            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                // vrac
                if (produitVrac)
                {
                    if (!stockDetailLotVrac || !stockDetailTireBoucheVrac)
                    {
                        // Flags (lot false, tire-bouche true) keep only rows packed as bulk, and
                        // (lot true, tire-bouche false) keep only rows not packed as bulk. With
                        // both flags equal, or for a non-bulk product, every lot row of the
                        // product is deleted.
                        if (stockDetailLotVrac ^ stockDetailTireBoucheVrac)
                        {
                            // en cas de vrac on ajoute une condition de selection sur le condiproduitid
                            if (!stockDetailLotVrac)
                            {
                                // on selectionne les condi hors cuve
                                reqSql += " and CondiProduitId = (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = @CODEVRAC)";
                            }
                            else
                            {
                                // on selectionne les condi de type cuve et ne pas rechercher les condi hors cuve
                                reqSql += " and CondiProduitId <> (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = @CODEVRAC)";
                            }

                        }
                    }
                }

                using (DataAccessCommand commande = session.CreateSqlCommand(reqSql))
                {
                    commande.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    // @CODEVRAC is bound in every case, although the SQL only uses it when a
                    // packaging filter was appended.
                    commande.Parameters.Add(new SqlParameter("@CODEVRAC", ProduitCst.CodeCondiCst.Vrac));
                    commande.ExecuteNonQuery();
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Deletes the product's stock rows without a lot, within the current domain. For a bulk
        /// product with exactly one detail flag set, deletion is limited to one side of the bulk
        /// packaging.
        /// </summary>
        private static void SupprimerStockLotNullSuivantProduitId(Guid produitId,
            bool produitVrac, bool stockDetailLotVrac, bool stockDetailTireBoucheVrac, BusinessResult businessResult)
        {
            string reqSql = "DELETE FROM GCGestCom.Stock where DomaineId = @DOMAINEID AND ProduitId = @PRODUITID AND LotId is null";


            using (GCDataAccessSession session = new GCDataAccessSession(businessResult, typeof(StockDAL)))
            {
                // This condition holds only for a bulk product with exactly one flag true. The
                // mapping is the reverse of the lot deletion: the lot flag keeps bulk-packed rows,
                // and the tire-bouche flag keeps all other rows.
                if (produitVrac && ((stockDetailLotVrac || stockDetailTireBoucheVrac) && (stockDetailLotVrac ^ stockDetailTireBoucheVrac)))
                {
                    // en cas de vrac on ajoute une condition de selection sur le condiproduitid
                    if (stockDetailLotVrac)
                    {
                        // on selectionne les condi hors cuve
                        reqSql += " and CondiProduitId = (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = @CODEVRAC)";
                    }
                    else
                    {
                        // on selectionne les condi de type cuve et ne pas rechercher les condi hors cuve
                        reqSql += " and CondiProduitId <> (SELECT Id from GCGestCom.Produit where DomaineId=@DOMAINEID and Code = @CODEVRAC)";
                    }
                }

                using (DataAccessCommand commande = session.CreateSqlCommand(reqSql))
                {
                    commande.SetParam(ParametresSQLProduit.Produits.ProduitsId.ParameterName, produitId);
                    commande.Parameters.Add(SqlParameterHelper.GetParameter(ParametresSQLCommun.Commun_ObtientParam_DomaineId.ParameterName, GCService.RenvoyerDomaine()));
                    // The bulk packaging code is passed as a parameter even when no packaging
                    // filter was added to the SQL.
                    commande.Parameters.Add(new SqlParameter("@CODEVRAC", ProduitCst.CodeCondiCst.Vrac));
                    commande.ExecuteNonQuery();
                }

                // As in the lot deletion, the session is completed only while businessResult still
                // reports success.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        #endregion
    }
}
