using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
using Lanlavik.Rights;

namespace Lanlavik.GC.GestionCom.Stock
{
    using IW = Lanlavik.Rights;
    /// <summary>
    /// Regroupe les traitements effectuées sur les entities en fonction des régles métier de l'UI Stock.
    /// </summary>
    public static class InventaireUIRules
    {
        #region Methodes - Public - Statiques

        #region Méthodes - Inventaire - InventaireDetail

        /// <summary>
        /// Donner la visibilité du dépôt pour les inventaires (inventaire détaillé).
        /// Seulement visible si le sélecteur <see cref="Inventaire.DepotsId"/> contient plus d'un élément.
        /// </summary>
        /// <param name="inventaire"><see cref="Lanlavik.Vide"/> l'inventaire courant.</param>
        /// <returns><see cref="System.Windows.Visibility"/> la visibilité.</returns>
        public static System.Windows.Visibility DonnerVisibiliteDepotInventaireDetail(Inventaire inventaire)
        {
            // A null inventory, a null or empty depot list, or a single depot all give Collapsed;
            // the column only helps when the lines can come from more than one depot.
            if (inventaire.IsNotNull()
                && EnumerableHelper.IsNotNullOrEmpty(inventaire.DepotsId)
                && inventaire.DepotsId.Count > 1)
            {
                return System.Windows.Visibility.Visible;
            }
            return System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Donner la visibilité de la colonne millesime pour l'inventaire détaillé.
        /// Seulement visible si :
        /// Le sélecteur <see cref="Inventaire.TypeArtInventaireId"/> ne  contient pas la valeur "<see cref="StockCst.StockTypeArticleEnum.ConditionnementFerme"/>".
        /// Le visibilité du champs "Millésime" est à TRUE.
        /// </summary>
        /// <param name="inventaire"><see cref="Lanlavik.Vide"/> l'inventaire courant.</param>
        /// <returns><see cref="System.Windows.Visibility"/> la visibilité.</returns>
        public static System.Windows.Visibility DonnerVisibiliteMillesimeInventaireDetail(Inventaire inventaire)
        {
            // The global visibility setting is read first, so with it off the column stays hidden
            // whatever the inventory; a null inventory also hides it.
            if (VisibiliteComptaMatUIService.DonnerVisibiliter(VisibiliteComptaMatEnum.QteInventaireMillesime).Visible
                && inventaire.IsNotNull()
                && inventaire.TypeArtInventaireId != StockCst.StockTypeArticleEnum.ConditionnementFerme)
            {
                return System.Windows.Visibility.Visible;
            }
            return System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Donner la visibilité de la colonne Emplacement pour l'inventaire détaillé.
        /// Seulement visible si :
        /// Le visibilité du champs "Emplacement" est à TRUE.
        /// </summary>        
        /// <returns><see cref="System.Windows.Visibility"/> la visibilité.</returns>
        public static System.Windows.Visibility DonnerVisibiliteEmplacementInventaireDetail()
        {
            if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Emplacement).Visible)
            {
                return System.Windows.Visibility.Visible;
            }
            return System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Donner la visibilité de la colonne degré.
        /// Seulement visible si :
        /// Le sélecteur <see cref="Inventaire.TypeArtInventaireId"/> contient la valeur "<see cref="StockCst.StockTypeArticleEnum.Produit"/>"
        /// Le visibilité du champs "Degré" est à TRUE.
        /// </summary>
        /// <param name="inventaire"><see cref="Lanlavik.Vide"/> l'inventaire courant.</param>
        /// <returns><see cref="System.Windows.Visibility"/> la visibilité.</returns>
        public static System.Windows.Visibility DonnerVisibiliteDegreInventaireDetail(Inventaire inventaire)
        {
            if (inventaire.IsNotNull()
                && inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.Produit
                && ComptaMat.VisibiliteComptaMatUIService.DonnerVisibiliter(ComptaMat.VisibiliteComptaMatEnum.Degre).Visible)
            {
                return System.Windows.Visibility.Visible;
            }
            return System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Donner la visibilité de la colonne cuvee.
        /// Seulement visible si :
        /// Le sélecteur <see cref="Inventaire.TypeArtInventaireId"/> ne  contient pas la valeur "<see cref="StockCst.StockTypeArticleEnum.ConditionnementFerme"/>".
        /// </summary>
        /// <param name="inventaire"><see cref="Lanlavik.Vide"/> l'inventaire courant.</param>
        /// <param name="nbCuvee">Le nombre de cuvee</param>
        /// <returns><see cref="System.Windows.Visibility"/> la visibilité.</returns>
        public static System.Windows.Visibility DonnerVisibiliteCuveeInventaireDetail(Inventaire inventaire, int nbCuvee)
        {
            // Unlike the other visibility rules, a null inventory does not hide this column: only
            // closed packaging or a zero cuvee count collapse it.
            if ((inventaire.IsNotNull() && inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.ConditionnementFerme)
                || nbCuvee == 0)
            {
                return System.Windows.Visibility.Collapsed;
            }
            return System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Donner la visibilité de la colonne etatfiscal.
        /// Seulement visible si :
        /// Le sélecteur <see cref="Inventaire.TypeArtInventaireId"/> ne  contient pas la valeur "<see cref="StockCst.StockTypeArticleEnum.ConditionnementFerme"/>".
        /// Le visibilité du champs "Etat Fiscal" est à TRUE.
        /// </summary>
        /// <param name="inventaire"><see cref="Lanlavik.Vide"/> l'inventaire courant.</param>
        /// <returns><see cref="System.Windows.Visibility"/> la visibilité.</returns>
        public static System.Windows.Visibility DonnerVisibiliteEtatFiscalInventaireDetail(Inventaire inventaire)
        {
            // Closed packaging wins over the global setting: the column stays hidden even when the
            // quota setting is visible.
            if (inventaire.IsNotNull() && inventaire.TypeArtInventaireId == StockCst.StockTypeArticleEnum.ConditionnementFerme)
            {
                return System.Windows.Visibility.Collapsed;
            }
            // The fiscal state column follows the quota visibility setting, not a dedicated fiscal
            // state setting.
            if (VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.Quotas).Visible)
            {
                return System.Windows.Visibility.Visible;
            }
            return System.Windows.Visibility.Collapsed;
        }
        /// <summary>
        /// Donner l'accessibilité de la colonne millesime.
        /// </summary>
        /// <param name="inventaireDetailView">La vue de détail d'une ligne d'inventaire.</param>
        /// <returns>L'accessibilité de la colonne millesime. <see cref="IW.RightType"/>.</returns>
        public static IW.RightType DonnerAccessibiliteMillesime(InventaireDetailView inventaireDetailView)
        {
            Lanlavik.Requires.NotNull(inventaireDetailView, "inventaireDetailView");

            // None is only an initial value; every path below overwrites it with Edit or ReadOnly.
            IW.RightType typeProduit = IW.RightType.None;

            // Si c'est un vrac en mode millesimé
            if (inventaireDetailView.Produit != null
                && inventaireDetailView.VinAlc != null
                && string.Equals(inventaireDetailView.Produit.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal)
                && inventaireDetailView.VinAlc.Millesime)
            {
                // Editable only for a bulk product whose wine and alcohol data is vintage managed;
                // a missing product or missing wine data falls to ReadOnly.
                typeProduit = IW.RightType.Edit;
            }
            else
            {
                //Le millésime n'est jamais accessible dans les autres cas.
                typeProduit = IW.RightType.ReadOnly;
            }
            return typeProduit;
        }

        /// <summary>
        /// Donner l'accessibilité de la colonne condi FERME.
        /// </summary>
        /// <param name="inventaireDetailView">La vue de détail d'une ligne d'inventaire.</param>
        /// <returns>L'accessibilité de la colonne condi FERME. <see cref="IW.RightType"/>.</returns>
        public static IW.RightType DonnerAccessibiliteConditionnement(InventaireDetailView inventaireDetailView)
        {
            Lanlavik.Requires.NotNull(inventaireDetailView, "inventaireDetailView");

            // None is only an initial value; both branches below replace it.
            IW.RightType typeProduit = IW.RightType.None;
            // Si le produit est vin et alc
            if (inventaireDetailView.Produit != null
                && !string.Equals(inventaireDetailView.Produit.TypeProduitId, Produits.ProduitCst.TypeProduit.COMMERCIALISABLE, StringComparison.Ordinal)
                && !string.Equals(inventaireDetailView.Produit.TypeProduitId, Produits.ProduitCst.TypeProduit.CAPSULE, StringComparison.Ordinal)
                && !string.Equals(inventaireDetailView.Produit.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.Ordinal))
            {
                // Any product type outside the three excluded types is editable, so a newly added
                // product type becomes editable here unless it is added to the exclusions.
                typeProduit = IW.RightType.Edit;
            }
            else
            {
                //Le conditionnement fermé n'est jamais accessible dans les autres cas.
                typeProduit = IW.RightType.ReadOnly;
            }
            return typeProduit;
        }

        /// <summary>
        /// Donner l'accessibilité de la colonne qtinventaire.
        /// </summary>
        /// <param name="inventaireDetailView">La vue de détail d'une ligne d'inventaire.</param>
        /// <returns>L'accessibilité de la colonne qtinventaire. <see cref="IW.RightType"/>.</returns>
        public static IW.RightType DonnerAccessibiliteQtInventaire(InventaireDetailView inventaireDetailView)
        {
            Lanlavik.Requires.NotNull(inventaireDetailView, "inventaireDetailView");

            IW.RightType typeProduit = IW.RightType.None;
            //Si un produit est séléctionné on donne l'accèss en édition à la qt d'inventaire
            if (inventaireDetailView.Produit != null)
            {
                // The quantity becomes editable as soon as a product is chosen, whatever its type.
                typeProduit = IW.RightType.Edit;
            }
            else
            {
                typeProduit = IW.RightType.ReadOnly;
            }
            return typeProduit;
        }

        /// <summary>
        /// Donner l'accessibilité de la colonne degré.
        /// </summary>
        /// <param name="inventaireDetailView">La vue de détail d'une ligne d'inventaire.</param>
        /// <returns>L'accessibilité de la colonne degré. <see cref="IW.RightType"/>.</returns>
        public static IW.RightType DonnerAccessibiliteDegre(InventaireDetailView inventaireDetailView)
        {
            Lanlavik.Requires.NotNull(inventaireDetailView, "inventaireDetailView");

            // Si le produit n'est pas en logé. Le degré peut être saisi.
            if (inventaireDetailView.Produit != null && inventaireDetailView.EstAlcoolFortNonLoge)
            {             
                // EstAlcoolFortNonLoge is read only when a product is set, so a line without a
                // product stays ReadOnly.
                return IW.RightType.Edit;
            }
            else
            {
                //Le degré n'est pas accessible si le produit est en logé ou si pas de produit du tout.
                return IW.RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Donner l'accessibilité de la colonne emplacement.
        /// </summary>
        /// <param name="inventaireDetailView">La vue de détail d'une ligne d'inventaire.</param>
        /// <returns>L'accessibilité de la colonne emplacement. <see cref="IW.RightType"/>.</returns>
        public static IW.RightType DonnerAccessibiliteEmplacement(InventaireDetailView inventaireDetailView)
        {
            Requires.NotNull(inventaireDetailView, "inventaireDetailView");
            // The product and depot are passed as they stand, so a null product or depot is left
            // to the product rule to handle.
            return Produits.ProduitRules.DonnerAccessibiliteEmplacement(inventaireDetailView.Produit, inventaireDetailView.Depot);
        }

        /// <summary>
        /// Donner l'accessibilité de la colonne cuvee.
        /// </summary>
        /// <param name="inventaireDetailView">La vue de détail d'une ligne d'inventaire.</param>
        /// <returns>L'accessibilité de la colonne cuvee. <see cref="IW.RightType"/>.</returns>
        public static IW.RightType DonnerAccessibiliteCuvee(InventaireDetailView inventaireDetailView)
        {
            Lanlavik.Requires.NotNull(inventaireDetailView, "inventaireDetailView");

            IW.RightType typeProduit = IW.RightType.None;
            // Si c'est un vrac et que le produit est suivi en détail cuvée
            if (inventaireDetailView.Produit != null
                && inventaireDetailView.Famille != null
                && inventaireDetailView.VinAlc != null
                && string.Equals(inventaireDetailView.Produit.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal)
                && inventaireDetailView.Famille.StockDetailCuvee)
            {
                // Requires all three of product, family and wine data; the wine data is checked
                // here even though none of its values is read.
                typeProduit = IW.RightType.Edit;
            }
            else
            {
                //Le cuvée n'est jamais accessible dans les autres cas.
                typeProduit = IW.RightType.ReadOnly;
            }
            return typeProduit;
        }

        /// <summary>
        /// Donner le droit d'accèss à la colonne lot en fonction des règles de gestion.
        /// </summary>
        /// <param name="inventaireDetailView">La vue de détail d'une ligne d'inventaire.</param>
        /// <returns><see cref="RightType"/> le droit.</returns>
        public static RightType DonnerDroitLotInventaireDetail(InventaireDetailView inventaireDetailView)
        {
            Lanlavik.Requires.NotNull(inventaireDetailView, "inventaireDetailView");
            // ReadOnly is the result whenever no product is selected.
            RightType droitEcriture = RightType.ReadOnly;
            if (inventaireDetailView.Produit != null)
            {
                // [IW-686] : Modif entity + permission pour le produit de type vin et alc.
                bool estVrac = string.Equals(inventaireDetailView.Produit.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal);
                // First case: with the ERP module active and a lodged packaging, a non-bulk
                // product needs its lot indication and a bulk product needs its family to require
                // a lot at bottling.
                if (Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif
                    && inventaireDetailView.CondiProduit != null
                    && inventaireDetailView.CondiProduit.Loge
                    && ((!estVrac && inventaireDetailView.Produit.IndicationLot)
                        || (estVrac && inventaireDetailView.Famille != null && inventaireDetailView.Famille.LotObligatoireTireBouche)))
                {
                    droitEcriture = RightType.Edit;
                }
                else if (estVrac
                    && string.Equals(inventaireDetailView.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.Ordinal)
                    && inventaireDetailView.Famille != null && inventaireDetailView.Famille.StockDetailTireBouche)
                {
                    droitEcriture = RightType.Edit;
                }
                else if (inventaireDetailView.Produit.GestionStockLot)
                {
                    droitEcriture = RightType.Edit;
                }
                else
                {
                    droitEcriture = RightType.ReadOnly;
                }
            }
            return droitEcriture;
        }

        /// <summary>
        /// Donner l'accessibilité de la colonne etat fiscal.
        /// </summary>
        /// <param name="inventaireDetailView">La vue de détail d'une ligne d'inventaire.</param>
        /// <returns>L'accessibilité de la colonne etat fiscal. <see cref="IW.RightType"/>.</returns>
        public static IW.RightType DonnerAccessibiliteEtatFiscal(InventaireDetailView inventaireDetailView)
        {
            Lanlavik.Requires.NotNull(inventaireDetailView, "inventaireDetailView");

            IW.RightType typeProduit = IW.RightType.None;
            // Si ce n'est pas un vrac
            if (inventaireDetailView.Produit != null
                && inventaireDetailView.VinAlc != null
                && !string.Equals(inventaireDetailView.Produit.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.Ordinal))
            {
                typeProduit = IW.RightType.Edit;
            }
            else
            {
                //L'état fiscal n'est jamais accessible dans les autres cas.
                typeProduit = IW.RightType.ReadOnly;
            }
            return typeProduit;
        }
        #endregion

        /// <summary>
        /// Donner les paramètres d'ouverture de la vue <see cref="AssistantInventaireDemarrageUIView"/>.
        /// </summary>
        /// <param name="inventaire">L'inventaire actuel.</param>
        /// <returns>Les paramètres des démarrages d'inventaire.</returns>
        public static AssistantInventaireDemarrageParamUI DonnerParametreAssistantInventaireDemarrage(Inventaire inventaire)
        {
            // The inventory must be set, and its depot list is copied below, so a null depot list
            // would fail at AddRange.
            Lanlavik.Requires.NotNull(inventaire, "inventaire");
            var param = new AssistantInventaireDemarrageParamUI()
            {
                DateInventaire = inventaire.Dt,
                SocieteId = inventaire.SocieteId
            };
            // The depots are added to the list the parameter object already holds, so the source
            // inventory list is not shared with the wizard.
            param.DepotsId.AddRange(inventaire.DepotsId);
            return param;
        }

        #endregion


    }
}
