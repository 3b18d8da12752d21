/*
 * Collects the contents (ContenuListe) touched by each kind of intervention movement, supplies
 * lookups for the traceability and passage-time rules, and adds detail lines to a miscellaneous
 * stock movement. The per-movement loaders choose which detail lists or single details to read and
 * pass them to one of two list helpers. Those helpers call InventaireService at the intervention
 * date, and errors come back through BusinessResult merges. The transfer, sugar-melt and
 * disgorging loaders skip contents whose Id is already in the result. The Ajouter methods load
 * products and append lines to a Divers owned by the caller, stopping at the first failed load.
 */
using System;
using System.Collections.Generic;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Inventaire.DAL;
using Lanlavik.Data;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Cuverie.Traçabilite;
using Lanlavik.GC.GestionCom.Produits;
using IProduitService = Lanlavik.GC.GestionCom.Produits.IProduitService;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.ServiceModel;
using System.Linq;
using Lanlavik.GC.Cuverie.Inventaire.BVD.DAL;
using Lanlavik.GC.Cuverie.Inventaire.BVD;
using Lanlavik.GC.Cuverie.Operations;
using Lanlavik.GC.Cuverie.Vendanges;

namespace Lanlavik.GC.Cuverie.Interventions
{
    /// <summary>
    /// Implémentation du service des interventions.
    /// </summary>
    public partial class InterventionService : ServiceBase, IInterventionService, ITraçabiliteRulesDataProvider, ITempsPassageRulesDataProvider
    {
        /// <summary>
        /// Only the destinations of a filling are read. If loading fails, an empty list comes back
        /// and the errors are in br, so callers must test br rather than the list being empty.
        /// </summary>
        private List<ContenuListe> ChargerListeContenusRelatifsAUnRemplissage(Remplissage remplissage, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenus = new List<ContenuListe>();
            BusinessResult brDestinations;
            List<ContenuListe> listeDestinations = ChargerListeContenusRelatifsADesMvtDetails(remplissage.Destinations, dtIntervention, out brDestinations);
            br.Merge(brDestinations);
            // Merge carries any load error into br; on failure the loaded destinations are
            // discarded and the empty list is returned.
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeDestinations);
            }
            return listeContenus;
        }
        /// <summary>
        /// Same pattern as the filling loader: an intake contributes only the contents of its
        /// destinations.
        /// </summary>
        private List<ContenuListe> ChargerListeContenusRelatifsAUnApport(Apport apport, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenus = new List<ContenuListe>();
            BusinessResult brDestinations;
            List<ContenuListe> listeDestinations = ChargerListeContenusRelatifsADesMvtDetails(apport.Destinations, dtIntervention, out brDestinations);
            br.Merge(brDestinations);
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeDestinations);
            }
            return listeContenus;
        }
        /// <summary>
        /// An outflow contributes only the contents of its origins, since it has no destination
        /// inside the cellar.
        /// </summary>
        private List<ContenuListe> ChargerListeContenusRelatifsAUneSortie(Sortie sortie, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenus = new List<ContenuListe>();
            BusinessResult brOrigines;
            List<ContenuListe> listeOrigines = ChargerListeContenusRelatifsADesMvtDetails(sortie.Origines, dtIntervention, out brOrigines);
            br.Merge(brOrigines);
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeOrigines);
            }
            return listeContenus;
        }
        /// <summary>
        /// Origins are added first, so when a content is both origin and destination, the origin's
        /// ContenuListe is the one kept.
        /// </summary>
        private List<ContenuListe> ChargerListeContenusRelatifsAUnTransfert(Transfert transfert, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenus = new List<ContenuListe>();
            BusinessResult brOrigines;
            List<ContenuListe> listeOrigines = ChargerListeContenusRelatifsADesMvtDetails(transfert.Origines, dtIntervention, out brOrigines);
            br.Merge(brOrigines);
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeOrigines);
            }
            // Destinations are only loaded if the origins loaded without error; otherwise the
            // origin list is returned with br holding the failure.
            if (br.IsSuccess)
            {
                BusinessResult brDestinations;
                List<ContenuListe> listeDestinations = ChargerListeContenusRelatifsADesMvtDetails(transfert.Destinations, dtIntervention, out brDestinations);
                br.Merge(brDestinations);
                if (br.IsSuccess)
                {
                    // Filters out destinations whose Id is already among the origins. Example:
                    // origins with Ids {A, B} and destinations with Ids {B, C} give A, B, C, and B
                    // is taken from the origin load.
                    IEnumerable<ContenuListe> listeDestinationsNonRemplies =
                        listeDestinations.Where(contenuListeDestination => !listeContenus.Exists(contenuListe => contenuListe.Id.IsEqual(contenuListeDestination.Id)));
                    listeContenus.AddRange(listeDestinationsNonRemplies);
                }
            }
            return listeContenus;
        }
        /// <summary>
        /// The starting inventory contributes only its destination contents, loaded like the other
        /// destination-only movements.
        /// </summary>
        private List<ContenuListe> ChargerListeContenusRelatifsAUnInventaireDepart(InventaireDepart inventaireDepart, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenus = new List<ContenuListe>();
            BusinessResult brDestinations;
            List<ContenuListe> listeDestinations = ChargerListeContenusRelatifsADesMvtDetails(inventaireDepart.Destinations, dtIntervention, out brDestinations);
            br.Merge(brDestinations);
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeDestinations);
            }
            return listeContenus;
        }
        /// <summary>
        /// Each of the base wine and the liqueur is loaded on its own through the single-detail
        /// helper, where a null detail contributes nothing. The method returns at the first
        /// failure, before anything has been appended to Value.
        /// </summary>
        private BusinessResult<List<ContenuListe>> ChargerListeContenusRelatifsAUneFonteSucre(FonteSucre fonteSucre, DateTime dtIntervention)
        {
            BusinessResult<List<ContenuListe>> br = new BusinessResult<List<ContenuListe>>();
            br.Value = new List<ContenuListe>();
            BusinessResult<List<ContenuListe>> brVinBase = ChargerListeContenusRelatifsAUnMvtDetail(fonteSucre.VinBase, dtIntervention);
            br.Merge(brVinBase);
            if (!br.IsSuccess)
            {
                return br;
            }
            BusinessResult<List<ContenuListe>> brLiqueur = ChargerListeContenusRelatifsAUnMvtDetail(fonteSucre.Liqueur, dtIntervention);
            br.Merge(brLiqueur);
            if (!br.IsSuccess)
            {
                return br;
            }
            // The base wine goes in whole and first, so that the next filter can drop liqueur
            // contents with the same Id. The base wine list itself is not checked for duplicates.
            br.Value.AddRange(brVinBase.Value);
            IEnumerable<ContenuListe> listeDestinationsNonRemplies =
                brLiqueur.Value.Where(contenuListeDestination => !br.Value.Exists(contenuListe => contenuListe.Id.IsEqual(contenuListeDestination.Id)));
            br.Value.AddRange(listeDestinationsNonRemplies);
            return br;
        }
        /// <summary>
        /// Base wine, liqueur and resulting wine are appended in that order with no Id filtering. A
        /// content present in two of these details therefore appears twice in the result.
        /// </summary>
        private BusinessResult<List<ContenuListe>> ChargerListeContenusRelatifsAUneChaptalisation(Chaptalisation chaptalisation, DateTime dtIntervention)
        {
            BusinessResult<List<ContenuListe>> br = new BusinessResult<List<ContenuListe>>();
            br.Value = new List<ContenuListe>();
            BusinessResult<List<ContenuListe>> brVinBase = ChargerListeContenusRelatifsAUnMvtDetail(chaptalisation.VinBase, dtIntervention);
            br.Merge(brVinBase);
            if (!br.IsSuccess)
            {
                return br;
            }
            br.Value.AddRange(brVinBase.Value);
            BusinessResult<List<ContenuListe>> brLiqueur = ChargerListeContenusRelatifsAUnMvtDetail(chaptalisation.Liqueur, dtIntervention);
            br.Merge(brLiqueur);
            if (!br.IsSuccess)
            {
                return br;
            }
            br.Value.AddRange(brLiqueur.Value);
            BusinessResult<List<ContenuListe>> brVinObtenu = ChargerListeContenusRelatifsAUnMvtDetail(chaptalisation.VinObtenu, dtIntervention);
            br.Merge(brVinObtenu);
            if (!br.IsSuccess)
            {
                return br;
            }
            br.Value.AddRange(brVinObtenu.Value);
            return br;
        }
        /// <summary>
        /// All five details are loaded before anything is appended. A failure in any load returns
        /// with an empty Value, even if earlier loads succeeded.
        /// </summary>
        private BusinessResult<List<ContenuListe>> ChargerListeContenusRelatifsAUnDegorgement(Degorgement degorgement, DateTime dtIntervention)
        {
            BusinessResult<List<ContenuListe>> br = new BusinessResult<List<ContenuListe>>();
            br.Value = new List<ContenuListe>();
            BusinessResult<List<ContenuListe>> brLotOrigine = ChargerListeContenusRelatifsAUnMvtDetail(degorgement.LotOrigine, dtIntervention);
            br.Merge(brLotOrigine);
            if (!br.IsSuccess)
            {
                return br;
            }
            BusinessResult<List<ContenuListe>> brLiqueur = ChargerListeContenusRelatifsAUnMvtDetail(degorgement.Liqueur, dtIntervention);
            br.Merge(brLiqueur);
            if (!br.IsSuccess)
            {
                return br;
            }
            BusinessResult<List<ContenuListe>> brLotObtenu = ChargerListeContenusRelatifsAUnMvtDetail(degorgement.LotObtenu, dtIntervention);
            br.Merge(brLotObtenu);
            if (!br.IsSuccess)
            {
                return br;
            }
            BusinessResult<List<ContenuListe>> brBVD = ChargerListeContenusRelatifsAUnMvtDetail(degorgement.BVD, dtIntervention);
            br.Merge(brBVD);
            if (!br.IsSuccess)
            {
                return br;
            }
            BusinessResult<List<ContenuListe>> brRetourDoseuse = ChargerListeContenusRelatifsAUnMvtDetail(degorgement.RetourDoseuse, dtIntervention);
            br.Merge(brRetourDoseuse);
            if (!br.IsSuccess)
            {
                return br;
            }
            // Origin lot, liqueur and BVD are added whole. This has to happen before the two
            // filters below, because those filters compare against what br.Value already holds.
            br.Value.AddRange(brLotOrigine.Value);
            br.Value.AddRange(brLiqueur.Value);
            br.Value.AddRange(brBVD.Value);

            // A content of the obtained lot is skipped when its Id matches one of the origin lot,
            // liqueur or BVD contents.
            IEnumerable<ContenuListe> listeLotObtenuNonRemplie = brLotObtenu.Value.Where(contenuListeLotDegorge => !br.Value.Exists(contenuListe => contenuListe.Id.IsEqual(contenuListeLotDegorge.Id)));
            br.Value.AddRange(listeLotObtenuNonRemplie);

            // The dosing-machine return is checked against everything already added, including the
            // obtained-lot contents appended just above.
            IEnumerable<ContenuListe> listeRetourDoseuseNonRemplie = brRetourDoseuse.Value.Where(contenuListeLotDegorge => !br.Value.Exists(contenuListe => contenuListe.Id.IsEqual(contenuListeLotDegorge.Id)));
            br.Value.AddRange(listeRetourDoseuseNonRemplie);
            return br;
        }

        /// <summary>
        /// Casting to the before-and-after-movement interface selects the overload of
        /// InventaireService that uses the contents before and after the movement. Cast throws on a
        /// null list, so listeMvtDetails must not be null.
        /// </summary>
        private List<ContenuListe> ChargerListeContenusRelatifsADesMvtDetails(List<MvtDetail> listeMvtDetails, DateTime dtIntervention, out BusinessResult br)
        {
            InventaireService service = new InventaireService();
            return service.ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe(listeMvtDetails.Cast<IEntiteAvecContenuEtGroupeAvantEtApresMvt>(),dtIntervention,out br);
        }

        /// <summary>
        /// Wraps one detail in a one-element list so that single details share the list helper.
        /// With a null detail no load is made, and Value becomes an empty list if br reports
        /// success.
        /// </summary>
        private BusinessResult<List<ContenuListe>> ChargerListeContenusRelatifsAUnMvtDetail(MvtDetail mvtDetails, DateTime dtIntervention)
        {
            BusinessResult<List<ContenuListe>> br = new BusinessResult<List<ContenuListe>>();
            List<ContenuListe> listeContenus = new List<ContenuListe>();
            if (mvtDetails != null)
            {
                BusinessResult brContenus;
                List<MvtDetail> listAppelsMethode = new List<MvtDetail>();
                listAppelsMethode.Add(mvtDetails);
                listeContenus = ChargerListeContenusRelatifsADesMvtDetails(listAppelsMethode, dtIntervention, out brContenus);
                br.Merge(brContenus);
            }
            // Value is set only on success, so on failure callers must not read Value as a list of
            // contents.
            if (br.IsSuccess)
            {
                br.Value = listeContenus;
            }
            return br;
        }

        /// <summary>
        /// An operation is read through its OpeDetail details rather than MvtDetail. Failure
        /// returns an empty list with the errors in br.
        /// </summary>
        private List<ContenuListe> ChargerListeContenusRelatifsAUneOperation(Operation operation, DateTime dtIntervention, out BusinessResult br)
        {
            br = new BusinessResult();
            List<ContenuListe> listeContenus = new List<ContenuListe>();
            BusinessResult brDestinations;
            List<ContenuListe> listeDestinations = ChargerListeContenusRelatifsADesOpeDetails(operation.Details, dtIntervention, out brDestinations);
            br.Merge(brDestinations);
            if (br.IsSuccess)
            {
                listeContenus.AddRange(listeDestinations);
            }
            return listeContenus;
        }

        /// <summary>
        /// OpeDetail is cast to IEntiteAvecContenuEtGroupe, the variant without before/after
        /// contents, which selects a different InventaireService overload than the MvtDetail
        /// helper.
        /// </summary>
        private List<ContenuListe> ChargerListeContenusRelatifsADesOpeDetails(List<OpeDetail> listeOpeDetails, DateTime dtIntervention, out BusinessResult br)
        {
            InventaireService service = new InventaireService();
            return service.ChargerListeContenusRelatifsADesEntitesAvecContenuEtGroupe(listeOpeDetails.Cast<IEntiteAvecContenuEtGroupe>(), dtIntervention, out br);
        }

        #region ITraçabiliteRulesDataProvider Members

        /// <summary>
        /// Permet de charger un <c ref="ContenuListe"> depuis sa clé primaire, la date utilisée pour charger un contenu est celle en entrée.
        /// </summary>
        /// <param name="contenuId">Id du contenu à charger</param>
        /// <param name="dt">Date à laquelle charger le contenu</param>
        /// <param name="br">Permet de remonter les erreurs</param>
        /// <returns><c ref="ContenuListe"> chargé</returns>
        public ContenuListe DonnerContenuListe(Guid? contenuId, DateTime dt, out BusinessResult br)
        {
            // With a null or empty Id no load is made; the method returns null with a fresh
            // BusinessResult.
            if(!contenuId.IsNullOrEmpty())
            {
                InventaireService service = new InventaireService();
                // Requests the detailed content view, with the container's location and position
                // loaded as well.
                ContenuListeInfosAChargerEnum contenuListeInfosAcharger = ContenuListeInfosAChargerEnum.InfoDetail;
                ContenantListeInfosAChargerEnum contenantListeInfosAChargerEnum = ContenantListeInfosAChargerEnum.InfoDetailEmplacementPosition;
                return service.ChargerContenuListe(contenuId,null,null,dt, contenuListeInfosAcharger,contenantListeInfosAChargerEnum, out br);
            }
            // br is an out parameter, so it must be assigned on this path too even though no load
            // took place.
            br = new BusinessResult();
            return null;
        }
        #endregion

        #region ITempsPassageRulesDataProvider Members

        /// <summary>
        /// Récupère le <c cref="LotVendange"/> correspond à l'<c cref="Guid"/> passé en parametres.
        /// </summary>
        /// <returns>Retourne le <c cref="LotVendange"/>.</returns>
        public LotVendange DonnerLotVendange(Guid lotVendangeId, out BusinessResult br)
        {
            // A new LotVendangeService is created on every call; the result and its errors come
            // straight from ChargerLotVendangeParId.
            LotVendangeService service = new LotVendangeService();
            return service.ChargerLotVendangeParId(lotVendangeId, out br);
        }

        public ParamUniteContenu DonnerParamUniteContenu(out BusinessResult br)
        {
            ParamUniteContenuService paramUniteContenuService = new ParamUniteContenuService();
            return paramUniteContenuService.ChargerParamUniteContenu(out br);
        }

        /// <summary>
        /// Donne l'<c cref="Unite"/> correspondante au DonneeSysteme id passé en paramètre.
        /// </summary>
        /// <returns>Retourne l'<c cref="Unite"/>.</returns>
        public Unite DonnerUniteParDonneeSystemeId(string donneeSystemeId, out BusinessResult br)
        {
            UniteService uniteService = new UniteService();
            return uniteService.ChargerUniteParDonneeSystemeId(donneeSystemeId, out br);
        }

        /// <summary>
        /// Donne la somme des différents mouvements de stock lors de la journée correspondant au paramètre dt en entrée.
        /// </summary>
        /// <param name="contenuId">Id du contenu</param>
        /// <param name="dt">Date de l'intervention.</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<decimal> DonnerQuantiteMvtStockParContenuIdAuJourJ(Guid contenuId, DateTime dt)
        {
            // dt is passed as both the start and the end of the period, so only movements on that
            // single date are summed.
            return StockContenantDAL.DonnerQuantiteMvtStockParContenuId(contenuId, dt, dt);
        }

        /// <summary>
        /// Retourne un produit présent dans GC selon son Id
        /// </summary>
        public BusinessResult<Cuverie.Produit> ChargerProduitParId(Guid produitId)
        {
            // This is the cellar-side product service from Parametres, not the GestionCom
            // IProduitService aliased at the top of the file.
            Parametres.ProduitService service = new Parametres.ProduitService();
            return service.ChargerProduitParProduitId(produitId);
        }

        #endregion


        /// <summary>
        /// Ajoute les produits additionnels liés à une opération de traitement
        /// Pour tous les produits ayant un gestion de stock gérée dans DonneeSysteme et une unité stock renseignée,
        /// on obtient l'unité de stock qui aurait du être utilisé lors d'une sortie de stock
        /// </summary>
        private static BusinessResult AjouterPdtAdditionnelDansDetailsMouvementDivers(List<LotPdtAdditionnel> listeProduitsAdditionnels,
                                                              GestionCom.Stock.Divers mvtDiversARenvoyer,
                                                              bool genererVolume,
                                                              bool estMvtComptaMat)
        {
            // Lines are appended to mvtDiversARenvoyer as each product passes. On a failed load
            // the method returns at once, and lines already added for earlier products stay in the
            // movement.
            BusinessResult br = new BusinessResult();

            // Any() throws on a null list, so the caller must pass a list, even an empty one.
            if (listeProduitsAdditionnels.Any())
            {
                ProduitAdditionnelService service = new ProduitAdditionnelService();
                foreach (LotPdtAdditionnel pdtAdd in listeProduitsAdditionnels)
                {
                    BusinessResult<PdtAdditionnel> brPdtAdditionnel = service.ChargerProduitAdditionnelParId(pdtAdd.ProduitAdditionnelId);
                    br.Merge(brPdtAdditionnel);
                    if (!br.IsSuccess)
                    {
                        return br;
                    }

                    // A product that loads as null is skipped silently, and so is one without
                    // stock management or a stock unit.
                    if (brPdtAdditionnel.Value != null)
                    {
                        // The stock unit from the additional-product record is used for the line,
                        // and not a unit stored on the lot entry.
                        if (brPdtAdditionnel.Value.GestionStock && !string.IsNullOrEmpty(brPdtAdditionnel.Value.UniteStockId))
                        {
                            InterventionTransformation.LotPdtAdditionnelVersDetailsMvtDivers(mvtDiversARenvoyer,
                                                                                             pdtAdd,
                                                                                             brPdtAdditionnel.Value.UniteStockId,
                                                                                             genererVolume,
                                                                                             estMvtComptaMat);
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// ProduitCommercialisableOrigId and ProduitCommercialisableDestId are read with .Value,
        /// which throws InvalidOperationException when empty, so both must be set before this call.
        /// </summary>
        private BusinessResult AjouterProduitListeEtDepotDansDetailsMouvementDivers(Intervention intervention, GestionCom.Stock.Divers mvtDiversARenvoyer)
        {
            BusinessResult br = new BusinessResult();
            BusinessResult brChargement;
            IProduitService gcService = SharedServiceProviderHelper<IProduitService>.Instance;
            GestionCom.Produits.Produit produitOrigine = gcService.ChargerProduitParId(intervention.Degorgement.ProduitCommercialisableOrigId.Value, out brChargement);

            br.Merge(brChargement);
            if (!br.IsSuccess)
            {
                return br;
            }
            GestionCom.Produits.Produit produitDestination = gcService.ChargerProduitParId(intervention.Degorgement.ProduitCommercialisableDestId.Value, out brChargement);
            br.Merge(brChargement);
            if (!br.IsSuccess)
            {
                return br;
            }


            ContenuListe contenuAvantMvt = null;
            // The content before the movement is loaded only when the origin product is of the
            // bulk wine/alcohol type. Otherwise contenuAvantMvt stays null and null is passed for
            // both lines.
            if (string.Compare(produitOrigine.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal) == 0)
            {
                InventaireService inventaireService = new InventaireService();
                contenuAvantMvt = inventaireService.ChargerContenuListe(intervention.Degorgement.LotOrigine.ContenuAvantMvtId,
                                                                        null,
                                                                        null,
                                                                        intervention.Dt,
                                                                        ContenuListeInfosAChargerEnum.InfoDetail,
                                                                        ContenantListeInfosAChargerEnum.InfoDetailEmplacementPosition,
                                                                        out brChargement);
                br.Merge(brChargement);
                if (!br.IsSuccess)
                {
                    return br;
                }
            }

            decimal quantiteOrigine;
            // The origin quantity includes the recorded loss. Example: an origin lot of 1000 with
            // a loss of 20 gives 1020, while without a loss value it stays 1000.
            if (intervention.Degorgement.QuantitePerte.HasValue)
            {
                quantiteOrigine = (intervention.Degorgement.LotOrigine.Quantite + intervention.Degorgement.QuantitePerte.Value);
            }
            else
            {
                quantiteOrigine = intervention.Degorgement.LotOrigine.Quantite;
            }
            // The origin line passes the bottle count in the argument after the null, while the
            // destination line below puts its count in the argument before it. The two lines use
            // opposite slots for their bottle counts.
            InterventionTransformation.ProduitEtDepotVersDetailsMvtDivers(mvtDiversARenvoyer,
                                                                          produitOrigine,
                                                                          intervention.Degorgement.DepotGCOrigId,
                                                                          null,
                                                                          Convert.ToDouble(intervention.Degorgement.LotOrigine.NbBouteilles),
                                                                          intervention.Degorgement.LotOrigine.LotId,
                                                                          quantiteOrigine,
                                                                          contenuAvantMvt);

            // The destination line uses the obtained lot's own quantity, without the loss, and the
            // same contenuAvantMvt as the origin line.
            InterventionTransformation.ProduitEtDepotVersDetailsMvtDivers(mvtDiversARenvoyer,
                                                                          produitDestination,
                                                                          intervention.Degorgement.DepotGCDestId,
                                                                          Convert.ToDouble(intervention.Degorgement.LotObtenu.NbBouteilles),
                                                                          null,
                                                                          intervention.Degorgement.LotObtenu.LotId,
                                                                          intervention.Degorgement.LotObtenu.Quantite,
                                                                          contenuAvantMvt);

            return br;
        }

        /// <summary>
        /// Each supply's product is loaded through the shared GestionCom service. A failure stops
        /// the loop, and lines already appended for earlier supplies remain.
        /// </summary>
        private static BusinessResult AjouterFournituresDansDetailsMouvementDivers(Intervention intervention, GestionCom.Stock.Divers mvtDiversARenvoyer)
        {
            BusinessResult br = new BusinessResult();
            BusinessResult brProduit;
            foreach (var fourniture in intervention.Degorgement.Fournitures)
            {
                var produit = SharedServiceProviderHelper<IProduitService>.Instance.ChargerProduitParId(fourniture.ProduitId, out brProduit);
                br.Merge(brProduit);
                if (!br.IsSuccess)
                {
                    return br;
                }

                // The supply quantity Qt takes the same argument slot as the origin lot's bottle
                // count, the quantity argument is 0, and no content is passed.
                InterventionTransformation.ProduitEtDepotVersDetailsMvtDivers(mvtDiversARenvoyer, produit, fourniture.DepotId, null, fourniture.Qt, fourniture.LotId, 0, null);
            }
            return br;
        }

        /// <summary>
        /// br comes from the oenological product load. When the product is absent, null, or without
        /// stock management or a stock unit, no line is added and that result is returned.
        /// </summary>
        private static BusinessResult AjouterDetailsMouvementDivers(Operation operation, GestionCom.Stock.Divers mvtDiversARenvoyer)
        {
            BusinessResult br = new BusinessResult();

            if (operation.PdtOenoId.HasValue)
            {
                ProduitOenologiqueService produitOenoService = new ProduitOenologiqueService();
                PdtOeno produitOeno = produitOenoService.ChargerProduitOenologiqueParId(operation.PdtOenoId.Value, out br);

                if (br.IsSuccess && produitOeno != null)
                {
                    if (produitOeno.GestionStock && !String.IsNullOrEmpty(produitOeno.UniteStockId))
                    {
                        // beneficiaireId stays empty unless the operation has a type, in which
                        // case RecupererTypeOperationPourCommentaire fills it through ref.
                        string beneficiaireId = "";
                        string uniteStockId = produitOeno.UniteStockId;
                        if (operation.TypeOperationId.HasValue)
                        {
                            // An error merged here is not checked at once, but the IsSuccess test
                            // after loading the treatment types returns it before any line is
                            // added.
                            br.Merge(RecupererTypeOperationPourCommentaire(operation, ref beneficiaireId));
                        }

                        #region Charger TypeTraitement
                        BusinessResult<List<TypeTraitementPdtOeno>> brListeTypeTraitementPdtOeno = produitOenoService.ChargerListeTypeTraitementPdtOeno();
                        br.Merge(brListeTypeTraitementPdtOeno);
                        if (!br.IsSuccess)
                        {
                            return br;
                        }

                        TypeTraitementPdtOeno typeTraitementPdtOeno = null;
                        if (!string.IsNullOrEmpty(produitOeno.TypeTraitementPdtOenoId))
                        {
                            // The product's treatment type is matched case-insensitively against
                            // the full list. It stays null when the product has no type Id or no
                            // entry matches.
                            typeTraitementPdtOeno = brListeTypeTraitementPdtOeno.Value.Find(x => string.Equals(x.Id, produitOeno.TypeTraitementPdtOenoId, StringComparison.OrdinalIgnoreCase));
                        }
                        #endregion

                        // Only this call adds a line, using the product's stock unit, the
                        // beneficiary found above and the treatment type, which may be null.
                        InterventionTransformation.OpeOenoVersDetailsMvtDivers(mvtDiversARenvoyer, operation, beneficiaireId, uniteStockId, typeTraitementPdtOeno);
                    }
                }
            }

            return br;
        }
    }
}
