/*
 * Gathers, into caches inherited from the base class, the products, lots, article families,
 * packagings, alcohol references, depots and company-depot records that a fabrication and its
 * supplies point to, then answers fabrication-control questions from them. Initialiser must run
 * first: it stores the object provider used by every Recuperation method, records whether the
 * fabrication's depot has storage locations, and merges every load result into one BusinessResult.
 * Each Recuperation method fetches an item only when its id is non-empty and not yet cached, so an
 * id shared by several supplies costs one lookup. The properties and query methods then go through
 * inherited helpers such as ProduitUtilise, FamArtUtilise and LotUtilise.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits.ArticleTechnique;

namespace Lanlavik.GC.GestionCom.Stock.SaisieFabrication
{
    public class FabricationControleDataProviderUI : FournisseurAncetreMvtBase,IFabricationControleDataProvider
    {
        /// <summary>
        /// Assigned by Initialiser before any Recuperation call runs; the private load methods
        /// dereference it with no null check.
        /// </summary>
        private IObjectProvider      _objectProvider;
        /// <summary>
        /// Becomes true only when the depot's location list loads successfully and holds at least
        /// one entry; nothing in this class sets it back to false.
        /// </summary>
        private bool                 _depotGestionEmplacement;

        /// <summary>
        /// A failed load does not stop the others: each result is merged into the returned
        /// BusinessResult and loading goes on, so the caller gets every error at once.
        /// </summary>
        public BusinessResult Initialiser(Fabrication fabrication, IObjectProvider objectProvider)
        {
            Requires.NotNull(fabrication, "fabrication");
            Requires.NotNull(objectProvider, "objectProvider");

            BusinessResult retour = new BusinessResult();


            // Must come before any load below, since all of them resolve their services through
            // this provider.
            _objectProvider = objectProvider;

            // c'est anormal qu'il n'y ait pas de dépôt. Au cas où on chargera les produits maladroitement
            if (!GuidHelper.IsNullOrEmpty(fabrication.DepotId))
            {
                EmplacementFiltre emplaFiltre = new EmplacementFiltre() { DepotId = fabrication.DepotId };
                BusinessResult<List<Emplacement>> retourEmp = _objectProvider.InstanceFor<StockDataProvider>().EmplacementUIService.ChargerListeFiltre(emplaFiltre);

                retour.Merge(retourEmp);
                // retour has only been merged with retourEmp at this point, so IsSuccess here
                // mirrors the location query alone: a successful query with an empty list leaves
                // the flag false.
                if (retour.IsSuccess && !retourEmp.Value.IsNullOrEmpty())
                {
                    _depotGestionEmplacement = true;
                }
            }


            // With no fabricated product, ProduitFabriqueId keeps its default Guid.Empty and
            // neither the product, its lot nor the depot is loaded.
            if (fabrication.ProduitFabrique != null)
            {
                ProduitFabriqueId = fabrication.ProduitFabrique.Id;

                retour.Merge(RecuperationProduit(ProduitFabriqueId));
                if (!GuidHelper.IsNullOrEmpty(fabrication.ProduitFabrique.LotId))
                {
                    retour.Merge(RecuperationLot(fabrication.ProduitFabrique.LotId.Value));
                }

                retour.Merge(RecuperationDepot(fabrication.DepotId));


                Produit produitFabrique;
                // TryGetValue rather than the indexer: the product may be absent after a failed
                // load or an empty id.
                if (DicoProduit.TryGetValue(ProduitFabriqueId, out produitFabrique))
                {
                    if (!GuidHelper.IsNullOrEmpty(produitFabrique.CondiProduitId))
                    {
                        retour.Merge(RecuperationConditionnement(produitFabrique.CondiProduitId.Value));
                    }
                    if (!GuidHelper.IsNullOrEmpty(produitFabrique.FamPdtId))
                    {
                        retour.Merge(RecuperationFamArt(produitFabrique.FamPdtId.Value));

                        FamArt familleArticle;
                        // The alcohol reference is reached only through the product's family;
                        // RecuperationVinAlc does nothing for an empty VinAlcId.
                        if (DicoFamArt.TryGetValue(produitFabrique.FamPdtId.Value, out familleArticle))
                        {
                            retour.Merge(RecuperationVinAlc(familleArticle.VinAlcId));
                        }


                    }
                }
            }

            // Fourniture must not be null, or the loop throws; every supply is loaded against the
            // fabrication's company.
            foreach (FabricationFourniture fourniture in fabrication.Fourniture)
            {
                retour.Merge(ChargerInfosFourniture(fourniture, fabrication.SocieteId));
            }

            return retour;
        }

        /// <summary>
        /// Loads a supply's lot, product and family, then loads the company-depot record only for
        /// supplies that need it.
        /// </summary>
        private BusinessResult ChargerInfosFourniture(FabricationFourniture fourniture, Guid societeId)
        {
            BusinessResult retour = new BusinessResult();

            if (!GuidHelper.IsNullOrEmpty(fourniture.LotId))
            {
                retour.Merge(RecuperationLot(fourniture.LotId.Value));
            }
            retour.Merge(RecuperationProduit(fourniture.ProduitId));

            Produit produit;
            if (DicoProduit.TryGetValue(fourniture.ProduitId, out produit))
            {
                FamArt familleArticle = null;
                if (!GuidHelper.IsNullOrEmpty(produit.FamPdtId))
                {
                    retour.Merge(RecuperationFamArt(produit.FamPdtId.Value));
                    // Leaves familleArticle null when the family could not be loaded, which makes
                    // the family test below false.
                    DicoFamArt.TryGetValue(produit.FamPdtId.Value, out familleArticle);
                }

                // The company-depot record is needed for a capsule, for bulk wine or alcohol, or
                // for any product whose family carries an alcohol reference; type codes compare
                // case-insensitively.
                if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.CAPSULE, StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) ||
                    (familleArticle != null && !GuidHelper.IsNullOrEmpty(familleArticle.VinAlcId)))
                {
                    retour.Merge(RecuperationDepotSociete(societeId, fourniture.DepotId));
                }
            }

            return retour;
        }

        /// <summary>
        /// Same pattern as the other Recuperation methods: the service result is returned as is,
        /// even on failure, so the caller can merge its errors; a skipped or already cached id
        /// yields an empty successful result.
        /// </summary>
        private BusinessResult RecuperationLot(Guid lotId)
        {
            if (!GuidHelper.IsNullOrEmpty(lotId) && !DicoLot.ContainsKey(lotId))
            {
                // ne doit faire appel au serveur
                var lotRetour = _objectProvider.InstanceFor<LotUIService>().DonnerElement(lotId);
                if (lotRetour.IsSuccess && lotRetour.Value != null)
                {
                    // Keyed by the returned lot's Id, which the ContainsKey check above expects to
                    // equal lotId; a successful call with a null value caches nothing, so the next
                    // request asks again.
                    DicoLot.Add(lotRetour.Value.Id, lotRetour.Value);
                }

                return lotRetour;
            }
            return new BusinessResult();
        }
                
        private BusinessResult RecuperationFamArt(Guid famArtId)
        {
            if (!GuidHelper.IsNullOrEmpty(famArtId) && !DicoFamArt.ContainsKey(famArtId))
            {
                // ne doit faire appel au serveur
                var FamArtRetour = _objectProvider.InstanceFor<FamArtUIService>().DonnerElement(famArtId);
                if (FamArtRetour.IsSuccess && FamArtRetour.Value != null)
                {
                    DicoFamArt.Add(FamArtRetour.Value.Id, FamArtRetour.Value);
                }

                return FamArtRetour;
            }
            return new BusinessResult();
        }
        private BusinessResult RecuperationProduit(Guid produitId)
        {
            if (!GuidHelper.IsNullOrEmpty(produitId) && !DicoProduit.ContainsKey(produitId))
            {
                // ne doit faire appel au serveur
                var produitRetour = _objectProvider.InstanceFor<ProduitUIService>().DonnerElement(produitId);
                if (produitRetour.IsSuccess && produitRetour.Value != null)
                {
                    DicoProduit.Add(produitRetour.Value.Id, produitRetour.Value);
                }

                return produitRetour;
            }
            return new BusinessResult();
        }
        private BusinessResult RecuperationConditionnement(Guid conditionnementId)
        {
            if (!GuidHelper.IsNullOrEmpty(conditionnementId) && !DicoConditionnement.ContainsKey(conditionnementId))
            {
                // ne doit faire appel au serveur
                var conditionnementRetour = _objectProvider.InstanceFor<ConditionnementUIService>().DonnerElement(conditionnementId);
                if (conditionnementRetour.IsSuccess && conditionnementRetour.Value != null)
                {
                    DicoConditionnement.Add(conditionnementRetour.Value.Id, conditionnementRetour.Value);
                }

                return conditionnementRetour;
            }
            return new BusinessResult();
        }
        private BusinessResult RecuperationVinAlc(Guid vinAlcId)
        {
            if (!GuidHelper.IsNullOrEmpty(vinAlcId) && !DicoVinAlc.ContainsKey(vinAlcId))
            {
                // ne doit faire appel au serveur
                var vinAlcRetour = _objectProvider.InstanceFor<VinAlcUIService>().DonnerElement(vinAlcId);
                if (vinAlcRetour.IsSuccess && vinAlcRetour.Value != null)
                {

                    DicoVinAlc.Add(vinAlcRetour.Value.Id, vinAlcRetour.Value);
                }

                return vinAlcRetour;
            }
            return new BusinessResult();
        }

        private BusinessResult RecuperationDepot(Guid depotId)
        {
            if (!GuidHelper.IsNullOrEmpty(depotId) && !DicoDepot.ContainsKey(depotId))
            {
                // ne doit faire appel au serveur
                var depotRetour = _objectProvider.InstanceFor<DepotUIService>().DonnerElement(depotId);
                if (depotRetour.IsSuccess && depotRetour.Value != null)
                {
                    DicoDepot.Add(depotRetour.Value.Id, depotRetour.Value);
                }

                return depotRetour;
            }
            return new BusinessResult();
        }

        /// <summary>
        /// The cache key is the (company, depot) pair; Tuple compares by value, so a freshly built
        /// tuple finds an existing entry. Both ids must be non-empty.
        /// </summary>
        private BusinessResult RecuperationDepotSociete(Guid societeId, Guid depotId)
        {
            if (!GuidHelper.IsNullOrEmpty(depotId) && 
                !GuidHelper.IsNullOrEmpty(societeId) && 
                !DicoDepotSocieteComptaMat.ContainsKey(new Tuple<Guid, Guid>(societeId, depotId)))
            {
                // on ne doit plus faire appel au serveur : on charge de suite la liste dés qu'on a besoin de l'une depotSocieté
                BusinessResult retour;
                // The result comes back through the out parameter, and that is what gets returned
                // and merged.
                DepotSociete depotSociete = _objectProvider.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(societeId, depotId, out retour);

                if (retour.IsSuccess && depotSociete != null)
                {
                    DicoDepotSocieteComptaMat.Add(new Tuple<Guid, Guid>(societeId, depotId), depotSociete);
                }

                return retour;
            }
            return new BusinessResult();
        }

        /// <summary>
        /// Id du produit fabrique
        /// </summary>
        public Guid ProduitFabriqueId { get; private set; }

        /// <summary>
        /// Value stays false when the fabricated product has no alcohol reference in the cache; no
        /// error is ever added to this result.
        /// </summary>
        public BusinessResult<bool> ProduitFabriqueEstAlcoolFort
        {
            get
            {
                BusinessResult<bool> retour = new BusinessResult<bool>();

                VinAlc vinAlc = VinAlcUtiliseDuProduit(ProduitFabriqueId);
                if (vinAlc != null)
                {
                    retour.Value = EstAlcoolFort(vinAlc.Id);
                }

                return retour;
            }
        }

        /// <summary>
        /// Reports the flag computed by Initialiser; it is not recomputed on read.
        /// </summary>
        public BusinessResult<bool> DepotGestionEmplacement
        {
            get
            {
                return new BusinessResult<bool>() { Value = _depotGestionEmplacement };
            }
        }

        #region IFabricationControleDataProvider Membres

        /// <summary>
        /// Quantity entry is allowed unless the product has an alcohol reference and a packaging
        /// that is not "Loge". Example: alcohol reference plus non-Loge packaging gives false; no
        /// alcohol reference, or no packaging found, gives true.
        /// </summary>
        public BusinessResult<bool> AccesQte
        {
            get
            {
                // Problème soulevé dans le ticket 908453/20121219/08110 Problème RDE : saisie du contenu d'une caisse
                BusinessResult<bool> retour = new BusinessResult<bool>();

                // 903385/20120925/11285 on ne peut pas recalculer le Nbbt sinon il écrase les modifications des usagers,
                // sauf si la saisie autorisée de la quantité implique qu'un quantième soit renseigné (VinAlc + Condi loge)
                Conditionnement conditionnement = ProduitFabrique.Value != null ?
                     CondiUtilise(ProduitFabrique.Value.CondiProduitId) : null;

                // The conditions are short-circuited, so packaging is consulted only when an
                // alcohol reference exists.
                retour.Value = VinAlcUtiliseDuProduit(ProduitFabriqueId) == null ||
                               conditionnement == null || conditionnement.Loge;

                return retour;
            }
        }

        /// <summary>
        /// Builds a new result on every read, so each access looks up ProduitFabriqueId again.
        /// </summary>
        public BusinessResult<Produit> ProduitFabrique
        {
            get
            {
                return new BusinessResult<Produit>() { Value = ProduitUtilise(ProduitFabriqueId) };
            }
        }

        /// <summary>
        /// Value is false when the product or its family is not found, as well as when the family
        /// has no alcohol reference.
        /// </summary>
        public BusinessResult<bool> ProduitEstVinAlc(Guid produitId)
        {
            BusinessResult<bool> retour = new BusinessResult<bool>();
            Produit prod = ProduitUtilise(produitId);
            if (prod != null)
            {
                FamArt famArt = FamArtUtilise(prod.FamPdtId);
                // A family that is not cached counts as carrying no alcohol data.
                retour.Value = famArt != null && !GuidHelper.IsNullOrEmpty(famArt.VinAlcId);
            }
            return retour;
        }

        /// <summary>
        /// A null or unknown lotId is passed to LotUtilise as is; the result never carries an
        /// error.
        /// </summary>
        public BusinessResult<Lot> DonnerLotParId(Guid? lotId)
        {
            return new BusinessResult<Lot>() { Value = LotUtilise(lotId) };
        }

        /// <summary>
        /// The same dictionary instance is filled by RecuperationDepotSociete and returned by the
        /// property below, so callers see, and can change, the live cache.
        /// </summary>
        private Dictionary<Tuple<Guid, Guid>, DepotSociete> _depotSocieteComptaMat = new Dictionary<Tuple<Guid, Guid>, DepotSociete>();
        public Dictionary<Tuple<Guid, Guid>, DepotSociete> DicoDepotSocieteComptaMat
        {
            get 
            {
                return _depotSocieteComptaMat;
            }
        }
        
        #endregion
    }
}
