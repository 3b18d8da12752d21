using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Produits.ProduitsPreferentiels
{
    /// <summary>
    /// Defines the <see cref="ProduitsPreferentielsModule" />.
    /// Classe permettant de gérer les produits préférentiels associés à un commercial.
    /// </summary>
    public class ProduitsPreferentielsModule : UIListModuleGC<ProduitPreferentiel, ProduitPreferentielView>
    {
        #region Constructeur
        /// <summary>
        /// Initializes a new instance of the <see cref="ProduitsPreferentielsModule"/> class.
        /// </summary>
        public ProduitsPreferentielsModule() { }

        /// <summary>
        /// Loads the preferred products of the given site and keeps the parent module as owner,
        /// which also supplies the handlers repository.
        /// </summary>
        public void Chargement(MIBEVIOModule moduleParent, Guid siteId)
        {
            ModuleOwner = moduleParent;
            var businessResult = new BusinessResult();
            var produitPreferentielListResult = ProduitDataProvider.ProduitPreferentielUIService.DonnerListeParSiteId(siteId);
            businessResult.Merge(produitPreferentielListResult);
            if (businessResult.IsSuccess)
            {
                var listeValid = new List<ProduitPreferentiel>();
                var listeProductIds = new List<Guid>();
                // The ids are gathered first so that every product is loaded in a single call
                // instead of one call per entry.
                foreach (ProduitPreferentiel pdtPref in produitPreferentielListResult.Value)
                {
                    listeProductIds.Add(pdtPref.ProduitId);
                }
                const ProduitBaseChargementEnum findOptions = ProduitBaseChargementEnum.ProduitBase |
                                                              ProduitBaseChargementEnum.Publication |
                                                              ProduitBaseChargementEnum.ProduitMotherId;

                var loadingResult = new BusinessResult();
                // The out parameter replaces the BusinessResult created above, so only the one
                // returned by the call is merged in.
                var produitList = ProduitDataProvider.ProduitBaseUIService.ChargerListeProduit(listeProductIds, findOptions, null, false, out loadingResult);
                businessResult.Merge(loadingResult);
                if (businessResult.IsSuccess)
                {
                    foreach (var produitPreferentiel in produitPreferentielListResult.Value)
                    {
                        // Each preferred entry is matched to its loaded product by id; an entry
                        // whose product was not returned gets a null here and is dropped.
                        var pdt = produitList.Find(produit => Equals(produit.Id, produitPreferentiel.ProduitId));
                        // An entry is kept only if its product was found, has publication data, is
                        // not marked unusable and is published for the point of sale; every other
                        // entry is filtered out.
                        if (pdt != null && pdt.ProduitPublication != null
                            && !pdt.EstInutilisable
                            && pdt.ProduitPublication.EstPublieTPV)
                        {
                            listeValid.Add(produitPreferentiel);
                        }
                    }
                }
                // This runs whenever the preferred list loaded. If the product load failed,
                // listeValid is still empty, so the screen shows an empty list rather than
                // unfiltered entries.
                CurrentEntities.LoadFrom(listeValid);
            }
            // Violations are checked even when the list failed to load, so errors from either
            // service call reach CheckBusinessResult.
            if (businessResult.HasViolations())
            {
                CheckBusinessResult(businessResult);
            }
        }

        /// <summary>
        /// Permet de récupérer si aucun produit préférentiel n'a été trouvé.
        /// </summary>
        [DependOn("CurrentItems.Count")]
        public Visibility EstArtPrefNonVisible
        {
            // The two visibility properties are exact opposites, so exactly one of the empty
            // message and the list is shown.
            get { return BoolToVisibility(CurrentItems.Count == 0); }
        }

        /// <summary>
        /// Permet de récupérer si des produits préférentiels ont été trouvés.
        /// </summary>
        [DependOn("CurrentItems.Count")]
        public Visibility EstArtPrefVisible
        {
            get { return BoolToVisibility(CurrentItems.Count != 0); }
        }

        /// <summary>Gets the data provider.</summary>
        /// <value>The data provider.</value>
        public ProduitDataProvider ProduitDataProvider
        {
            get { return InstanceFor(ProduitDataProvider.DefaultDescription); }
        }

        public MIBEVIOModule ModuleOwner { get; private set; }

        protected override IHandlersRepository ParentHandlersRepository
        {
            // Null when no owner has been set yet or when the owner does not implement
            // IHandlersRepository.
            get { return ModuleOwner as IHandlersRepository; }
        }

        /// <summary>
        /// The three functionality codes are empty strings, so no creation, modification or
        /// deletion code is tied to this list.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return String.Empty; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return String.Empty; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return String.Empty; }
        }


        /// <summary>
        /// définit la largeur des bouton produits préférentiels dans la saisie de prix de vente pour un affichage correct
        /// </summary>
        [DependOn("CurrentItems.Count")]
        public int LargeurButtonProduitPreferentiel
        {
            get
            {
                // More than ten items gives narrower buttons: 11 items give 110, 10 items give
                // 167.
                if (CurrentItems.Count > 10)
                {
                    return 110;
                }
                else
                {
                    return 167;
                }
            }
        }

        /// <summary>
        /// definit la largeur de la zone contenant les boutons des produits preferentiels dans la saisie de prix de vente pour un affichage correct
        /// </summary>
        [DependOn("CurrentItems.Count")]
        public int LargeurDockProduitPreferentiel
        {
            get
            {
                // The threshold here is eight rather than ten: 9 items give a width of 101, 8 give
                // 157.
                if (CurrentItems.Count > 8)
                {
                    return 101;
                }
                else
                {
                    return 157;
                }
            }
        }

        #endregion

        public new static ObjectDescription<ProduitsPreferentielsModule> Description =
            new ObjectDescription<ProduitsPreferentielsModule>(ObjectScope.Instance);

    }
}
