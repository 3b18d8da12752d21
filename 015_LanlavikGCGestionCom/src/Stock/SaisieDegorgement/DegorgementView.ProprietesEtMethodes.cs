using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.ComparableItemProviders;
using Lanlavik.GC.Common.DependencyPropertiesOnViews;
using Lanlavik.GC.Common.ExternalEntities;
using Lanlavik.GC.Common.Messages;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Cuverie.ComparableItem;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.GestionCom.BusinessErrorKinds;
using Lanlavik.GC.GestionCom.BusinessErrorResources;
using Lanlavik.GC.GestionCom.ComparableItem;
using Lanlavik.GC.GestionCom.ExternalService;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Cuvees;
using Lanlavik.GC.GestionCom.RestrictionBODS;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.TraiteModel;
using Lanlavik.GC.GestionCom.Stock.ValorisationStock;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement
{
    /// <summary>
    /// Classe assurant les traitements relatifs à la vue <see cref="IDegorgementView"/>.
    /// </summary>
    /// <seealso cref="IDegorgementView"/>
    public partial class DegorgementView : EntityViewBase<Degorgement>, IDegorgementView
    {
        #region méthodes privées

        /// <summary>
        /// Retourne le conditionnement d'origine.
        /// </summary>
        /// <returns>Le conditionnement d'origine.</returns>
        private BusinessResult<Conditionnement> DonnerConditionnementOrigine()
        {
            ConditionnementUIService conditionnementUIService = this.Module.InstanceFor<ConditionnementUIService>();
            return conditionnementUIService.DonnerElement(this.Produit.CondiId);
        }

        /// <summary>
        /// Retourne le Conditionnement de destination.
        /// </summary>
        /// <returns>Le Conditionnement de destination.</returns>
        public BusinessResult<Conditionnement> DonnerConditionnemenDestination()
        {
            ConditionnementUIService conditionnementUIService = this.Module.InstanceFor<ConditionnementUIService>();

            Guid conditionnementId;
            // For a bulk wine or alcohol destination, the source product's packaging is used
            // instead of the destination's own one.
            if (string.Equals(this.DegorgementDestination.Produit.Produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
            {
                conditionnementId = this.Produit.CondiId;
            }
            else
            {
                conditionnementId = this.DegorgementDestination.Produit.CondiId;
            }

            return conditionnementUIService.DonnerElement(conditionnementId);
        }

        /// <summary>
        /// Retourne la famille d'article d'origine
        /// </summary>
        /// <returns>Famille d'article d\'origine</returns>
        private BusinessResult<FamArt> DonnerFamArtOrigine()
        {
            return new BusinessResult<FamArt>() { Value = this.Produit.FamArt };
        }

        /// <summary>
        /// Retourne la famille d'article Destination
        /// </summary>
        /// <returns>Famille d'article Destination</returns>
        public BusinessResult<FamArt> DonnerFamArtDestination()
        {
            return new BusinessResult<FamArt>() { Value = this.DegorgementDestination.Produit.FamArt };
        }

        /// <summary>
        /// Mettre à jour le lotId dans le produit d'origine des destinations
        /// </summary>
        /// <param name="lotId">
        /// Lot à mettre à jour.
        /// </param>
        private void DefinirLot(Nullable<Guid> lotId)
        {
            // Mettre à jour le lot seulement si application GEL est présent, parce que sinon on est pas obligé de mettre à jour, le lot est seulement en lecture seule
            if (EstConcerneParGestionStocksLotsAutomatique && EstTravailSurNonCommercialisable)
            {
                // BeginEdit is called only when the destination product is not already being
                // edited, so an edit in progress is not restarted.
                if (!this.DegorgementDestination.Produit.IsEditing)
                {
                    this.DegorgementDestination.Produit.BeginEdit();
                }

                this.DegorgementDestination.Produit.LotId = lotId;
            }
        }
        #endregion

        #region propriétés généré par TableMetier
        /// <summary>
        /// Determiner la visibilité du tableau de liqueur de MCR en fonction du
        /// type d'addition
        /// </summary>
        private void MettreAJourVisibiliteTableauxLiqueurMCR()
        {
            // MCR only shows the MCR table and liqueur only shows the liqueur table. Every other
            // addition type hides both.
            if (this.TypeAddition == TypeAdditionEnum.MCRSeule)
            {
                this.MCRVisibility = Visibility.Visible;
                this.LiqueurVisibility = Visibility.Collapsed;
            }
            else if (this.TypeAddition == TypeAdditionEnum.LiqueurSeule)
            {
                this.MCRVisibility = Visibility.Collapsed;
                this.LiqueurVisibility = Visibility.Visible;
            }
            else
            {
                this.MCRVisibility = Visibility.Collapsed;
                this.LiqueurVisibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Obtient le libellé perte HL
        /// </summary>
        [DependOn("VolumePerte")]
        public string LibellePerteHl
        {
            get
            {
                // Mise à jour du libelle Volume perte.
                int diviseur = 100;

                StringBuilder sbLibellePerteHl = new StringBuilder();
                sbLibellePerteHl.Append(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDegorgementForm.Soit"));
                // VolumePerte is divided by 100 for display in hectolitres, up to 4 decimals: 250
                // gives 2.5. Reading Value throws when VolumePerte is null.
                sbLibellePerteHl.Append(" " + StringFormatHelperGC.FormatNombreDecimalAvecZeroNonSignificatif((this.VolumePerte / diviseur).Value, 4, CultureInfo.CurrentCulture) + " ");
                sbLibellePerteHl.Append(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDegorgementForm.UniteHL"));

                return sbLibellePerteHl.ToString();
            }
        }

        /// <summary>
        /// Initialiser le produit derive et le lot automatiquement
        /// le produit dérivé est déjà affecté que quand les paramètres
        /// le permet sinon on peut affecter directement
        /// </summary>
        public void InitialiserLotProduitDerive()
        {
            // A non zero dose always rebuilds the table. A zero dose rebuilds it only when the
            // table already holds rows, so an empty table is not filled from a dose that has not
            // been entered.
            if (this.Dose != 0)
            {
                this.RemplirTableauLiqueurMCR();
            }
            else
            {
                // On vide le tableau seulement si le champ dose n'est pas mise à jour pour le moment
                if (this.Dose == 0 && !this.ListeDegorgementLiqueurMCRDetail.IsNullOrEmpty())
                {
                    this.RemplirTableauLiqueurMCR();
                }
            }
        }
        /// <summary>
        /// Remplir le tableau de liqueur MCR
        /// </summary>
        public void RemplirTableauLiqueurMCR()
        {
            //// Si le tableau de liqueur est automatique
            //// aller chercher le produit liqueur selon le type d'addition
            int defaultValue = 1;

            ProduitListeFilter filter = new ProduitListeFilter();
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(filter);

            if (this.TypeAddition == TypeAdditionEnum.LiqueurSeule)
            {
                filter.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitDegorgLiqueur;
            }
            else if (this.TypeAddition == TypeAdditionEnum.MCRSeule)
            {
                filter.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ProduitMCR;
                // For MCR only, the filter is narrowed to the single LIQEX product code, on top of
                // the MCR product list type.
                filter.Code = ProduitCst.CodeProduitCst.LIQEX;
            }
            else
            {
                // Any addition type other than liqueur only or MCR only has no liqueur product to
                // look up, so the table is emptied and no service call is made.
                this.ListeDegorgementLiqueurMCRDetail.Clear();
                return;
            }

            BusinessResult businessResult;
            // The service fills businessResult; it is checked before the count is read, but the
            // count is read even when the check fails.
            var listeProduitTrouvee = ServiceProviderHelper<IStockService>.Instance.ChargerListeProduit(filter, out businessResult);
            this.CheckBusinessResult(businessResult);

            // A row is added only when exactly one product matches the filter; zero or several
            // matches leave the table empty, so no product is ever picked arbitrarily.
            if (listeProduitTrouvee.Count == defaultValue)
            {
                DegorgementLiqueurMCRDetailView degorgementLiqueurMCRDetailView = new DegorgementLiqueurMCRDetailView();
                ProduitListe produitSurLequelPositionner = listeProduitTrouvee.FirstOrDefault();
                produitSurLequelPositionner.ProduitInfosListe = new ProduitInfosListe();
                // traiter comme une I.U. de type tableau

                degorgementLiqueurMCRDetailView.BeginEdit();
                degorgementLiqueurMCRDetailView.ProduitId = produitSurLequelPositionner.Id;
                degorgementLiqueurMCRDetailView.LotId = null;
                degorgementLiqueurMCRDetailView.DepotId = this.DepotId;
                degorgementLiqueurMCRDetailView.Volume = defaultValue;

                this.ListeDegorgementLiqueurMCRDetail.Clear();

                this.ListeDegorgementLiqueurMCRDetail.BeginEdit();

                // Pour rafraîchir la grille.
                this.ListeDegorgementLiqueurMCRDetail.Add(degorgementLiqueurMCRDetailView);

                // Reinitialise quand notre tableau manuelle a été initialiser.
                _estListeDetailReinitialise = true;

                // Edits the entry through the list indexer rather than the local view, since the
                // list may hold a different wrapper than the object just added; the product key is
                // set only after the row is in the list.
                this.ListeDegorgementLiqueurMCRDetail[0].BeginEdit();
                this.ListeDegorgementLiqueurMCRDetail[0].ProduitKey = EntityKey.Create(produitSurLequelPositionner);
                // When no liqueur or MCR volume is entered yet, the default volume of 1 set above
                // is reset to zero so the automatic row adds no volume.
                if (this.VolumeLiqueurMCR == decimal.Zero)
                {
                    this.ListeDegorgementLiqueurMCRDetail[0].Volume = decimal.Zero;
                }
            }
            else
            {
                this.ListeDegorgementLiqueurMCRDetail.Clear();
            }
        }
        #endregion

        #region Prix de revient
        /// <summary>
        /// Méthode permettant de calculer le prix de revient du produit généré en fonction du prix de revient du produit
        /// dégorgé et des différents additifs
        /// </summary>
        private void CalculerPrixDeRevient()
        {
            BusinessResult resultatParam;
            ParamStock parametresStock = this.Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out resultatParam);
            if (this.CheckBusinessResult(resultatParam))
            {
                // Calculer le prix de revient uniquement si le mode de valorisation est "calculée"
                if (parametresStock.TypeValFabrication == StockCst.TypeValFabricationEnum.Calculee)
                {
                    // Le PMPA est forcément renseigné car il s'agit du PMPA d'un article stocké au lot
                    if (this.PMPAProduitUtilise != null
                        && this.PMPAProduitUtilise != 0
                        && this.NbBouteilles != 0
                        && this.VolumeADegorge != null
                        && this.VolumeADegorge != 0)
                    {
                        // Appel aux services
                        BusinessResult resultConditionnement;
                        decimal quantiteStock = 0;
                        Conditionnement ConditionnementArticle = this.Module.InstanceFor<ConditionnementUIService>().DonnerElement(this.Produit.CondiId, out resultConditionnement);

                        if (!this.CheckBusinessResult(resultConditionnement))
                        {
                            return;
                        }

                        // Determiner la quantité stock selon les Unités de stocks
                        if (string.Equals(this.Produit.UniteStockId, StockCst.UniteStockCode.Quantite, StringComparison.OrdinalIgnoreCase))
                        {
                            quantiteStock = Convert.ToDecimal(this.NbBouteilles, CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            // Si unité de stock est Volume
                            quantiteStock = Convert.ToDecimal(this.NbBouteilles * ConditionnementArticle.Volume, CultureInfo.InvariantCulture);
                        }

                        // Written without opening an edit on the destination. Example: in quantity
                        // units, 600 bottles give a stock quantity of 600; in volume units with a
                        // packaging volume of 0.75, they give 450.
                        this.DegorgementDestination.SetValueWithoutEdit(DegorgementDestinationView.PrixRevientArticleFabriqueProperty, DegorgementRules.CalculerPrixDeRevient(this.PMPAProduitUtilise.Value, quantiteStock, this.UpdatingEntity.ListeDegorgementLiqueurMCRDetail, (this.Module as SaisieDegorgementModule).NomencConsoView.UpdatingEntity.Ligne));
                    }
                    else
                    {
                        // A zero price is written whenever the PMPA, the bottle count or the
                        // volume to disgorge is missing or zero, so a price from earlier inputs is
                        // cleared.
                        this.DegorgementDestination.SetValueWithoutEdit(DegorgementDestinationView.PrixRevientArticleFabriqueProperty, (decimal?)decimal.Zero);
                    }
                }
            }
        }
       #endregion
        #region Libelle Dose
        /// <summary>
        /// Mettre a jour le libellé duu volume <see cref="VolumeLiqueurMCR"/>
        /// </summary>
        /// <returns>Renvoi le libelle Dose</returns>
        private string MajLibelleDose()
        {
            int diviseur = 100;
            return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDegorgementForm.LibelleVolume", Math.Round(Convert.ToDouble(this.VolumeLiqueurMCR / diviseur, CultureInfo.CurrentCulture), 4), DegorgementView.UniteContenuHL);
        }
        #endregion

        #region commandes
        /// <summary>
        /// Permet d'ouvrir la fenetre de saisie conversion dose
        /// </summary>
        public ViewCommand OuvrirSaisieConversionDoseCommand
        {
            get
            {
                return this.GetValue(OuvrirSaisieConversionDoseCommandProperty);
            }
        }
        /// <summary>
        /// Gère l'exécution de la commande <see cref="OuvrirSaisieConversionDoseCommandProperty"/>.
        /// </summary>
        /// <param name="sender">Objet ayant déclenché l'événement.</param>
        /// <param name="e"><see cref="ViewCommandExecutedEventArgs{T}"/> contenant les données de l'événement</param>
        private static void OuvrirSaisieConversionDoseCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<DegorgementView> e)
        {
            var resultats = new BusinessResult { };
            var resultParamDegorg = e.EntityView.Module.InstanceFor<ParamDegorgementUIService>().DonnerElement();

            resultats.Merge(resultParamDegorg);

            // Module is tested here, but it has already been used to get the degorgement
            // parameters on the line above.
            if (e.EntityView.Module != null && resultats.IsSuccess)
            {
                if (e.EntityView.NbBouteilles != 0)
                {
                    // Centilisation is the volume to disgorge per bottle: 450 for 600 bottles
                    // gives 0.75. The NbBouteilles check above keeps the division from reaching
                    // zero.
                    ConversionDoseUI conversion = new ConversionDoseUI { ParamDegorgement = resultParamDegorg.Value, Centilisation = Convert.ToDouble(e.EntityView.VolumeADegorge / e.EntityView.NbBouteilles) };
                    conversion.DoseParBouteille = Convert.ToDouble(e.EntityView.Dose);

                    // The dialog is modal; the dose is read back from the same object once it
                    // closes.
                    Lanlavik.Windows.UIFormProxy<Cuverie.Interventions.SaisieConversionDoseFormProxy>.Instance.ShowDialog(conversion);

                    //// Establir l'édition
                    if (!e.EntityView.IsEditing)
                    {
                        // The view is put into edit mode before the dose is assigned, unless it
                        // already is.
                        e.EntityView.BeginEdit();
                    }

                    // Affectation de la nouvelle valeur de la doses si le resultat est ok
                    e.EntityView.Dose = (decimal)conversion.DoseParBouteille;
                }
            }
            else if (e.EntityView.NbBouteilles == 0)
            {
                // le lot a dégorger mentionné est vide. Le calcul de la conversion est impossible
                resultats.AddError<StockProduitView>(() => e.EntityView.Produit, BusinessErrorKindsGestionCom.Degorgement.LotADegorgerCalculConversion, BusinessErrorResGestionCom.Degorgement.LotADegorgerCalculConversion);
            }

            // Reports the merged parameter result together with any error added above.
            e.EntityView.CheckBusinessResult(resultats);
        }
        #endregion
        #region droits des contrôles
        /// <summary>
        /// Gère les droits de la famille <see cref="DegorgementView.LookupFamArtView"/>
        /// </summary>
        [DependOn("Produit.Id")]
        public RightType FamilleRightType
        {
            get
            {
                RightType familleRightType = RightType.Normal;
               
                // An article of type "V" makes the family read-only. The comparison is ordinal and
                // case sensitive, unlike the OrdinalIgnoreCase checks used elsewhere in this
                // class.
                if (this.ProduitUtilise != null && string.Equals(this.ProduitUtilise.TypeProduitId, "V"))
                {
                    familleRightType = RightType.ReadOnly;
                }

                return familleRightType;
            }
        }

        /// <summary>
        /// Gère les droits  de la propriété <see cref="DegorgementView.Millesime"/>
        /// </summary>
        [DependOn("Produit.Id")]
        public RightType MillesimeRightType
        {
            get
            {
                RightType millesimeRightType = RightType.Normal;
                // Read-only only when the article is of type "V" and the vintage flag of the wine
                // or alcohol used is set.
                if (this.ProduitUtilise != null && string.Equals(this.ProduitUtilise.TypeProduitId, "V") && this.Produit.VinAlcUtilise.Millesime)
                {
                    millesimeRightType = RightType.ReadOnly;
                }

                return millesimeRightType;
            }
        }
        #endregion
        #region contrôles d'accès
        /// <summary>
        /// Gère la visibilité de la propriété <see cref="DegorgementView.ParamStockRightType"/>
        /// </summary>
        public System.Windows.Visibility ParametrageStockRightType
        {
            get
            {
                System.Windows.Visibility semiActivateValoAutoIEP = System.Windows.Visibility.Collapsed;

                BusinessResult businessResultStock;
                // The stock parameters are looked up on each read of this property.
                var parametresStock = this.Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out businessResultStock);

                if (this.CheckBusinessResult(businessResultStock))
                {
                    // Gérer la visibilité de la proprité semiActivateValoAutoIEP en fonction de la valeur récupérer le paramètre AutoStockVinCondiCuvee = 1
                    if (parametresStock != null && parametresStock.AutoStockVinCondiCuvee)
                    {
                        semiActivateValoAutoIEP = System.Windows.Visibility.Visible;
                    }
                }

                return semiActivateValoAutoIEP;
            }
        }
        #endregion
        #region accès aux composées d'EntityView
        #region Bouteille à Dégorger
        #region proriétés visibles à l'utilisateur
        /// <summary>
        /// Obtient le terme de la cuvée, ex.: Champagne
        /// </summary>
        public string TermeCuvee
        {
            get
            {
                return this.GetValue(TermeCuveeProperty);
            }

            set
            {
                this.SetValue(TermeCuveeProperty, value);
            }
        }

        /// <summary>
        /// Obtient les paramètres activés du dégorgement
        /// </summary>
        public ParamDegorgement ParamDegorgementActuels { get; set; }

        /// <summary>
        /// Permet d'obtenir l'article correspondant à l'Id du Produit.
        /// A utiliser comme value pour les lookup car l'article n'existe pas dans la vue racine.
        /// </summary>
        [DependOn("Produit.Id")]
        public Lanlavik.GC.GestionCom.Produits.Produit ProduitUtilise
        {
            get
            {
                // dans le cas du copier-coller, 2 instances différentes sont gérées par le cache pour des objets différents.
                if (this.Produit != null && !this.Produit.Id.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    Lanlavik.GC.GestionCom.Produits.Produit produit = this.Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(this.Produit.Id, out businessResult);
                    this.ThrowBusinessResult(businessResult);
                    return produit;
                }

                return null;
            }
        }
        #endregion
        
        #region constante
        /// <summary>
        /// Gets l'unité de contenu en hecto litres
        /// </summary>
        public static string UniteContenuHL
        {
            get
            {
                return ApplicationResources.Instance.GetString("Cuverie.Divers.UniteContenuHL");
            }
        }
        #endregion
        #endregion
        #endregion

        #region Contrôle de l'onglet Lot
        /// <summary>
        /// Obtient le libelle du numero de piece
        /// </summary>
        [DependOn("NrPiece")]
        public string NrPieceLibelle
        {
            get
            {
                // Zero, a negative number or null gives no label.
                if (this.NrPiece > 0)
                {
                    return this.NrPiece.Value.ToString(CultureInfo.CurrentCulture);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets or sets the value of the property <see cref="DegorgementView.NbBouteillesDisponible"/>.
        /// </summary>
        public Nullable<int> NbBouteillesDisponible
        {
            get
            {
                return this.GetValue(NbBouteillesDisponibleProperty);
            }

            set
            {
                this.SetValue(NbBouteillesDisponibleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets la value of the property <see cref="DegorgementView.NbBouteillesPertes"/>.
        /// </summary>
        public int NbBouteillesPertes
        {
            get
            {
                return this.GetValue(NbBouteillesPertesProperty);
            }

            set
            {
                this.SetValue(NbBouteillesPertesProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property <see cref="DegorgementView.VolumeADegorge"/>.
        /// </summary>
        public Nullable<decimal> VolumeADegorge
        {
            get
            {
                return this.GetValue(VolumeADegorgeProperty);
            }

            set
            {
                this.SetValue(VolumeADegorgeProperty, value);
            }
        }
        #endregion
        #region Onglet Liqueur
        /// <summary>
        /// Gets or sets the value of the property <see cref="DegorgementView.LiqueurVisibility"/>.
        /// </summary>
        public Visibility LiqueurVisibility
        {
            get
            {
                return this.GetValue(LiqueurVisibilityProperty);
            }

            set
            {
                this.SetValue(LiqueurVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the value of the property <see cref="DegorgementView.MCRVisibility"/>.
        /// </summary>
        public Visibility MCRVisibility
        {
            get
            {
                return this.GetValue(MCRVisibilityProperty);
            }

            set
            {
                this.SetValue(MCRVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Determiner le type de droits sur la propriete Dose
        /// </summary>
        [DependOn("TypeAddition")]
        public RightType DoseRightType
        {
            get
            {
                // Dose is read-only only when the addition type is none.
                return RightTypeHelper.ReadOnlyToRightType(this.TypeAddition == TypeAdditionEnum.AucuneAddition);
            }
        }

        /// <summary>
        /// Obtient le libelle de l'article utilisé pour la dose
        /// </summary>
        [DependOn("Produit.Id")]
        public string LibelleArticle
        {
            get
            {
                if (this.Produit != null && !this.Produit.Id.IsNullOrEmpty())
                {
                    BusinessResult businessResult;
                    Lanlavik.GC.GestionCom.Produits.Produit produit = this.Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(this.Produit.Id, out businessResult);
                    this.ThrowBusinessResult(businessResult);
                    // A failed lookup throws before LibCourt is read; with no product or an empty
                    // Id the label is an empty string.
                    return produit.LibCourt;
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Récupère ou définit la valeur de la propriété <see cref="DegorgementView.VolumeLiqueurMCR"/>
        /// </summary>
        public decimal? VolumeLiqueurMCR
        {
            get
            {
                return this.GetValue(VolumeLiqueurMCRProperty);
            }

            set
            {
                this.SetValue(VolumeLiqueurMCRProperty, value);
            }
        }
        #endregion
    }
}
