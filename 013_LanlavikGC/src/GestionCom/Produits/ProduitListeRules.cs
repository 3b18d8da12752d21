#region usings

using System;

using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;

#endregion usings

namespace Lanlavik.GC.GestionCom.Produits
{
    /// <summary>
    /// Builds the default filters for the product list, including the bottling variant.
    /// </summary>
    public static class ProduitListeRules
    {
        #region methodes publiques

        /// <summary>
        /// Crée et initialise une entité <see cref="ProduitListeFilter"/> pour la liste des produits.
        /// Le filtre est créé et il est initialisé en fonction des règles de gestion propres à la liste des produits (méthode <see cref="InitialiserProduitListeFilterParDefaut"/>).
        /// </summary>
        /// <returns>Retourne une entité <see cref="ProduitListeFilter"/> initialisée avec le paramétrage propre à la liste des produits.</returns>
        public static ProduitListeFilter CreerEtInitialiserFilter()
        {
            // Always returns a new filter already set to the list defaults.
            ProduitListeFilter pdt = new ProduitListeFilter();

            InitialiserProduitListeFilterParDefaut(pdt);

            return pdt;
        }

        /// <summary>
        /// Initialise une entité <see cref="ProduitListeFilter"/> pour la liste des produits.
        /// </summary>
        /// <param name="pdt">Obligatoire. L'entité <see cref="ProduitListeFilter"/> que l'on souhaite initialiser.
        ///                   La méthode ne crée pas d'entité <see cref="ProduitListeFilter"/> mais l'initialise.
        ///                   Selon les règles de gestion de la liste des produits, le filtre en paramètre est initialisé des valeurs de l'écran.</param>
        public static void InitialiserProduitListeFilterParDefaut(ProduitListeFilter pdt)
        {
            Requires.NotNull(pdt, "pdt");

            // Règle de gestion : Sur la liste des produits, on affiche par défaut tous les produits commerciaux (articles commercialisables et non commercialisables)
            pdt.TypeProduitListe
                = ProduitListeCst.TypeProduitListeEnum.Commercial;

            // An existing characteristic filter is reused and its nine criteria blanked, so
            // callers holding a reference to it see the reset.
            if (pdt.ProduitCaracFilter == null)
            {
                pdt.ProduitCaracFilter
                    = new ProduitListeCaracFilter();
            }
            else
            {
                pdt.ProduitCaracFilter.Carac1 = string.Empty;
                pdt.ProduitCaracFilter.Carac2 = string.Empty;
                pdt.ProduitCaracFilter.Carac3 = string.Empty;
                pdt.ProduitCaracFilter.Carac4 = string.Empty;
                pdt.ProduitCaracFilter.Carac5 = string.Empty;
                pdt.ProduitCaracFilter.Carac6 = string.Empty;
                pdt.ProduitCaracFilter.Carac7 = string.Empty;
                pdt.ProduitCaracFilter.Carac8 = string.Empty;
                pdt.ProduitCaracFilter.Carac9 = string.Empty;
            }
            // The packaging-type and family filters are switched on by default; the bottling
            // variant switches the family filter off again.
            pdt.FiltreTypeConditionnement
                = ProduitListeCst.FiltreTypeConditionnement.Actif;
            pdt.FiltreFamille
                = ProduitListeCst.FiltreFamille.Actif;
        }

        /// <summary>
        /// Initialise le filtre pour la liste des produits en fonction des règles de gestion de l'utilisation de cette liste dans l'outil MODULE MISE EN BOUTEILLE.
        /// </summary>
        /// <param name="produitListeFilter"></param>
        /// <param name="vinAlc"></param>
        /// <param name="famArt"></param>
        /// <param name="millesimeId"></param>
        /// <param name="conditionnementId"></param>
        public static void InitialiserProduitListeFilterPourMiseEnBouteille(ProduitListeFilter produitListeFilter,
                                                                            VinAlc vinAlc,
                                                                            FamArt famArt,
                                                                            Guid? millesimeId,
                                                                            Guid? conditionnementId)
        {
            // Starts from the list defaults, then overrides them; the defaults must be applied
            // first or the overrides below would be lost.
            Requires.NotNull(produitListeFilter, "produitListeFilter");

            InitialiserProduitListeFilterParDefaut(produitListeFilter);

            // On ne filtre pas par défaut sur la couleur du Vin/alc, on recherche sur la couleur du produit
            produitListeFilter.VinAlcIdCompatible = null;
            // Millesime and packaging are cleared so that values left from a previous use of the
            // same filter do not remain when no Vin/Alc or no value is given.
            produitListeFilter.MillesimeId = null;
            produitListeFilter.ConditionnementId = null;
            // Tous les produits commerciaux sont listés par défaut
            produitListeFilter.TypeProduitListe
                = ProduitListeCst.TypeProduitListeEnum.Commercial;
            // Le filtre sur la famille de produit est jamais actif, on peut donc transférer tous les articles des produits de même famille de produit
            // même si la famille ne sera pas conservée au transfert.
            produitListeFilter.FiltreFamille
                = ProduitListeCst.FiltreFamille.PasDeFiltre;

            // With no Vin/Alc, the filter keeps the defaults set above: all commercial products,
            // family filter off.
            if (vinAlc != null)
            {
                // Lorsque le Vin/alc est un Reserve, on liste que les articles commercialisables de la famille de produit REserve (produits physiques de type RACLe/Bib)
                if (vinAlc.EstReserve)
                {
                    // On remet les valeurs par défaut car un vinAlc Réserve ne comporte pas de famille de produit, elle est déduit de la couleur du produit
                    produitListeFilter.VinAlcIdCompatible
                        = null;
                    produitListeFilter.MillesimeId
                        = null;
                    produitListeFilter.FamPdtId
                        = null;
                    // Si le VinAlc est un produit de type Réserve, on ne liste que le produit Réserve.
                    produitListeFilter.INAOAppellationId
                        = ParametreCst.InaoAppellation.AOP_CHAMPAGNE; ;
                    // Si le produit est lié à une couleur, on filtre sur cette dernière.
                    if (vinAlc.CouleurId != null)
                    {
                        produitListeFilter.CouleurId
                            = vinAlc?.CouleurId;
                    }
                }
                // Lorque le Vin/alc n'est pas un Reserve, on liste que les articles commercialisables du vin/alc + millesime + conditionnement + famille de produit (bien physiques de type RACLes/Bib)
                else
                {
                    // On filtre sur le Vin/alc lorsqu'il est renseigné
                    produitListeFilter.VinAlcIdCompatible
                        = vinAlc.Id;
                    // lorsque le millesime est renseigné
                    if (!millesimeId.IsNullOrEmpty())
                    {
                        produitListeFilter.MillesimeId
                            = millesimeId;
                    }
                    // lorsque la famille de produit est renseignée
                    produitListeFilter.FamPdtId
                        = famArt?.Id;
                    // et lorsque le type de conditionnement est renseigné
                    if (!conditionnementId.IsNullOrEmpty())
                    {
                        produitListeFilter.ConditionnementId
                            = conditionnementId;
                    }                    
                }
            }
        }

        /// <summary>
        /// Vérifi que l'article passé en paramètre est du type autorisé pour une dégustation "conso"
        /// </summary>
        /// <param name="typeProduitId">Type produit article</param>
        /// <returns>True si l'article est de type Commercialisable ou Non commercialisable, false sinon</returns>
        public static bool EstTypeArticleAutoriseDegustationConso(string typeProduitId)
        {
            // Exact, case-sensitive match on the two commercialisable types; null gives false.
            return string.Equals(typeProduitId, ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.Ordinal)
                   || string.Equals(typeProduitId, ProduitCst.TypeProduit.NON_COMMERCIALISABLE, StringComparison.Ordinal);
        }
        #endregion methodes publiques
    }
}
