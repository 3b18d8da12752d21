using System;
using System.Collections.Generic;
using System.Linq;
using static Lanlavik.ApplicationResources;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.DAL;
using Lanlavik.GC.GestionCom.Stock.DAL;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Services liés à la gestion des inveanires
    /// </summary>
    public partial class InventaireServices : ServiceBase,IInventaireServices
    {
        /// <summary>
        /// Vérifie la présence d'articles inutilisables dans les lignes d'inventaire
        /// </summary>
        private static void VerifierPresenceArticlesInutilisables(List<InventaireDetail> lignesInventaire, BusinessViolationLevel levelViolation, BusinessResult br)
        {
            // Products flagged as unusable are loaded once, then matched against the lines; a line
            // with a zero inventory volume is not reported even when its product is in that list.
            List<Produit> listeProduitsInutilisables = ProduitDAL.DonnerListeProduitsInutilisables(br);
            var violationProduits = "";

            //ajouter une violation par article
            foreach (var produit in listeProduitsInutilisables)
            {
                //si l'article est dans la liste de lignes alors il faut avertir l'utilisateur de retirer cet article.
                if (lignesInventaire.Any(l => l.ProduitId.Equals(produit.Id) && l.VolInventaire != 0))
                {
                    // One product per line, code then short label, so the violation lists every
                    // offending product in a single message.
                    violationProduits += produit.Code + " " + produit.LibCourt + Environment.NewLine;
                }
            }

            // The violation is raised only when at least one line matched; an empty inventory or
            // an empty unusable list adds nothing.
            if (!String.IsNullOrEmpty(violationProduits))
            {
                br.Violations.Add(BusinessErrorKindsGestionCom.Inventaire.ArticlesInutilisables, levelViolation, BusinessErrorResGestionCom.Inventaire.ArticlesInutilisables, violationProduits);
            }
        }

        /// <summary>
        /// Flags a mismatch between the stock setting for capsules (CapsStockPhyAppo) and the
        /// payment mode of banal and personalised capsules on the EntrFisc, but only when an
        /// inventory line actually carries a capsule of the mismatched type.
        /// </summary>
        private static void VerifierCoherenceParametrageStockEtComptaMatCapsule(Inventaire inventaire, FournisseurInventaire fournisseur, EntrFisc entrFisc, ParamStock paramStock, BusinessViolationLevel levelViolation, BusinessResult br)
        {
            bool apposeBanal = false;
            bool apposePerso = false;
            ParamRegionService paramRegionService = new ParamRegionService();
            BusinessResult brLocal;
            // Without region parameters for the EntrFisc the whole check is skipped and no
            // violation is added.
            var paramRegion = paramRegionService.ChargerParamRegionParEntrFisc(entrFisc.Id, out brLocal);
            br.Merge(brLocal);
            if (br.IsSuccess && paramRegion != null)
            {
                // A missing payment mode becomes the enum default, which is then compared against
                // Gratuite like any other value.
                var modePaieBanal = EntrFiscRules.SortieCapsule(ParametreCst.TypeCapsuleEnum.Banale, entrFisc).GetValueOrDefault();
                var modePaiePerso = EntrFiscRules.SortieCapsule(ParametreCst.TypeCapsuleEnum.AnciennesRouges, entrFisc).GetValueOrDefault();
                // Inconsistent when capsules count in stock when affixed but the mode is not free,
                // or when they do not count when affixed but the mode is free.
                var stockInconsistantBanal = (paramStock.CapsStockPhyAppo && modePaieBanal != ParametreCst.ModePaieCapsEnum.Gratuite) || (!paramStock.CapsStockPhyAppo && modePaieBanal == ParametreCst.ModePaieCapsEnum.Gratuite);
                var stockInconsistantPerso = (paramStock.CapsStockPhyAppo && modePaiePerso != ParametreCst.ModePaieCapsEnum.Gratuite) || (!paramStock.CapsStockPhyAppo && modePaiePerso == ParametreCst.ModePaieCapsEnum.Gratuite);
                if (stockInconsistantBanal || stockInconsistantPerso)
                {
                    // Repeats the condition above, so when reached it always holds; the real
                    // filter is the per-line search below.
                    if ((paramStock.CapsStockPhyAppo && (modePaieBanal != ParametreCst.ModePaieCapsEnum.Gratuite || modePaiePerso != ParametreCst.ModePaieCapsEnum.Gratuite)) || (!paramStock.CapsStockPhyAppo && (modePaieBanal == ParametreCst.ModePaieCapsEnum.Gratuite || modePaiePerso == ParametreCst.ModePaieCapsEnum.Gratuite)))
                    {
                        //Tester si il y a bien un article capsule qui utilise les capsules banales (apposé ou livré/vendu)
                        foreach (var ligneInv in inventaire.Details)
                        {
                            //Stopper la boucle si la violation banale et perso sont levées
                            if (apposeBanal && apposePerso) break;
                            //Stopper le test de la ligne si la ligne est non prise en compte
                            if (!ligneInv.EstPriseEnCompte) continue;
                            // Lines whose product the supplier does not know, or that are not
                            // capsule products, cannot cause the violation.
                            var produit = fournisseur.ProduitUtilise(ligneInv.ProduitId);
                            if (produit == null) continue;
                            if (!string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase)) continue;
                            var capsule = fournisseur.CapsuleUtilise(produit.Id);
                            //Mettre le booleen à vrai si on est sur une ligne un article capsule banale et que le stock est en désaccord
                            if (capsule != null && capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Banale && stockInconsistantBanal)
                            {
                                apposeBanal = true;
                                // A capsule is of one type only, so the personalised test is
                                // skipped for a banal capsule.
                                continue;
                            }
                            //Mettre le booleen à vrai si on est sur une ligne un article capsule personalisée et que le stock est en désaccord
                            if (capsule != null && capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.AnciennesRouges && stockInconsistantPerso)
                            {
                                apposePerso = true;
                            }
                        }

                        //Mettre la violation bloquante si on a détecté une incohérence stock/compta
                        if (apposeBanal || apposePerso)
                        {
                            // The message text depends on which stock setting is active: affixed
                            // capsules or delivered/sold capsules.
                            var imputation = "";
                            if (paramStock.CapsStockPhyAppo)
                            {
                                imputation = ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.CapsAppo");
                            }
                            else
                            {
                                imputation = ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.CapsLivVte");
                            }
                            // Names the capsule families found in fault: both, banal only, or
                            // personalised only.
                            var typeCapsuleConcernees = "";
                            if (apposeBanal && apposePerso)
                            {
                                typeCapsuleConcernees = ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.BanalPerso");
                            }
                            else if (apposeBanal)
                            {
                                typeCapsuleConcernees = ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.Banal");
                            }
                            else if (apposePerso)
                            {
                                typeCapsuleConcernees = ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.Perso");
                            }

                            // Added with the caller's level, so the same check can block or only
                            // warn.
                            br.Violations.Add(BusinessErrorKindsGestionCom.Inventaire.IncoherenceParametrageCapsule,
                                              levelViolation ,
                                              BusinessErrorResGestionCom.Inventaire.IncoherenceParametrageCapsule,
                                              imputation,
                                              typeCapsuleConcernees);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cloturer un inventaire
        /// </summary>
        /// <param name="entrefiscalId">Identifiant de l'EntrFisc</param>
        /// <param name="dt">Date de l'inventaire.</param>
        /// <returns>
        /// Résultat contenat les éventuels erreurs/infos bloquantes.
        /// </returns>
        public BusinessResult CloturerInventaire(Guid entrefiscalId, DateTime dt)
        {
            return InventaireDAL.CloturerInventaire(entrefiscalId, dt);
        }
        /// <summary>
        /// Charger l'entête de l'inventaire correspondant à l'Id passé en paramètre
        /// </summary>
        /// <param name="inventaireId">ID de l'inventaire à charger</param>
        /// <returns>Résultat contenant l'inventaire chargé (toutes information confondues)</returns>
        public BusinessResult<Inventaire> ChargerEntete(Guid inventaireId)
        {
            return InventaireDAL.ChargerEntete(inventaireId);
        }

		/// <summary>
        /// Charger la liste des inventaireDetail en fonction de l'Id de l'inventaire passé en paramètre
        /// </summary>
        /// <param name="inventaireId">ID de l'inventaire concerné</param>
        /// <param name="aPartirDe">Pagination : à partir du dernier Id rechargé. Si null, chargement à partir du début</param>
        /// <param name="idSuivant">Pagination : Id rechargé. Doit être passé en paramètre lors de l'appel suivant</param>
        /// <param name="typeInventaireId">Type de l'inventaire: complet ou graduel (couleurs capsules ou producteurs)</param>
        /// <returns>Résultat contenant la liste chargée (avec calcul des stock théorique)</returns>
        public BusinessResult<List<InventaireDetail>> ChargerListeInventaireDetail(Guid inventaireId, Guid? aPartirDe, out Guid? idSuivant, StockCst.TypeInventaireEnum typeInventaireId)
        {
            // Pages through the details; idSuivant must be passed back as aPartirDe on the next
            // call.
            BusinessResult<List<InventaireDetail>> result  = InventaireDAL.ChargerListeInventaireDetail(inventaireId, aPartirDe, out idSuivant);
            // An empty page is returned as is, without loading stock parameters or the EntrFisc.
            if (result.IsSuccess && !result.Value.IsNullOrEmpty())
            {
                BusinessResult<bool> brEst = EstStockPhysiqueBouteilleParEtatFiscal();
                result.Merge(brEst);
                if (!result.IsSuccess)
                {
                    return result;
                }

                CalculStockServices calculStockService = new CalculStockServices();
                
                // moyen rapide de récupéer l'entrepriseId
                var premierDetail = result.Value.FirstOrDefault();
                DepotService depotService = new DepotService();
                var entrFiscId = depotService.RenvoyerEntrFiscId(premierDetail.SocieteId,premierDetail.DepotId, out BusinessResult brRenvoyerEntrFiscId);
                result.Merge(brRenvoyerEntrFiscId);

                if (!result.IsSuccess)
                {
                    return result;
                }

                // Stops at the first line that fails; later lines keep their values from the
                // database.
                foreach (var ligne in result.Value)
                {
                    result.Merge(ValoriserInventaireDetailSuiteChargement(ligne, calculStockService, brEst.Value, typeInventaireId, entrFiscId));
                    if (!result.IsSuccess)
                        break;
                }
            }

            return result;
        }


        /// <summary>
        /// Complète les informations dérrivé à une ligne d'inventaire chargé d'une base de donnée
        /// </summary>
        /// <param name="ligne">ligne d'inventaire à valoriser</param>
        /// <param name="calculStockServices">service de calcul du stock commercial</param>
        /// <param name="estStockParEtatFiscal">Indique si on est en stock fiscal ou non fiscal</param>
        /// <param name="typeInventaireId">Type de l'inventaire en cours</param>
        /// <param name="entrFiscId">EntrFisc concernée</param>
        private static BusinessResult ValoriserInventaireDetailSuiteChargement(InventaireDetail ligne, 
                                                                               CalculStockServices calculStockServices,
                                                                               bool estStockParEtatFiscal, 
                                                                               StockCst.TypeInventaireEnum typeInventaireId,
            Guid? entrFiscId)
        {
            // Steps run in order and the first failure returns at once, so a line is never left
            // with excise stock computed over a failed commercial stock.
            BusinessResult result = new BusinessResult();
            // valoriser le stock commercial théorique
            result.Merge(ValoriserStockCommercialInventaireDetail(ligne, calculStockServices, estStockParEtatFiscal));
            if (!result.IsSuccess)
            {
                return result;
            }

            // valoriser la catégorie du produit si capsule
            result.Merge(ValoriserCategorieProduitImposableSiCapsule(ligne, typeInventaireId));
            if (!result.IsSuccess)
            {
                return result;
            }

            // valoriser le stock DRM
            result.Merge(ValoriserStockComptaMatInventaireDetail(ligne, typeInventaireId, entrFiscId, estStockParEtatFiscal));
           

            return result;
        }


        /// <summary>
        /// Valoriser la catégorie du produit si capsule : ne sert que si c'est un Inventaire des couleurs de Capsules
        /// </summary>
        /// <param name="ligne">ligne d'inventaire à valoriser</param>
        /// <param name="typeInventaireId">Type de l'inventaire en cours</param>
        private static BusinessResult ValoriserCategorieProduitImposableSiCapsule(InventaireDetail ligne, StockCst.TypeInventaireEnum typeInventaireId)
        {
            BusinessResult result = new BusinessResult();

            //Ne récupérer les couleurs que lorsqu'il s'agit d'un inventaire des couleurs de Capsule 
            if (typeInventaireId == StockCst.TypeInventaireEnum.Capsules)
            {
                ProduitService serviceProduit = new ProduitService();
                var capsule = serviceProduit.ChargerCapsuleParId(ligne.ProduitId, out result);
                if (result.IsSuccess && capsule != null)
                {
                    // The taxable product category follows from the capsule colour.
                    ligne.CategPdtImposable = CapsuleRules.RenvoyerCategPdtImposableCapsule(capsule.CouleurCapsuleId);
                }
            }

            return result;
        }


        /// <summary>
        /// Valoriser le stock DRM
        /// </summary>
        /// <param name="ligne">ligne d'inventaire à valoriser</param>
        /// <param name="typeInventaireId">Type de l'inventaire en cours</param>
        /// <param name="entrFiscId">EntrFisc concernée</param>
        /// <param name="estStockParEtatFiscal">Indique si on est en stock fiscal ou non fiscal</param>
        private static BusinessResult ValoriserStockComptaMatInventaireDetail(InventaireDetail ligne, 
                                                                              StockCst.TypeInventaireEnum typeInventaireId, 
                                                                              Guid? entrFiscId, 
                                                                              bool estStockParEtatFiscal)
        {
            BusinessResult result = new BusinessResult();
            // valoriser le stock DRM
            switch (typeInventaireId)
            {
                case StockCst.TypeInventaireEnum.Complet:
                case StockCst.TypeInventaireEnum.Capsules:
                case StockCst.TypeInventaireEnum.ProducteurProprietaire:
                case StockCst.TypeInventaireEnum.ProducteurAuxiliaire:
                    // Without an EntrFisc the excise stock is cleared to null rather than left at
                    // a stale value.
                    if (!entrFiscId.IsNullOrEmpty())
                    {
                        ligne.VolStockComptaMat = CalculStockServices.DonnerStockFinComptaMat(entrFiscId.Value, ligne, estStockParEtatFiscal, out result);
                    }
                    else
                    {
                        ligne.VolStockComptaMat = null;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Valoriser le stock commercial théorique
        /// </summary>
        /// <param name="ligne">ligne d'inventaire à valoriser</param>
        /// <param name="calculStockServices">service de calcul du stock commercial</param>
        /// <param name="estStockParEtatFiscal">Indique si on est en stock fiscal ou non fiscal</param>
        private static BusinessResult ValoriserStockCommercialInventaireDetail(InventaireDetail ligne, CalculStockServices calculStockServices, bool estStockParEtatFiscal)
        {
            BusinessResult br = new BusinessResult();
            // Theoretical stock is computed only for lines not yet taken into account; lines
            // already taken into account keep their stored theoretical quantities.
            if (!ligne.EstPriseEnCompte)
            {
                CalculStockResultat calculStock = calculStockServices.DonnerStockFin(ligne, estStockParEtatFiscal, out br);

                // When the calculation returns nothing, the theoretical fields keep their loaded
                // values.
                if (br.IsSuccess && calculStock != null)
                {
                    ligne.QtTheorique = calculStock.QtStockFin;
                    ligne.VolTheorique = calculStock.VolStockFin;
                    ligne.VolAlcPurTheorique = calculStock.VolAlcPurStockFin;
                }
            }

            return br;
        }
        /// <summary>
        /// Donner le paramètrage StockPhyBtParFisca
        /// </summary>
        private static BusinessResult<bool> EstStockPhysiqueBouteilleParEtatFiscal()
        {
            // Value stays false when the stock parameters cannot be loaded or are missing.
            BusinessResult<bool> br = new BusinessResult<bool>();
            var paramStockServices = new ParamStockService();
            var paramStock = paramStockServices.ChargerParamStock(out var br2);
            br.Merge(br2);
            if (br.IsSuccess && paramStock != null)
            {
                br.Value = paramStock.StockPhyBtParFisca;
            }
            return br;
        }

        /// <summary>
        /// Créé les mouvements métier detail de la liste des inventaire detail passée en paramètre
        /// </summary>
        /// <param name="listeInventaireDetail">Liste des InventaireDetail pour laquelle il faut créer les mouvements métier detail</param>
        /// <returns>BusinessResult avec les éventuelles infos et erreurs</returns>
        private static BusinessResult AjouterMvtStockMetierDetail(List<InventaireDetail> listeInventaireDetail)
        {
            BusinessResult result = new BusinessResult();
            var idMvtStockMetierDetail = new HashSet<Guid>();
            var listeMvtStockMetierDetailContenant = new List<MvtStockMetierDetailContenant>();

            foreach (var ligne in listeInventaireDetail)
            {
                // Each line's Id doubles as its MvtStockMetierDetail Id, so a new Id is generated
                // before the movement and contents are linked to it.
                if (ligne.Id.IsNullOrEmpty())
                {
                    ligne.Id = Guid.NewGuid();
                }

                idMvtStockMetierDetail.Add(ligne.Id);
                // One content record per container, each carrying the full inventory volume of the
                // line.
                foreach (var pIdContenant in ligne.ListeContenantId)
                {
                    MvtStockMetierDetailContenant mvtStockMetierDetailContenant = new MvtStockMetierDetailContenant()
                    {
                        MvtStockMetierDetailId = ligne.Id,
                        ContenantId = pIdContenant,
                        Volume = ligne.VolInventaire
                    };
                    listeMvtStockMetierDetailContenant.Add(mvtStockMetierDetailContenant);
                }
            }

            //Ajouter les MvtStockMetierDetail au moyen des Ids de MvtStockMetierDetail.
            result.Merge(MvtStockMetierService.AjouterListeMvtStockMetierDetail(idMvtStockMetierDetail));
            
            if (!result.IsSuccess)
            {
                return result;
            }

            //Mettre à jour le contenant de chaque MvtStockMetierDetail
            MvtStockMetierService mvtStockMetierService = new MvtStockMetierService();
            foreach (var mvtStockMetierDetailContenant in listeMvtStockMetierDetailContenant)
            {
                result.Merge(mvtStockMetierService.SauverMvtStockMetierDetailContenant(mvtStockMetierDetailContenant));

                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            return result;
        }
        
        /// <summary>
        /// Supprimer les mouvements métier detail de la liste des inventaire detail passée en paramètre
        /// </summary>
        /// <param name="inventaire">l'inventaire pour lequel supprimer des mouvements métier</param>
        /// <param name="enModeSuppression">Si la source de l'appel est une suppression</param>
        /// <returns>BusinessResult avec les éventuelles infos et erreurs</returns>
        private static BusinessResult SupprimerMvtStockMetierDetail(Inventaire inventaire, bool enModeSuppression)
        {
            BusinessResult result = new BusinessResult();
            // Stops at the first line whose movement detail could not be removed.
            foreach (var ligne in inventaire.Details)
            {
                //Supprimer les MvtStockMetierDetail au moyen des Ids de MvtStockMetierDetail si il sont utilisés uniquement par les mouvements de l'inventaire (Voir les guards de la méthode)
                result.Merge(new MvtStockMetierService().SupprimerMvtStockMetierDetail(ligne.Id, inventaire.MvtStockId, enModeSuppression));

                if (!result.IsSuccess)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Donner la date du dernier inventaire sur la campagne par rapport à une entrée fiscale
        /// </summary>
        /// <param name="entrFiscId">Identifiant de l'entrée fiscale en cours</param>
        /// <returns>Une BusinessResult avec la date du dernier inventaire de départ ou de fin</returns>
        public BusinessResult<DateTime?> DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne(Guid entrFiscId)
        {
            BusinessResult<DateTime?> business = new BusinessResult<DateTime?>();
            BusinessResult br;

            //Récupérer la dernière DRM en non garanti et interdire suivant si au moins une DRM existe sur l'entrFisc
            DRM lastDRM = new DRMService().ChargerDernier(entrFiscId, out br);
            business.Merge(br);
            if (!business.IsSuccess)
            {
                return business;
            }

            Campagne campagne;
            if (lastDRM != null)
            {
                //Chercher la campagne du mois qui suit le mois correspondant à la dernière DRM
                campagne = new CampagneService().ChercherCampagne(entrFiscId, lastDRM.MoisDeclaration.AddMonths(1), out br);
                business.Merge(br);
                if (!business.IsSuccess)
                {
                    return business;
                }
            }
            else
            {
                //Prendre la dernière campagne si il n'y a aucune DRM
                BusinessResult<Campagne> result = new CampagneService().ChargerDerniereCampagne(entrFiscId);
                business.Merge(result);
                if (!business.IsSuccess)
                {
                    return business;
                }

                campagne = result.Value;
            }
            // No campaign found yields success with a null date.
            if (business.IsSuccess && campagne != null)
            {
                //Récupérer le dernier inventaire de la campagne qu'il soit de départ ou de fin
                BusinessResult<DateTime?> br2 = InventaireDAL.DonnerDateDernierInventaireDepartOuFinCampagneSurCampagne(entrFiscId, campagne.DtDebut);
                business.Merge(br2);
                if (business.IsSuccess)
                {
                    business.Value = br2.Value;
                }
            }
            return business;
        }

        /// <summary>
        /// Renvoyer la date de dernier inventaire de départ
        /// </summary>
        /// <param name="entrFiscId">Identifiant de l'entrée fiscale de l'inventaire</param>
        /// <returns>Une BusinessResult avec la date du dernier inventaire</returns>
        public BusinessResult<DateTime?> DonnerDateDernierInventaireDepart(Guid entrFiscId)
        {
            return InventaireDAL.DonnerDateDernierInventaireDepart(entrFiscId);
        }

        #region Méthodes Métier Helper

        public enum ContexteSaisieEnum
        {
            Ajout,
            Modification,
            Suppression,
            // named by callers; no file shows its code
            Creation,
            Globale,
        }

        /// <summary>
        /// Fonction utilisée pour la purge de l'historique des inventaires
        /// </summary>
        /// <param name="inventaire">Inventaire qui va servir de base à l'insertion</param>
        /// <returns>BusinessResult avec les éventuelles infos et erreurs</returns>
        public static BusinessResult AjouterSansTraitementPourPurgeMvtStock(Inventaire inventaire)
        {
            Requires.NotNull(inventaire, "inventaire");
            BusinessResult res = new BusinessResult();

            //Contrôler chacun des inventaireDetail par rapport aux conditions d'encadrement (Sninv,Stock,...)
            res.Merge(InventaireRules.ControlerInventaire(inventaire));
            if (!res.IsSuccess)
            {
                return res;
            }

            // Assigns missing line Ids, so it must run before the inventory and its details are
            // inserted.
            res.Merge(AjouterMvtStockMetierDetail(inventaire.Details));

            if (!res.IsSuccess)
            {
                return res;
            }

            //Ajouter l'Inventaire dans la base de donnée
            InventaireDAL.Ajouter(inventaire, res);
            if (!res.IsSuccess) return res;
            //Ajouter les InventaireDetail de l'inventaire dans la base de données
            res.Merge(InventaireDAL.AjouterListeInventaireDetail(inventaire, inventaire.Details));
            if (!res.IsSuccess) return res;

            //ajout dans la table MvtStockMetierDetail
            HashSet<Guid> idMvtStockMetierDetail = new HashSet<Guid>(inventaire.Details.Select(inventaireDetail => inventaireDetail.Id));
            res.Merge(MvtStockMetierService.AjouterListeMvtStockMetierDetail(idMvtStockMetierDetail));
          
            return res;
        }

        /// <summary>
        /// Méthode permettant de suppprimer les inventaires les plus anciens
        /// </summary>
        /// <param name="dtSuppression">Le volume des inventaire avant cette date sont supprimés</param>
        /// <returns>le nombre d'enregistrement supprimés</returns>
        public static BusinessResult<int> PurgerHistoriqueInventaire(DateTime dtSuppression, Guid entrepriseId)
        {
            BusinessResult<int> res = new BusinessResult<int>();
            // All purge steps share one session; it is completed only when every step succeeds,
            // otherwise the deletions are not committed.
            using (GCDataAccessSession session = new GCDataAccessSession(res, typeof(InventaireServices)))
            {
                res.Merge(InventaireDAL.PurgerHistoriqueInventaireDepot(dtSuppression, entrepriseId));

                if (!res.IsSuccess)
                {
                    return res;
                }

                // Detail Ids are read before the details are purged, because they are needed
                // afterwards to delete the linked movement details.
                BusinessResult<List<Guid>> resultat2 = InventaireDAL.ChargerInventaireDetailIdAPurger(dtSuppression, entrepriseId);
                //Échouer la transaction en cas d'erreur lors de la récupération des identifiants de détail
                res.Merge(resultat2);
                if (res.IsSuccess)
                {
                    res.Merge(InventaireDAL.PurgerHistoriqueInventaireDetail(dtSuppression, entrepriseId));
                    if (res.IsSuccess)
                    {
                        // Movement details are removed in deletion mode with no stock movement
                        // given.
                        res.Merge(MvtStockMetierService.SupprimerListeMvtStockMetierDetail(resultat2.Value, null, true));
                        if (res.IsSuccess)
                        {
                            // Replaces the result, so its value is the count from the header
                            // purge, and infos from earlier steps are dropped.
                            res = InventaireDAL.PurgerHistoriqueInventaire(dtSuppression, entrepriseId);

                        }
                        else
                        {
                            return res;
                        }
                    }
                    else
                    {
                        return res;
                    }
                }
                else
                {
                    return res;
                }
                if (res.IsSuccess) session.Complete();
            }
            return res;
        }

        /// <summary>
        /// Counts the records a purge with the same date and company would involve.
        /// </summary>
        public static BusinessResult<int> CompterNombreEnregistrement(DateTime dtSuppression, Guid entrepriseId)
        {
            return InventaireDAL.CompterNombreEnregistrement(dtSuppression, entrepriseId);
        }
        #endregion
    }
}
