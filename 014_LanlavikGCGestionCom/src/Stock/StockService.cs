using Lanlavik.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.DAL;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;


namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Stock service. Each public method creates its own BusinessResult. Methods that write data
    /// use a GCDataAccessSession, which is completed only when the result is a success.
    /// </summary>
    public class StockService : ServiceBase, IStockService
    {
        #region Edition simplifiée

        private Nullable<bool> _estREgistreCaveAutonome;


        /// <summary>
        /// May change critereTri and options in place. It only acts for the "actuellement en stock"
        /// report when rupture by depot is asked.
        /// </summary>
        private static BusinessResult ChargerDonneesAImprimerPourEditionStockModifierOptionJournalValorise(StockCst.TypeEditionSimplifieeStockEnum typeEdition,
                                                                       ImpressionStockCritereFiltre critereFiltre, ImpressionStockOptions options, ImpressionStockCritereTri critereTri)
        {
            var res = new BusinessResult();
            // Si tri par dépot, et {Depot: HorsDepot seulement ou VA : 1 depot seulement}
            // L'utilisateur à qd même le droit de choisir "editer tous, VA et HorsDepot" + coché "ruptures" => voir RefEdition 
            // -> on fotce tri dépot + grisage option
            if (typeEdition == StockCst.TypeEditionSimplifieeStockEnum.ActuellementEnStock && options.RuptureDepotSimplifie)
            {
                // A single depot in the filter counts as "VA ou un seul dépôt". If the filter has
                // several depots, the test falls back to the total number of depots.
                bool VA_ou_un_seul_depot = critereFiltre.Depots.Count == 1;
                if (VA_ou_un_seul_depot == false)
                {
                    BusinessResult bresDepot;
                    var depots = new DepotService().ChargerListeDepots(out bresDepot);
                    res.Merge(bresDepot);
                    if (!res.IsSuccess) return res;
                    if (depots.Count == 1) VA_ou_un_seul_depot = true;
                }
                if (VA_ou_un_seul_depot)
                {
                    // The depot sort is added at most once. When critereTri is null, nothing is
                    // added, but the rupture option is still kept.
                    if (critereTri != null && critereTri.lstTris.IndexOf(StockCst.ImpressionStockTriNotionEnum.Depot) == -1)
                        critereTri.lstTris.Add(StockCst.ImpressionStockTriNotionEnum.Depot);
                }
                else
                {
                    // The rupture-by-depot option is switched off when there are several depots.
                    // This changes the options object the caller passed in.
                    options.RuptureDepotSimplifie = false;
                }
            }
            return res;
        }
        /// <summary>
        /// Charge les données pour l'édition simplifié d'un journal de stock
        /// </summary>
        /// <param name="typeEdition">Type d'éditiion</param>
        /// <param name="typeArticle">Type d'article</param>
        /// <param name="critereFiltre">Critère à appliquer</param>
        /// <param name="options">Options à appliquer</param>
        /// <param name="critereTri">Ordre de tri à appliquer</param>
        /// <param name="gestionErreurs">Contient la liste des erreurs ou avertissements</param>
        /// <returns>Les données ordonnées à imprimer</returns>
        /// <exception cref="DataException">La décomposition en chaine singulière de vinalc est échouée</exception>
        public List<ImpressionStockIterationARTICLE> ChargerDonneesAImprimerPourEditionStock(
            StockCst.TypeEditionSimplifieeStockEnum typeEdition,
            StockCst.TypeArticleEditionSimplifieeStockEnum typeArticle,
            ImpressionStockCritereFiltre critereFiltre,
            ImpressionStockOptions options,
            ImpressionStockCritereTri critereTri,
            out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            if (typeArticle == StockCst.TypeArticleEditionSimplifieeStockEnum.Vin)
            {
                // on recharge à chaque fois la liste des VinAlc, elle n'est pas en cache.
                // On ne met pas en cache car les services ChargerTous ne sont appelés que moins d'une 50aine de fois ds le code
                VinAlcService vinAlcService = new VinAlcService();
                BusinessResult br;
                List<VinAlc> vinAlcList = vinAlcService.ChargerListeVinAlc(out br);
                gestionErreurs.Merge(br);
                if (gestionErreurs.IsSuccess == false)
                {
                    return new List<ImpressionStockIterationARTICLE>();
                }
                // If the VinAlc sort order is incomplete, a default order is applied before the
                // report query runs. An empty VinAlc list skips this step.
                if ((vinAlcList.Count > 0) && (VinAlcRules.EstTriVinAlcIncomplet(vinAlcList)))
                {
                    // The outcome of the default sort goes into br, which was already merged. It
                    // is not added to gestionErreurs.
                    vinAlcService.VinAlcTrierParDefaut(out br);
                }
            }

            // This adjustment must run before the DAL query. It may add the depot sort or clear
            // RuptureDepotSimplifie, and both are then used by the query.
            gestionErreurs.Merge(ChargerDonneesAImprimerPourEditionStockModifierOptionJournalValorise(
                typeEdition, critereFiltre, options, critereTri));
            if (!gestionErreurs.IsSuccess)
            {
                return new List<ImpressionStockIterationARTICLE>();
            }

            // The "registre de cave autonome" flag is needed by the query. If it cannot be read,
            // an empty list is returned.
            var estREgistreCaveAutonome = EstREgistreCaveAutonome;
            gestionErreurs.Merge(estREgistreCaveAutonome);
            if (gestionErreurs.IsSuccess == false)
            {
                return new List<ImpressionStockIterationARTICLE>();
            }

            // gestionErreurs is filled by the DAL. It is checked right after the call, and an
            // empty list is returned if it failed.
            var listeResultatRequete = ImpressionStockDAL.  // throw si la décomposition en chaine singulière de vinalc ne marche pas 
                   ChargerDonneesAImprimerPourEditionStockSimplifiee
                   (typeEdition, typeArticle, critereFiltre, options, critereTri, estREgistreCaveAutonome.Value, gestionErreurs);
            if (!gestionErreurs.IsSuccess)
            {
                return new List<ImpressionStockIterationARTICLE>();
            }

            // 2 : Charger les prix
            if (typeEdition == StockCst.TypeEditionSimplifieeStockEnum.ActuellementEnStock ||
                typeEdition == StockCst.TypeEditionSimplifieeStockEnum.ValeurMagasin)
            {
                // EVO25218 Chargement du stock et PMPA à une date correspond à l'option "Valorisé"
                PmpaService.RenseignerPrixPourEdition(typeEdition, listeResultatRequete, critereFiltre, options, gestionErreurs);
            }
            return listeResultatRequete;
        }

        /// <summary>
        /// Sauvegarde pour l'utilisateur (COMPUTER_NAME) les critères à utiliser pour les tris utilisés pour l'édition simplifié d'un journal de stock
        /// </summary>
        /// <param name="criteresTris">Critères tris utilisés pour l'edition simplifié :
        /// si contient null, c'est Aucun Tri, tandis que 0 signifie Pas de critère renseigné</param>
        /// <returns>Résultat de la sauvegarde</returns>
        public BusinessResult SauverCriteresTrisEditSimplStock(List<StockCst.ImpressionStockTriNotionEnum?> criteresTris)
        {
            return ImpressionStockTriDAL.SauverCriteresTris(criteresTris);
        }

        /// <summary>
        /// Charge pour l'utilisateur connecté (COMPUTER_NAME) les critères à utiliser pour les tris utilisés pour l'édition simplifié d'un journal de stock
        /// </summary>
        /// <returns>Les critères utilisés pour l'edition simplifié :
        /// si contient null, c'est Aucun Tri, tandis que 0 signifie Pas de critère renseigné
        /// </returns>
        public BusinessResult<List<StockCst.ImpressionStockTriNotionEnum>> ChargerCriteresTrisEditSimplStock()
        {
            return ImpressionStockTriDAL.ChargerCriteresTris();
        }

        /// <summary>
        /// Retourne true si le module registre de carve autonome est activé.
        /// </summary>
        public BusinessResult<bool> EstREgistreCaveAutonome
        {
            get
            {
                // The value is cached per service instance. Nothing in this property ever sets
                // _estREgistreCaveAutonome, so each call queries the modules again.
                if (_estREgistreCaveAutonome.HasValue) // --> la valeur ne change jamais dans une session
                {
                    return new BusinessResult<bool> { Value = _estREgistreCaveAutonome.Value };
                }
                var res = new BusinessResult<bool>();
                var modulesResult = new ProtectionService().ObtenirModules();
                res.Merge(modulesResult);
                // If module loading fails, or no modules are returned, Value keeps the default
                // false. The same holds when the module key is missing.
                if (!res.IsSuccess || modulesResult.Value.IsNullOrEmpty())
                {
                    return res;
                }
                bool valeurEnBase;
                if (modulesResult.Value.TryGetValue(CommonCst.Protection2013.ModulesNonLibres.RegistreDeCaveAutonome, out valeurEnBase))
                {
                    res.Value = valeurEnBase;
                }
                return res;
            }
        }

        /// <summary>
        /// Charge les données pour une éditions avancée
        /// </summary>
        /// <param name="lstChampsAEditer">Liste des éléments à éditer</param>
        /// <param name="lstChampsARegrouper">Liste des éléments à regrouper</param>
        /// <param name="lstChampsATrier">Liste des éléments à trier</param>
        /// <param name="critereFiltres">Filtre à appliquer</param>
        /// <param name="options">Options liées à l'édition</param>
        /// <param name="avecSelectionEnum">Option pour savoir quel élément est sélectionné parmi les articles, contenants, mouvements, lots.</param>
        /// <param name="gestionErreurs">Contient la liste des erreurs</param>
        /// <returns></returns>
        public List<ImpressionStockIterationARTICLE> ChargerDonneesAImprimerPourEditionAvancee
                    (List<ImpressionStockAvanceColonneAEditer> lstChampsAEditer,
                     List<ImpressionStockAvanceColonneARegrouper> lstChampsARegrouper,
                     List<string> lstChampsATrier,
                     ImpressionStockCritereFiltre critereFiltres,
                     ImpressionStockOptions options, Dictionary<StockCst.AvecSelectionEnum,
                    StockCst.EditionJournalStockAvanceTypeSelection> avecSelectionEnum,
                    out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            // The advanced report also needs the "registre de cave autonome" flag. If it cannot be
            // read, an empty list is returned without querying.
            var estREgistreCaveAutonome = EstREgistreCaveAutonome;
            gestionErreurs.Merge(estREgistreCaveAutonome);
            if (gestionErreurs.IsSuccess == false)
            {
                return new List<ImpressionStockIterationARTICLE>();
            }

            // Errors from the query are added to gestionErreurs. The list is returned as the DAL
            // gives it, even on failure.
            var lstRetour = ImpressionStockDAL.ChargerDonneesAImprimerPourEditionStockAvancee(avecSelectionEnum, critereFiltres, options, lstChampsAEditer, lstChampsARegrouper, lstChampsATrier, estREgistreCaveAutonome.Value, gestionErreurs);
            
            return lstRetour;
        }
        #endregion
        #region Inventaire
        public List<ProduitListe> ChargerListeProduit(ProduitListeFilter filtre, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StockDAL.ChargerListeProduit(filtre, true, businessResult);
        }

        public BusinessResult<List<ProduitListe>> ChargerListeProduitParCode(IList<string> listeCode)
        {
            return StockDAL.ChargerListeProduitParCode(listeCode);
        }
        #endregion

        #region Gestion de stock

        public List<ProduitListe> ChargerListeProduitEnStock(ProduitListeFilter filtre, ProduitListeCst.ProduitInfosChargementEnum etendueChargement, ProduitListeCst.ProduitListeVentilation produitStockListeVentilation, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StockDAL.ChargerListeProduitEnStock(filtre, etendueChargement, produitStockListeVentilation, true, businessResult);
        }

        /// <summary>
        /// Rechercher les stocks correspondants a la liste des produit fournie
        /// </summary>
        /// <param name="societeId">Id de la societe</param>
        /// <param name="depotId">Id du depot (peut être nul)</param>
        /// <param name="listeProduitId">Identifiants id. produit</param>
        /// <param name="emplacementId">Id de l'emplacement (peut être nul)</param>
        /// <param name="businessResult">Retour d'erreurs</param>
        /// <returns>les stocks trouvés</returns>
        public List<Stock> RechercherStocksListeProduits(Guid? societeId, Guid? depotId, List<Guid> listeProduitId, Guid? emplacementId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // string.Empty is passed as the fourth DAL argument. result.Value is returned even
            // when result failed.
            var result = StockDAL.ChargerQuantiteStockListeProduit(societeId, depotId, emplacementId, string.Empty, listeProduitId);
            businessResult.Merge(result);
            return result.Value;
        }
        /// <summary>
        /// pour charger la quantité du stock
        /// </summary>
        /// <param name="stock">stock avec [societeId,depotId et produitId]</param>
        /// <returns></returns>
        public BusinessResult<Stock> ChargerQuantiteStock(Stock stock)
        {
            return StockDAL.ChargerQuantiteStock(stock);
        }
        /// <summary>
        /// Vérifie si le produit est en attente ou en Suspend en stock 
        /// </summary>
        /// <param name="societeId">Id société</param>
        /// <param name="depotId">Id depot</param>
        /// <param name="produitId">Id produit</param>
        /// <param name="existeEnAcquit">Vrai si produit est en attente</param>
        /// <param name="existeEnSuspend">Vrai si produit est en suspend</param>
        /// <param name="businessResult">Message d'erreur en cas d'existence ou d'échec de requête</param>
        public void ExisterProduitStock(Guid societeId, Guid depotId, Guid produitId, out bool existeEnAcquit, out bool existeEnSuspend, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            StockDAL.ExisterProduitStock(societeId, depotId, produitId, out existeEnAcquit, out existeEnSuspend, businessResult);

        }

        /// <summary>
        /// Indique si en base de donnée il existe un stock (mouvement de stock).
        /// </summary>
        /// <param name="businessResult">retour d'erreur</param>
        /// <returns>  <c>true</c> s'il existe un stock, sinon <c>false</c>.</returns>
        public bool ExisterStock(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StockDAL.ExisterStock(businessResult);
        }

        /// <summary>
        /// Indique si en base de donnée il existe un stock hors catégorie VA (produits de Stock mais pas de Vrac), mouvement de stock.
        /// </summary>
        /// <param name="businessResult">retour d'erreur</param>
        /// <returns>  <c>true</c> s'il existe un stock hors famille VA sauf vrac, sinon <c>false</c>.</returns>
        public bool ExisterStockFamVASauf_Vrac(out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StockDAL.ExisterStockFamVASauf_Vrac(businessResult);
        }

        public ProduitListe ChargerProduitStock(Guid idProduitACharger, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StockDAL.ChargerProduitStock(idProduitACharger, businessResult);
        }

        public Guid RechercherStockProduitUnique(VinAlc vinAlc, Guid condi, Guid? millesimeId, Guid? cuveeId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StockDAL.RechercherStockProduitUnique(vinAlc, condi, millesimeId, cuveeId, businessResult);
        }

        /// <summary>
        /// Indique si un vin d'un millésime donné et d'une chaîne singulière cohérente avec celle d'un VinAlc possède des stocks.
        /// </summary>
        /// <param name="vinAlc">Le vinAlc concernant le produit recherché. Sa chaîne singulière contient normalement tous les critères pour difinir le produit: appellation, couleur, type de vin.</param>
        /// <param name="millesimeId">Le millésime d'un produit de Com vrac.</param>
        /// <returns>true s'il en existe un</returns>
        public BusinessResult<bool> ExisteProduitComVracAvecStock(VinAlc vinAlc, Guid? millesimeId)
        {
            return StockDAL.ExisteProduitComVracAvecStock(vinAlc, millesimeId);
        }

        public BusinessResult<bool> ExisterStockPourLotEtArtic(Guid lotId, Guid produitId)
        {
            return StockDAL.ExisterStockPourLotEtArtic(lotId, produitId);
        }

        public List<ConsultStockElement> DonnerListeStockElementSuivantCritere(ConsultStockRequete requete, ConsultStockParam consultStockParam, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDernierMvtStock, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StockDAL.DonnerListeConsultStockElementSuivantCritere(
                                                  requete, consultStockParam, numDernierePageChargee,
                                                  out autresPagesACharger, out dtDernierMvtStock, businessResult);
        }

        public List<ConsultStockDetail> ChargerDetailParDepotConsultStock(ConsultStockRequete requete, ConsultStockParam consultStockParam, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StockDAL.ChargerDetailParDepotConsultStock(
                                                  requete, consultStockParam, businessResult);
        }

        /// <summary>
        /// Fonction d'appel à la méthode de la DAL
        /// </summary>
        /// <param name="produitId">Identifiant du produit dont on veut les stocks</param>
        /// <param name="parametre">Paramètres à utiliser pour le calcul</param>
        /// <param name="societeId">Restriction optionnelle sur la societe</param>
        /// <param name="depotId">Restriction optionnelle sur le depot</param>
        /// <param name="autresPagesACharger">Renseigné en sortie de méthode, sur s'il reste des pages à charger</param>
        /// <param name="dtDerniereEcriture">En sortie Date de dernière écriture en base</param>
        /// <param name="numDernierePageChargee">Dernière page chargée en entrée numdernièrePage +1 est la page qui sera chargé dans cet appel</param>
        /// <param name="businessResult">Retour d'erreurs</param>
        /// <returns>Une instance de ConsultStockElement contenant les informations de stock pour le produit fourni dont les stocks existant</returns>
        public List<ConsultStockElement> DonnerListeConsultStockElementSuivantProduitId(Guid produitId, ConsultStockParam parametre, Guid? societeId, Guid? depotId, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDerniereEcriture, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return StockDAL.DonnerListeConsultStockElementSuivantProduitId(produitId, societeId, depotId, parametre, numDernierePageChargee, out autresPagesACharger, out dtDerniereEcriture, businessResult);
        }

        public List<IdTechniqueCode> DonnerListeCodeProduitsSuivantConsultStockRequete(ConsultStockRequete requete, ConsultStockParam parametre, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return StockDAL.DonnerListeCodeProduitsSuivantConsultStockRequete(requete, parametre, businessResult);
        }

        public List<List<ConsultStockElement>> DonnerListeConsultStockElementSuivantListeCritere(List<ConsultStockRequete> requetes, ConsultStockParam parametre, int numDernierePageChargee, out bool autresPagesACharger, out DateTime dtDerniereEcriture, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();

            return StockDAL.DonnerListeConsultStockElementSuivantListeCritere(requetes, parametre, numDernierePageChargee, out autresPagesACharger, out dtDerniereEcriture, businessResult);
        }

        /// <summary>
        /// Sauvegarde un stock
        /// </summary>
        /// <param name="stock">Le stock à sauvegarder</param>
        /// <param name="businessResult">Propage d'éventuelles erreurs</param>
        private static void SauverStock(Stock stock, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            // Completed only on success. Otherwise disposing the session leaves the save not kept.
            using (var session = new GCDataAccessSession(businessResult, typeof(StockService)))
            {
                StockDAL.SauverStock(stock, businessResult);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Met lotId produit à zero en vue de la désactiver la gestion par lot. 
        /// </summary>
        /// <param name="produitId">Identifiant du produit</param>
        /// <param name="produitVrac">Le produit est un vrac</param>
        /// <param name="stockDetailLotVrac">Active la gestions du stock detail des vrac by lot " non Logé" pour les produit de type Vrac</param>
        /// <param name="stockDetailTireBoucheVrac">Active la gestions du stock detail "tire boucher" pour les produit de type Vrac</param>
        /// <param name="businessResult">data retourné</param>
        public void DesactiverGestionStockLot(Guid produitId, bool produitVrac, bool stockDetailLotVrac, bool stockDetailTireBoucheVrac, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(StockService)))
            {
                // Lots are merged into the null lot for this product, limited by the bulk flags,
                // all in one session.
                StockDAL.FusionnerLotVersLotNullSuivantProduitId(produitId, produitVrac, stockDetailLotVrac, stockDetailTireBoucheVrac, businessResult);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Articles non Vracs
        /// </summary>
        /// <param name="produitId"></param>
        /// <param name="estLogicielViticole"></param>
        /// <param name="businessResult"></param>
        public void ActiverProduitGestionStockLot(Guid produitId, bool produitVrac, bool estLogicielViticole, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(StockService)))
            {
                if (produitVrac)
                {
                    // Both bulk parts are enabled in turn, first bulk-by-lot and then tire-bouche.
                    // The second runs only if the first succeeded. Both share the outer session,
                    // so a failure in either rolls back both.
                    ActiverProduitVracGestionStockLotVrac(produitId, estLogicielViticole, out var businessResult2);
                    businessResult.Merge(businessResult2);
                    if (businessResult.IsSuccess)
                    {
                        ActiverProduitVracGestionStockLotTireBouche(produitId, estLogicielViticole, out businessResult2);
                        businessResult.Merge(businessResult2);
                    }
                }
                else
                { 
                    // For a non-bulk product, both bulk detail flags are passed as false, so every
                    // detail movement is converted.
                    ActiverGestionStockLot(produitId, false, false, false, estLogicielViticole, out var businessResult2);
                    businessResult.Merge(businessResult2);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }


        /// <summary>
        /// Permet d'activer la gestion du Lot logigiel pour la partie Vrac by lot
        /// </summary>
        /// <param name="produitId">Id technique de l'article</param>
        /// <param name="estLogicielViticole">Logiciel viticole</param>
        /// <param name="businessResult">BusinessResult</param>
        public void ActiverProduitVracGestionStockLotVrac(Guid produitId, bool estLogicielViticole, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(StockService)))
            {
                ActiverGestionStockLot(produitId, true, true, false, estLogicielViticole, out var businessResult2);
                businessResult.Merge(businessResult2);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Permet d'activer la gestion du Lot logigiel pour la partie tire bouche
        /// </summary>
        /// <param name="produitId">Id technique de l'article</param>
        /// <param name="estLogicielViticole">Logiciel viticole</param>
        /// <param name="businessResult">BusinessResult</param>
        public void ActiverProduitVracGestionStockLotTireBouche(Guid produitId, bool estLogicielViticole, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(StockService)))
            {
                ActiverGestionStockLot(produitId, true, false, true, estLogicielViticole, out var businessResult2);
                businessResult.Merge(businessResult2);
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Permet d'activer la gestion du Lot logigiel pour la partie vrac by lot
        /// </summary>
        /// <param name="produitId">Id technique de l'article</param>
        /// <param name="produitVrac">Un produit vrac</param>
        /// <param name="activerStockDetailLotVrac">Pour les produits VRAC active le stock detail by lot Non logé</param>
        /// <param name="activerStockDetailTireBoucheVrac">Pour les produits VRAC active le stock detail tire bouche</param>
        /// <param name="estLogicielViticole">Logiciel viticole</param>
        /// <param name="businessResult">BusinessResult</param>
        private void ActiverGestionStockLot(Guid produitId, bool produitVrac, bool activerStockDetailLotVrac, bool activerStockDetailTireBoucheVrac, bool estLogicielViticole, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(StockService)))
            {
                var produitService = new ProduitService();
                Produit produit = null;
                produit = produitService.ChargerProduitParId(produitId, out var businessResult2);
                businessResult.Merge(businessResult2);
                if (!businessResult.IsSuccess)
                {
                    // Returning inside the using leaves the session uncompleted, so nothing done
                    // in this call is kept. The same holds for every later return.
                    return;
                }
                // On prépare un lot sans indication.
                var lot = LotDAL.ChargerSuivantNrLot(StockCst.CodeLot_cst.SansIndication, businessResult);
                if (businessResult.IsSuccess)
                {
                    // Le premier est mis à Sans indication
                    MvtStockDAL.ModifierLotNullSuivantProduitId(produitId, lot.Id, produitVrac, activerStockDetailLotVrac, activerStockDetailTireBoucheVrac, businessResult);
                }
                if (businessResult.IsSuccess)
                {
                    // Ceux de type null regroupés dans le vin sans indication
                    StockDAL.FusionnerLotNullVersLotSansIndicSuivantProduitId(produitId, lot.Id, produitVrac, activerStockDetailLotVrac, activerStockDetailTireBoucheVrac, businessResult);
                }

                List<MvtStockDetail> listeMvts = null;
                if (businessResult.IsSuccess)
                {
                    MvtStockService mvtStockService = new MvtStockService();
                    listeMvts = mvtStockService.ChargerListeMvtStockDetailSuivantProduitId(produitId, lot.Id, out businessResult2);
                    businessResult.Merge(businessResult2);
                }
                if (businessResult.IsSuccess && listeMvts != null)
                {
                    // Préparer objets communs
                    FamArt famPdt = null;
                    VinAlc vinAlc = null;
                    if (businessResult.IsSuccess && produit != null && !produit.FamPdtId.IsNullOrEmpty())
                    {
                        var service = new FamArtService();
                        famPdt = service.ChargerParId(produit.FamPdtId.Value, out businessResult2);
                        businessResult.Merge(businessResult2);
                    }
                    if (businessResult.IsSuccess && famPdt != null && !famPdt.VinAlcId.IsNullOrEmpty())
                    {
                        var service = new VinAlcService();
                        vinAlc = service.ChargerParId(famPdt.VinAlcId, out businessResult2);
                        businessResult.Merge(businessResult2);
                    }
                    ParamStock paramStock = null;
                    if (businessResult.IsSuccess)
                    {
                        var service = new ParamStockService();
                        paramStock = service.ChargerParamStock(out businessResult2);
                        businessResult.Merge(businessResult2);
                    }
                    List<Conditionnement> listeCondi = null;
                    if (businessResult.IsSuccess)
                    {
                        var service = new ProduitService();
                        listeCondi = service.ChargerListeConditionnement(out businessResult2);
                        businessResult.Merge(businessResult2);
                    }
                    var depotService = new DepotService();
                    Depot depot = null;
                    foreach (var mvtStockDetail in listeMvts)
                    {
                        if (produitVrac)
                        {
                            // For a bulk product, only movements matching an enabled detail are
                            // converted: volume units when the bulk-by-lot detail is on, quantity
                            // units when the tire-bouche detail is on. All other movements are
                            // skipped.
                            if (!(activerStockDetailLotVrac && string.Equals(mvtStockDetail.UniteStockId, StockCst.UniteStockCode.Volume, StringComparison.OrdinalIgnoreCase) ||
                                  activerStockDetailTireBoucheVrac && string.Equals(mvtStockDetail.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase)))
                            {
                                continue;
                            }
                        }

                        // On met à jour depot
                        if (null == depot || !depot.Id.IsEqual(mvtStockDetail.DepotId))
                        {
                            depot = depotService.ChargerParId(mvtStockDetail.DepotId, out businessResult2);
                            businessResult.Merge(businessResult2);
                            if (!businessResult.IsSuccess)
                            {
                                return;
                            }
                        }

                        // condi may be null if the packaging id is not in the loaded list. In that
                        // case the movement is treated as not "logé".
                        Conditionnement condi = listeCondi.FirstOrDefault(x => mvtStockDetail.CondiId.IsEqual(x.Id));
                        // The first conversion is called with false and the second, below, with
                        // true. The first builds the stock adjustment for the movement as it
                        // stands. The second builds it after the lot is set to "sans indication".
                        // The two must stay in this order around the LotId change.
                        var stock = StockRules.MvtStockDetailVersStock(false, mvtStockDetail, produit, famPdt, vinAlc, estLogicielViticole, depot.GestionEmplacement, paramStock, condi != null && condi.Loge, out businessResult2);
                        businessResult.Merge(businessResult2);
                        if (!businessResult.IsSuccess)
                        {
                            return;
                        }

                        // Ajustement des stocks avec une transaction normale mais session nested
                        SauverStock(stock, out businessResult2);
                        businessResult.Merge(businessResult2);
                        if (!businessResult.IsSuccess)
                        {
                            return;
                        }

                        // Ajustement avec le lot sans indicateur
                        mvtStockDetail.LotId = lot.Id;
                        stock = StockRules.MvtStockDetailVersStock(true, mvtStockDetail, produit, famPdt, vinAlc, estLogicielViticole, depot.GestionEmplacement, paramStock, condi != null && condi.Loge, out businessResult2);
                        businessResult.Merge(businessResult2);
                        if (!businessResult.IsSuccess)
                        {
                            return;
                        }

                        SauverStock(stock, out businessResult2);
                        businessResult.Merge(businessResult2);
                        if (!businessResult.IsSuccess)
                        {
                            return;
                        }
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
        }

        /// <summary>
        /// Edition avancé charger la liste des paramétrages
        /// </summary>
        /// <param name="gestionErreurs">Contient la liste des erreurs</param>
        /// <returns></returns>
        public List<ParamImpressionAvanceeStock> ChargerListeParamImpressionAvanceeStock(out BusinessResult gestionErreurs)
        {
            gestionErreurs = new BusinessResult();

            return ImpressionStockDAL.ChargerListeParamImpressionAvanceeStock(gestionErreurs);

        }
        /// <summary>
        /// Edition avançé sauvegarder un paramétrage
        /// </summary>
        /// <param name="paramASauver">le paramétrage à sauvegarder</param>
        /// <param name="businessResult">Contient la liste des erreurs</param>
        public void SauverParamImpressionAvanceeStock(ParamImpressionAvanceeStock paramASauver, out BusinessResult businessResult)
        {
            Requires.NotNull(paramASauver, "paramASauver");

            businessResult = new BusinessResult();


            using (var session = new GCDataAccessSession(businessResult, typeof(StockService)))
            {
              
                // An update is done when the parameter id exists, and an insert otherwise. Neither
                // runs if the existence check failed.
                if (ImpressionStockDAL.ExisterParamImpressionAvanceeStock(paramASauver.Id, businessResult))
                {
                    if (businessResult.IsSuccess) ImpressionStockDAL.ModifierParamImpressionAvanceeStock(paramASauver, businessResult);
                }
                else if (businessResult.IsSuccess)
                {
                    ImpressionStockDAL.AjouterParamImpressionAvanceeStock(paramASauver, businessResult);
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

        }


        /// <summary>
        /// Charge les stocks des produits selon le type de filtre
        /// </summary>
        /// <param name="produits">Liste produit</param>
        /// <param name="uniteStockId">Unité de stock</param>
        /// <param name="societeId">Societe</param>
        /// <param name="depotId">Depot</param>
        /// <param name="businessResult">Business Result</param>
        public List<Stock> ChargerStocksDesProduits(List<Guid> produits, string uniteStockId, Guid? societeId, Guid? depotId, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            BusinessResult brProduits;
            var produitsAChercher = ProduitService.ChargerListeProduit(produits, out brProduits);
            // If loading the products fails, an empty list is returned, and the product errors are
            // not copied into businessResult.
            if (brProduits.IsSuccess)
            {

                businessResult.Merge(brProduits);
                var result = StockDAL.ChargerStocksDesProduits(produitsAChercher, uniteStockId, societeId, depotId, businessResult);
                if (businessResult.IsSuccess)
                {
                    return result;
                }
                else
                {
                    // An empty list is returned when the stock query fails. The errors stay in
                    // businessResult.
                    return new List<Stock>();
                }
            }
            else { return new List<Stock>(); }
        }
        /// <summary>
        /// Charger les stocks assossié au quantity et en repartissant les lots par ordre décroissant
        /// en vue d'une sortie de stock - transfert de large volume
        /// </summary>
        /// <param name="produitId">Indentitfiant technique du produit.</param>
        /// <param name="depotId">Identifiant technique du dépot.</param>
        /// <param name="societeId">Identifiant technique de la société</param>
        /// <param name="emplacementId">Identifiant technique d'un emplacement</param>
        /// <param name="uniteStockId">Identifiant de l'unté du stock. Peut être null.</param>
        /// <param name="stockNegatif">Autorisation de rechercher les stocks négatifs</param>
        /// <param name="businessResult">Retour des BusinessResult</param> 
        /// <returns>Liste des Lots classés par ordre décroissant des stokcs</returns>
        public List<LotListe> RenseignerLotListeStock(Guid produitId, Guid depotId, Guid societeId, Guid? emplacementId, string uniteStockId, bool stockNegatif, out BusinessResult businessResult)
        {
            businessResult = new BusinessResult();
            return StockDAL.RenseignerLotListeStock(produitId, depotId, societeId, emplacementId, uniteStockId, stockNegatif, businessResult);
        }

        /// <summary>
        /// Permet de contrôler qu'un produit ne possède pas des quantités négatives (<0)
        /// </summary>
        /// <param name="produitId">Id technique de produit</param>
        /// <returns>Retourne la somme des quantitées négatives</returns>
        public BusinessResult<double?> ControleStockAZeroPourProduit(Guid produitId)
        {
            return StockDAL.ControleStockAZeroPourProduit(produitId);
        }

        /// <summary>
        /// Donner les stocks d'une liste de produits
        /// </summary>
        /// <param name="listeProduitId">Liste des produits</param>
        /// <returns>la liste des stocks</returns>
        public BusinessResult<List<Stock>> DonnerListeStockAvecListeProduitId(List<Guid> listeProduitId)
        {
            return StockDAL.DonnerListeStockAvecListeProduitId(listeProduitId);
        }

        public static BusinessResult Supprimer(List<MvtStockDetail> listeMvtStockDetail, FournisseurAncetreMvtBase fournisseurDonnees)
        {
            var businessResult = new BusinessResult();
            using (var session = new GCDataAccessSession(businessResult, typeof(StockService)))
            {
                // D'abord on supprime les mouvements de detail de la date la plus récente à la plus ancienne pour gérer les pertes de lot de certains stocks.
                // Ensuite tous les autres bien sûr.
                var listeMvtStockDetailTriee = Lanlavik.Data.CloneableManager.DeepCopy(listeMvtStockDetail);
                listeMvtStockDetailTriee.Sort(MvtStockRules.TrierMvtDetail);
                foreach (var mouvementDetailSuppr in listeMvtStockDetailTriee)
                {
                    // Deletes in the order set by MvtStockRules.TrierMvtDetail, on a deep copy, so
                    // the caller's list keeps its own order. Per the comment above, the detail
                    // movements go from most recent to oldest so that lot losses on some stocks
                    // are handled. Changing the sort breaks that.
                    StockDAL.MajInternalAvecMvtStockDetail(true, mouvementDetailSuppr, out var br, fournisseurDonnees);
                    businessResult.Merge(br);
                    if (!businessResult.IsSuccess)
                    {
                        // The first failure stops the loop. The session is then not completed, so
                        // no deletion from this call is kept.
                        break;
                    }
                }
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }
        /// <summary>
        /// Charger tous les lots d'un produit non commercialisables: date du fin de commereialisation dépasie la date transfert. 
        /// </summary>
        /// <param name="dtTransfert">Date passée en paramètre.</param>
        /// <returns>Id du lot</returns>
        public BusinessResult<List<Guid>> DonnerLotNonCommercialisableAZero(DateTime dtTransfert)
        {
            return StockDAL.DonnerLotNonCommercialisableAZero(dtTransfert);
        }

        /// <summary>
        /// Supprimer une liste de mouvements de stock externes.
        /// </summary>
        /// <param name="listeMvtStockDetail">Liste des mouvements de détails de stock externes à supprimer.</param>
        /// <param name="fournisseurDonnees">Le fournisseur de données à utiliser. Si null, utilise StockDAL.ContextSession.</param>
        /// <returns>Retourne un business result contenant les messages de résultat de la transaction.</returns>
        public static BusinessResult SupprimerExterne(List<MvtStockDetail> listeMvtStockDetail, FournisseurAncetreMvtBase fournisseurDonnees = null)
        {
            var businessResult = new BusinessResult();
            // Errors are only added to businessResult. No session is opened here.
            StockDAL.SupprimerExterne(listeMvtStockDetail, businessResult, fournisseurDonnees);
            return businessResult;
        }

        /// <summary>
        /// Renvoyer le conditionnement selon le statut fiscal et le tirage d'un stock.
        /// </summary>
        /// <param name="societeId">L'identifiant technique de la société.</param> 
        /// <param name="depotId">L'identifiant technique du dépôt.</param> 
        /// <param name="produitId">L'identifiant technique du produit.</param>
        /// <param name="detentionDroitId">L'identifiant du statut fiscal.</param>
        /// <param name="etatFiscalLogeId">L'état fiscal du tirage.</param>
        /// <param name="centilisation">La centilisation du tirage.</param>
        /// <param name="estLoge">Tirage avec ou sans Fut.</param>
        /// <returns>L'identifiant technique du conditionnement.</returns>
        public static BusinessResult<Guid?> RenvoyerConditionnementSelonCritere(Guid societeId, Guid depotId, Guid produitId, string detentionDroitId, string etatFiscalLogeId, decimal centilisation, bool estLoge)
        {
            return StockDAL.RenvoyerConditionnementSelonCritere(societeId, depotId, produitId, detentionDroitId, etatFiscalLogeId, centilisation, estLoge);
        }

        #endregion
    }
}
