/*
 * Computes PMPA values for stock and rebuilds their stored history. Single-value lookups turn a
 * product, its family (FamArt) and its VinAlc into CriteresCalculPMPA through PmpaRules, then read
 * PmpaDAL; when the stock parameters compute PMPA per exercise, an exercise id is resolved first.
 * ValoriserStock is the batch path: it repeatedly takes the earliest history date flagged for
 * recalculation and builds a ValorisationStockManager for that date. It then feeds the manager
 * products, families, associated production documents and missing history, lets it value, saves
 * the changed history and writes unit prices back to those documents. Instance fields cache stock
 * parameters, products, families and VinAlc between calls, so products preloaded with
 * CompleterListeProduit are reused when inventory lines are priced.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Lanlavik.ServiceModel;
using Lanlavik.Data;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Entities.Produits.Joined;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;

using Lanlavik.Compta.External.Periodes.Exercices;
using Lanlavik.Progiciel.ServiceModel;
using GC.Gamma.Services;
using GC.ComptaMat.Contracts.External.Parametres;
using GC.ComptaMat.Contracts.Parametres;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Instance members keep caches that live as long as the service object, while the batch
    /// valuation and reset methods are static and build their own state. An instance is therefore
    /// meant to be reused across many inventory lines, and the batch path can be called without
    /// one.
    /// </summary>
    public class PmpaService : ServiceBase, IPmpaService
    {
        /// <summary>
        /// Stock parameters cached by DonnerPMPAPourInventaireDetail. They are loaded only while
        /// this is null, so a value set through ParamStockCourant is used as is.
        /// </summary>
        private ParamStock _ParamStock;
        /// <summary>
        /// Product cache that CompleterListeProduit appends to and
        /// InventaireDetailVersCriteresCalculPMPA searches before it falls back to a database read.
        /// </summary>
        private List<Produit> _ListeProduit = new List<Produit>();
        /// <summary>
        /// Null means not loaded yet. ListeVinAlc fills it on first access and reloads only while
        /// it is still null.
        /// </summary>
        private List<VinAlc> _listeVinAlc = null;
        /// <summary>
        /// Family cache that only grows. ListeFamArt appends the families it has to fetch and
        /// always hands back this whole list.
        /// </summary>
        private List<FamArt> _listeFamArt = new List<FamArt>();

        /// <summary>
        /// Donne le PMPA actuel
        /// </summary>
        /// <param name="societeId"></param>
        /// <param name="depotId"></param>
        /// <param name="produitId"></param>
        /// <param name="condiProduitId"></param>
        /// <param name="millesimeId"></param>
        /// <param name="cuveeId"></param>
        /// <param name="etatFiscalLogeId"></param>
        /// <param name="produit"></param>
        /// <param name="famArt">si vin alc renseigné, alors famArt peut être null, si famArt est renseigné, alors on peut ne pas renseigner produit</param>
        /// <returns></returns>
        public double DonnerPMPATempsReel(Guid societeId, Guid depotId, Guid produitId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId
                                            , string etatFiscalLogeId, Produit produit, FamArt famArt, VinAlc vinAlc, out BusinessResult br)
        {
            // Uses the current date and time as the reference date, so the exercise lookup and the
            // real-time read follow the clock at the moment of the call.
            return DonnerPMPATempsReelPourDate(DateTime.Now, societeId, depotId, produitId, condiProduitId
                                                , millesimeId, cuveeId, etatFiscalLogeId, produit, famArt, vinAlc, out br);
        }

        /// <summary>
        /// Donne le PMPA actuel
        /// </summary>
        /// <param name="societeId"></param>
        /// <param name="depotId"></param>
        /// <param name="produitId"></param>
        /// <param name="condiProduitId"></param>
        /// <param name="millesimeId"></param>
        /// <param name="cuveeId"></param>
        /// <param name="etatFiscalLogeId"></param>
        /// <param name="produit"></param>
        /// <param name="famArt">si vin alc renseigné, alors famArt peut être null, si famArt est renseigné, alors on peut ne pas renseigner produit</param>
        /// <returns></returns>
        public double DonnerPMPATempsReelPourDate(DateTime dt, Guid societeId, Guid depotId, Guid produitId, Guid? condiProduitId, Guid? millesimeId, Guid? cuveeId
                                                    , string etatFiscalLogeId, Produit produit, FamArt famArt, VinAlc vinAlc, out BusinessResult br)
        {
            // br collects violations from every step, and the later IsSuccess test depends on them
            // to skip the database read. On any failure the method returns 0.
            br = new BusinessResult();
            double pmpa = 0;

            BusinessResult brParam;
            // Parameters are reloaded on every call rather than taken from ParamStockCourant, so
            // this path never uses the instance cache.
            ParamStock paramStock = new ParamStockService().ChargerParamStock(out brParam);
            br.Merge(brParam);

            Exercice exo = null;
            // Only per-exercise calculation needs an exercise. In the other mode exo stays null,
            // and a null exercise id is passed to the data layer.
            if(paramStock.TypeCalcPmpa == StockCst.TypeCalcPmpaEnum.Exercice) 
            {
                BusinessResult brExo;
                exo = new ExerciceService().DonnerExerciceSuivantDate(dt, societeId, out brExo);
                // A failed lookup is merged so that the test below skips the read. A successful
                // lookup that finds no exercise leaves exoId null without raising an error, unlike
                // DonnerPMPAExact.
                if(!brExo.IsSuccess)
                {
                    br.Merge(brExo);
                }
            }

            if (br.IsSuccess)
            {
                // The product is needed for its TypeProduitId. Without it nothing is read and the
                // result stays 0, whatever famArt or vinAlc hold.
                if(produit != null)
                {
                    Guid? exoId = null;
                    if(exo != null)
                    {
                        exoId= exo.Id;
                    }
                    // The whole key for the price lookup is built here: company, depot, product
                    // and type, packaging, vintage, cuvee and fiscal state, the parameter for
                    // bottled physical stock by fiscal state, the family and the VinAlc.
                    CriteresCalculPMPA criteres = PmpaRules.DeterminerCriterePMPA(societeId, depotId, produitId, produit.TypeProduitId
                                                                              , condiProduitId, millesimeId, cuveeId
                                                                              , etatFiscalLogeId, paramStock.StockPhyBtParFisca, famArt, vinAlc);
                    // Reads the current running value for these criteria within the exercise, or
                    // without one when exoId is null. Errors from the read land in br.
                    pmpa = PmpaDAL.DonnerPMPATempsReel(exoId, criteres, br);
                }
            }

            return pmpa;
        }

        public ParamStock ParamStockCourant
        {
            get { return _ParamStock; }
            set { _ParamStock = value; }
        }

        public List<Produit> ListeProduit
        {
            get { return _ListeProduit; }
            set { _ListeProduit = value; }
        }

        /// <summary>
        /// Lazy accessor. Each access returns a new result wrapper, but the list itself is loaded
        /// once. Load errors reach only the caller of the first access, or of the access that
        /// reloads while the cache is still null.
        /// </summary>
        public BusinessResult<List<VinAlc>> ListeVinAlc
        {
            get
            {
                BusinessResult<List<VinAlc>> br = new BusinessResult<List<VinAlc>>();

                if(_listeVinAlc == null)
                {
                    // A failed load may still store its Value. If that Value is non-null, later
                    // accesses return it without the earlier violations.
                    BusinessResult<List<VinAlc>> brVinAlc = new VinAlcService().ChargerListeVinAlc();
                    br.Merge(brVinAlc);
                    _listeVinAlc = brVinAlc.Value;
                }
                br.Value = _listeVinAlc;

                return br;
            }
        }

        /// <summary>
        /// Fetches only the families that are not cached yet, then returns the entire cache, not
        /// just the requested ids. For example, with cache {A} and a request [A, B, B], only [B] is
        /// fetched and the returned list is {A, B}. A null request returns the cache unchanged.
        /// </summary>
        public BusinessResult<List<FamArt>> ListeFamArt(List<Guid> listeFamArtId)
        {
            BusinessResult<List<FamArt>> br = new BusinessResult<List<FamArt>>();

            if(listeFamArtId != null)
            {
                List<Guid> listeFamArtIdRechercher = new List<Guid>();
                foreach (Guid famArtId in listeFamArtId)
                {
                    // A linear scan of the cache for each requested id, so the cost grows with
                    // cache size times request size.
                    if(_listeFamArt.Find( delegate(FamArt f) {return GuidHelper.IsEqual(f.Id, famArtId);} ) == null)
                    {
                        // Removes repeated ids within one request so the data layer is asked for
                        // each missing family only once.
                        if(listeFamArtIdRechercher.IndexOf(famArtId) == -1)
                        {
                            listeFamArtIdRechercher.Add(famArtId);
                        }
                    }
                }

                if(listeFamArtIdRechercher.Count > 0)
                {
                    // Whatever the data layer returns is appended even when br carries errors. The
                    // cache is not checked again for duplicates here.
                    List<FamArt> listeDemande = FamArtDAL.ChargerListeFamArt(listeFamArtIdRechercher, br);
                    _listeFamArt.AddRange(listeDemande);
                }

            }
            br.Value = _listeFamArt;

            return br;
        }

        /// <summary>
        /// Prices one inventory line. Lines not counted in the inventory are included too, and on a
        /// history hit at the line's own date the value excluding inventory valuation is taken
        /// (both flags true).
        /// </summary>
        public double DonnerPMPAPourInventaireDetail(InventaireDetail ligneInventaire, out BusinessResult br)
        {
            br = new BusinessResult();
            double pmpa = 0;

            // Charger les paramètres du stock si NECESSAIRE
            if (ParamStockCourant == null)
            {
                BusinessResult brParam;
                ParamStockCourant = new ParamStockService().ChargerParamStock(out brParam);

                // Only a failure is merged. If the load fails but returns a non-null object, that
                // object stays cached and later calls no longer report the failure.
                if(!brParam.IsSuccess)  { br.Merge(brParam); }
            }

            if (br.IsSuccess)
            {
                CriteresCalculPMPA criteres = InventaireDetailVersCriteresCalculPMPA(ParamStockCourant, ligneInventaire, true, br);
                // Criteria are null when the product cannot be found, and then the price stays 0
                // with no added violation.
                if (criteres != null)
                {
                    pmpa = DonnerPMPAExact(ligneInventaire.Dt, criteres, ParamStockCourant, true, br);
                }

            }

            return pmpa;
        }
        
        /// <summary>
        /// Looks for a stored history value at or before dt first, and computes from real-time data
        /// only when none exists. horsInvValo selects, for a history row dated exactly dt, the
        /// value that excludes inventory valuation. Older rows always give their plain Pmpa.
        /// </summary>
        private static double DonnerPMPAExact(DateTime dt, CriteresCalculPMPA criteresPmpa, ParamStock paramStock, bool horsInvValo, BusinessResult br)
        {
            double pmpa = 0;
            if (criteresPmpa != null)
            {
                // On cherche en priorité du côté des PMP historiés
                PMPAHistoValorisation pmpaHisto = PmpaDAL.DonnerPMPAHistoValorisation(dt, criteresPmpa, br);

                if (pmpaHisto != null)
                {
                    // Si histo à la même date, et on est dans le cas d'un inventaire, alors ...
                    if (pmpaHisto.Dt.CompareTo(dt) == 0)
                    {
                        if (horsInvValo)
                        {
                            pmpa = pmpaHisto.PmpaHorsInvValo;
                        }
                        else
                        {
                            pmpa = pmpaHisto.Pmpa;
                        }
                    }
                    else
                    {
                        pmpa = pmpaHisto.Pmpa;
                    }
                }
                else
                {
                    // Fallback path. Unlike DonnerPMPATempsReelPourDate, per-exercise mode here
                    // requires an exercise to exist: a missing one adds an ExerciceExistePas
                    // error, with the date in short format, and the real-time read is skipped.
                    Guid? exoId = null;
                    if (paramStock.TypeCalcPmpa == StockCst.TypeCalcPmpaEnum.Exercice)
                    {
                        BusinessResult brExo;
                        Exercice exo = new ExerciceService().DonnerExerciceSuivantDate(dt, criteresPmpa.SocieteId, out brExo);
                        if(!brExo.IsSuccess)
                        {
                            br.Merge(brExo);
                        }

                        // When the lookup itself fails and also returns null, both the lookup
                        // violations and ExerciceExistePas end up in br.
                        if(exo == null)
                        {
                            br.Violations.Add(BusinessErrorKindsGestionCom.CalculPmpa.ExerciceExistePas, BusinessViolationLevel.Error, BusinessErrorResGestionCom.CalculPmpa.ExerciceExistePas, new object[] { dt.ToShortDateString() });
                        }
                        else
                        {
                            exoId = exo.Id;
                        }
                    }
                    // This test also covers violations left by the history query above, so a
                    // failed history read never falls through to the real-time read.
                    if(br.IsSuccess)
                    {
                        pmpa = PmpaDAL.DonnerPMPATempsReel(exoId, criteresPmpa, br);
                    }
                }
            }

            return pmpa;
        }

        /// <summary>
        /// Preloads products that the cache does not hold, then their families, so later inventory
        /// lines avoid reading them one by one. Ids already cached are skipped. A failed product
        /// load returns before anything is appended.
        /// </summary>
        public BusinessResult CompleterListeProduit(List<Guid> listeProduitId)
        {
            BusinessResult br = new BusinessResult();

            // rechercher la liste des produits exclus
            List<Guid> listeForProduit = listeProduitId.FindAll(delegate(Guid pdtId) { return !ListeProduit.Exists(delegate(Produit pdt) { return GuidHelper.IsEqual(pdt.Id, pdtId); }); });

            if (listeForProduit.Count > 0)
            {
                List<Produit> listeProduit = ProduitDAL.ChargerListeProduit(listeForProduit, br);
                if (!br.IsSuccess) { return br; }

                ListeProduit.AddRange(listeProduit);

                // recherche liste des famille articles
                List<Guid> listeFamArtIdRechercher = new List<Guid>();
                // Collects distinct family ids of the newly loaded products only. Products without
                // a family add nothing, and ListeFamArt skips families it already caches.
                foreach (Produit pdt in listeProduit)
                {
                    if (pdt.FamPdtId != null)
                    {
                        if(listeFamArtIdRechercher.IndexOf(pdt.FamPdtId.Value) == -1)
                        {
                            listeFamArtIdRechercher.Add(pdt.FamPdtId.Value);
                        }
                    }
                }

                BusinessResult<List<FamArt>> brFamArt = ListeFamArt(listeFamArtIdRechercher);
                br.Merge(brFamArt);
                if(!br.IsSuccess) { return br; }
            }

            return br;

        }


        /// <summary>
        /// Clears and rebuilds PMPA data after the stock or PMP options change. The two "no change"
        /// option values skip the selection of affected criteria and pass a null list to the data
        /// layer. Any other value first asks which criteria must be recalculated, and an empty
        /// answer ends the method with nothing erased.
        /// </summary>
        public static BusinessResult InitialiserPMPASuiteActivationValorisationStock(StockCst.ChangementOptionStockEtPMP changementOption, ParamStock paramStock)
        {
            BusinessResult br = new BusinessResult();

            BusinessResult<List<CriteresCalculPMPA>> brCritereCalculPmpa = null;

            if((changementOption != StockCst.ChangementOptionStockEtPMP.PasDeChangementOptionStock)
               && (changementOption != StockCst.ChangementOptionStockEtPMP.PasDeChangementOption))
            {
                brCritereCalculPmpa = PmpaDAL.DonnerListeCritereARecalculerPourChangementOptionStock(changementOption, paramStock);
                br.Merge(brCritereCalculPmpa);
                if (!br.IsSuccess || brCritereCalculPmpa.Value.Count == 0) { return br; }
            }

            // The erase and initialise steps share one data session, which is marked complete only
            // when all of them succeeded. Each early return leaves it uncompleted.
            using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(PmpaService)))
            {
                br.Merge(PmpaDAL.EffacerPmpaTempsReel((brCritereCalculPmpa != null) ? brCritereCalculPmpa.Value : null, changementOption));
                if (!br.IsSuccess) { return br; }

                br.Merge(PmpaDAL.EffacerPmpaHistoValorisation((brCritereCalculPmpa != null) ? brCritereCalculPmpa.Value : null, changementOption));
                if (!br.IsSuccess) { return br; }

                // With PasDeChangementOptionStock the real-time and history data are erased but no
                // new history is initialised. Every other option value initialises it.
                if (changementOption != StockCst.ChangementOptionStockEtPMP.PasDeChangementOptionStock)
                {
                    br.Merge(PmpaDAL.InitialiserPmpaHistoValorisation((brCritereCalculPmpa != null) ? brCritereCalculPmpa.Value : null, paramStock, changementOption));
                }

                if (br.IsSuccess) { session.Complete(); }
            }

            return br;
        }

        public BusinessResult<DateTime?> DonnerPremiereDatePmpARecalculer() 
        {
            return PmpaDAL.DonnerPremiereDatePmpARecalculer();
        }


        #region methode pour valorisation PMP

        /// <summary>
        /// Fills listeExercice, keyed by billing company id, with each company's exercises. This
        /// happens only in per-exercise mode and only when the dictionary is still empty, so a
        /// second call with a filled dictionary does nothing.
        /// </summary>
        private static BusinessResult CompleterListeExercicePmpaParExercice(Dictionary<Guid, List<ExerciceV1>> listeExercice, ParamStock paramStock)
        {
            BusinessResult br = new BusinessResult();

            if(paramStock.TypeCalcPmpa == StockCst.TypeCalcPmpaEnum.Exercice && listeExercice.Count == 0)
            {
                BusinessResult<List<EntrepriseFacturante>> brEntFact = new EntrepriseFacturanteService().ChargerListeEntreprisesFacturantes();
                br.Merge(brEntFact);
                if(!br.IsSuccess) { return br; }

                // The external exercise service takes its own context type, so the current service
                // context is copied into it once and reused for every company.
                ExternalContextV1 extContext = new ExternalContextV1();
                ServiceContext.Current.CopyToExternalContext(extContext);

                foreach (EntrepriseFacturante entFact in brEntFact.Value)
                {
                    SimpleBusinessResultV2<List<ExerciceV1>> brExo = ServiceProvider.Instance.GetService<IExerciceServiceV1>()
                                                                                                .ChargerListeExercice(extContext, entFact.Id, false);
                    // The external result uses a different result type. Its violations are
                    // converted under the generic common error kind, and they stop the loop when
                    // they make br fail.
                    if(brExo.Violations.Count > 0)
                    {
                        BusinessResult<List<ExerciceV1>> brExo2 = Lanlavik.Data.BusinessResultHelper.CreateFrom(brExo, BusinessErrorKindsCommon.ErreursCommunes.ErreurGenerique);
                        br.Merge(brExo2);
                    }

                    if(!br.IsSuccess) { return br; }

                    listeExercice.Add(entFact.Id, brExo.Value);
                }
            }

            return br;
        }

        /// <summary>
        /// Adds to the manager the products it does not know yet, with their families and, if
        /// needed, the VinAlc list. Families are loaded only for ids the manager lacks, and VinAlc
        /// only when at least one loaded family points to one. The family and VinAlc lists stay
        /// null when nothing had to be loaded, and are passed to the manager that way.
        /// </summary>
        private static BusinessResult ValoriserStockCompleterValorisationManagerInfosProduit(ValorisationStockManager valorisationManager, List<Guid> listeProduitId, FamArtService famArtService)
        {
            BusinessResult br = new BusinessResult();

            // An empty id list leaves the manager unchanged and returns success.
            if (listeProduitId.Count > 0)
            {
                BusinessResult brErreur;
                List<Produit> listeProduit = ProduitService.ChargerListeProduit(listeProduitId, out brErreur);
                List<FamArt> listeFamArt = null;
                List<VinAlc> listeVinAlc = null;

                br.Merge(brErreur);
                if (!br.IsSuccess) { return br; }

                List<Guid> listeFamArtId = new List<Guid>();
                foreach (Produit pdt in listeProduit)
                {
                    // Products without a family are skipped; families the manager
                    // already knows are not reloaded.
                    if (pdt.FamPdtId != null && !listeFamArtId.Contains(pdt.FamPdtId.Value))
                    {
                        if (!valorisationManager.ExisteFamArtId(pdt.FamPdtId.Value))
                        {
                            listeFamArtId.Add(pdt.FamPdtId.Value);
                        }
                    }
                }

                if (listeFamArtId.Count > 0)
                {
                    listeFamArt = famArtService.ChargerListeParIds(listeFamArtId, out brErreur);
                    br.Merge(brErreur);
                    if (!br.IsSuccess) { return br; }

                    // ----- Charger la liste des VinAlc si un produit est concerné ---
                    if (listeFamArt.Exists(delegate(FamArt f) { return !GuidHelper.IsNullOrEmpty(f.VinAlcId); }))
                    {
                        // The whole VinAlc list is loaded here, not only the entries the families
                        // reference.
                        listeVinAlc = new VinAlcService().ChargerListeVinAlc(out brErreur);

                        br.Merge(brErreur);
                        if (!br.IsSuccess) { return br; }
                    }
                }

                // On ajoute les nouveaux couples produits familles dans la liste des infos produits du manager
                br.Merge(valorisationManager.AjouterInfosProduit(listeProduit, listeFamArt, listeVinAlc));
                if(!br.IsSuccess) { return br; }

            }

            return br;
        }

        /// <summary>
        /// Associated items are production documents (fabrication, dressing, bottling, mutage,
        /// disgorging, sugar melting) behind the day's stock movements. The manager supplies their
        /// piece numbers, and they are loaded in that fixed order, stopping at the first failure.
        /// The six piece-number lists are returned to the caller, which needs them afterwards to
        /// decide which document types get their unit prices written back.
        /// </summary>
        private static BusinessResult ChargerStockSaisieMetiersArticleAssocie(ValorisationStockManager valorisationManager, out List<int> listeNrPieceFab, out List<int> listeNrPieceHab, out List<int> listeNrPieceMise
                                                                                    , out List<int> listeNrPieceMutage, out List<int> listeNrPieceDegorgement, out List<int> listeNrPieceFonteSucre)
        {

            BusinessResult br = new BusinessResult();

            // -- Récupérer les listes des pièces pour les mouvements stock d'"Article Associé"
            br.Merge(valorisationManager.DonnerListeNrPieceSaisieMetierArticleAssocie(out listeNrPieceFab, out listeNrPieceHab,out listeNrPieceMise, out listeNrPieceMutage, out listeNrPieceDegorgement, out listeNrPieceFonteSucre));
            if (!br.IsSuccess) { return br; }

            // ----- charger les articles associés ---------
            BusinessResult<List<Fabrication>> brFab = PmpaDAL.DonnerListeFabricationsDepuisNrPiece(listeNrPieceFab);
            br.Merge(brFab);
            if (!br.IsSuccess) { return br; }

            BusinessResult<List<Habillage>> brHab = PmpaDAL.DonnerListeHabillagesDepuisNrPiece(listeNrPieceHab);
            br.Merge(brHab);
            if (!br.IsSuccess) { return br; }

            BusinessResult<List<MisesBt>> brMise = PmpaDAL.DonnerListeMisesBtDepuisNrPiece(listeNrPieceMise);
            br.Merge(brMise);
            if (!br.IsSuccess) { return br; }

            BusinessResult<List<Mutage>> brMutage = new MutageService().DonnerListeMutageDepuisNrPiece(listeNrPieceMutage);
            br.Merge(brMutage);
            if (!br.IsSuccess) { return br; }

            BusinessResult<List<Degorgement>> brDegorg = new DegorgementService().DonnerListeDegorgementDepuisNrPiece(listeNrPieceDegorgement);
            br.Merge(brDegorg);
            if (!br.IsSuccess) { return br; }

            BusinessResult<List<FonteSucre>> brFonsucre = new FonteSucreService().DonnerListeFonteSucreDepuisNrPiece(listeNrPieceFonteSucre);
            br.Merge(brFonsucre);
            if (!br.IsSuccess) { return br; }

            // ------- Ajouter les articles associés dans la liste des mvtStock à valoriser ------
            br.Merge(valorisationManager.AjouterSaisieAVecArticleAssocie(brFab.Value, brHab.Value, brMise.Value, brMutage.Value, brDegorg.Value, brFonsucre.Value));
            if(!br.IsSuccess) { return br; }

            return br;
        }


        /// <summary>
        /// Completes the day's history list with rows the manager needs for impacted fabrications
        /// but that were not flagged for recalculation. The rows loaded for dateARecalculer are
        /// marked for recalculation and appended to listePmpaHistoExistant. In ValoriserStock that
        /// list is the day's working list, so the later steps, the valuation and the save all see
        /// these rows.
        /// </summary>
        private static BusinessResult ValoriserStockChargerPmpaHistoManquant(List<PMPAHistoValorisation> listePmpaHistoExistant, ValorisationStockManager valorisationManager, DateTime dateARecalculer)
        {
            BusinessResult br = new BusinessResult();

            BusinessResult<List<CriteresCalculPMPA>> brFabPmpaHistoManquant = valorisationManager.DonnerFabPmpaHistoValorisationManquant(listePmpaHistoExistant);
            br.Merge(brFabPmpaHistoManquant);
            if (!br.IsSuccess) { return br; }

            if (brFabPmpaHistoManquant.Value.Count > 0)
            {
                BusinessResult<List<PMPAHistoValorisation>> brPmpaHistoManque = PmpaDAL.DonnerPMPAHistoValorisation(dateARecalculer, brFabPmpaHistoManquant.Value, false);
                br.Merge(brPmpaHistoManque);
                if (!br.IsSuccess) { return br; }

                // Marquer pour le recalcul
                br.Merge(valorisationManager.MarquerFabOuInvPmpaHistoValorisationManquantARecalculer(brPmpaHistoManque.Value));
                if (!br.IsSuccess) { return br; }

                listePmpaHistoExistant.AddRange(brPmpaHistoManque.Value);
            }

            return br;
        }

        /// <summary>
        /// Used only in per-exercise mode. The manager groups, by date, the criteria that need the
        /// closing value of a previous exercise. For each date the history at that date and the
        /// cumulative entries between that date and dateARecalculer are loaded and handed to the
        /// manager.
        /// </summary>
        private static BusinessResult ValoriserStockChargerPmpPrecedent(List<PMPAHistoValorisation> listePmpaHistoExistant, ValorisationStockManager valorisationManager, DateTime dateARecalculer, ParamStock paramStock)
        {
            BusinessResult br = new BusinessResult();

            if (paramStock.TypeCalcPmpa == StockCst.TypeCalcPmpaEnum.Exercice)
            {
                BusinessResult<Dictionary<DateTime, List<CriteresCalculPMPA>>> brListeCriterePmpExoPrecedent = valorisationManager.DonnerListeCriterePmpPourExoPrecedent(listePmpaHistoExistant, dateARecalculer);
                br.Merge(brListeCriterePmpExoPrecedent);
                foreach (KeyValuePair<DateTime, List<CriteresCalculPMPA>> kPm in brListeCriterePmpExoPrecedent.Value)
                {
                    // The last argument differs from the one in
                    // ValoriserStockChargerPmpaHistoManquant (true here, false there), so the two
                    // calls ask the data layer for different history rows.
                    BusinessResult<List<PMPAHistoValorisation>> brListePmpExoPrecedent = PmpaDAL.DonnerPMPAHistoValorisation(kPm.Key, kPm.Value, true);
                    br.Merge(brListePmpExoPrecedent);
                    if (!br.IsSuccess) { return br; }

                    BusinessResult<List<PMPAHistoValorisation>> brCumulExoPrecedent = PmpaDAL.DonnerCumulEntreeSurExerciceAvantDate(kPm.Value, kPm.Key, dateARecalculer);
                    br.Merge(brCumulExoPrecedent);
                    if (!br.IsSuccess) { return br; }

                    // Compléter les PMP des exercices précédent
                    valorisationManager.AjouterPmpHistoExercicePrecedent(brListePmpExoPrecedent.Value, brCumulExoPrecedent.Value);
                }
            }

            return br;
        }

        /// <summary>
        /// Valoriser un lot d'articles par date.
        /// </summary>
        /// <returns></returns>
        public BusinessResult<ValorisationResult> ValoriserStock()
        {
            // EstTermine starts false and turns true only when no date is left to recalculate. A
            // caller seeing false must call again to continue from the next pending date.
            BusinessResult<ValorisationResult> br = new BusinessResult<ValorisationResult>();
            br.Value = new ValorisationResult();
            br.Value.EstTermine = false;

            BusinessResult brParam;
            ParamStock paramStock = new ParamStockService().ChargerParamStock(out brParam);
            br.Merge(brParam);
            if(!br.IsSuccess) { return br; }

            // The start time drives the time budget of the loop below.
            DateTime dtDebutTraitement = DateTime.Now;
            DateTime? dtATraiter = null;
            List<Guid> listeProduitIdComplementAInserer = new List<Guid>();
            ProduitService produitService = new ProduitService();
            FamArtService famArtService = new FamArtService();

            // -- Charger la liste des exercices au début pour gagner du temps
            Dictionary<Guid, List<ExerciceV1>> listeExercice = new Dictionary<Guid, List<ExerciceV1>>();

            // Exercises are loaded once for all dates processed in this call and attached to each
            // day's manager.
            br.Merge(CompleterListeExercicePmpaParExercice(listeExercice, paramStock));
            if (!br.IsSuccess) { return br; }

            Conditionnement conditionnementVrac = produitService.ChargerConditionnementCode(ProduitCst.CodeCondiCst.Vrac, out brParam);
            br.Merge(brParam);
            if (!br.IsSuccess) { return br; }
            // The bulk packaging id is resolved once. A missing Vrac packaging gives null rather
            // than an error.
            Guid? vracCondiId = (conditionnementVrac != null) ? conditionnementVrac.Id : (Guid?)null;

            // These three list instances are created once and passed to the manager loader on
            // every iteration.
            List<Produit> listePdtATraiter = new List<Produit>();
            List<FamArt> listeFamArtATraiter = new List<FamArt>();
            List<VinAlc> listeVinAlcATraiter = new List<VinAlc>();

            BusinessResult<ValorisationStockManager> brValorisationManager = null;
            long compteurBoucle = 0;
            DateTime? datePmpRecalculeNonReussi = null;
            long compteurBoucleMemeDatePmpRecalculeNonReussi = 0;
            // compteurBoucle holds the seconds elapsed since start, set at the end of each pass. A
            // new date is therefore started while less than 15 seconds have passed. For example,
            // passes finishing at 6 s and 13 s start another, and one finishing at 16 s ends the
            // loop. A single date is never cut short.
            while(compteurBoucle < 15)
            {
                // Returns the history rows of the earliest date still pending. All rows share that
                // date, so the first row's Dt stands for the day.
                BusinessResult<List<PMPAHistoValorisation>> brPmpHistoDateARecalc = DonnerPremiereDatePmpHistoValorisationARecalculerEtMajStockDebut();
                br.Merge(brPmpHistoDateARecalc);
                if (!br.IsSuccess) { return br; }

                // No pending row means the whole recalculation is finished, which triggers the
                // final cleanup after the loop.
                if (brPmpHistoDateARecalc.Value.Count == 0)
                {
                    br.Value.EstTermine = true;
                    break;
                }

                // valorisation proprement dite
                // initialiser le gestionnaire de valorisation
                dtATraiter = brPmpHistoDateARecalc.Value[0].Dt;
                // DateTraitee ends up as the last date started in this call, which lets the caller
                // follow progress between calls.
                br.Value.DateTraitee = dtATraiter;

                // The manager for one day holds that day's stock movements and inventories. A new
                // manager is built on each pass, so nothing it holds carries over to the next
                // date.
                brValorisationManager = MvtStockService.ChargerMvtStockParDatePourValorisationStock(dtATraiter.Value, paramStock, vracCondiId, listePdtATraiter, listeFamArtATraiter, listeVinAlcATraiter);
                br.Merge(brValorisationManager);
                if (!br.IsSuccess) { return br; }

                br.Merge(brValorisationManager.Value.AjouterListeExercice(listeExercice));
                if (!br.IsSuccess) { return br; }

                // Charger la liste des produits et la liste des produits et des familles d'articles -----
                // liste des produits
                listeProduitIdComplementAInserer.Clear();

                BusinessResult<List<InventaireDetail>> brInvDetail = null;
                // Inventory lines are loaded only when the day has inventories. brInvDetail stays
                // null otherwise, which later skips attaching valued inventory.
                if (brValorisationManager.Value.ListeInventaire.Count > 0)
                {
                    brInvDetail = PmpaDAL.DonnerListeInventaireDetailPourValorisation(brValorisationManager.Value.ListeInventaire);
                    br.Merge(brInvDetail);
                    if (!br.IsSuccess) { return br; }

                    foreach (InventaireDetail invDetail in brInvDetail.Value)
                    {
                        if (!brValorisationManager.Value.ExisteProduitId(invDetail.ProduitId))
                        {
                            if(listeProduitIdComplementAInserer.IndexOf(invDetail.ProduitId) == -1)
                            {
                                listeProduitIdComplementAInserer.Add(invDetail.ProduitId);
                            }
                        }
                    }
                }

                // -- Liste des produits & familles d'articles -----                
                foreach (PMPAHistoValorisation pmpHisto in brPmpHistoDateARecalc.Value)
                {
                    if (!brValorisationManager.Value.ExisteProduitId(pmpHisto.ProduitId))
                    {
                        if(listeProduitIdComplementAInserer.IndexOf(pmpHisto.ProduitId) == -1)
                        {
                            listeProduitIdComplementAInserer.Add(pmpHisto.ProduitId);
                        }
                    }
                }

                // -- charger les sasises métiers pour récupérer les articles associés ---
                List<int> listeNrPieceFab, listeNrPieceHab, listeNrPieceMise, listeNrPieceMutage, listeNrPieceDegorgement, listeNrPieceFonteSucre;
                // This must run before products are completed, because loading the associated
                // documents is what lets the manager report missing must products for mutages.
                br.Merge(ChargerStockSaisieMetiersArticleAssocie(brValorisationManager.Value, out listeNrPieceFab, out listeNrPieceHab, out listeNrPieceMise
                                                                  , out listeNrPieceMutage, out listeNrPieceDegorgement, out listeNrPieceFonteSucre));
                if(!br.IsSuccess) { return br; }

                // cas des muts, il faut récupérer l'identifant du moût
                if(listeNrPieceMutage.Count > 0)
                {
                    BusinessResult<List<Guid>> brListeMoutProduitIdManquant = brValorisationManager.Value.DonnerMutageMoutProduitIdManquant();
                    br.Merge(brListeMoutProduitIdManquant);
                    if (!br.IsSuccess) { return br; }

                    foreach (Guid moutProduitId in brListeMoutProduitIdManquant.Value)
                    {
                        if (listeProduitIdComplementAInserer.IndexOf(moutProduitId) == -1)
                        {
                            listeProduitIdComplementAInserer.Add(moutProduitId);
                        }
                    }
                }

                // -- On compléte le manager de valo avec les infos nécessaires : donc lite des produits + support famArt + liste Vinalc
                br.Merge(ValoriserStockCompleterValorisationManagerInfosProduit(brValorisationManager.Value, listeProduitIdComplementAInserer, famArtService));
                if (!br.IsSuccess) { return br; }

                // -- On charge la périmètre des inventaires 
                if (brInvDetail != null)
                {
                    br.Merge(brValorisationManager.Value.AjouterInventaireValorise(brInvDetail.Value));
                    if (!br.IsSuccess) { return br; }
                }

                // -- Chargement des PMP Histo manquants pour les fabrications impactées -- 
                br.Merge(ValoriserStockChargerPmpaHistoManquant(brPmpHistoDateARecalc.Value, brValorisationManager.Value, dtATraiter.Value));
                if (!br.IsSuccess) { return br; }

                // -------------- OPTIONNEL si PMP sur exo N-1 ---------
                // chargement des PMPHisto d'exercices N-1
                br.Merge(ValoriserStockChargerPmpPrecedent(brPmpHistoDateARecalc.Value, brValorisationManager.Value, dtATraiter.Value, paramStock));
                if (!br.IsSuccess) { return br; }
                // -- fin si cas exo N-1
                
                // Valoriser -----
                br.Merge(brValorisationManager.Value.Valoriser(brPmpHistoDateARecalc.Value
                                                                , ChargerConditionnementParId));
                if (!br.IsSuccess) { return br; }

                // -- SAUVEGARDER les PMP histo (seul ceux qui doivent être modifiés seront pris en compte)
                if (brPmpHistoDateARecalc.Value.FindAll(delegate(PMPAHistoValorisation p) { return p.EtatRecalculPmpaId != StockCst.EtatRecalculPmpa.Aucun; }).Count != 0)
                {
                    BusinessResult brSauvegardePmp = SauverPmpHistoValorisation(brPmpHistoDateARecalc.Value);
                    if (!brSauvegardePmp.IsSuccess)
                    {
                        if (brSauvegardePmp.HasViolations(BusinessErrorKindsGestionCom.CalculPmpa.ModifPendantCalcul))
                        {
                            // A ModifPendantCalcul failure means the data changed during the
                            // calculation. It is forgiven once for a given date: the error is
                            // cleared and the loop retries the still-pending date. A second
                            // failure on the same date is not cleared and stops the call. Example:
                            // a failure on day D with no earlier failure clears it and sets the
                            // counter to 1. Another failure on D keeps the error. Because the
                            // counter is only reset by a successful save, a failure on another
                            // date is forgiven but raises the counter to 2.
                            if (datePmpRecalculeNonReussi == null || datePmpRecalculeNonReussi.Value.CompareTo(brPmpHistoDateARecalc.Value[0].Dt) != 0 || compteurBoucleMemeDatePmpRecalculeNonReussi == 0)
                            {
                                // effacer les éventuelles erreurs de type ModifPendantCalcul car on continue
                                brSauvegardePmp.Clear(BusinessErrorKindsGestionCom.CalculPmpa.ModifPendantCalcul);
                                datePmpRecalculeNonReussi = brPmpHistoDateARecalc.Value[0].Dt;
                                compteurBoucleMemeDatePmpRecalculeNonReussi += 1;
                            }
                        } 
                        // on merge dans tous les cas
                        br.Merge(brSauvegardePmp);                        
                        if (!br.IsSuccess) { return br; }                        
                    }
                    else
                    {
                        // A successful save resets the retry state, so a later date gets its own
                        // single retry.
                        datePmpRecalculeNonReussi = null;
                        compteurBoucleMemeDatePmpRecalculeNonReussi = 0;
                    }                    
                }
                
                
                // --- Mettre à jour les autres stock métiers si pas d'erreurs -------
                br.Merge(MettreAJourPUFabrication(listeNrPieceFab, brValorisationManager.Value));
                if (!br.IsSuccess) { return br; }

                br.Merge(MettreAJourPUHabillage(listeNrPieceHab, brValorisationManager.Value));
                if (!br.IsSuccess) { return br; }

                br.Merge(MettreAJourPUMiseBt(listeNrPieceMise, brValorisationManager.Value));
                if (!br.IsSuccess) { return br; }

                br.Merge(MettreAJourPUMutage(listeNrPieceMutage, brValorisationManager.Value));
                if (!br.IsSuccess) { return br; }

                br.Merge(MettreAJourPUDegorgement(listeNrPieceDegorgement, brValorisationManager.Value));
                if (!br.IsSuccess) { return br; }

                br.Merge(MettreAJourPUFonteSucre(listeNrPieceFonteSucre, brValorisationManager.Value));
                if (!br.IsSuccess) { return br; }

                // pour sortir de la boucle au cas ou une requete soit gourmande en temps
                compteurBoucle = (long)(DateTime.Now - dtDebutTraitement).TotalSeconds;


            }

            // Si terminé, alors effacer les infos de recalc stock debut dans la table pmp temps reel et effacer les valos stocks
            if (br.IsSuccess && br.Value.EstTermine)
            {
                BusinessResult brTerminer = PmpaDAL.MettreAJourPmpTempsReelApresValorisation(paramStock);
                br.Merge(brTerminer);
            }

            return br;

        }

        /// <summary>
        /// Writes the values the manager computed back onto the day's fabrications, one at a time.
        /// An empty piece list skips the manager call entirely, and a failure stops the remaining
        /// writes, with no enclosing session here.
        /// </summary>
        private static BusinessResult MettreAJourPUFabrication(List<int> listeNrPieceFab, ValorisationStockManager valorisationManager)
        {
            BusinessResult br = new BusinessResult();

            // Mettre à jour les éventuels fabrication
            if(listeNrPieceFab.Count > 0)
            {
                BusinessResult<List<Fabrication>> brFab = valorisationManager.DonnerFabricationAMettreAJour();
                br.Merge(brFab);
                if(!br.IsSuccess) { return br; }

                foreach (Fabrication fab in brFab.Value)
                {
                    FabricationDAL.MettreAJourSuiteValorisation(fab, br);
                    if(!br.IsSuccess) { return br; }
                }
            }

            return br;
        }

        /// <summary>
        /// Same write-back as for fabrications, applied to dressing documents.
        /// </summary>
        private static BusinessResult MettreAJourPUHabillage(List<int> listeNrPieceHab, ValorisationStockManager valorisationManager)
        {
            BusinessResult br = new BusinessResult();

            // Mettre à jour les éventuels habillages
            if (listeNrPieceHab.Count > 0)
            {
                BusinessResult<List<Habillage>> brHab = valorisationManager.DonnerHabillagesAMettreAJour();
                br.Merge(brHab);
                if (!br.IsSuccess) { return br; }

                foreach (Habillage hab in brHab.Value)
                {
                    HabillageDAL.MettreAJourSuiteValorisation(hab, br);
                    if (!br.IsSuccess) { return br; }
                }
            }

            return br;
        }

        /// <summary>
        /// Same write-back as for fabrications, applied to bottling documents.
        /// </summary>
        private static BusinessResult MettreAJourPUMiseBt(List<int> listeNrPieceMiseBt, ValorisationStockManager valorisationManager)
        {
            BusinessResult br = new BusinessResult();

            // Mettre à jour les éventuelles mises en bouteille
            if (listeNrPieceMiseBt.Count > 0)
            {
                BusinessResult<List<MisesBt>> brMb = valorisationManager.DonnerMisesBtAMettreAJour();
                br.Merge(brMb);
                if (!br.IsSuccess) { return br; }

                foreach (MisesBt mb in brMb.Value)
                {
                    MisesBtDAL.MettreAJourSuiteValorisation(mb, br);
                    if (!br.IsSuccess) { return br; }
                }
            }

            return br;
        }

        /// <summary>
        /// Same write-back as for fabrications, applied to mutages.
        /// </summary>
        private static BusinessResult MettreAJourPUMutage(List<int> listeNrPieceMutage, ValorisationStockManager valorisationManager)
        {
            BusinessResult br = new BusinessResult();

            // Mettre à jour les éventuels mutage
            if (listeNrPieceMutage.Count > 0)
            {
                BusinessResult<List<Mutage>> brMut = valorisationManager.DonnerMutageAMettreAJour();
                br.Merge(brMut);
                if (!br.IsSuccess) { return br; }

                foreach (Mutage mb in brMut.Value)
                {
                    MutageDAL.MettreAJourSuiteValorisation(mb, br);
                    if (!br.IsSuccess) { return br; }
                }
            }

            return br;
        }

        /// <summary>
        /// Unlike the first four writers, disgorging updates run inside a data session that is
        /// marked complete only if every document was written. The DAL returns its result, which is
        /// merged.
        /// </summary>
        private static BusinessResult MettreAJourPUDegorgement(List<int> listeNrPieceDegorgement, ValorisationStockManager valorisationManager)
        {
            BusinessResult br = new BusinessResult();

            // Mettre à jour les éventuels degorgement
            if (listeNrPieceDegorgement.Count > 0)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DegorgementDAL)))
                {
                    BusinessResult<List<Degorgement>> brMut = valorisationManager.DonnerDegorgementAMettreAJour();
                    br.Merge(brMut);
                    if (!br.IsSuccess) { return br; }

                    foreach (Degorgement mb in brMut.Value)
                    {
                        br.Merge(DegorgementDAL.MettreAJourSuiteValorisation(mb));
                        if (!br.IsSuccess) { return br; }
                    }

                    if(br.IsSuccess) { session.Complete(); }
                }
            }

            return br;
        }

        /// <summary>
        /// Sugar-melting updates also run inside a session completed only on full success. The DAL
        /// writes its errors straight into br.
        /// </summary>
        private static BusinessResult MettreAJourPUFonteSucre(List<int> listeNrPieceFonteSucre, ValorisationStockManager valorisationManager)
        {
            BusinessResult br = new BusinessResult();

            // Mettre à jour les éventuelles fontes de sucre
            if (listeNrPieceFonteSucre.Count > 0)
            {
                using (GCDataAccessSession session = new GCDataAccessSession(br, typeof(DegorgementDAL)))
                {
                    BusinessResult<List<FonteSucre>> brFs = valorisationManager.DonnerFonteSucreAMettreAJour();
                    br.Merge(brFs);
                    if (!br.IsSuccess) { return br; }

                    foreach (FonteSucre fs in brFs.Value)
                    {
                        FonteSucreDAL.MettreAJourSuiteValorisation(fs, br);
                        if (!br.IsSuccess) { return br; }
                    }

                    if(br.IsSuccess) { session.Complete(); }
                }
            }

            return br;
        }

        /// <summary>
        /// Passes the whole list. Which rows are actually written is decided by the data layer, and
        /// a row changed by someone else during the calculation comes back as a ModifPendantCalcul
        /// violation handled in ValoriserStock.
        /// </summary>
        private static BusinessResult SauverPmpHistoValorisation(List<PMPAHistoValorisation> listePMPAHistoValorisationModifie)
        {
            return PmpaDAL.SauverPmpHistoValorisation(listePMPAHistoValorisationModifie);
        }

        /// <summary>
        /// The data layer also updates the starting stock here. An empty list means nothing remains
        /// to recalculate.
        /// </summary>
        private static BusinessResult<List<PMPAHistoValorisation>> DonnerPremiereDatePmpHistoValorisationARecalculerEtMajStockDebut()
        {
            return PmpaDAL.DonnerPremiereDatePmpHistoValorisationARecalculerEtMajStockDebut();
        }
        #endregion


        /// <summary>
        /// Builds the PMPA key for an inventory line, or returns null. Null comes back when the
        /// line is not counted and inclureNonPriseEnCompte is false, when the product cannot be
        /// found, or when a family or VinAlc load fails. A product found through the database is
        /// not added to ListeProduit, so it is read again for each line.
        /// </summary>
        private CriteresCalculPMPA InventaireDetailVersCriteresCalculPMPA(ParamStock paramStock, InventaireDetail ligne, bool inclureNonPriseEnCompte, BusinessResult br)
        {
            CriteresCalculPMPA criteres = null;
            if (inclureNonPriseEnCompte || ligne.EstPriseEnCompte)
            {
                Produit produit = null;
                if(ListeProduit != null)
                {
                    produit = ListeProduit.FirstOrDefault(prod => GuidHelper.IsEqual(prod.Id, ligne.ProduitId));
                }

                if (produit == null)
                {
                    produit = ProduitDAL.ChargerProduitParId(ligne.ProduitId, br);
                }

                if (br.IsSuccess && produit != null)
                {
                    // A product without a family loads no family and gets no FamArt.
                    List<Guid> listeFamArtId = produit.FamPdtId.HasValue ? new List<Guid>() { produit.FamPdtId.Value } : null;
                    // ListeFamArt returns its whole cache, so the product's family must still be
                    // picked out below. A null id list only reads the cache.
                    BusinessResult<List<FamArt>> brFamArt = ListeFamArt(listeFamArtId);
                    br.Merge(brFamArt);
                    if(!br.IsSuccess) { return criteres; }

                    // When the product has no family, FamPdtId is null and no cached family is
                    // expected to match, which leaves famArt null.
                    FamArt famArt = brFamArt.Value.Find(delegate(FamArt f) { return GuidHelper.IsEqual(f.Id, produit.FamPdtId); }); 

                    VinAlc vinAlc = null;
                    // VinAlc is looked up only for families that carry a VinAlcId. The cached
                    // VinAlc list is loaded on first need.
                    if(famArt != null && !GuidHelper.IsNullOrEmpty(famArt.VinAlcId))
                    {
                        BusinessResult<List<VinAlc>> brVinAlc = ListeVinAlc;
                        br.Merge(brVinAlc);
                        if(!br.IsSuccess) { return criteres; }

                        vinAlc = brVinAlc.Value.Find(delegate(VinAlc v) { return GuidHelper.IsEqual(v.Id, famArt.VinAlcId); });
                    }
                    criteres = PmpaRules.DeterminerCriterePMPA(ligne.SocieteId, ligne.DepotId, ligne.ProduitId, produit.TypeProduitId
                                                                              , ligne.CondiProduitId, ligne.MillesimeId, ligne.CuveeId
                                                                              , ligne.EtatFiscalLogeId, paramStock.StockPhyBtParFisca, famArt, vinAlc);
                    // The product code is copied onto the criteria. This happens only on the path
                    // through this method, not in DonnerPMPATempsReelPourDate.
                    criteres.CodeProduit = produit.Code;
                }

            }
            return criteres;
        }

        /// <summary>
        /// Wraps the out-parameter packaging loader into a BusinessResult so it can be handed to
        /// ValorisationStockManager.Valoriser. A new ProduitService is created on each call.
        /// </summary>
        private BusinessResult<Conditionnement> ChargerConditionnementParId(Guid conditionnementId)
        {
            BusinessResult br;
            BusinessResult<Conditionnement> brCondi = new BusinessResult<Conditionnement>();
            brCondi.Value = new ProduitService().ChargerConditionnementParId(conditionnementId, out br);
            brCondi.Merge(br);

            return brCondi;
        }

        /// <summary>
        /// Fills prices in the print data in place, by PMP or by cost price depending on
        /// options.Valorisation. Any other valuation choice leaves the data untouched and adds
        /// nothing to br.
        /// </summary>
        public static void RenseignerPrixPourEdition(StockCst.TypeEditionSimplifieeStockEnum typeEdition, List<ImpressionStockIterationARTICLE> donneesAImprimer,
                                                        ImpressionStockCritereFiltre critereFiltre, ImpressionStockOptions options, BusinessResult br)
        {
            if (options.Valorisation == StockCst.ValorisationEnum.ValeurPmp)
            {
                PmpaDAL.DonnerPmpaPourEditionValorise(typeEdition, donneesAImprimer, critereFiltre, options, br);
            }
            else if (options.Valorisation == StockCst.ValorisationEnum.PrixRevient)
            {
                PmpaDAL.DonnerPrixRevientPourEditionValorise(typeEdition, donneesAImprimer, critereFiltre, options, br);
            }
        }


        /// <summary>
        /// Returns what the data layer reports about existing PMP records, with its errors in a new
        /// result.
        /// </summary>
        public bool ExisterPMPNonNul(out BusinessResult br)
        {
            br = new BusinessResult();
            return PmpaDAL.ExisterPMP(br);
        }
    }
}
