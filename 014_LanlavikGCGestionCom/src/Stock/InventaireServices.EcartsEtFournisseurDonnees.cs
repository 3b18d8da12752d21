/*
 * Builds the data needed to record inventory gaps. It resolves the depot and packaging of a stock
 * movement line and copies an existing stock or ComptaMat detail line into a new gap entry. It
 * also snapshots movements before they are modified or deleted, and fills a FournisseurInventaire
 * cache with every reference object an inventory uses. In RenseignerFournisseurDonnees, IDs taken
 * from the inventory details are gathered into hash sets, each set is loaded in one batch call,
 * and the results are stored in dictionaries keyed by Id. All errors collect in one shared
 * BusinessResult: some failures end the method early, others are merged and loading goes on. The
 * snapshot goes into the instance fields _ancienMvtStock and _ancienMvtComptaMat, so it must be
 * taken on the same instance that uses it later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.SynchronisationERP;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.DAL;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Declarations.Rules;
using Lanlavik.GC.Common.Rules;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe de services de gestion des opérations d'inventaire de GestionCom,
    /// contient les spécificités de l'inventaire pour les initialisation de mouvements de stock
    /// contient les specificités du CVI pour la création de mouvements CVI
    /// </summary>
    public partial class InventaireServices : ServiceBase, IInventaireServices
    {
        /// <summary>
        /// Reoure le depot dont on a besoin pour un MvtStockDetail
        /// </summary>
        /// <param name="fournisseurDonnees">fournisseur de donnees</param>
        /// <param name="detail">detail de mvtstock</param>
        /// <returns></returns>
        private static BusinessResult<Depot> DonnerDepotMvtStockDetail(FournisseurAncetreMvtBase fournisseurDonnees, MvtStockDetail detail)
        {
            // The result starts empty. The data provider is asked first, so a depot it already
            // holds can be reused without a database call.
            BusinessResult<Depot> resultat = new BusinessResult<Depot>();
            if (fournisseurDonnees != null)
            {
                // DepotUtilise is not trusted to return the requested depot; the Id check below
                // catches a mismatch.
                resultat.Value = fournisseurDonnees.DepotUtilise(detail.DepotId);
            }
            // The method falls back to the DAL when there is no provider, when the provider
            // returns nothing, or when its depot Id differs from detail.DepotId. Example: the
            // provider returns depot A while the detail points to B, so B is loaded from DepotDAL.
            if ((resultat.Value == null) || (!GuidHelper.IsEqual(resultat.Value.Id, detail.DepotId)))
            {
                BusinessResult br = new BusinessResult();
                // The load writes its errors into a local result, which is then merged so the
                // caller sees them on the returned result.
                Depot depot = DepotDAL.ChargerParId(detail.DepotId, br);
                resultat.Merge(br);
                // The value is replaced only if no error was recorded. On failure the result keeps
                // what the provider returned (null or the mismatched depot), with the errors
                // attached.
                if (resultat.IsSuccess)
                {
                    resultat.Value = depot;
                }
            }
            return resultat;
        }

        /// <summary>
        /// Reoure le conditionnement dont on a besoin pour un MvtStockDetail
        /// </summary>
        /// <param name="fournisseurDonnees">fournisseur de donnees</param>
        /// <param name="detail">detail de mvtstock</param>
        /// <returns></returns>
        private static BusinessResult<Lanlavik.GC.GestionCom.Produits.Conditionnement> DonnerConditionnementMvtStockDetail(FournisseurAncetreMvtBase fournisseurDonnees, MvtStockDetail detail)
        {
            BusinessResult<Lanlavik.GC.GestionCom.Produits.Conditionnement> resultat = new BusinessResult<Lanlavik.GC.GestionCom.Produits.Conditionnement>();

            // The provider value is only a first candidate and may be replaced just below.
            if (fournisseurDonnees != null)
            {
                resultat.Value = fournisseurDonnees.CondiUtilise(detail.CondiId);
            }

            // Whenever the detail has a non-empty CondiId, the DAL load runs and its packaging
            // replaces the provider value on success. The provider value therefore survives only
            // when CondiId is null or empty, or when the load fails.
            if (!GuidHelper.IsNullOrEmpty(detail.CondiId))
            {
                BusinessResult br = new BusinessResult();
                Lanlavik.GC.GestionCom.Produits.Conditionnement condi = ProduitDAL.ChargerConditionnementParId(detail.CondiId.Value, br);
                resultat.Merge(br);
                if (resultat.IsSuccess)
                {
                    resultat.Value = condi;
                }
            }
            return resultat;
        }

        /// <summary>
        /// Cree l'ecriture inverse a partir d'une ecriture Mvt Stock detail et d'une ligne d'inventaire
        /// </summary>
        /// <param name="mvtStockDetail">L'ecriture initiale</param>
        /// <param name="ligneInventaire">la ligne d'inventaire</param>
        /// <param name="contexte">Le cotexte de la saisie</param>
        /// <param name="br">gestion des erreurs</param>
        /// <returns></returns>
        private static MvtStockDetail DonnerEcritureEcartMvtStockDetail(MvtStockDetail mvtStockDetail, InventaireDetail ligneInventaire
            , InventaireServices.ContexteSaisieEnum contexte, BusinessResult br)
        {
            // A local result holds the load errors before they are merged into the caller's br.
            BusinessResult resLocale = new BusinessResult();

            // ligneInventaire.MvtStockDetailId must have a value; reading .Value on a null
            // Nullable throws InvalidOperationException.
            MvtStockDetail ecritureStock = MvtStockDAL.ChargerMvtStockDetail(ligneInventaire.MvtStockDetailId.Value, resLocale);
            br.Merge(resLocale);

            // IsSuccess is checked on the caller's br, which holds everything merged so far. An
            // error recorded earlier by the caller also stops the gap entry, and null is returned.
            if (br.IsSuccess && ecritureStock != null)
            {
                // A new Id makes the loaded line a separate record instead of a changed copy of
                // the line referenced by the inventory detail.
                ecritureStock.Id = Guid.NewGuid();
                // An empty ComptaAgeId is set to null, so the new entry holds no empty-string
                // reference.
                if (StringHelper.IsNullOrEmpty(ecritureStock.ComptaAgeId))
                {
                    ecritureStock.ComptaAgeId = null;
                }

                // On deletion the direction is copied from the reference movement; otherwise it is
                // reversed. Example: a reference in Entree gives Sortie, and any other value gives
                // Entree. The comparison is ordinal and case-sensitive, so a lowercase code also
                // gives Entree.
                if (contexte == ContexteSaisieEnum.Suppression)
                {
                    ecritureStock.MvtStockSensId = mvtStockDetail.MvtStockSensId;
                }
                else
                {
                    if (mvtStockDetail.MvtStockSensId.Equals(StockCst.MvtStockSensCode.Entree, StringComparison.Ordinal))
                    {
                        ecritureStock.MvtStockSensId = StockCst.MvtStockSensCode.Sortie;
                    }
                    else
                    {
                        ecritureStock.MvtStockSensId = StockCst.MvtStockSensCode.Entree;
                    }
                }

                // Only these four measures come from the reference movement. Every other field
                // keeps the value loaded from the stock detail that the inventory line points to.
                ecritureStock.Centilisation = mvtStockDetail.Centilisation;
                ecritureStock.Quantite = mvtStockDetail.Quantite;
                ecritureStock.Volume = mvtStockDetail.Volume;
                ecritureStock.Degre = mvtStockDetail.Degre;

                return ecritureStock;
            }

            // Null means the load failed, found nothing, or br already held an error. Callers tell
            // these apart through br.
            return null;
        }

        /// <summary>
        /// Cree l'ecriture inverse a partir d'une ecriture ComptaMatDetail et d'une ligne d'inventaire
        /// </summary>
        /// <param name="mvtComptaMatDetail">L'ecriture initiale</param>
        /// <param name="ligneInventaire">la ligne d'inventaire</param>
        /// <param name="contexte">Le cotexte de la saisie</param>
        /// <param name="br">gestion des erreurs</param>
        /// <returns></returns>
        private static MvtComptaMatDetail DonnerEcritureEcartMvtComptaMatDetail(MvtComptaMatDetail mvtComptaMatDetail, InventaireDetail ligneInventaire
            , InventaireServices.ContexteSaisieEnum contexte, BusinessResult br)
        {
            BusinessResult resLocale = new BusinessResult();

            MvtComptaMatDetail ecritureComptaMat;
            // ligneInventaire.MvtComptaMatDetailId must have a value, or .Value throws.
            ecritureComptaMat = MvtComptaMatDAL.ChargerMvtComptaMatDetail(ligneInventaire.MvtComptaMatDetailId.Value, resLocale);
            br.Merge(resLocale);

            // As in the stock version, an error already present in the caller's br also gives
            // null.
            if (br.IsSuccess && ecritureComptaMat != null)
            {
                // DRMId and CompteurDouane are cleared so the new entry does not carry the
                // declaration links of the loaded line. The register comes from the reference
                // movement.
                ecritureComptaMat.DRMId = null;
                ecritureComptaMat.CompteurDouane = null;
                ecritureComptaMat.RegistreId = mvtComptaMatDetail.RegistreId;
                ecritureComptaMat.Id = Guid.NewGuid();

                // The direction rule matches the stock version: kept on deletion, reversed
                // otherwise.
                if (contexte == ContexteSaisieEnum.Suppression)
                {
                    ecritureComptaMat.MvtComptaMatSensId = mvtComptaMatDetail.MvtComptaMatSensId;
                }
                else
                {
                    // Unlike the stock version, this test ignores case. The ComptaMat direction is
                    // compared with the stock direction codes from StockCst.
                    if (String.Equals(mvtComptaMatDetail.MvtComptaMatSensId, StockCst.MvtStockSensCode.Entree, StringComparison.OrdinalIgnoreCase))
                    {
                        ecritureComptaMat.MvtComptaMatSensId = StockCst.MvtStockSensCode.Sortie;
                    }
                    else
                    {
                        ecritureComptaMat.MvtComptaMatSensId = StockCst.MvtStockSensCode.Entree;
                    }
                }

                ecritureComptaMat.Centilisation = mvtComptaMatDetail.Centilisation;
                ecritureComptaMat.Quantite = mvtComptaMatDetail.Quantite;
                ecritureComptaMat.Volume = mvtComptaMatDetail.Volume;
                ecritureComptaMat.Degre = mvtComptaMatDetail.Degre;

                // For Production-type lines that carry cuverie detail, QteOpOeno is set to the
                // same quantity as Quantite so the two stay equal on the gap entry.
                if (ecritureComptaMat.MvtComptaMatDetailCuverie != null && String.Equals(ecritureComptaMat.TypeMvtId
                    , EnumHelper.GetDataValue(ParametreCst.MvtComptaMatType.Production), StringComparison.OrdinalIgnoreCase))
                {
                    ecritureComptaMat.MvtComptaMatDetailCuverie.QteOpOeno = mvtComptaMatDetail.Quantite;
                }

                return ecritureComptaMat;
            }

            return null;
        }

        /// <summary>
        /// Prepare l'initialisation des mouvements d'inventaire suite a Insertion, Modification ou Suppression si necessaire
        /// </summary>
        /// <param name="mvtStockId">ID du mvt saisi</param>
        /// <param name="mvtComptaMatId">ID du mvt CVI saisi</param>
        /// <param name="contexteSaisie">type de saisie : Insertion, Modif ou Suppr</param>
        /// <param name="br">Gestion des erreurs</param>
        /// <returns>false si une erreur s'est produite</returns>
        internal bool PreparerGestionInventairesPosterieurs(Guid mvtStockId, Guid mvtComptaMatId, ContexteSaisieEnum contexteSaisie, BusinessResult br)
        {
            // Delegates to the private implementation, which does all the work.
            return this.PreparerGestionInventairesPosterieursInternal(mvtStockId, mvtComptaMatId, contexteSaisie, br);
        }
        #region Method(s) private(s)

        /// <summary>
        /// Déclenche la génération des mouvements d'ecart sur les inventaires postérieurs à l'inventaire qu en cours de saisie, suite à Insertion, Modification ou Suppression si necessaire
        /// </summary>
        /// <param name="mvtStockId">ID du mvt saisi</param>
        /// <param name="mvtComptaMatId">ID du mvt CVI saisi</param>
        /// <param name="contexteSaisie">type de saisie : Insertion, Modif ou Suppr</param>
        /// <param name="br">Gestion des erreurs</param>
        /// <returns>false si une erreur s'est produite</returns>
        private bool PreparerGestionInventairesPosterieursInternal(Guid mvtStockId, Guid mvtComptaMatId, ContexteSaisieEnum contexteSaisie, BusinessResult br)
        {
            // retval is not changed below, so load errors come back through br rather than through
            // the return value.
            bool retval = true;

            // Only Modification and Suppression need the state before the change; an insertion has
            // no earlier movement to read.
            if (contexteSaisie == ContexteSaisieEnum.Modification || contexteSaisie == ContexteSaisieEnum.Suppression)
            {
                // Recuperer le MvtStock/MvtComptaMat avant modification
                if (!GuidHelper.IsNullOrEmpty(mvtStockId))
                {
                    // The load must run before the change is saved so the field holds the old
                    // movement. An empty Id leaves the field as it was.
                    this._ancienMvtStock = MvtStockDAL.ChargerMvtStock(mvtStockId, br);
                }

                if (!GuidHelper.IsNullOrEmpty(mvtComptaMatId))
                {
                    // The ComptaMat movement is snapshotted the same way and independently; either
                    // Id may be empty on its own.
                    this._ancienMvtComptaMat = MvtComptaMatDAL.ChargerMvtComptaMat(mvtComptaMatId, br);
                }

            }

            return retval;
        }

        /// <summary>
        /// Methode permettant de remplir le FournisseurInventaire en fonction des donnees de l inventaire
        /// </summary>
        /// <param name="inventaire">inventaire</param>
        /// <param name="exoComptaSocieNegociant">N° de l'exercice de la comptabilité matière du négociant relatif à l'inventaire courant</param>
        /// <param name="gestionErreurs">BusinessResult pour les erreurs</param>
        /// <returns>FournisseurInventaire initialise</returns>
        public static FournisseurInventaire RenseignerFournisseurDonnees(Inventaire inventaire, ExoComptaMat exoComptaSocieNegociant, BusinessResult gestionErreurs)
        {
            // Both argument checks run before any loading. exoComptaSocieNegociant is not checked;
            // it is stored as given, null included.
            if (gestionErreurs == null)
            {
                throw new ArgumentNullException("gestionErreurs");
            }

            if (inventaire == null)
            {
                throw new ArgumentNullException("inventaire");
            }

            // The early returns below hand back this object partly filled, so callers must check
            // gestionErreurs before relying on it.
            FournisseurInventaire resultat = new FournisseurInventaire();

            ///initialiser liste de stock.
            resultat.ListeStockParDegre = new List<CalculStockResultat>();

            ///Infos Exo Comptas Matieres
            resultat.ExoComptaSocieNegociant = exoComptaSocieNegociant;

            ///Infos Depot : on ne charge pas le depot via les objets de type service, puisque
            ///le depot ne risque pas d'etre cree au cours de la saisie 
            DepotService depotService = new DepotService();

            ///Famille
            Lanlavik.GC.GestionCom.Produits.FamArtService famArtService = new Lanlavik.GC.GestionCom.Produits.FamArtService();

            /// lot
            Lanlavik.GC.GestionCom.Produits.LotService lotService = new Lanlavik.GC.GestionCom.Produits.LotService();

            //Stock
            CalculStockServices stockService = new CalculStockServices();

            //Param Stock
            ParamStockService paramStockService = new ParamStockService();

            //Produit
            Lanlavik.GC.GestionCom.Produits.ProduitService produitService = new Lanlavik.GC.GestionCom.Produits.ProduitService();

            ///Entrepots fiscaux
            BusinessResult resLocale;
            // The depot–company links are loaded once and then searched in memory for each depot
            // of the inventory.
            List<DepotSociete> listeDepotsSocietes = depotService.ChargerListeDepotsSocietes(out resLocale);
            gestionErreurs.Merge(resLocale);

            // On failure the method returns before any depot is processed, leaving every
            // dictionary empty.
            if (!gestionErreurs.IsSuccess)
            {
                return resultat;
            }

            EntrFiscService entrFiscService = new EntrFiscService();
            // All ParamEntrFisc records are loaded once and matched in memory to each fiscal
            // warehouse below.
            BusinessResult<IEnumerable<ParamEntrFisc>> brParamEntrFiscListe = new ParamEntrFiscService().ChargerListeParamEntrFisc();
            gestionErreurs.Merge(brParamEntrFiscListe);
            if (!gestionErreurs.IsSuccess)
            {
                return resultat;
            }
            // The ContainsKey test skips duplicate depot Ids, so each depot is loaded and linked
            // only once.
            foreach (Guid depotId in inventaire.DepotsId)
            {
                if (!resultat.DicoDepot.ContainsKey(depotId))
                {
                    // A failed depot load is merged but the loop goes on. A null depot is not
                    // added and gets no fiscal warehouse.
                    Depot depot = depotService.ChargerParId(depotId, out resLocale);
                    if (!resLocale.IsSuccess)
                    {
                        gestionErreurs.Merge(resLocale);
                    }

                    if (depot != null)
                    {
                        resultat.DicoDepot.Add(depotId, depot);

                        // The link is found by both company and depot. If there is no link, or it
                        // has no EntrFiscId, no fiscal info is added for that depot.
                        DepotSociete depotSoci = listeDepotsSocietes.Find(
                            ds => GuidHelper.IsEqual(ds.SocieteId, inventaire.SocieteId) && GuidHelper.IsEqual(ds.DepotId, depotId));

                        ///charger entrFisc
                        if (depotSoci != null && !GuidHelper.IsNullOrEmpty(depotSoci.EntrFiscId)
                            && resultat.ListeInfosLieesEntrFisc.Find(le => GuidHelper.IsEqual(le.DepotId, depotId) && GuidHelper.IsEqual(le.SocieteId, inventaire.SocieteId)) == null)
                        {
                            // The first failed fiscal warehouse load ends the whole method,
                            // returning the depots and fiscal infos gathered so far.
                            BusinessResult<EntrFisc> brEntrFisc = entrFiscService.ChargerEntrFiscParId(depotSoci.EntrFiscId.Value);
                            gestionErreurs.Merge(brEntrFisc);
                            if (!gestionErreurs.IsSuccess)
                            {
                                return resultat;
                            }
                            
                            // ParamEntrFisc is found through the warehouse's ParamEntrFiscId and
                            // is null if no loaded parameter matches.
                            resultat.ListeInfosLieesEntrFisc.Add(new InfosLieesEntrFisc
                                {
                                    DepotId = depotId,
                                    SocieteId = inventaire.SocieteId,
                                    EntrepotFiscal = brEntrFisc.Value, 
                                    ParamEntrFisc = brParamEntrFiscListe.Value.FirstOrDefault(p => GuidHelper.IsEqual(brEntrFisc.Value.ParamEntrFiscId, p.Id)),
                                    ExoComptaMatNegociant = exoComptaSocieNegociant
                                });
                        }
                    }
                }
            }

            ///param Stock
            ParamStock paramStock = paramStockService.ChargerParamStock(out resLocale);
            // On failure the error is merged and ParamStock stays unset on the result; the local
            // paramStock is still read further down.
            if (!resLocale.IsSuccess)
            {
                gestionErreurs.Merge(resLocale);
            }
            else
            {
                resultat.ParamStock = paramStock;
            }

            //Gestion de la synchro ERP 
            BusinessResult<ParamSynchro> paramSynchroResult = SharedServiceProviderHelper<IParamSynchroERPService>.Instance.ChargerParamSynchro();
            gestionErreurs.Merge(paramSynchroResult);
            // The synchro parameters are kept only when loading succeeded and returned a value;
            // errors are merged either way.
            if (paramSynchroResult.IsSuccess && paramSynchroResult.Value != null)
            {
                resultat.ParamSynchro = paramSynchroResult.Value;
            }

            //Produit


            HashSet<Guid> listeProduitId = new HashSet<Guid>();
            // Hash sets remove repeated IDs, so a product or reference used on many lines is
            // requested only once.
            HashSet<Guid> listeProduitCondiId = new HashSet<Guid>();
            HashSet<Guid> listeProduitLotId = new HashSet<Guid>();
            HashSet<Guid> listeFamArtId = new HashSet<Guid>();
            HashSet<Guid> listeVinAlcId = new HashSet<Guid>();
            HashSet<Guid> listeEmballage = new HashSet<Guid>();
            foreach (InventaireDetail detail in inventaire.Details)
            {
                // ProduitId is always added; each optional Id below is added only when it is
                // neither null nor empty.
                listeProduitId.Add(detail.ProduitId);
                if (!GuidHelper.IsNullOrEmpty(detail.CondiProduitId))
                {
                    listeProduitCondiId.Add(detail.CondiProduitId.Value);
                }

                if (!GuidHelper.IsNullOrEmpty(detail.FamPdtId))
                {
                    listeFamArtId.Add(detail.FamPdtId.Value);
                }

                if (!GuidHelper.IsNullOrEmpty(detail.VinAlcId))
                {
                    listeVinAlcId.Add(detail.VinAlcId.Value);
                }
                
                if (!GuidHelper.IsNullOrEmpty(detail.EmbalProduitId))
                {
                    listeEmballage.Add(detail.EmbalProduitId.Value);
                }

                if (!GuidHelper.IsNullOrEmpty(detail.LotId))
                {
                    listeProduitLotId.Add(detail.LotId.Value);
                }
            }

            // This is a single batch load for all products in the inventory.
            List<Produit> listeProduit = ProduitService.ChargerListeProduit(listeProduitId.ToList(), out resLocale);
            gestionErreurs.Merge(resLocale);

            ///stocker les produits.
            if (gestionErreurs.IsSuccess && listeProduit != null)
            {
                foreach (Produit produit in listeProduit)
                {
                    // Add throws ArgumentException if the returned list holds the same product Id
                    // twice.
                    resultat.DicoProduit.Add(produit.Id, produit);

                }
            }

            // pour les pdtAdditionnel
            HashSet<Guid> listeProduitAdditionnelId = new HashSet<Guid>(resultat.DicoProduit.Values.
                Where(produit => String.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_ADDITIONNEL, StringComparison.OrdinalIgnoreCase)).
                Select(produit => produit.Id));
            // Additives are loaded one at a time, and only while no error has been recorded.
            if (gestionErreurs.IsSuccess && listeProduitAdditionnelId.Count > 0)
            {
                BusinessResult<PdtAdditionnel> brProduitAdditionnel;
                foreach (Guid produitAdditionnelId in listeProduitAdditionnelId)
                {
                    brProduitAdditionnel = SharedServiceProviderHelper<IProduitAdditionnelService>.Instance.ChargerProduitAdditionnelParId(produitAdditionnelId);
                    gestionErreurs.Merge(brProduitAdditionnel);
                    // The first failure stops this loop. Because gestionErreurs keeps the error,
                    // every later step guarded by gestionErreurs.IsSuccess also skips storing its
                    // results.
                    if (!gestionErreurs.IsSuccess)
                    {
                        break;
                    }

                    // A null additive is skipped, so the dictionary holds only additives that were
                    // found.
                    if (brProduitAdditionnel.Value != null)
                    {
                        resultat.DicoProduitAdditionnel.Add(brProduitAdditionnel.Value.Id, brProduitAdditionnel.Value);
                    }
                }
            }

            // Oenological products are found the same way but loaded in one filtered call, and
            // only when at least one exists.
            HashSet<Guid> listeProduitOenoId = new HashSet<Guid>(resultat.DicoProduit.Values.
                Where(produit => String.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CUVE_PRODUIT_OENOLOGIQUE, StringComparison.OrdinalIgnoreCase)).
                Select(produit => produit.Id));

            if (EnumerableHelper.IsNotNullOrEmpty(listeProduitOenoId))
            {
                PdtOenoLookupFilter pdtOenoFilter = new PdtOenoLookupFilter();
                pdtOenoFilter.ListePdtOenoId.AddRange(listeProduitOenoId);
                BusinessResult br;
                // The loaded products are appended whatever br holds; the error is merged
                // afterwards.
                resultat.ListeProduitOenologique.AddRange(SharedServiceProviderHelper<IProduitOenologiqueService>.
                    Instance.ChargerProduitsOenologiquesAvecFiltre(pdtOenoFilter, out br));
                gestionErreurs.Merge(br);
            }

            ///Charger la liste des conditionnements.
            ///prendre en compte la case par defaut.
            List<Lanlavik.GC.GestionCom.Produits.Conditionnement> listeCondi = produitService.ChargerListeConditionnementParId(listeProduitCondiId.ToList(),
                out resLocale);
            // The packagings for all lines are loaded in one batch and stored only if no error has
            // been recorded so far.
            gestionErreurs.Merge(resLocale);
            if (gestionErreurs.IsSuccess && listeCondi != null)
            {
                foreach (Lanlavik.GC.GestionCom.Produits.Conditionnement condi in listeCondi)
                {
                    resultat.DicoConditionnement.Add(condi.Id, condi);
                }
            }

            // The Vrac packaging is loaded by its code and added only when absent, so a line that
            // already used it causes no duplicate key.
            Lanlavik.GC.GestionCom.Produits.Conditionnement condiDefaut = ProduitDAL.ChargerConditionnementParCode(ProduitCst.CodeCondiCst.Vrac, gestionErreurs);
                
            if (condiDefaut != null && !resultat.DicoConditionnement.ContainsKey(condiDefaut.Id))
            {
                resultat.DicoConditionnement.Add(condiDefaut.Id, condiDefaut);
            }   

            //charger les lots.
            BusinessResult<List<Lanlavik.GC.GestionCom.Produits.Lot>> resultatlot = lotService.ChargerListeLotsParLotId(listeProduitLotId.ToList());
            // Lots are loaded by Id in one call and stored only if no error has been recorded so
            // far.
            gestionErreurs.Merge(resultatlot);
            if (gestionErreurs.IsSuccess && resultatlot.Value != null)
            {
                foreach (Lanlavik.GC.GestionCom.Produits.Lot lot in resultatlot.Value)
                {
                    resultat.DicoLot.Add(lot.Id, lot);
                }
            }

            // charger la liste des families.
            // charger la liste des vin / alc.
            // charger la liste des embalalges

            //famille
            List<Lanlavik.GC.GestionCom.Produits.FamArt> listeFam = famArtService.ChargerListeParIds(listeFamArtId.ToList(),
                out resLocale);
            // Families follow the same pattern: one batch load, stored only on overall success.
            gestionErreurs.Merge(resLocale);
            if (gestionErreurs.IsSuccess && listeFam != null)
            {
                foreach (Lanlavik.GC.GestionCom.Produits.FamArt fam in listeFam)
                {
                    resultat.DicoFamArt.Add(fam.Id, fam);
                }
            }

            //VinAlc
            BusinessResult<List<Lanlavik.GC.ComptaMat.Parametre.VinAlc>> resVinAlc = Lanlavik.GC.ComptaMat.Parametre.DAL.VinAlcDAL.ChargerListeVinsAlcsParId(listeVinAlcId.ToList(), VinAlcChargementEnum.Publics);
            gestionErreurs.Merge(resVinAlc);
            if (gestionErreurs.IsSuccess && resVinAlc.Value != null)
            {
                foreach (Lanlavik.GC.ComptaMat.Parametre.VinAlc vAlc in resVinAlc.Value)
                {
                    resultat.DicoVinAlc.Add(vAlc.Id, vAlc);
                }
            }

            //Emballage
            List<Emballage> listeEmb = ProduitService.ChargerListeEmballage(listeEmballage.ToList(), out resLocale);
            // Packaging materials are loaded the same way through the static ProduitService call.
            gestionErreurs.Merge(resLocale);
            if (gestionErreurs.IsSuccess && listeEmb != null)
            {
                foreach (Emballage validEmb in listeEmb)
                {
                    resultat.DicoEmballage.Add(validEmb.Id, validEmb);
                }
            }

            //Capsules
            ///#5195 : Charger toutes les capsules (y compris les portées disparus et inutilisées)
            List<Capsule> listeCapsule = produitService.ChargerListeCapsule(CapsuleListeCst.TypeCapsuleListeEnum.AvecPorteesDisparusIntermediaires, out resLocale);
#pragma warning disable 642
            // Capsules are stored based on their own load result alone, so earlier errors do not
            // stop them. The full capsule list is loaded, not just those used by the inventory.
            if (resLocale.IsSuccess)
            {
                foreach (Capsule capsule in listeCapsule)
                {
                    resultat.DicoCapsule.Add(capsule.Id, capsule);
                }
            }
#pragma warning restore 642

            // The capsule error is merged only after storing, so a capsule failure does not block
            // the capsule dictionary.
            gestionErreurs.Merge(resLocale);

            ///Charger liste des correspondance code fiscaux
            BusinessResult<List<DRMDematLibelleFiscal>> bResultConvertionLibelleFiscal = DRMDematLibelleFiscalDAL.ChargerListeDRMDematLibelleFiscal();
            if (!bResultConvertionLibelleFiscal.IsSuccess)
            {
                gestionErreurs.Merge(bResultConvertionLibelleFiscal);
            }
            // Fiscal labels are added whenever a value came back, even if the load reported an
            // error.
            if (bResultConvertionLibelleFiscal.Value != null)
            {
                resultat.ListeLibelleFiscal.AddRange(bResultConvertionLibelleFiscal.Value);
            }

            ///Charger les dates de clotures DRM
            BusinessResult<Dictionary<Guid, DateTime>> brMoisClotureDrms = MvtComptaMatDAL.ChargerDicoDateClotureDrm();
            if (!brMoisClotureDrms.IsSuccess)
            {
                gestionErreurs.Merge(brMoisClotureDrms);
            }

            // The dictionary is assigned even when its load failed, so it may be null.
            resultat.DictionnaireMoisClotureDematDRM = brMoisClotureDrms.Value;

            // The code structure result is stored as returned; its errors go straight into
            // gestionErreurs.
            resultat.StrucAvecCondi = CompoCodeDAL.CompositionCodeAvecNotion(ProduitCst.CompoCodeNotion.MvtStockConditionnement, gestionErreurs);

            ///charger stock pour faire correspondre clé & vin alc en fonction du degré
            foreach (InventaireDetail inventaireDetail in inventaire.Details)
            {
                // Stock by degree is computed only for lines whose VinAlc is a strong alcohol, as
                // judged by EstAlcoolFort on the cache filled above.
                if (resultat.EstAlcoolFort(inventaireDetail.VinAlcId))
                {
                    BusinessResult brl;
                    // An inventory without MvtStockId passes Guid.Empty. The fiscal stock option
                    // is read from the local paramStock loaded earlier.
                    List<CalculStockResultat> listeStockDegre = stockService.DonnerStockFinParDegre(inventaireDetail, inventaire.MvtStockId ?? Guid.Empty, paramStock.StockPhyBtParFisca, out brl);

                    if (!brl.IsSuccess)
                    {
                        gestionErreurs.Merge(brl);
                    }

                    if (listeStockDegre != null)
                    {
                        resultat.ListeStockParDegre.AddRange(listeStockDegre);
                    }
                }
            }
            //Gestion protection RCA
            IProtectionService protectionService = new ProtectionService();
            // The module activation flags decide below whether appellations are loaded.
            BusinessResult<Dictionary<string, bool>> shortCodeActivationResultat = protectionService.ObtenirModules();
            gestionErreurs.Merge(shortCodeActivationResultat);
            bool moduleRcaActif;
            // A module missing from the dictionary leaves its flag at its current value on the
            // result.
            if (shortCodeActivationResultat.Value.TryGetValue(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCave, out moduleRcaActif))
            {
                resultat.EstModuleRegistreDeCaveActif = moduleRcaActif;
            }

            bool moduleRcaAutoActif;
            if (shortCodeActivationResultat.Value.TryGetValue(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCaveAutonome, out moduleRcaAutoActif))
            {
                resultat.EstModuleRegistreDeCaveAutonomeActif = moduleRcaAutoActif;
            }

            // EstConcerneRegistreDeCave is read only after both module flags have been set.
            if (resultat.EstConcerneRegistreDeCave)
                {
                    //Pour RCA, Les appellations sont utilisée même en dehors du module RCA AO
                    ParametreComptaMatRequetesCache requeteInaoAppellation = new ParametreComptaMatRequetesCache();
                    foreach (VinAlc vinAlc in resultat.DicoVinAlc.Values)
                    {
                        // A null placeholder reserves each appellation key, so every appellation
                        // is requested only once, however many VinAlc entries share it.
                        if (vinAlc.InaoAppelationId != null)
                        {
                            if (!resultat.DicoAppellationPourRCA.ContainsKey((int)vinAlc.InaoAppelationId))
                            {
                                requeteInaoAppellation.INAOAppellationRequeteCache.Add(new INAOAppellationRequeteCache() { CleTechnique = (int)vinAlc.InaoAppelationId });
                                resultat.DicoAppellationPourRCA.Add((int)vinAlc.InaoAppelationId, null);
                            }
                        }
                    }

                    // The cache query runs only when at least one appellation was collected.
                    if (!EnumerableHelper.IsEmpty(resultat.DicoAppellationPourRCA))
                    {
                        //Charge toutes les inao
                        requeteInaoAppellation =
                            (ParametreComptaMatRequetesCache)
                            new ParametreComptaMatDataProviderService().Charger(requeteInaoAppellation, out resLocale);
                        gestionErreurs.Merge(resLocale);
                        // Entries not returned by the query keep their null placeholder in
                        // DicoAppellationPourRCA.
                        if (gestionErreurs.IsSuccess && requeteInaoAppellation != null)
                        {
                            foreach (INAOAppellationRequeteCache inaoAppellation in requeteInaoAppellation.INAOAppellationRequeteCache)
                            {
                                //On ne prend que celles dont on a besoin
                                resultat.DicoAppellationPourRCA[inaoAppellation.CleTechnique] = inaoAppellation.Entite;
                            }
                        }
                    }
                }

            // The cache is returned whether or not errors were recorded; gestionErreurs carries
            // every merged failure.
            return resultat;
        }
        #endregion Method(s) private(s)
    }
}
