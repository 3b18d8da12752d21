/*
 * Imports starting inventories and bottle lots from already-parsed file lines. It checks each line
 * against reference data loaded once up front, then writes the accepted lines inside one
 * data-access session. Starting inventories are grouped by company code, and each company gets one
 * intervention. Per-line checks are delegated to one private handler per container kind, and the
 * handlers fill movement and detail objects owned by the caller. Bottle lots are checked for
 * company, depot, packaging, lot number and code, then saved in one call. Each line's warnings are
 * kept in a per-line result so that blocking warning kinds can be tested before they are merged
 * into the overall result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Parametres.Import;
using Lanlavik.GC.Cuverie.Import.Parametres;
using Lanlavik.GC.Cuverie.Inventaire.Import;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using Lot = Lanlavik.GC.GestionCom.Produits.Lot;
using Conditionnement = Lanlavik.GC.GestionCom.Produits.Conditionnement;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    /// <summary>
    /// Implementation du service ImportInventairesService
    /// </summary>
    public class ImportInventairesService : ServiceBase, IImportInventairesService
    {
        /// <summary>
        /// Méthode permettant d'importer un fichier d'inventaire de départ
        /// </summary>
        /// <param name="dateInventaire">Date d'inventaire pour l'import</param>
        /// <param name="dListesInventairesDepartImportesAEnregistrer">La liste des Inventaires de Départs importés</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult ImporterInventaireDepart(DateTime dateInventaire, Dictionary<string, List<InventaireDepartImporte>> dListesInventairesDepartImportesAEnregistrer)
        {
            // importB gathers every loader result and every line warning and is what the caller
            // receives. loadB is reused as the out target of each loader, so it only ever holds
            // the most recent load. nbEnregistrements counts accepted lines across all companies
            // and drives the final "nothing imported" warning.
            var importB = new BusinessResult();
            var loadB = new BusinessResult();
            int nbEnregistrements = 0;

            #region ChargementProduits
            // Chargement des produits
            var produitSvc = new ProduitService();
            List<Produit> listeProduits = new List<Produit>();
            // Each reference load follows the same pattern: merge into importB, then return at
            // once if it failed. All reference data is therefore loaded before the data session
            // below is opened or any intervention is built.
            listeProduits = produitSvc.ChargerProduits(out loadB);

            importB.Merge(loadB);
            if (!loadB.IsSuccess)
            {
                return importB;
            }
            #endregion

            #region ChargementModelesBarriques
            // Chargement des modeles de barriques pour la matching
            var modeleBarriqueSvc = new ModeleBarriqueService();
            List<ModeleBarrique> listeModelesBarriques = new List<ModeleBarrique>();
            // Barrel models are only used by the barrel-stack handler, which looks a model up by
            // the code in the line and multiplies its capacity by the number of barrels.
            listeModelesBarriques = modeleBarriqueSvc.ChargerModelesBarriques(out loadB);

            importB.Merge(loadB);
            if (!loadB.IsSuccess)
            {
                return importB;
            }
            #endregion

            #region ChargementCuves
            // Chargement des cuves
            var cuveSvc = new CuveService();
            List<Cuve> listeCuves = new List<Cuve>();
            listeCuves = cuveSvc.ChargerCuves(out loadB);

            importB.Merge(loadB);
            if (!loadB.IsSuccess)
            {
                return importB;
            }
            #endregion

            #region ChargementBarriques
            // Chargement des barriques
            var barriqueSvc = new BarriqueService();
            List<Barrique> listeBarriques = new List<Barrique>();
            listeBarriques = barriqueSvc.ChargerBarriques(out loadB);

            importB.Merge(loadB);
            if (!loadB.IsSuccess)
            {
                return importB;
            }
            #endregion

            #region ChargementPilesBarriques
            // Chargement des piles de barriques
            var pileBarriquesSvc = new PileBarriquesService();
            List<PileBarriques> listePilesBarriques = new List<PileBarriques>();
            // This loader returns a typed result instead of using an out parameter, so its value
            // is read before the merge. The early-return check is the same as for the other loads.
            var loadBr = pileBarriquesSvc.ChargerPilesBarriques();
            listePilesBarriques = loadBr.Value;

            importB.Merge(loadBr);
            if (!loadBr.IsSuccess)
            {
                return importB;
            }
            #endregion

            #region ChargementLotBouteilles
            // Chargement des Lots Bouteilles
            var lotBouteillesSvc = new LotBouteillesService();
            var loadBr2 = new BusinessResult<List<LotBouteilles>>();
            // The loaded bottle lots are read later through loadBr2.Value and serve both plain and
            // disgorged bottle lines.
            loadBr2 = lotBouteillesSvc.ChargerLotsBouteilles();

            importB.Merge(loadBr2);
            if (!loadBr2.IsSuccess)
            {
                return importB;
            }
            #endregion

            #region ChargementStades
            // Chargement des stades
            var stadeSvc = new StadeService();
            List<Stade> listeStades = new List<Stade>();

            // Stages are matched by code, ignoring case, to set StadeId on each line's detail.
            listeStades = stadeSvc.ChargerCodesLibelles(out loadB);
            importB.Merge(loadB);
            if (!loadB.IsSuccess)
            {
                return importB;
            }
            #endregion

            #region ChargementContenus
            // Chargement des contenants et leurs contenus pleins associés pour récupérer leur état initial ET INTEGRER LES PILESBARRIQUES ET LEURS BARRIQUES
            var invSvc = new InventaireService();
            var listeContenusListes = new List<ContenuListe>();
            var filtre = new ContenuListeLookupFilter();
            filtre.ContenantFiltre = new ContenantListeLookupFilter();
            filtre.Date = dateInventaire;
            filtre.ContenusAyantUneDescendance = false;
            filtre.ContenusInitiauxUniquement = true;
            filtre.VoirLotsBouteillesVides = true;
            filtre.TypeRemplissageEnVidange = false;
            filtre.TypeRemplissagePlein = false;
            filtre.IntegrerContenusPleinsPilesBarriques = false;
            filtre.IntegrerContenusVidesPilesBarriques = true;
            filtre.FiltrePileBarriques = FiltrePileBarriquesEnum.Libre;
            filtre.IntegrerContenusVidesPilesBarriquesPleines = false;
            // Contents are loaded as of the inventory date. Each handler searches this list by
            // ContenantId to get the content that exists before the movement. If a container has
            // no entry in this filtered list, its line is reported as MouvementDejaExistant and
            // rejected.
            listeContenusListes = invSvc.ChargerContenusListes(filtre, ContenuListeInfosAChargerEnum.InfosContenu, ContenantListeInfosAChargerEnum.Code, out loadB);

            importB.Merge(loadB);
            if (!loadB.IsSuccess)
            {
                return importB;
            }
            #endregion

            #region ChargementEntreprises
            // Chargement des Entreprises
            var entrepriseSvc = new Common.Tiers.EntrepriseFacturanteService();
            // Billing companies are matched against the keys of the input dictionary through their
            // Dossier.Code.
            var loadBr3 = entrepriseSvc.ChargerListeEntreprisesFacturantes();

            importB.Merge(loadBr3);
            if (!loadBr3.IsSuccess)
            {
                return importB;
            }
            #endregion

            #region CreationDictionnaireCorrepondance
            // Créer l'attribut de correspondance
            var dictionnaireCorrespondance = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            #endregion

            // The session is opened only after all loads have succeeded. Complete is called at the
            // end only when importB is still successful, and the early returns inside the block
            // leave without calling it. The correspondence dictionary created just above lives
            // outside the company loop, so barrel counts per stack code accumulate over every
            // company in the input.
            using (var dataSession = new GCDataAccessSession(importB, typeof(ImportInventairesService)))
            {
                // Each dictionary entry maps a company code to that company's file lines.
                var listeEntreprises = loadBr3.Value;

                #region BoucleEntreprise
                // Boucle pour chaque société
                foreach (var listeInventairesDepartsImportes in dListesInventairesDepartImportesAEnregistrer)
                {
                    #region GetEntreprise
                    // Récupérer l'entreprise
                    var Entreprise = listeEntreprises.Find(x => string.Equals(x.Dossier.Code, listeInventairesDepartsImportes.Key, StringComparison.OrdinalIgnoreCase));

                    // An unknown company code rejects its whole group. Every line in the group
                    // gets a missing-property warning and a line-error warning, no intervention is
                    // built, and the loop moves on to the next company.
                    if (Entreprise == null)
                    {
                        // Créer un warning dans le cas où cette entreprise n'est pas trouvée
                        foreach (var inventaire in listeInventairesDepartsImportes.Value)
                        {
                            // The arguments fill the message with the property label, the value
                            // found in the file and the file line number.
                            importB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[] 
                            { 
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"),
                                inventaire.SocieteCode,
                                inventaire.NumeroLigne
                            });

                            importB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, new object[]
                            {
                                inventaire.NumeroLigne
                            });
                        }
                        // Lines of the unknown company never reach the handlers, so they are not
                        // counted in nbEnregistrements.
                        continue;
                    }
                    #endregion

                    #region CreationIntervention
                    // Créer l'intervention et guid
                    InterventionService interventionSvc = new InterventionService();
                    // One intervention per company collects all of that company's accepted lines
                    // as destinations of its starting inventory. Both Ids are generated here. Dt
                    // carries the inventory date, which each handler compares with the container's
                    // first-use date.
                    Intervention intervention = new Intervention();
                    intervention.InventaireDepart = new InventaireDepart();
                    intervention.Dt = dateInventaire;
                    intervention.Id = Guid.NewGuid();
                    intervention.InventaireDepart.Id = Guid.NewGuid();
                    intervention.TypeMvtId = CuverieCst.TypeMvt.InventaireDeDepart;
                    // The company is taken from the matched billing company, not from the lines.
                    // Each handler then rejects containers whose EntrepriseId differs from this
                    // one.
                    intervention.EntrepriseId = Entreprise.Id;

                    // Créer les données annexes
                    DonneesAnnexesIntervention donneesAnnexesIntervention = new DonneesAnnexesIntervention();
                    #endregion

                    #region BoucleListeInventaireDepartImporte
                    // Boucle pour chacune des lignes du fichier importé
                    foreach (var inventaireDepartImporte in listeInventairesDepartsImportes.Value)
                    {
                        // Fresh objects are created for every line. If a line is rejected, its
                        // movement and detail are dropped with no effect on the intervention.
                        // importSousB isolates this line's warnings so that the blocking kinds
                        // below are tested for this line only.
                        var infosIntervDetail = new InfosIntervDetail();
                        var importSousB = new BusinessResult();
                        var mvtDetail = new MvtDetail();
                        mvtDetail.Ecart = new Ecart();
                        // Every starting-inventory movement is typed as a sample entry, whatever
                        // the container kind.
                        mvtDetail.TypeMvtDetail = TypeMvtDetailEnum.EntreeEchantillon;

                        #region InfosIntervDetail
                        // Créer l'infosIntervDetail
                        if (inventaireDepartImporte.NbJoursCuves > 0)
                        {
                            // One TempsPassage is added per strictly positive day count, tagged
                            // with the matching container kind. For example, NbJoursCuves 30 and
                            // NbJoursBarriques 0 give a single entry for the principal container.
                            // Zero or negative counts add nothing.
                            infosIntervDetail.TempsPassagesSaisis.Add(new TempsPassage()
                            {
                                NbreJours = inventaireDepartImporte.NbJoursCuves,
                                TypeContenant = TypeContenantEnum.principal
                            });
                        }
                        if (inventaireDepartImporte.NbJoursBarriques > 0)
                        {
                            infosIntervDetail.TempsPassagesSaisis.Add(new TempsPassage()
                            {
                                NbreJours = inventaireDepartImporte.NbJoursBarriques,
                                TypeContenant = TypeContenantEnum.Barrique
                            });
                        }
                        if (inventaireDepartImporte.NbJoursBt > 0)
                        {
                            infosIntervDetail.TempsPassagesSaisis.Add(new TempsPassage()
                            {
                                NbreJours = inventaireDepartImporte.NbJoursBt,
                                TypeContenant = TypeContenantEnum.Bouteille
                            });
                        }
                        if (inventaireDepartImporte.NbJoursBtDegorgee > 0)
                        {
                            infosIntervDetail.TempsPassagesSaisis.Add(new TempsPassage()
                            {
                                NbreJours = inventaireDepartImporte.NbJoursBtDegorgee,
                                TypeContenant = TypeContenantEnum.BouteilleDegorgee
                            });
                        }

                        // Vérifier le stade
                        if (!StringHelperGc.IsNullOrEmptyWithTrim(inventaireDepartImporte.StadeCode))
                        {
                            // A missing stage is reported with
                            // ProprieteNonObligatoireNonExistante. That kind is not in the
                            // blocking list below, so the line is still imported, only without a
                            // StadeId.
                            var Stade = listeStades.Find(x => string.Equals(x.Code, inventaireDepartImporte.StadeCode, StringComparison.OrdinalIgnoreCase));
                            if (Stade != null)
                            {
                                infosIntervDetail.StadeId = Stade.Id;
                            }
                            else
                            {
                                importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteNonObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                                {
                                    ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeStade"),
                                    inventaireDepartImporte.StadeCode,
                                    inventaireDepartImporte.NumeroLigne
                                });
                            }
                        }
                        #endregion

                        #region GereLesContenants
                        // Dispatch is on the container kind given in the line. A kind with no case
                        // here calls no handler, so no container checks run for that line.
                        switch (inventaireDepartImporte.ContenantType)
                        {
                            // Si l'import concerne une cuve
                            case TypeContenantEnum.principal:
                                importSousB.Merge(TraiterCuve(listeProduits, listeCuves, listeContenusListes, Entreprise, intervention, inventaireDepartImporte, mvtDetail, infosIntervDetail));
                                break;

                            // Si l'import concerne une barrique
                            case TypeContenantEnum.Barrique:                                
                                importSousB.Merge(TraiterBarrique(listeProduits, listeBarriques, listeContenusListes, Entreprise, intervention, inventaireDepartImporte, mvtDetail, infosIntervDetail));
                                break;

                            // Si l'import concerne un lotBouteilles
                            case TypeContenantEnum.Bouteille:
                                // Plain and disgorged bottle lines use the same handler. Their
                                // kind only changes the TempsPassage tagging done above.
                                importSousB.Merge(TraiterLotBouteilles(listeProduits, loadBr2.Value, listeContenusListes, Entreprise, intervention, inventaireDepartImporte, mvtDetail, infosIntervDetail));
                                break;

                            // Si l'import concerne un lotBouteillesDegorgee
                            case TypeContenantEnum.BouteilleDegorgee:
                                // Same handler and arguments as the plain bottle case.
                                importSousB.Merge(TraiterLotBouteilles(listeProduits, loadBr2.Value, listeContenusListes, Entreprise, intervention, inventaireDepartImporte, mvtDetail, infosIntervDetail));
                                break;

                            case TypeContenantEnum.PileBarriques:
                                // Si l'import concerne une pileBarriques
                                importSousB.Merge(TraiterPileBarriques(listeProduits, listePilesBarriques, listeModelesBarriques, listeContenusListes, Entreprise, intervention, inventaireDepartImporte, mvtDetail, infosIntervDetail, dictionnaireCorrespondance));
                                break;
                        }

                        #endregion

                        #region GererWarnings
                        // Si l'enregistrement a échoué
                        if (!importSousB.IsSuccess)
                        {
                            // A failed line result ends the whole import at once. Interventions of
                            // earlier companies were saved inside this same session, and the
                            // session is then left without Complete.
                            importB.Merge(importSousB);
                            return importB;
                        }

                        // Sinon, c'est une erreur attendue, donc on vérifie les types de warnings
                        if (!importSousB.HasViolations(BusinessErrorKindsCuverie.ImportInventaires.MouvementDejaExistant)
                            && !importSousB.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante)
                            && !importSousB.HasViolations(BusinessErrorKindsCuverie.ImportInventaires.CapaciteInsuffisante)
                            && !importSousB.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteReferenceeIncorrecte)
                            && !importSousB.HasViolations(BusinessErrorKindsCuverie.ImportInventaires.NbBarriquesTropImportant))
                        {
                            // This is reached only when the line carries none of the five blocking
                            // kinds. A date before first use is reported under
                            // ProprieteReferenceeIncorrecte, so it also blocks. The missing-stage
                            // warning does not block. The detail info is keyed by the movement Id
                            // set by the handler, which ties the two together when saved.
                            intervention.InventaireDepart.Destinations.Add(mvtDetail);
                            donneesAnnexesIntervention.DictionnaireInfosIntervention[mvtDetail.Id] = infosIntervDetail;

                            // Accepted stack lines add their barrel count to the running total for
                            // the stack code. For a stack with NbBarriquesTotal 10: a first line
                            // of 6 passes and stores 6. A second line of 5 fails because 5 > 10 -
                            // 6 = 4. A second line of 4 passes and raises the total to 10.
                            if (inventaireDepartImporte.ContenantType == TypeContenantEnum.PileBarriques)
                            {
                                int nbBarriquesCumulees;
                                if (dictionnaireCorrespondance.TryGetValue(inventaireDepartImporte.ContenantCode, out nbBarriquesCumulees))
                                {
                                    // Keyed by the code as given in the file, while
                                    // TraiterPileBarriques looks it up with Pile.Code. The
                                    // dictionary ignores case, so the two match.
                                    dictionnaireCorrespondance[inventaireDepartImporte.ContenantCode] += inventaireDepartImporte.NbBarriques;
                                }
                                else
                                {
                                    dictionnaireCorrespondance[inventaireDepartImporte.ContenantCode] = inventaireDepartImporte.NbBarriques;
                                }
                            }

                            // Only lines added as destinations are counted.
                            nbEnregistrements++;
                        }
                        else
                        {
                            // Si on a une erreur Metier, on crée le wanring correspondant
                            importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, new object[]
                            {
                                inventaireDepartImporte.NumeroLigne
                            });
                        }
                        #endregion

                        // Merging happens for accepted and rejected lines alike, so non-blocking
                        // warnings such as an unknown stage still reach the caller.
                        importB.Merge(importSousB);
                    }
                    #endregion

                    // Sauvegarde s'il y a un détai
                    if (!EnumerableHelper.IsNullOrEmpty(intervention.InventaireDepart.Destinations))
                    {
                        // The intervention is saved only if at least one line of this company was
                        // accepted. It is saved together with its annexes, which hold the
                        // per-movement detail info. A failed save returns at once without
                        // Complete.
                        var saveBr = interventionSvc.SauverIntervention(intervention, donneesAnnexesIntervention);
                        importB.Merge(saveBr);
                        if (!saveBr.IsSuccess)
                        {
                            return importB;
                        }
                    }
                }
                #endregion

                #region CommitOuPas
                // Commit si importB.IsSuccess
                if (importB.IsSuccess)
                {
                    // Complete runs only when no merged result failed. Warnings alone still allow
                    // the commit.
                    dataSession.Complete();
                }
                #endregion
            }

            #region EnregistrementAucunInventaire
            // The "nothing imported" warning is added after the session has closed, so it never
            // affects the commit. It appears for empty input, for input whose companies are all
            // unknown, and for input whose lines are all rejected.
            if (nbEnregistrements == 0)
            {
                importB.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee, 
                    new object[]
                    {
                        ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.InventaireDepart")
                    });
            }
            #endregion

            // The result holds all load, line, save and summary messages, with the line numbers
            // given as message arguments.
            return importB;
        }

        /// <summary>
        /// Méthode permettant d'importer un fichier de lots de bouteilles
        /// </summary>
        /// <param name="listeLotsExistants">La liste des lots existants</param>
        /// <param name="listeLotsBouteillesImportes">La liste des Lots bouteilles importés</param>
        /// <param name="listeConditionnementsExistants">La liste des conditionnements existant</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult ImporterLotsBouteilles(List<Lot> listeLotsExistants, List<LotBouteillesImporte> listeLotsBouteillesImportes, List<Conditionnement> listeConditionnementsExistants)
        {
            // Unlike the starting-inventory import, the session is opened before the reference
            // data is loaded. Each load is followed by a check of the cumulative importB rather
            // than of the single load.
            var importB = new BusinessResult();
            var loadB = new BusinessResult();
            int nbEnregistrements = 0;

            using (var dataSession = new GCDataAccessSession(importB, typeof(ImportInventairesService)))
            {
                #region ChargementsDonneesExistantes

                #region ChargementSociétées
                // Chargement des entreprises
                var entrepriseSvc = new Common.Tiers.EntrepriseFacturanteService();
                // The loaded companies are used by RecupererEntrepriseId to turn each line's
                // company code into an Id.
                var loadBr4 = entrepriseSvc.ChargerListeEntreprisesFacturantes();
                importB.Merge(loadBr4);
                if (!importB.IsSuccess)
                {
                    importB.Merge(loadB);
                    return importB;
                }
                #endregion

                #region ChargementDepots
                // Chargement des dépôts 
                var depotSvc = SharedServiceProviderHelper<IDepotService>.Instance;
                // The depot list serves both the correspondence mapping and the lookup of the
                // depot Id.
                var listeDepots = depotSvc.ChargerListeDepots(out loadB);
                importB.Merge(loadB);
                if (!importB.IsSuccess)
                {
                    return importB;
                }
                #endregion

                #region ChargementCodesContenants
                // Charger la liste de tous les codes contenants
                var contenantSvc = new ContenantService();
                // The container codes start as the ones already stored. Each accepted line adds
                // its code, so a later line in the same file reusing that code is treated as an
                // existing code.
                var listeContenantCodes = contenantSvc.ChargerCodesContenants(out loadB);
                importB.Merge(loadB);
                if (!importB.IsSuccess)
                {
                    return importB;
                }
                #endregion

                #region ChargementLotsBouteillesGCPLUS
                // Charger la liste des lots bouteilles pour vérifier la non-existence des combinaisons condiBt/champCodeContenant
                var lotBouteillesSvc = new LotBouteillesService();
                // Accepted lots are collected here and saved in a single call after the loop. The
                // same service instance also runs the per-line combination check.
                var listeLotsBouteillesAEnregistrer = new List<LotBouteilles>();
                #endregion

                #endregion

                // Lines are processed in file order. The loop stops at the first line whose
                // results turn importB into a failure.
                foreach (var lotBouteillesImporte in listeLotsBouteillesImportes)
                {
                    var importSousB = new BusinessResult();

                    #region VerificationExistanceId
                    // Vérifier l'existence de la société
                    var resultatRechercheEntreprise = Common.Import.ImportEntitesRules.RecupererEntrepriseId(loadBr4.Value, lotBouteillesImporte.EntrepriseCode, lotBouteillesImporte.NumeroLigne);
                    // The looked-up Id is stored on the line before its result is merged. The
                    // merged result carries any missing-company warning for the line.
                    lotBouteillesImporte.EntrepriseId = resultatRechercheEntreprise.Value;

                    importSousB.Merge(resultatRechercheEntreprise);

                    // Vérifier le lieu soit s'il y a une correspondance créée, soit le code
                    var resultatRechercheDepot = FaireCorrespondreDepotLotBouteille(lotBouteillesImporte, listeDepots);
                    // Depot mapping may rewrite LieuCode through a configured correspondence. The
                    // returned code is written back so that the Id lookup below uses the mapped
                    // code.
                    importSousB.Merge(resultatRechercheDepot);
                    lotBouteillesImporte.LieuCode = resultatRechercheDepot.Value;

                    // The Id found for the possibly rewritten code replaces any LieuId set during
                    // the mapping step.
                    var resultatRechercheLieuId = ImportParametresRules.RecupererLieuId(listeDepots, lotBouteillesImporte.LieuCode, lotBouteillesImporte.NumeroLigne);
                    lotBouteillesImporte.LieuId = resultatRechercheLieuId.Value;
                    importSousB.Merge(resultatRechercheLieuId);

                    // Packaging is matched by code, ignoring case. When it is missing, the line
                    // gets a blocking warning and keeps no CondiBtId or Capacite.
                    var conditionnementATrouver = listeConditionnementsExistants.Find(x => string.Equals(x.Code, lotBouteillesImporte.CondiBtCode, StringComparison.OrdinalIgnoreCase));
                    if (conditionnementATrouver == null)
                    {
                        importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                        {
                            ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.Conditionnement"),
                            lotBouteillesImporte.CondiBtCode,
                            lotBouteillesImporte.NumeroLigne
                        });
                    }
                    else
                    {
                        lotBouteillesImporte.CondiBtId = conditionnementATrouver.Id;
                        // Capacity is the unit volume of the packaging times the bottle count. For
                        // example, a volume of 0.75 and a quantity of 600 give 450.
                        lotBouteillesImporte.Capacite = (decimal)conditionnementATrouver.Volume * lotBouteillesImporte.Quantite;
                    }

                    // The lot is matched on its NrLot against the numero lot code of the line.
                    var lotATrouver = listeLotsExistants.Find(x => string.Equals(x.NrLot, lotBouteillesImporte.NumeroLotCode, StringComparison.OrdinalIgnoreCase));
                    if (lotATrouver == null)
                    {
                        importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                        {
                            ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.NumeroLot"),
                            lotBouteillesImporte.NumeroLotCode,
                            lotBouteillesImporte.NumeroLigne
                        });
                    }
                    else
                    {
                        lotBouteillesImporte.LotId = lotATrouver.Id;
                    }

                    // The code check returns the code to use, and that value replaces the line's
                    // code. Its warnings, such as ProprieteDejaExistante, are merged for the test
                    // below.
                    var resultatCodeAGenerer = Common.Import.ImportEntitesRules.VerifierCodeExistant(listeContenantCodes, lotBouteillesImporte.Code, lotBouteillesImporte.NumeroLigne);
                    lotBouteillesImporte.Code = resultatCodeAGenerer.Value;
                    importSousB.Merge(resultatCodeAGenerer);
                    #endregion

                    #region Traitement
                    // S'il y a une propriété obligatoire non existante ou une propriété déjà existante
                    if (importSousB.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante) || importSousB.HasViolations(BusinessErrorKindsCommon.ErreursImport.ProprieteDejaExistante))
                    {
                        // On Cree le warning concerné
                        importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, new object[]
                        {
                            lotBouteillesImporte.NumeroLigne
                        });

                    }
                    else
                    {
                        // An Id is given only to lines that passed the existence checks. Lines
                        // rejected above never get one and never reach the combination check.
                        lotBouteillesImporte.Id = Guid.NewGuid();
                        var lotBouteillesAEnregistrer = lotBouteillesImporte;

                        #region ControlerLotBouteillesDejaExistant
                        // On vérifie qu'il n'y a pas une combinaison existante
                        var verifExistanceCombinaison = lotBouteillesSvc.ControlerLotBouteillesCondiBtEtCode(lotBouteillesAEnregistrer);
                        // The combination result is merged into importB directly instead of
                        // importSousB. Its warnings therefore do not feed the line's own tests.
                        importB.Merge(verifExistanceCombinaison);
                        #endregion

                        // Arrêt de l'import en cas d'erreur sur la ligne
                        if (!importSousB.IsSuccess)
                        {
                            // Leaves the loop without merging this line's warnings.
                            break;
                        }

                        // Si la combinaison existe déjà dans le fichier ou en base
                        if (listeLotsBouteillesAEnregistrer.Exists(x => Lanlavik.GuidHelper.IsEqual(x.CondiBtId, lotBouteillesAEnregistrer.CondiBtId) && Lanlavik.GuidHelper.IsEqual(x.LotId, lotBouteillesAEnregistrer.LotId))
                            || verifExistanceCombinaison.Value.Count > 0 && verifExistanceCombinaison.Value.Keys.First())
                        {
                            // Since && binds before ||, a line is a duplicate if the pending list
                            // already holds the same CondiBtId and LotId, or if the service result
                            // is non-empty and its first key is true. Duplicates get a combination
                            // warning and a line-error warning and are not saved.
                            importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.CombinaisonExisteDeja, new object[]
                            {
                                lotBouteillesImporte.NumeroLigne
                            });
                            importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ImportLigneErreur, BusinessErrorResCommon.ErreursImport.ImportLigneErreur, new object[]
                            {
                                lotBouteillesImporte.NumeroLigne
                            });
                        }
                        else
                        {
                            // The line itself is queued as a lot to save. It counts toward
                            // nbEnregistrements, and its code is reserved for the lines that
                            // follow.
                            listeLotsBouteillesAEnregistrer.Add(lotBouteillesAEnregistrer);

                            nbEnregistrements++;
                            listeContenantCodes.Add(lotBouteillesAEnregistrer.Code);
                        }
                    }

                    // Line warnings are merged whether the line was accepted or not.
                    importB.Merge(importSousB);

                    // S'il y a une erreur on arrête l'import
                    if (!importB.IsSuccess)
                    {
                        // A failure merged from this line stops processing of the remaining lines.
                        // Lots already queued are still saved below.
                        break;
                    }
                    #endregion
                }

                // S'il n'y a pas d'enregistrement
                if (nbEnregistrements == 0)
                {
                    // With no accepted line, only the summary warning is added and no save is
                    // attempted. Otherwise the queued lots are saved with the current time.
                    importB.AddWarning(BusinessErrorKindsCommon.ErreursImport.AucuneEntiteImportee, BusinessErrorResCommon.ErreursImport.AucuneEntiteImportee,
                        new object[]
                        {
                            ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.LotBouteilles")
                        });
                }
                else
                {
                    // Enregistrement du Lot
                    importB.Merge(lotBouteillesSvc.SauverLotBouteilles(listeLotsBouteillesAEnregistrer, DateTime.Now));
                }

                // Commit si importB.IsSuccess
                if (importB.IsSuccess)
                {
                    // Complete also covers the save above. The summary warning, added inside the
                    // session, is only a warning and does not block the commit.
                    dataSession.Complete();
                }
            }

            // The result holds load, line, combination and save messages.
            return importB;
        }

        #region Méthodes privées de traitement

        /// <summary>
        /// Méthode de traitement d'un lotBouteilles contenu par l'intervention
        /// </summary>
        /// <param name="listeProduits">La liste des produits</param>
        /// <param name="listeLotsBouteilles">La liste des lots bouteilles</param>
        /// <param name="listeContenus">La liste des contenu listes</param>
        /// <param name="societe">La société</param>
        /// <param name="intervention">L'intervention</param>
        /// <param name="inventaireDepartImporte">L'inventaire Départ importé</param>
        /// <param name="mvtDetail">Le mvt détail</param>
        /// <param name="infosIntervDetail">Les infos Interv Detail</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult TraiterLotBouteilles(List<Produit> listeProduits, List<LotBouteilles> listeLotsBouteilles, 
                                            List<ContenuListe> listeContenus, Common.Tiers.EntrepriseFacturante societe, 
                                            Intervention intervention, InventaireDepartImporte inventaireDepartImporte, 
                                            MvtDetail mvtDetail, InfosIntervDetail infosIntervDetail)
        {
            // Checks run in this order: the lot exists, it belongs to the company, the date is not
            // before first use, a content exists, capacity, then product. Each of the first checks
            // that fails adds one warning and returns, so the caller sees that line's first
            // blocking problem. The mvtDetail and infosIntervDetail passed in are filled in place.
            var importSousB = new BusinessResult();

            // Vérifier si le contenant existe
            var Lot = listeLotsBouteilles.Find(x => string.Equals(x.Code, inventaireDepartImporte.ContenantCode, StringComparison.OrdinalIgnoreCase));
            // The lot is looked up by the container code of the line, ignoring case.
            if (Lot != null)
            {
                // Vérifier si Entreprise est la même
                if (!Lanlavik.GuidHelper.IsEqual(Lot.EntrepriseId, societe.Id))
                {
                    // The company label, the code from the file and the line number fill the
                    // message. The kind ProprieteReferenceeIncorrecte is one the caller treats as
                    // blocking.
                    importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteReferenceeIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteReferenceeIncorrecte, new object[] 
                            { 
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"),
                                inventaireDepartImporte.SocieteCode,
                                inventaireDepartImporte.NumeroLigne
                            });
                    return importSousB;
                }

                // Vérifier si date de premier usage >= date du contenant
                if (intervention.Dt < Lot.DtPremUti)
                {
                    // For example, an inventory dated before the lot's DtPremUti is rejected, and
                    // the message shows both dates.
                    importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteReferenceeIncorrecte, BusinessErrorResCommon.ErreursImport.DateInventaireAnterieureDateContenant, new object[] 
                            { 
                                intervention.Dt,
                                Lot.DtPremUti,
                                inventaireDepartImporte.NumeroLigne
                            });
                    return importSousB;
                }

                //Récupération du contenu du contenant
                var contenuATrouver = listeContenus.Find(x => Lanlavik.GuidHelper.IsEqual(x.ContenantId, Lot.Id));

                // Ajouter les lieux à l'intervention
                if (!intervention.Lieux.Exists(x => Lanlavik.GuidHelper.IsEqual(x, Lot.LieuId)))
                {
                    // For lots, the depot is added to the intervention before the content,
                    // capacity and product checks. It therefore stays on the intervention even if
                    // the line is then rejected. The other handlers add it only after finding the
                    // product.
                    intervention.Lieux.Add(Lot.LieuId.GetValueOrDefault());
                }

                if (contenuATrouver != null)
                {
                    // Rajout de l'id, contenu avant et contenu après en cas de pas d'erreur
                    mvtDetail.Id = Guid.NewGuid();
                    // The movement Id generated just above is later the key of the detail info in
                    // the caller's annexes dictionary.
                    mvtDetail.ContenuAvantMvtId = contenuATrouver.Id;

                    // Vérifier la capacité du contenant vs le volume à rentrer
                    if (Lot.Capacite.CompareTo(inventaireDepartImporte.VolumeEntre) != -1)
                    {
                        // A CompareTo result other than -1 means the capacity is at least the
                        // volume. For example, capacity 450 with volume 450 passes, while volume
                        // 460 is rejected as insufficient capacity.
                        mvtDetail.Quantite = inventaireDepartImporte.VolumeEntre;
                    }
                    else
                    {
                        importSousB.AddWarning(BusinessErrorKindsCuverie.ImportInventaires.CapaciteInsuffisante, BusinessErrorResCuverie.ImportCuverie.CapaciteInsuffisante, new object[]
                            {
                                inventaireDepartImporte.VolumeEntre,
                                Lot.Capacite,
                                inventaireDepartImporte.NumeroLigne
                            });
                        return importSousB;
                    }

                    // Vérifier le produit
                    var produitATrouver = listeProduits.Find(x => string.Equals(x.Code, inventaireDepartImporte.ProduitCode, StringComparison.OrdinalIgnoreCase));
                    if (produitATrouver != null)
                    {
                        // The detail info is linked to this movement and takes its product and
                        // vintage from the line.
                        infosIntervDetail.IntervDetailId = mvtDetail.Id;
                        infosIntervDetail.ProduitId = produitATrouver.Id;
                        infosIntervDetail.InfoIntervDetail = IntervDetailIdEnum.InventaireDepart;
                        infosIntervDetail.MillesimeId = inventaireDepartImporte.MillesimeId;
                    }
                    else
                    {
                        importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                            {
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeProduit"),
                                inventaireDepartImporte.ProduitCode,
                                inventaireDepartImporte.NumeroLigne
                            });
                    }
                }
                else
                {
                    // A missing content entry for the container is reported under
                    // MouvementDejaExistant, which the caller treats as blocking.
                    importSousB.AddWarning(BusinessErrorKindsCuverie.ImportInventaires.MouvementDejaExistant, BusinessErrorResCuverie.ImportCuverie.MouvementDejaExistant, new object[]
                            {
                                inventaireDepartImporte.NumeroLigne
                            });
                }
            }
            else
            {
                // An unknown lot code blocks the line, and no movement Id is set.
                importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                            {
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeLotBouteilles"),
                                inventaireDepartImporte.ContenantCode,
                                inventaireDepartImporte.NumeroLigne
                            });
            }

            // The result carries at most one blocking warning for the line.
            return importSousB;
        }

        /// <summary>
        /// Méthode de traitement d'une barrique contenue par l'intervention
        /// </summary>
        /// <param name="listeProduits">La liste des produits</param>
        /// <param name="listeBarriques">La liste des barriques</param>
        /// <param name="listeContenus">La liste des contenu listes</param>
        /// <param name="societe">La société</param>
        /// <param name="intervention">L'intervention</param>
        /// <param name="inventaireDepartImporte">L'inventaire Départ importé</param>
        /// <param name="mvtDetail">Le mvt détail</param>
        /// <param name="infosIntervDetail">Les infos Interv Detail</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult TraiterBarrique(List<Produit> listeProduits, List<Barrique> listeBarriques,
                                            List<ContenuListe> listeContenus, Common.Tiers.EntrepriseFacturante societe, 
                                            Intervention intervention, InventaireDepartImporte inventaireDepartImporte, 
                                            MvtDetail mvtDetail, InfosIntervDetail infosIntervDetail)
        {
            // The checks follow the same order as for bottle lots. The differences are that the
            // barrel model is copied onto the detail and the depot is added only once the product
            // is found.
            var importSousB = new BusinessResult();

            // Vérifier si le contenant existe
            var Barrique = listeBarriques.Find(x => string.Equals(x.Code, inventaireDepartImporte.ContenantCode, StringComparison.OrdinalIgnoreCase));
            // The barrel is matched by code, ignoring case. Its EntrepriseId, DtPremUti, Capacite,
            // ModeleBarriqueId and LieuId drive the checks below.
            if (Barrique != null)
            {
                // Vérifier si Entreprise est la même
                if (!Lanlavik.GuidHelper.IsEqual(Barrique.EntrepriseId, societe.Id))
                {
                    importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteReferenceeIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteReferenceeIncorrecte, new object[] 
                            { 
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"),
                                inventaireDepartImporte.SocieteCode,
                                inventaireDepartImporte.NumeroLigne
                            });
                    // A barrel owned by another company stops the line here, before any movement
                    // data is set.
                    return importSousB;
                }

                // Vérifier si date de premier usage >= date du contenant
                if (intervention.Dt < Barrique.DtPremUti)
                {
                    importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteReferenceeIncorrecte, BusinessErrorResCommon.ErreursImport.DateInventaireAnterieureDateContenant, new object[] 
                            { 
                                intervention.Dt,
                                Barrique.DtPremUti,
                                inventaireDepartImporte.NumeroLigne
                            });
                    return importSousB;
                }

                //Récupération du contenu du contenant
                var contenuATrouver = listeContenus.Find(x => Lanlavik.GuidHelper.IsEqual(x.ContenantId, Barrique.Id));
                // Without a content entry for the barrel in the loaded contents, the line is
                // reported as MouvementDejaExistant.
                if (contenuATrouver != null)
                {
                    // Rajout de l'id, contenu avant et contenu après en cas de pas d'erreur
                    mvtDetail.Id = Guid.NewGuid();
                    mvtDetail.ContenuAvantMvtId = contenuATrouver.Id;

                    // Vérifier la capacité du contenant vs le volume à rentrer
                    if (Barrique.Capacite.CompareTo(inventaireDepartImporte.VolumeEntre) != -1)
                    {
                        // The volume is accepted when the barrel capacity is not below it.
                        // Otherwise the line is rejected with both values in the message.
                        mvtDetail.Quantite = inventaireDepartImporte.VolumeEntre;
                    }
                    else
                    {
                        importSousB.AddWarning(BusinessErrorKindsCuverie.ImportInventaires.CapaciteInsuffisante, BusinessErrorResCuverie.ImportCuverie.CapaciteInsuffisante, new object[]
                            {
                                inventaireDepartImporte.VolumeEntre,
                                Barrique.Capacite,
                                inventaireDepartImporte.NumeroLigne
                            });
                        return importSousB;
                    }

                    // Vérifier le produit
                    var produitATrouver = listeProduits.Find(x => string.Equals(x.Code, inventaireDepartImporte.ProduitCode, StringComparison.OrdinalIgnoreCase));
                    if (produitATrouver != null)
                    {
                        infosIntervDetail.IntervDetailId = mvtDetail.Id;
                        infosIntervDetail.ProduitId = produitATrouver.Id;
                        infosIntervDetail.InfoIntervDetail = IntervDetailIdEnum.InventaireDepart;
                        infosIntervDetail.MillesimeId = inventaireDepartImporte.MillesimeId;
                        // The model comes from the barrel record itself, not from the line.
                        infosIntervDetail.ModeleBarriqueId = Barrique.ModeleBarriqueId;

                        // Ajouter les lieux à l'intervention
                        if (!intervention.Lieux.Exists(x => Lanlavik.GuidHelper.IsEqual(x, Barrique.LieuId)))
                        {
                            // Each depot appears once in the intervention's list, however many
                            // lines use it.
                            intervention.Lieux.Add(Barrique.LieuId.GetValueOrDefault());
                        }

                    }
                    else
                    {
                        importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                            {
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeProduit"),
                                inventaireDepartImporte.ProduitCode,
                                inventaireDepartImporte.NumeroLigne
                            });
                    }
                }
                else
                {
                    // This warning is blocking in the caller, so the movement prepared so far is
                    // dropped.
                    importSousB.AddWarning(BusinessErrorKindsCuverie.ImportInventaires.MouvementDejaExistant, BusinessErrorResCuverie.ImportCuverie.MouvementDejaExistant, new object[]
                            {
                                inventaireDepartImporte.NumeroLigne
                            });
                }
            }
            else
            {
                // An unknown barrel code blocks the line.
                importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                            {
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeBarrique"),
                                inventaireDepartImporte.ContenantCode,
                                inventaireDepartImporte.NumeroLigne
                            });
            }

            return importSousB;
        }

        /// <summary>
        /// Méthode de traitement d'une pile de barriques contenue par l'intervention
        /// </summary>
        /// <param name="listeProduits">La liste des produits</param>
        /// <param name="listePilesBarriques">La liste des piles de barriques</param>
        /// <param name="listeModelesBarrique">La liste des modèles de barriques</param>
        /// <param name="listeContenus">La liste des contenu listes</param>
        /// <param name="societe">La société</param>
        /// <param name="intervention">L'intervention</param>
        /// <param name="inventaireDepartImporte">L'inventaire Départ importé</param>
        /// <param name="mvtDetail">Le mvt détail</param>
        /// <param name="infosIntervDetail">Les infos Interv Detail</param>
        /// <param name="listeNbBarriquesCumulesParPileBarriquesCode">La liste du stockage du nb de barriques déjà saisies pour une même pileBarriques</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult TraiterPileBarriques(List<Produit> listeProduits, List<PileBarriques> listePilesBarriques, 
                                            List<ModeleBarrique> listeModelesBarrique, List<ContenuListe> listeContenus, 
                                            Common.Tiers.EntrepriseFacturante societe, Intervention intervention, 
                                            InventaireDepartImporte inventaireDepartImporte, MvtDetail mvtDetail, 
                                            InfosIntervDetail infosIntervDetail, Dictionary<string, int> listeNbBarriquesCumulesParPileBarriquesCode)
        {
            // The order is the same as for the other handlers, with two extra steps: a
            // remaining-room check on the barrel count, using totals from earlier accepted lines,
            // and a quantity derived from the barrel model named in the line rather than from an
            // entered volume.
            var importSousB = new BusinessResult();

            // Vérifier si le contenant existe
            var Pile = listePilesBarriques.Find(x => string.Equals(x.Code, inventaireDepartImporte.ContenantCode, StringComparison.OrdinalIgnoreCase));
            if (Pile != null)
            {
                // Vérifier si Entreprise est la même
                if (!Lanlavik.GuidHelper.IsEqual(Pile.EntrepriseId, societe.Id))
                {
                    importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteReferenceeIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteReferenceeIncorrecte, new object[] 
                            { 
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"),
                                inventaireDepartImporte.SocieteCode,
                                inventaireDepartImporte.NumeroLigne
                            });
                    return importSousB;
                }

                // Vérifier si date de premier usage >= date du contenant
                if (intervention.Dt < Pile.DtPremUti)
                {
                    importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteReferenceeIncorrecte, BusinessErrorResCommon.ErreursImport.DateInventaireAnterieureDateContenant, new object[] 
                            { 
                                intervention.Dt,
                                Pile.DtPremUti,
                                inventaireDepartImporte.NumeroLigne
                            });
                    return importSousB;
                }

                // Vérifier que le nombre de pile barrique presentes dans le fichier ne dépasse pas le max pour le nbBarriques
                int nbBarriquesCumulees = new int();
                // Accepted lines for this stack are looked up by the stack's own code. The
                // dictionary ignores case, so it matches the code the caller stored from the file.
                if (listeNbBarriquesCumulesParPileBarriquesCode.TryGetValue(Pile.Code, out nbBarriquesCumulees))
                {
                    // The room left is the stack total minus barrels already accepted. For
                    // example, a total of 12 with 8 accepted leaves 4, so a line of 5 is rejected
                    // and the message shows 4.
                    if (inventaireDepartImporte.NbBarriques > Pile.NbBarriquesTotal - nbBarriquesCumulees)
                    {
                        importSousB.AddWarning(BusinessErrorKindsCuverie.ImportInventaires.NbBarriquesTropImportant, BusinessErrorResCuverie.ImportCuverie.NbBarriquesTropImportant, new object[] 
                            { 
                                inventaireDepartImporte.NbBarriques,
                                Pile.Code,
                                Pile.NbBarriquesTotal - nbBarriquesCumulees,
                                inventaireDepartImporte.NumeroLigne
                            });
                        return importSousB;
                    }
                }
                else
                {
                    // With no earlier accepted line, the whole stack total is available. A line of
                    // 13 barrels on a 12-barrel stack is rejected.
                    if (inventaireDepartImporte.NbBarriques > Pile.NbBarriquesTotal)
                    {
                        importSousB.AddWarning(BusinessErrorKindsCuverie.ImportInventaires.NbBarriquesTropImportant, BusinessErrorResCuverie.ImportCuverie.NbBarriquesTropImportant, new object[] 
                            { 
                                inventaireDepartImporte.NbBarriques,
                                Pile.Code,
                                Pile.NbBarriquesTotal,
                                inventaireDepartImporte.NumeroLigne
                            });
                        return importSousB;
                    }
                }

                //Récupération du contenu du contenant pour la quantité calculée
                var contenuATrouver = listeContenus.Find(x => Lanlavik.GuidHelper.IsEqual(x.ContenantId, Pile.Id));
                if (contenuATrouver != null)
                {
                    mvtDetail.Id = Guid.NewGuid();
                    // The content before the movement is that of the stack container, found by its
                    // Id.
                    mvtDetail.ContenuAvantMvtId = contenuATrouver.Id;

                    // Vérifier le modele de barrique
                    var modeleBarrique = listeModelesBarrique.Find(x => string.Equals(x.Code, inventaireDepartImporte.ModeleBarriqueCode, StringComparison.OrdinalIgnoreCase));
                    // The quantity is the model capacity times the barrel count. For example, a
                    // capacity of 225 and 4 barrels give 900. An unknown model returns at once
                    // with a blocking warning.
                    if (modeleBarrique != null)
                    {
                        // Calcul de la quantité
                        mvtDetail.Quantite = modeleBarrique.Capacite * inventaireDepartImporte.NbBarriques;
                    }
                    else
                    {
                        importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                            {
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.ModeleBarrique"),
                                inventaireDepartImporte.ModeleBarriqueCode,
                                inventaireDepartImporte.NumeroLigne
                            });
                        return importSousB;
                    }

                    // Vérifier le produit
                    var produitATrouver = listeProduits.Find(x => string.Equals(x.Code, inventaireDepartImporte.ProduitCode, StringComparison.OrdinalIgnoreCase));
                    if (produitATrouver != null)
                    {
                        infosIntervDetail.IntervDetailId = mvtDetail.Id;
                        infosIntervDetail.ProduitId = produitATrouver.Id;
                        infosIntervDetail.InfoIntervDetail = IntervDetailIdEnum.InventaireDepart;
                        infosIntervDetail.MillesimeId = inventaireDepartImporte.MillesimeId;
                        // The model stored on the detail is the one matched from the line's model
                        // code.
                        infosIntervDetail.ModeleBarriqueId = modeleBarrique.Id;

                        // Ajouter les lieux à l'intervention
                        if (!intervention.Lieux.Exists(x => Lanlavik.GuidHelper.IsEqual(x, Pile.LieuId)))
                        {
                            // The depot is added only when the product is found, so rejected lines
                            // leave the intervention's depots unchanged.
                            intervention.Lieux.Add(Pile.LieuId.GetValueOrDefault());
                        }
                    }
                    else
                    {
                        importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                            {
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeProduit"),
                                inventaireDepartImporte.ProduitCode,
                                inventaireDepartImporte.NumeroLigne
                            });
                    }
                }
                else
                {
                    // A missing content entry for the stack blocks the line under
                    // MouvementDejaExistant.
                    importSousB.AddWarning(BusinessErrorKindsCuverie.ImportInventaires.MouvementDejaExistant, BusinessErrorResCuverie.ImportCuverie.MouvementDejaExistant, new object[]
                            {
                                inventaireDepartImporte.NumeroLigne
                            });
                }
            }
            else
            {
                // An unknown stack code blocks the line, and the caller does not update the
                // running barrel totals.
                importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                            {
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodePileBarriques"),
                                inventaireDepartImporte.ContenantCode,
                                inventaireDepartImporte.NumeroLigne
                            });
            }

            return importSousB;
        }

        /// <summary>
        /// Méthode de traitement d'une cuve contenue par l'intervention
        /// </summary>
        /// <param name="listeProduits">La liste des produits</param>
        /// <param name="listeCuves">La liste des cuves</param>
        /// <param name="listeContenus">La liste des contenu listes</param>
        /// <param name="societe">La société</param>
        /// <param name="intervention">L'intervention</param>
        /// <param name="inventaireDepartImporte">L'inventaire Départ importé</param>
        /// <param name="mvtDetail">Le mvt détail</param>
        /// <param name="infosIntervDetail">Les infos Interv Detail</param>
        /// <returns>BusinessResult</returns>
        private static BusinessResult TraiterCuve(List<Produit> listeProduits, List<Cuve> listeCuves,
                                            List<ContenuListe> listeContenus, Common.Tiers.EntrepriseFacturante societe, 
                                            Intervention intervention, InventaireDepartImporte inventaireDepartImporte, 
                                            MvtDetail mvtDetail, InfosIntervDetail infosIntervDetail)
        {
            // The same checks apply as for barrels, minus any barrel model: existence, company,
            // first-use date, content, capacity against volume, then product and depot.
            var importSousB = new BusinessResult();

            // Vérifier si le contenant existe
            var Cuve = listeCuves.Find(x => string.Equals(x.Code, inventaireDepartImporte.ContenantCode, StringComparison.OrdinalIgnoreCase));
            if (Cuve != null)
            {
                // Vérifier si Entreprise est la même
                if (!Lanlavik.GuidHelper.IsEqual(Cuve.EntrepriseId, societe.Id))
                {
                    importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteReferenceeIncorrecte, BusinessErrorResCommon.ErreursImport.ProprieteReferenceeIncorrecte, new object[] 
                            { 
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeEntreprise"),
                                inventaireDepartImporte.SocieteCode,
                                inventaireDepartImporte.NumeroLigne
                            });
                    return importSousB;
                }

                // Vérifier si date de premier usage >= date du contenant
                if (intervention.Dt < Cuve.DtPremUti)
                {
                    importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteReferenceeIncorrecte, BusinessErrorResCommon.ErreursImport.DateInventaireAnterieureDateContenant, new object[] 
                            { 
                                intervention.Dt,
                                Cuve.DtPremUti,
                                inventaireDepartImporte.NumeroLigne
                            });
                    return importSousB;
                }


                //Récupération du contenu du contenant
                var contenuATrouver = listeContenus.Find(x => Lanlavik.GuidHelper.IsEqual(x.ContenantId, Cuve.Id));
                // The movement Id and the content before the movement are set before the capacity
                // check. A capacity failure still returns a blocking warning, so the caller
                // discards them.
                if (contenuATrouver != null)
                {
                    // Rajout de l'id, contenu avant et contenu après en cas de pas d'erreur
                    mvtDetail.Id = Guid.NewGuid();
                    mvtDetail.ContenuAvantMvtId = contenuATrouver.Id;

                    // Vérifier la capacité du contenant vs le volume à rentrer
                    if (Cuve.Capacite.CompareTo(inventaireDepartImporte.VolumeEntre) != -1)
                    {
                        // The quantity is the volume entered in the file. It is set only when the
                        // tank capacity is at least that volume.
                        mvtDetail.Quantite = inventaireDepartImporte.VolumeEntre;
                    }
                    else
                    {
                        importSousB.AddWarning(BusinessErrorKindsCuverie.ImportInventaires.CapaciteInsuffisante, BusinessErrorResCuverie.ImportCuverie.CapaciteInsuffisante, new object[]
                            {
                                inventaireDepartImporte.VolumeEntre,
                                Cuve.Capacite,
                                inventaireDepartImporte.NumeroLigne
                            });
                        return importSousB;
                    }

                    // Vérifier le produit
                    var produitATrouver = listeProduits.Find(x => string.Equals(x.Code, inventaireDepartImporte.ProduitCode, StringComparison.OrdinalIgnoreCase));
                    if (produitATrouver != null)
                    {
                        // These fields link the detail to this movement. The caller stores the
                        // detail under the same Id.
                        infosIntervDetail.IntervDetailId = mvtDetail.Id;
                        infosIntervDetail.ProduitId = produitATrouver.Id;
                        infosIntervDetail.InfoIntervDetail = IntervDetailIdEnum.InventaireDepart;
                        infosIntervDetail.MillesimeId = inventaireDepartImporte.MillesimeId;

                        // Ajouter les lieux à l'intervention
                        if (!intervention.Lieux.Exists(x => Lanlavik.GuidHelper.IsEqual(x, Cuve.LieuId)))
                        {
                            // Depots are added once each, and only after the product has been
                            // matched.
                            intervention.Lieux.Add(Cuve.LieuId.GetValueOrDefault());
                        }
                    }
                    else
                    {
                        importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                            {
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeProduit"),
                                inventaireDepartImporte.ProduitCode,
                                inventaireDepartImporte.NumeroLigne
                            });
                    }
                    
                }
                else
                {
                    // A tank without an entry in the loaded contents is reported under
                    // MouvementDejaExistant.
                    importSousB.AddWarning(BusinessErrorKindsCuverie.ImportInventaires.MouvementDejaExistant, BusinessErrorResCuverie.ImportCuverie.MouvementDejaExistant, new object[]
                            {
                                inventaireDepartImporte.NumeroLigne
                            });
                }
            }
            else
            {
                // An unknown tank code blocks the line.
                importSousB.AddWarning(BusinessErrorKindsCommon.ErreursImport.ProprieteObligatoireNonExistante, BusinessErrorResCommon.ErreursImport.ProprieteNonExistante, new object[]
                            {
                                ApplicationResources.Instance.GetString("Cuverie.Import.ImportEntites.CodeCuve"),
                                inventaireDepartImporte.ContenantCode,
                                inventaireDepartImporte.NumeroLigne
                            });
            }

            return importSousB;
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Retourne le statut de l'import des inventaires
        /// </summary>
        /// <returns></returns>
        public BusinessResult<bool> LireStatutImportInventaires()
        {
            // The status comes straight from the data-access layer, with no extra processing.
            return ImportInventairesDAL.ObtenirStatutImportInventaires();
        }

        /// <summary>
        /// Fait correspondre le lieu d'un lot bouteille en utilisant les correspondances de la table des paramètres
        /// </summary>
        /// <param name="lotBouteillesImporte">le lot pour lequel on fait la correspondance</param>
        /// <param name="listeDepots">la liste des dépots</param>
        /// <returns></returns>
        private static BusinessResult<string> FaireCorrespondreDepotLotBouteille(LotBouteillesImporte lotBouteillesImporte, List<Depot> listeDepots)
        {
            // The returned value is the depot code the line should use: the mapped code when a
            // correspondence applies, otherwise the code unchanged from the file.
            var result = new BusinessResult<string>();


            var paramSvc = new Cuverie.Parametres.ParamImportCorrespDepotsService();
            // The correspondences are loaded on every call, so once per imported bottle-lot line.
            // The load result is merged but does not stop the mapping.
            var resultParam = paramSvc.ChargerListeCorrespondances();
            result.Merge(resultParam);
            // The file code, the configured correspondences and the known depots are checked
            // together. A non-null value is the depot to use.
            var verifierCorrespondanceResult = ImportDepotRules.VerifierCorrespondance(lotBouteillesImporte.LieuCode, resultParam.Value, listeDepots);
            result.Merge(verifierCorrespondanceResult);


            if (verifierCorrespondanceResult.Value != null)
            {
                // When a correspondence applies, both the code and the Id on the line are
                // rewritten. The caller then recomputes the Id from the code.
                lotBouteillesImporte.LieuCode = verifierCorrespondanceResult.Value.Code;
                lotBouteillesImporte.LieuId = verifierCorrespondanceResult.Value.Id;
            }

            // Without a correspondence, the original LieuCode is returned as is.
            result.Value = lotBouteillesImporte.LieuCode;
            return result;
        }

        #endregion
    }
}
