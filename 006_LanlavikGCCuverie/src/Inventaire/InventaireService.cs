/*
 * Loads inventory data for the cellar (contents and containers at a date) through InventaireDAL,
 * and reports problems through BusinessResult objects instead of exceptions, except for the
 * Requires argument checks. Most methods run their DAL steps in sequence, merge each step's result
 * into one BusinessResult, and return early on failure with whatever they had collected so far.
 * DonnerStockEnCaveParFamille builds on ChargerContenusListes, campaign parameters, traceability
 * trees and products to total quantities per product family at a date. The internal helpers
 * resolve entities that point at either one content or a group of containers. For a group they
 * build a synthetic group content and write its id back onto the entity.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using System.Linq;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;

namespace Lanlavik.GC.Cuverie.Inventaire
{
    public class InventaireService : ServiceBase, IInventaireService
    {
        /// <summary>
        /// Pass-through: br is fresh and only the DAL call can mark it as failed.
        /// </summary>
        public List<ContenantListe> ChargerContenantsListes(ContenantListeInfosAChargerEnum contenantListeInfosACharger, out BusinessResult br)
        {
            br = new BusinessResult();
            return InventaireDAL.ChargerContenantsListes(contenantListeInfosACharger, br);
        }

        public List<ContenuListe> ChargerContenusListes(ContenuListeLookupFilter filtre, ContenuListeInfosAChargerEnum contenuListeInfosACharger,
            ContenantListeInfosAChargerEnum contenantListeInfosACharger, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenuListe = new List<ContenuListe>();

            // This is the same object as filtre, not a copy, so both names see the same settings.
            ContenuListeLookupFilter contenuListeLookupFilter = filtre;
            // The null check comes before any member of filtre is read, so a null filter throws
            // rather than being reported through br.
            Requires.NotNull(filtre, "filtre");

            // On va d'abord récupérer la liste des contenus initiaux qui viennent du remplissage dans la cuverie
            // en ne prenant pas en compte le filtre sur les autres champs que le contenant
            if (filtre.ContenusInitiauxUniquement)
            {
                // Everything the DAL reports goes into the shared br, and the pile-of-barrels step
                // below runs only if this load succeeded.
                listeContenuListe.AddRange(InventaireDAL.ChargerContenusInitiaux(true, contenuListeLookupFilter, contenuListeInfosACharger, contenantListeInfosACharger, br));

                // Dans l'inventaire des contenus détenus inclure aussi les remplissages de pile de barriques
                // qui n'apparaîtraient pas comme contenu initial
                if (br.IsSuccess && filtre.ContenantFiltre.TypeContenantPileBarriques)
                {
                    // The general query runs with the same filter. Its rows are merged in only
                    // when it also succeeds.
                    List<ContenuListe> contenusDesPilesBarriques = InventaireDAL.ChargerContenusListes(contenuListeLookupFilter, contenuListeInfosACharger, contenantListeInfosACharger, br);
                    if (br.IsSuccess)
                    {
                        // A pile content is kept only if no content already in the list has the
                        // same Id (compared with GuidHelper.IsEqual), so a content that is both
                        // initial and a pile filling appears once.
                        listeContenuListe.AddRange(contenusDesPilesBarriques.Where(contenuListe => !listeContenuListe.Where(contenuListeInitial =>
                            GuidHelper.IsEqual(contenuListe.Id, contenuListeInitial.Id)).Any()));
                    }
                }
            }
            else
            {
                listeContenuListe.AddRange(InventaireDAL.ChargerContenusListes(filtre, contenuListeInfosACharger, contenantListeInfosACharger, br));
            }
            // On failure the list may be empty or partial; callers must check br.
            return listeContenuListe;
        }

        public List<ContenuListe> ChargerContenusListesDuJourPourUnContenant(Guid contenantId, DateTime dt, ContenuListeInfosAChargerEnum contenuListeInfosACharger,
            ContenantListeInfosAChargerEnum contenantListeInfosACharger, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenuListe = new List<ContenuListe>();

            // A fresh br is passed down, so any failure comes only from this DAL call.
            listeContenuListe.AddRange(InventaireDAL.ChargerContenusListesDuJourPourUnContenant(contenantId, dt, contenuListeInfosACharger, contenantListeInfosACharger, br));
            return listeContenuListe;
        }

        public List<Guid> DonnerContenusIdsParInventaireContenuLookupFilter(InventaireContenuPeriodeLookupFilter filtre, out BusinessResult br)
        {
            br = new BusinessResult();

            // Pass-through; the filter is handed on unchecked.
            return InventaireDAL.DonnerContenusIdsParInventaireContenuLookupFilter(filtre, br);
        }

        public List<StockEnCaveParFamille> DonnerStockEnCaveParFamille(StockEnCaveLookupFilter filtre, out BusinessResult br)
        {
            // Unlike the other checks in this method, a null filter throws instead of being
            // reported through br.
            Requires.NotNull(filtre, "filtre");
            br = new BusinessResult();

            List<StockEnCaveParFamille> lstStocksParFamille = new List<StockEnCaveParFamille>();

            // These services are created for each call. They are used in order: campaign
            // parameters, then fillings and their descendants, then products.
            ParamCampagneService paramCampService = new ParamCampagneService();
            ProduitService produitService = new ProduitService();
            TraçabiliteService traçaService = new TraçabiliteService();

            // Chargement de l'inventaire à la date
            BusinessResult brContenus;
            // The filter starts from the "see everything" defaults at the requested date. Only the
            // empty-filling type, the company and the place are narrowed.
            ContenuListeLookupFilter contenuListeLookupFilter = new ContenuListeLookupFilter { Date = filtre.Dt };
            ContenuListeLookupFilterRules.InitialiserPourToutVoir(contenuListeLookupFilter);
            // Set after the initialiser, so this value wins over whatever the initialiser put in
            // the same field.
            contenuListeLookupFilter.TypeRemplissageVide = false;
            contenuListeLookupFilter.ContenantFiltre = new ContenantListeLookupFilter();
            ContenantListeLookupFilterRules.InitialiserPourToutVoir(contenuListeLookupFilter.ContenantFiltre);
            // These are set after the container initialiser, so the requested company and place
            // take precedence over its defaults.
            contenuListeLookupFilter.ContenantFiltre.EntrepriseId = filtre.EntrepriseId;
            contenuListeLookupFilter.ContenantFiltre.LieuId = filtre.LieuId;
            // Going through this class's ChargerContenusListes means the branch (initial contents
            // only or the general query) depends on ContenusInitiauxUniquement as the initialiser
            // left it.
            List<ContenuListe> contenus = ChargerContenusListes(contenuListeLookupFilter, ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime, ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockageEtEntreprise, out brContenus);
            // Each step's result is merged into br. The first failure returns the still-empty
            // family list.
            br.Merge(brContenus);
            if (!br.IsSuccess)
            {
                return lstStocksParFamille;
            }

            // The DAL rows are filtered again in memory with the same filter. Below, a final
            // content is counted only if its Id is among these rows.
            IEnumerable<ContenuListe> inventaireFiltre = ContenuListeRules.FiltrerListeContenus(contenus, contenuListeLookupFilter);

            // Chargement des traças à la date
            BusinessResult brParamCampagne;
            ParamCampagne paramCampagne = paramCampService.ChargerParamCampagne(out brParamCampagne);
            br.Merge(brParamCampagne);
            if (!br.IsSuccess)
            {
                return lstStocksParFamille;
            }
            DateTime dtDebut, dtFin;
            // Fillings are read from the start of the campaign computed for the year of filtre.Dt.
            // The campaign end is then replaced by filtre.Dt, so only fillings up to the requested
            // date count.
            CampagneHelper.DonnerDatesCampagne(filtre.Dt.Year, paramCampagne, out dtDebut, out dtFin);
            dtFin = filtre.Dt;
            BusinessResult brRemplissages;
            List<Contenu> remplissages = traçaService.DonnerListeRemplissages(dtDebut, dtFin, out brRemplissages);
            br.Merge(brRemplissages);
            if (!br.IsSuccess)
            {
                return lstStocksParFamille;
            }

            // Charger les produits
            BusinessResult brProduits;
            // All products are loaded once and searched in memory for each final content below.
            List<Produit> produits = produitService.ChargerProduits(out brProduits);
            br.Merge(brProduits);
            if (!br.IsSuccess)
            {
                return lstStocksParFamille;
            }

            // Charge les quantités contenues à la date
            foreach (Contenu remplissage in remplissages)
            {
                BusinessResult<Traça> tracaResult = traçaService.ChargerDescendanceComplete(remplissage.Id);
                br.Merge(tracaResult);
                // A failure aborts the whole computation, and the families already totalled are
                // returned as they stand.
                if (!br.IsSuccess)
                {
                    return lstStocksParFamille;
                }

                // The root is found again among the loaded descendance by Id. If it is not there,
                // this filling adds nothing.
                Contenu contenuRacine = tracaResult.Value.Contenus.Find(item => GuidHelper.IsEqual(item.Id, remplissage.Id));
                if (contenuRacine != null)
                {
                    Arbre arbreCalculStocksContenus = TraçabiliteRules.ConstruireArbre(contenuRacine, tracaResult.Value.Contenus, tracaResult.Value.Arcs);
                    VisiteurRepartitionQuantiteContenuRacine visiteurStocks = new VisiteurRepartitionQuantiteContenuRacine();
                    TraçabiliteRules.ParcourirArbreEnProfondeur(visiteurStocks, arbreCalculStocksContenus, SensParcours.VersFils);

                    // Prise en compte des contenus ayant une quantité au jour donné et n'ayant pas été coupés dans les enfants du remplissage
                    foreach (Contenu contenuFils in tracaResult.Value.Contenus.Cast<Contenu>().Where(contenu => contenu.TypeContenu == TypeContenuEnum.Finaux &&
                        inventaireFiltre.Where(item => GuidHelper.IsEqual(item.Id, contenu.Id)).Any()))
                    {
                        // A final content that the visitor did not reach from this root has no
                        // share of this filling and is skipped.
                        if (visiteurStocks.QuantitesIssuesDuContenuRacineDansLesContenusEnfants.ContainsKey(contenuFils.Id))
                        {
                            Produit produit = produits.Find(item => GuidHelper.IsEqual(item.Id, contenuFils.ProduitId));
                            // A product without a family is skipped unless its type is LIES
                            // (lees). Lees are counted even without a family.
                            if (produit != null && (!GuidHelper.IsNullOrEmpty(produit.FamPdtId) || CuverieCst.TypeProduit.LIES.Equals(produit.TypeProduitId, StringComparison.Ordinal)))
                            {
                                if (CuverieCst.TypeProduit.LIES.Equals(produit.TypeProduitId, StringComparison.Ordinal))
                                {
                                    // Every lees product is forced into the Guid.Empty family, so
                                    // all lees add up in a single entry. This changes the Produit
                                    // object held in produits, and later lookups of the same
                                    // product see Guid.Empty.
                                    produit.FamPdtId = Guid.Empty;
                                }
                                // Totals are kept per family id. For example, final contents of
                                // family F receiving 10 and then 5 from the fillings give one
                                // entry for F with Quantite 15.
                                StockEnCaveParFamille stock = lstStocksParFamille.Find(item => GuidHelper.IsEqual(item.FamPdtId, produit.FamPdtId));
                                if (stock != null)
                                {
                                    stock.Quantite = stock.Quantite + visiteurStocks.QuantitesIssuesDuContenuRacineDansLesContenusEnfants[contenuFils.Id].Quantite;
                                }
                                else
                                {
                                    // The first content of a family creates its entry.
                                    // EstProduitLies is taken from that first product and is never
                                    // updated later.
                                    stock = new StockEnCaveParFamille() { FamPdtId = produit.FamPdtId.Value, Quantite = visiteurStocks.QuantitesIssuesDuContenuRacineDansLesContenusEnfants[contenuFils.Id].Quantite,
                                        EstProduitLies = CuverieCst.TypeProduit.LIES.Equals(produit.TypeProduitId, StringComparison.Ordinal)};
                                    lstStocksParFamille.Add(stock);
                                }
                            }
                        }
                    }
                }
            }
            return lstStocksParFamille;
        }

        public BusinessResult<List<ContenuListe>> DonnerPremiersContenusLotsBouteillesParLotMiseId(Guid lotMiseId, DateTime dt)
        {
            // Value starts as an empty list, so callers get a list even on early failure.
            BusinessResult<List<ContenuListe>> brResult = new BusinessResult<List<ContenuListe>> { Value = new List<ContenuListe>() };
            // Rechercher les lots filles de ce lot de mise
            HashSet<Guid> ensembleLotsMise = new HashSet<Guid>();
            // The set holds the bottling lot and every lot it uses. A lot id met twice is kept
            // once.
            ensembleLotsMise.Add(lotMiseId);

            // These are the lots used by the lot passed in (dressing lots). They are added to the
            // set below so that their bottle lots are found too.
            BusinessResult<HashSet<Guid>> brLotHabillage = InventaireDAL.DonnerLotsUtiliseParLotHabilleId(lotMiseId);
            brResult.Merge(brLotHabillage);
            if (!brResult.IsSuccess)
                return brResult;

            foreach (Guid lotHabillageId in brLotHabillage.Value)
            {
                ensembleLotsMise.Add(lotHabillageId);
            }

            // Tous les lots bouteilles de ces lots de mise
            BusinessResult<List<Guid>> brResultLots = InventaireDAL.DonnerLotsBouteillesIdsParListeLotsMiseId(ensembleLotsMise);
            brResult.Merge(brResultLots);
            if (!brResult.IsSuccess)
                return brResult;

            // Le premier contenu de ces lots
            BusinessResult<List<Guid>> brResultContenus = InventaireDAL.DonnerPremiersContenusLotsBouteilles(brResultLots.Value);
            brResult.Merge(brResultContenus);
            if (!brResult.IsSuccess)
                return brResult;

            foreach (Guid contenuId in brResultContenus.Value)
            {
                // Each content is loaded at date dt. The DAL writes errors straight into brResult,
                // so the check just after it stops at the first failure with the contents loaded
                // so far.
                ContenuListe contenuListe = InventaireDAL.ChargerContenuListe(contenuId, dt, ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime, 
                    ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockageEtEntreprise, brResult);
                if (!brResult.IsSuccess)
                    return brResult;

                // A content the DAL returns as null is skipped, so Value can hold fewer entries
                // than the ids found.
                if (contenuListe != null)
                {    
                    brResult.Value.Add(contenuListe);
                }
            }

            return brResult;
        }

        public BusinessResult<List<ContenuListe>> DonnerContenusListesParDocumentId(Guid documentId, DateTime dtDocument)
        {
            BusinessResult<List<ContenuListe>> br = new BusinessResult<List<ContenuListe>> { Value = new List<ContenuListe>() };

            // These are the containers referenced directly by the document.
            BusinessResult<List<Guid>> listContenantsIdsBrResult = InventaireDAL.DonnerContenantsIdsParDocumentId(documentId);
            br.Merge(listContenantsIdsBrResult);
            if (!br.IsSuccess)
                return br;

            // These are the containers reached through the document's dressing lots. This set is
            // reused as the accumulator below, so the DAL's set is changed in place.
            BusinessResult<HashSet<Guid>> listContenantsIdAjoutesBrResult = InventaireDAL.DonnerContenantIdsParDocumentIdPourLotHabillage(documentId);
            br.Merge(listContenantsIdAjoutesBrResult);
            if (!br.IsSuccess)
                return br;

            HashSet<Guid> ensembleContenantsIds = listContenantsIdAjoutesBrResult.Value;
            foreach (Guid contenantId in listContenantsIdsBrResult.Value)
            {
                // Adding to a HashSet makes a container referenced both ways load only once.
                ensembleContenantsIds.Add(contenantId);
            }

            // HashSet order is not specified, so Value does not follow the document's order.
            foreach (Guid contenantId in ensembleContenantsIds) 
            {
                // The content of each container is loaded as it stands at the document date.
                ContenuListe contenu = InventaireDAL.ChargerContenuListePourUnContenantADate(contenantId, dtDocument, ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime, 
                    ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockageEtEntreprise, br);
                if (!br.IsSuccess)
                    return br;
                
                // There is no null check here, so whatever the DAL returns for the container is
                // added.
                br.Value.Add(contenu);
            }

            return br;
        }

        public BusinessResult<List<ContenuListe>> DonnerContenusListesLotsBouteillesParMiseBtId(Guid miseBtId)
        {
            BusinessResult<List<ContenuListe>> br = new BusinessResult<List<ContenuListe>> { Value = new List<ContenuListe>() };

            DateTime? dtInventaire;
            // The DAL returns both the content ids and the inventory date through the out
            // parameter. The contents are loaded at that date, not at a date chosen by the caller.
            BusinessResult<List<Guid>> lotsBouteillesContenusIdsBrResult = InventaireDAL.DonnerContenusIdsLotsBouteillesParMiseBtId(miseBtId, out dtInventaire);
            br.Merge(lotsBouteillesContenusIdsBrResult);
            // Without an inventory date nothing is loaded, and the empty list is returned even if
            // the DAL reported success.
            if (!br.IsSuccess || !dtInventaire.HasValue)
                return br;

            foreach (Guid lotBouteillesContenuId in lotsBouteillesContenusIdsBrResult.Value) 
            {
                ContenuListe contenu = InventaireDAL.ChargerContenuListe(lotBouteillesContenuId, dtInventaire.Value,
                    ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime, ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockageEtEntreprise, br);
                if (!br.IsSuccess)
                    return br;

                // There is no null check here, so whatever the DAL returns is added.
                br.Value.Add(contenu);
            }

            return br;
        }
    
        #region Private Methods

        /// <summary>
        /// Entities are resolved one by one into one shared list. A content already added (for
        /// example as a member of an earlier group) is not added again as a group member.
        /// </summary>
        internal List<ContenuListe> ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe(IEnumerable<IEntiteAvecContenuEtGroupe> listeEntitesAvecContenuOuGroupe, DateTime dt, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenus = new List<ContenuListe>();

            Guid? contenuId;
            foreach (IEntiteAvecContenuEtGroupe entiteAvecContenuEtGroupe in listeEntitesAvecContenuOuGroupe)
            {
                contenuId = entiteAvecContenuEtGroupe.ContenuId;
                // For a group, the helper replaces contenuId with the synthetic group content's
                // id. If the group load fails, contenuId is left unchanged, so the write-back just
                // below puts the same value back.
                ChargerListeContenusRelatifsAUneEntiteAvecContenuEtGroupe(ref contenuId, entiteAvecContenuEtGroupe.GroupeContenantsId, entiteAvecContenuEtGroupe.ContenusDuGroupe, dt, listeContenus, br);
                if (entiteAvecContenuEtGroupe.GroupeContenantsId.HasValue)
                {
                    entiteAvecContenuEtGroupe.ContenuId = contenuId;
                }
                // The loop stops at the first failure and returns the contents gathered so far.
                if (!br.IsSuccess)
                {
                    break;
                }
            }

            return listeContenus;
        }

        /// <summary>
        /// Works like the overload above, but resolves each entity twice: once for its content
        /// before the movement and once for its content after it. Both share the same list.
        /// </summary>
        internal List<ContenuListe> ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe(IEnumerable<IEntiteAvecContenuEtGroupeAvantEtApresMvt> listeEntitesAvecContenuOuGroupe, DateTime dt, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenus = new List<ContenuListe>();

            Guid? contenuAvantMvtId;
            Guid? contenuApresMvtId;
            foreach (IEntiteAvecContenuEtGroupeAvantEtApresMvt entiteAvecContenuEtGroupeAvantEtApresMvt in listeEntitesAvecContenuOuGroupe)
            {
                contenuAvantMvtId = entiteAvecContenuEtGroupeAvantEtApresMvt.ContenuAvantMvtId;
                ChargerListeContenusRelatifsAUneEntiteAvecContenuEtGroupe(ref contenuAvantMvtId, entiteAvecContenuEtGroupeAvantEtApresMvt.GroupeContenantsId, entiteAvecContenuEtGroupeAvantEtApresMvt.ContenusDuGroupeAvantMvt, dt, listeContenus, br);
                if (entiteAvecContenuEtGroupeAvantEtApresMvt.GroupeContenantsId.HasValue)
                {
                    entiteAvecContenuEtGroupeAvantEtApresMvt.ContenuAvantMvtId = contenuAvantMvtId;
                }
                if (!br.IsSuccess)
                {
                    break;
                }

                // The after-movement side is resolved only if the before-movement side succeeded.
                // Both sides use the same GroupeContenantsId.
                contenuApresMvtId = entiteAvecContenuEtGroupeAvantEtApresMvt.ContenuApresMvtId;
                ChargerListeContenusRelatifsAUneEntiteAvecContenuEtGroupe(ref contenuApresMvtId, entiteAvecContenuEtGroupeAvantEtApresMvt.GroupeContenantsId, entiteAvecContenuEtGroupeAvantEtApresMvt.ContenusDuGroupeApresMvt, dt, listeContenus, br);
                if (entiteAvecContenuEtGroupeAvantEtApresMvt.GroupeContenantsId.HasValue)
                {
                    entiteAvecContenuEtGroupeAvantEtApresMvt.ContenuApresMvtId = contenuApresMvtId;
                }
                if (!br.IsSuccess)
                {
                    break;
                }
            }
            return listeContenus;
        }

        /// <summary>
        /// Appends to listeContenus the content or contents an entity refers to. With a group id,
        /// each member is added plus one synthetic group content, and contenuId is set to that
        /// group content's id. Without a group id, the single content is added. With neither id,
        /// nothing is added.
        /// </summary>
        private void ChargerListeContenusRelatifsAUneEntiteAvecContenuEtGroupe(ref Guid? contenuId, Guid? groupeContenantsId, List<Guid> contenusIdsDuGroupe, DateTime dt, List<ContenuListe> listeContenus, BusinessResult br)
        {
            GroupeContenantsService groupeContenantsService = new GroupeContenantsService();

            // Filtre commun sur les produits, contextes géographiques et millesimes
            ContenuListeInfosAChargerEnum contenuListeInfosACharger = ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime;
            ContenantListeInfosAChargerEnum contenantListeInfosACharger = ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockageEtChaisDetailleEtLocalisationEtEntreprise;

            BusinessResult brContenu;
            // The group id takes priority, so contenuId is ignored when a group is set.
            if (!GuidHelper.IsNullOrEmpty(groupeContenantsId))
            {
                List<ContenuListe> contenusDuGroupe = new List<ContenuListe>();
                foreach (Guid contenuIdDuGroupe in contenusIdsDuGroupe)
                {
                    // Passing null as the group id sends ChargerContenuListe down its
                    // single-content path.
                    ContenuListe contenuDuGroupe = ChargerContenuListe(contenuIdDuGroupe, null, null, dt, contenuListeInfosACharger, contenantListeInfosACharger, out brContenu);
                    br.Merge(brContenu);
                    // Loading stops at the first failed or missing member. The members loaded up
                    // to that point are still used below.
                    if (!brContenu.IsSuccess || contenuDuGroupe == null)
                    {
                        break;
                    }

                    contenusDuGroupe.Add(contenuDuGroupe);
                }

                // Members already in the list (for example from another entity sharing the group)
                // are not added twice.
                IEnumerable<ContenuListe> contenuDuGroupePasDansListeEntites = contenusDuGroupe.Where(contenuDuGroupe =>
                    !(listeContenus.Exists(contenu => GuidHelper.IsEqual(contenu.Id, contenuDuGroupe.Id))));

                listeContenus.AddRange(contenuDuGroupePasDansListeEntites);

                BusinessResult brGroupeContenants;
                GroupeContenants groupeContenants = groupeContenantsService.ChargerGroupeContenantsParId((Guid)groupeContenantsId, out brGroupeContenants);
                br.Merge(brGroupeContenants);
                // The group content is created only if nothing has failed so far, including the
                // member loads. After a member was merely missing, it is still built from the
                // members found.
                if (br.IsSuccess)
                {
                    ContenuListe contenuListeGroupe = ContenuListeRules.CreerContenuListePourUnGroupeDeContenants(groupeContenants, contenusDuGroupe);
                    contenuId = contenuListeGroupe.Id;
                    listeContenus.Add(contenuListeGroupe);
                }
            }
            else if (contenuId.HasValue)
            {
                ContenuListe contenuListe = ChargerContenuListe(contenuId.Value, null, null, dt, contenuListeInfosACharger, contenantListeInfosACharger, out brContenu);
                br.Merge(brContenu);
                // A content that could not be loaded is not added, but a failure is still reported
                // through br.
                if (brContenu.IsSuccess && contenuListe != null)
                {
                    listeContenus.Add(contenuListe);
                }
            }
        }

        #endregion


        #region internal

        /// <summary>
        /// Without a group id it loads the single content. With a group id it builds a group
        /// content from the group record and copies in each member's details. If the group id is
        /// set but no members are listed, it returns null.
        /// </summary>
        public ContenuListe ChargerContenuListe(Guid? contenuId, Guid? groupeContenantsId, List<Guid> contenusDuGroupe, DateTime dt, ContenuListeInfosAChargerEnum contenuListeInfosACharger,
            ContenantListeInfosAChargerEnum contenantListeInfosACharger, out BusinessResult br)
        {
            br = new BusinessResult();

            ContenuListe contenuListe = null;
            if (!groupeContenantsId.HasValue)
            {
                // Casting the nullable id throws if both contenuId and groupeContenantsId are
                // null.
                contenuListe = InventaireDAL.ChargerContenuListe((Guid)contenuId, dt, contenuListeInfosACharger, contenantListeInfosACharger, br);
            }
            else
            {
                if (!contenusDuGroupe.IsNullOrEmpty()) 
                {
                    // Charger les caracteristiques du groupe
                    GroupeContenantsService groupeContenantsService = new GroupeContenantsService();
                    BusinessResult brGroupeContenants;
                    GroupeContenants groupeContenants = groupeContenantsService.ChargerGroupeContenantsParId((Guid)groupeContenantsId, out brGroupeContenants);
                    br.Merge(brGroupeContenants);

                    // It returns null if the group record could not be loaded.
                    if (!br.IsSuccess || groupeContenants == null)
                    {
                        return contenuListe;
                    }

                    contenuListe = ContenuListeRules.CreerContenuListePourUnGroupeDeContenants(groupeContenants);

                    Requires.NotNull(contenusDuGroupe, "contenusDuGroupe");
                    // Each member's content and its container are copied onto the group content in
                    // list order. The first failed or missing member stops the copying, and the
                    // group content is returned partly filled.
                    foreach (Guid idCantenuDuGroupe in contenusDuGroupe)
                    {
                        ContenuListe contenuDuGroupe = InventaireDAL.ChargerContenuListe(idCantenuDuGroupe, dt, contenuListeInfosACharger, contenantListeInfosACharger, br);
                        if (!br.IsSuccess || contenuDuGroupe == null)
                        {
                            break;
                        }
                        ContenuListeRules.ReprendreInfosContenuSurUnGroupe(contenuListe, contenuDuGroupe, contenuDuGroupe.ContenantListe);
                    }
                }
            }
            return contenuListe;
        }

        public BusinessResult<List<ContenuListe>> ChargerListeContenuListeParContenantIds(IEnumerable<Guid> contenantListeIds, DateTime dt)
        {
            Requires.NotNull(contenantListeIds, "contenantListeIds");
            BusinessResult<List<ContenuListe>> br = new BusinessResult<List<ContenuListe>> { Value = new List<ContenuListe>() };

            // One result object is shared by every DAL call in the loop and merged into br after
            // each call.
            BusinessResult brContenuListe = new BusinessResult();

            // There is no early exit: every container id is queried even after a failure. Value
            // gets one entry per input id, in input order, including null entries.
            foreach (Guid contenantListeId in contenantListeIds)
            {
                ContenuListe contenuListe = InventaireDAL.ChargerContenuListePourUnContenantADate(contenantListeId, dt, ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime,
                    ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockageEtChaisDetailleEtLocalisationEtEntreprise, brContenuListe);
                br.Merge(brContenuListe);
                br.Value.Add(contenuListe);
            }

            return br;
        }

        public BusinessResult<List<ContenuListe>> ChargerListeContenuListeParPileBarriquesIds(IEnumerable<Guid> contenantListeIds, DateTime dt)
        {
            Requires.NotNull(contenantListeIds, "contenantListeIds");
            BusinessResult<List<ContenuListe>> brResult = new BusinessResult<List<ContenuListe>> { Value = new List<ContenuListe>() };

            foreach (Guid contenantListeId in contenantListeIds)
            {
                // One pile of barrels can hold several contents, so the DAL returns a list for
                // each pile id.
                BusinessResult<List<ContenuListe>> br = InventaireDAL.ChargerContenuListePourUnePileBarriquesADate(contenantListeId, dt, ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime,
                    ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockageEtChaisDetailleEtLocalisationEtEntreprise);
                brResult.Merge(br);
                // A pile's contents are added only if the merged result is still successful after
                // merging that pile's result. Later piles are still queried.
                if (brResult.IsSuccess)
                {
                    brResult.Value.AddRange(br.Value);
                }
            }

            return brResult;
        }

        public BusinessResult<List<ContenuListe>> ChargerListeContenuListeParContenuIds(List<Guid> contenuIds, DateTime dt)
        {
            Requires.NotNull(contenuIds, "contenuIds");
            BusinessResult<List<ContenuListe>> brResult = new BusinessResult<List<ContenuListe>> { Value = new List<ContenuListe>() };

            foreach (Guid contenuId in contenuIds)
            {
                // The DAL writes into brResult, so the first failure returns the contents loaded
                // before it. Ids whose content is null are skipped.
                ContenuListe contenuListe = InventaireDAL.ChargerContenuListe(contenuId, dt, ContenuListeInfosAChargerEnum.ProduitEtContexteGeographiqueEtMillesime,
                    ContenantListeInfosAChargerEnum.TypeContenantEtLieuStockageEtEntreprise, brResult);
                if (!brResult.IsSuccess)
                {
                    return brResult;
                }

                if (contenuListe != null)
                {
                    brResult.Value.Add(contenuListe);
                }
            }

            return brResult;
        }

        #endregion internal
    }
}
