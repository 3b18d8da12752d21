using System;
using System.Collections.Generic;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;

using Lanlavik.GC.Client;

using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;

using Lanlavik.GC.GestionCom.Stock.ConsultStock;
using Lanlavik.GC.GestionCom.Produits;

using System.Windows;

namespace Lanlavik.GC.GestionCom.Stock {
    /// <summary>
    /// Module pour la consultation du stock.
    /// </summary>
    public partial class ConsultStockModule : UICustomModule<ConsultStockUI> {

        private SocieDepotEmpltControlManager _fournisseurDonneesSocieDepotEmplt;

        /// <summary>
        /// Instance de la vue
        /// </summary>

        /// <summary>
        /// Mode d'ouverture
        /// </summary>

        /// <summary>
        /// Droit lié au mode d'ouverture
        /// </summary>
        [DependOn("ModeOuverture")]
        public RightType ModeOuvertureDroit {
            get {
                // Write only for the Normal opening mode outside the Cuve software. Every other
                // mode, and the Cuve software in any mode, gets Forbidden.
                return (ModeOuverture == ModeOuvertureConsultationStock.Normal && !InfosAppliUIContext.DefaultContext.EstLogicielCuve) ? RightType.Write : RightType.Forbidden;
            }
        }

        #region Entity properties

        /// <summary>
        /// Paramètre de la recherche
        /// </summary>
        public ConsultStockParamView ConsultStockParam { get { return GetValue(ConsultStockParamProperty); } }

        /// <summary>
        /// Liste des éléments de stock
        /// </summary>
        public ListView<ConsultStockElementView> Stocks { get { return GetValue(StocksProperty); } }

        /// <summary>
        /// Toggle si le détail est affiché par état fiscal ou non.
        /// </summary>
        public bool DetailParEtatFiscal {
            get { return GetValue(DetailParEtatFiscalProperty); }
            set { SetValue(DetailParEtatFiscalProperty, value); }
        }

        /// <summary>
        /// Toggle si le détail est affiché par détention de droit ou non.
        /// </summary>
        public bool DetailParDetentionDroit {
            get { return GetValue(DetailParDetentionDroitProperty); }
            set { SetValue(DetailParDetentionDroitProperty, value); }
        }

        /// <summary>
        /// Date du dernier mouvement de stock 
        /// </summary>
        public DateTime DtDernierMvtStock {
            get { return GetValue(DtDernierMvtStockProperty); }
            set { SetValue(DtDernierMvtStockProperty, value); }
        }

        /// <summary>
        /// Donne la clé de ressource de l'écran
        /// </summary>
        private static string ObtenirResource(string resourceId) {
            return "GestionCom.Stock.ConsultStockForm." + resourceId;
        }

        /// <summary>
        /// Libelle au format date DtDernierMvtStock
        /// </summary>
        [DependOn("DtDernierMvtStock")]
        [DependOnUICulture]
        public string DtDernierMvtStockLib { get { return ApplicationResources.Instance.GetString(ObtenirResource("DtDernierMvtStock"), DtDernierMvtStock.Date); } }
        /// <summary>
        /// Visibilité du libellé de la date de dernier mouvement de stock
        /// </summary>
        [DependOn("DtDernierMvtStock")]
        public RightType DtDernierMvtStockDroit {
            get {
                // The label is shown only when the date of the last movement, taken without its
                // time, falls strictly after the working date. A movement on the working date
                // itself hides it. A default DateTime (year 1) also hides it, because it can never
                // be later.
                return DtDernierMvtStock.Date > InfosDossierUIContext.DefaultContext.DateTravail ? RightType.Write : RightType.Forbidden;
            }
        }
        #endregion

        #region options persistantes de l'écran

        /// <summary>
        /// Toggle si le détail est affiché par quantité ou par tonnage.
        /// </summary>
        /// <summary>
        /// Toggle si le détail est affiché par quantité ou par tonnage.
        /// </summary>
        public bool DetailParQuantite {
            get { return GetValue(DetailParQuantiteProperty); }
            set { SetValue(DetailParQuantiteProperty, value); }
        }

        /// <summary>
        /// Toggle si le tableau du panneau Détail par se déplie vers la droite.
        /// </summary>
        /// <summary>
        /// Toggle si le tableau du panneau Détail par se déplie vers la droite.
        /// </summary>
        public bool DetailParDepotExpanded {
            get { return GetValue(DetailParDepotExpandedProperty); }
            set { SetValue(DetailParDepotExpandedProperty, value); }
        }

        /// <summary>
        /// Toggle si le document détaillé se déplie vers la droite.
        /// </summary>
        /// <summary>
        /// Toggle si le document détaillé se déplie vers la droite.
        /// </summary>
        public bool DetailParDocumentExpanded {
            get { return GetValue(DetailParDocumentExpandedProperty); }
            set { SetValue(DetailParDocumentExpandedProperty, value); }
        }

        /// <summary>
        /// Identifiant de la société de prélèvement (appliqué dans le cas de lots)
        /// </summary>
        public Guid? SocieteId {
            get { return GetValue(SocieteIdProperty); }
            set { SetValue(SocieteIdProperty, value); }
        }

        /// <summary>
        /// Identifiant du dépôt par défaut
        /// </summary>
        public Guid? DepotId {
            get { return GetValue(DepotIdProperty); }
            set { SetValue(DepotIdProperty, value); }
        }

        /// <summary>
        /// True si il faut afficher également les lots à 0
        /// </summary>
        public bool AfficherLotsStockZero {
            get { return GetValue(AfficherLotsStockZeroProperty); }
            set { SetValue(AfficherLotsStockZeroProperty, value); }
        }

        /// <summary>
        /// Indique si le détail par commande de l'élément sélectionné est affiché.
        /// </summary>
        /// <summary>
        /// Indique si le détail par commande de l'élément sélectionné est affiché.
        /// </summary>
        public bool EstDetailParCommandeSelectionne {
            get { return GetValue(EstDetailParCommandeSelectionneProperty); }
            set { SetValue(EstDetailParCommandeSelectionneProperty, value); }
        }

        /// <summary>
        /// Indique si le détail par réservation de l'élément sélectionné est affiché.
        /// </summary>
        /// <summary>
        /// Indique si le détail par réservation de l'élément sélectionné est affiché.
        /// </summary>
        public bool EstDetailParReservationSelectionne {
            get { return GetValue(EstDetailParReservationSelectionneProperty); }
            set { SetValue(EstDetailParReservationSelectionneProperty, value); }
        }

        /// <summary>
        /// Toggle indiquant si les filtres du panneau de détail par dépôt applique sur toutes les sociétés en plus du dépôt
        /// </summary>
        public bool FiltrerSurToutesLesSocietes {
            get { return GetValue(FiltrerSurToutesLesSocietesProperty); }
            set { SetValue(FiltrerSurToutesLesSocietesProperty, value); }
        }

        /// <summary>
        /// Toggle indiquant si les filtres du panneau de détail par dépôt applique sur tous les dépôts en plus du dépôt
        /// </summary>
        public bool FiltrerSurTousLesDepots {
            get { return GetValue(FiltrerSurTousLesDepotsProperty); }
            set { SetValue(FiltrerSurTousLesDepotsProperty, value); }
        }

        /// <summary>
        /// Filtre sur les sociétés du panneau de détail par dépot
        /// </summary>
        public IList<Guid> FiltreSocietesStockDepot {
            get { return GetValue(FiltreSocietesStockDepotProperty); }
            set { SetValue(FiltreSocietesStockDepotProperty, value); }
        }

        /// <summary>
        /// Filtre sur les dépots du panneau de détail par dépot
        /// </summary>
        public IList<Guid> FiltreDepotsStockDepot {
            get { return GetValue(FiltreDepotsStockDepotProperty); }
            set { SetValue(FiltreDepotsStockDepotProperty, value); }
        }

        /// <summary>
        /// Filtre sur les emplacements du panneau de détail par dépot
        /// </summary>
        public IList<Guid> FiltreEmplacementsStockDepot {
            get { return GetValue(FiltreEmplacementsStockDepotProperty); }
            set { SetValue(FiltreEmplacementsStockDepotProperty, value); }
        }

        /// <summary>
        /// Filtre sur les sociétés du panneau de détail par document
        /// </summary>
        public IList<Guid> FiltreSocietesDetailDoc {
            get { return GetValue(FiltreSocietesDetailDocProperty); }
            set { SetValue(FiltreSocietesDetailDocProperty, value); }
        }

        /// <summary>
        /// Filtre sur les dépots du panneau de détail par document
        /// </summary>
        public IList<Guid> FiltreDepotsDetailDoc {
            get { return GetValue(FiltreDepotsDetailDocProperty); }
            set { SetValue(FiltreDepotsDetailDocProperty, value); }
        }

        /// <summary>
        /// Filtre sur les emplacements du panneau de détail par document
        /// </summary>
        public IList<Guid> FiltreEmplacementsDetailDoc {
            get { return GetValue(FiltreEmplacementsDetailDocProperty); }
            set { SetValue(FiltreEmplacementsDetailDocProperty, value); }
        }

        /// <summary>
        /// Largeur d'une colonne du tableau de consultation de stock.
        /// </summary>
        public int LargeurColonnes {
            // This property has no declared default, so it reads as 0 until a value is set.
            // Reading it before the first assignment returns 0, not 75.
            get { return _largeurColonnes; }
            set {
                if (value <= 0) {
                    // Zero or a negative width falls back to 75 by going back through this setter,
                    // so the else branch below still raises the change and recomputes the Stock
                    // Dispo width.
                    LargeurColonnes = 75;
                }
                else {
                    _largeurColonnes = value;
                    RaisePropertyChanged("LargeurColonnes");
                    // The Stock Dispo column is kept at one and a half times the common width,
                    // rounded by Convert.ToInt32 to the nearest even integer on a tie: 75 gives
                    // 112.5, which becomes 112, and 80 gives 120.
                    LargeurColonneStockDispo = Convert.ToInt32(_largeurColonnes * 1.5);
                }
            }
        }

        /// <summary>
        /// Largeur du champ Stock Dispo.
        /// </summary>
        private int _largeurColonneStockDispo;
        /// <summary>
        /// Setting this directly is overwritten the next time LargeurColonnes is set, because that
        /// setter always recomputes it.
        /// </summary>
        public int LargeurColonneStockDispo {
            get { return _largeurColonneStockDispo; }
            set {
                _largeurColonneStockDispo = value;
                RaisePropertyChanged("LargeurColonneStockDispo");
            }
        }

        #endregion

        #region Description des propriétés de calcul

        /// <summary>
        /// Droit de consulter le logiciel Facture
        /// </summary>
        public static RightType LogicielFactDroit {
            // Invoice and vine rights are exact opposites, both based on the viticulture flag, so
            // exactly one of them is at Write.
            get { return (InfosAppliUIContext.DefaultContext.EstLogicielViticole ? RightType.Forbidden : RightType.Write); }
        }

        /// <summary>
        /// Droit de consulter le logiciel Vigne
        /// </summary>
        public static RightType LogicielVigneDroit {
            get { return (InfosAppliUIContext.DefaultContext.EstLogicielViticole ? RightType.Write : RightType.Forbidden); }
        }

        /// <summary>
        /// Droit des fonctionnalités de gestion du stock PGSE
        /// </summary>
        public static RightType StockFiscalisationDroit {
            get { return VisibiliteGestionComUIService.DonnerDroitConcept(VisibiliteGestionComEnum.StockFiscalisation); }
        }

        /// <summary>
        /// Visibilité des fonctionnalités de gestion du stock PGSE
        /// </summary>
        [DependOn("StockFiscalisationDroit")]
        public static Visibility StockFiscalisationVisibilite {
            // Only Write makes these features visible. Read collapses them just like Forbidden.
            get { return (StockFiscalisationDroit == RightType.Write ? Visibility.Visible : Visibility.Collapsed); }
        }

        /// <summary>
        /// Droit des fonctionnalités de gestion du stock par détention de droit
        /// </summary>
        public RightType StockDetentionDroit {
            get {
                BusinessResult result;
                // The check may report a business error through result. It is thrown after the
                // call and before the right is returned, so a failed check never returns a value.
                RightType ret = VisibiliteDetentionDroit.EstDetentionDroitVisible(this, out result);
                ThrowBusinessResult(result);
                return ret;
            }
        }

        /// <summary>
        /// Visibilité des fonctionnalités de gestion du stock par détention de droit
        /// </summary>
        [DependOn("StockDetentionDroit")]
        public Visibility StockDetentionVisibilite {
            get { return (StockDetentionDroit == RightType.Write ? Visibility.Visible : Visibility.Collapsed); }
        }

        /// <summary>
        /// Droit général d'accès au stock.
        /// </summary>
        [DependOn("StockFiscalisationDroit")]
        [DependOn("StockDetentionDroit")]
        public RightType StockDroit {
            // General stock access is granted as soon as either the fiscal concept or the
            // detention concept is at Write. Read on both still gives Forbidden.
            get { return (StockFiscalisationDroit == RightType.Write || StockDetentionDroit == RightType.Write) ? RightType.Write : RightType.Forbidden; }
        }

        /// <summary>
        /// Droit d'affichage des filtres société, dépôt et emplacement
        /// </summary>
        public static RightType FiltreSocieDepotEmplDroit {
            get {
                // Any one of multi-depot, location or multi-company is enough to show the
                // company/depot/location filters. The general filter below ignores the location
                // concept.
                return (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.MultiDepot)
                    || VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Emplacement)
                    || VisibiliteCommunUIService.EstVisibleConcept(VisibiliteCommunEnum.MultiSociete)) ? RightType.Write : RightType.Forbidden;
            }
        }

        /// <summary>
        /// Droit d'affichage du filtre général
        /// </summary>
        public static RightType FiltreGeneralDroit {
            get {
                return (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.MultiDepot)
                    || VisibiliteCommunUIService.EstVisibleConcept(VisibiliteCommunEnum.MultiSociete)) ? RightType.Write : RightType.Forbidden;
            }
        }

        /// <summary>
        /// Droit d'accès aux dépôts
        /// </summary>
        public static RightType DepotDroit {
            get { return VisibiliteGestionComUIService.DonnerDroitConcept(VisibiliteGestionComEnum.MultiDepot); }
        }

        /// <summary>
        /// Element de stock courant.
        /// </summary>
        public ConsultStockElementView ElementSelectionne {
            get { return GetValue(ElementSelectionneProperty); }
            set { SetValue(ElementSelectionneProperty, value); }
        }

        /// <summary>
        /// Indique si l'élément courant selectionné a changé suite à une recherche.
        /// (fonctionnement de RaisePropertyChanged simulè suite à événement)
        /// </summary>
        /// <summary>
        /// Toggling this value is what makes every property marked
        /// DependOn("EstChangementElementSelectionne") re-evaluate after a new search selection.
        /// The selection alone does not trigger them.
        /// </summary>
        public bool EstChangementElementSelectionne {
            get { return GetValue(EstChangementElementSelectionneProperty); }
            set { SetValue(EstChangementElementSelectionneProperty, value); }
        }

        public ConsultStockElementView DernierElementSelectionneAvantValidation { get; set; }

        /// <summary>
        /// Droit de vioir les colonnes de filtre Société Dépôt Emplacement.
        /// </summary>
        [DependOn("EstChangementElementSelectionne")]
        public RightType SocieDepotEmplacementDroit {
            // Both a missing selection and a selection whose criterion is Aucun hide these
            // columns. Code using this right can rely on a real criterion being present.
            get { return (ElementSelectionne == null || ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Aucun) ? RightType.Forbidden : RightType.Write; }
        }

        /// <summary>
        /// Droit de visibilité des colonnes Commandé/Réservé
        /// </summary>
        [DependOn("EstChangementElementSelectionne")]
        public RightType CommandeReservationDroit {
            get {
                if (ElementSelectionne != null) {
                    // Only article, lot and serial-number rows can show ordered and reserved
                    // quantities. Any other product type is Forbidden, whatever the module rights
                    // are.
                    if (ElementSelectionne.ConsultStockTypeProduit == ConsultStockTypeProduit.Article || ElementSelectionne.ConsultStockTypeProduit == ConsultStockTypeProduit.Lot || ElementSelectionne.ConsultStockTypeProduit == ConsultStockTypeProduit.NumeroSerie) {
                        // Only Forbidden blocks here. Any other module right counts as granted.
                        if (ElementSelectionne.ConsultStockCritere != ConsultStockCritere.Aucun && ModuleCommandeReservationDroit != RightType.Forbidden) {
                            return RightType.Write;
                        }
                    }
                }
                return RightType.Forbidden;
            }
        }

        /// <summary>
        /// Visibilité du module de commande et réservation
        /// </summary>
        public static Visibility ModuleCommandeReservationVisibilite {
            get {
                // Both Achat and the order/reservation module are hidden in the Cuve software,
                // even when the dossier has the module or option active.
                return InfosDossierUIContext.DefaultContext.PossedeModuleBCResaPrimActif && !InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité du module achat
        /// </summary>
        public static Visibility ModuleAchatVisibilite {
            get {
                return InfosDossierUIContext.DefaultContext.PossedeOptionAchatActive && !InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Droit d'accès au module achat
        /// </summary>
        public static RightType ModuleAchatDroit {
            // Access to the purchasing module follows its visibility, so the two can never
            // disagree.
            get { return RightTypeHelper.VisibilityToRightType(ModuleAchatVisibilite); }
        }

        /// <summary>
        /// Droit d'accès au module de commande ou réservation
        /// </summary>
        public static RightType ModuleCommandeReservationDroit {
            get { return RightTypeHelper.VisibilityToRightType(ModuleCommandeReservationVisibilite); }
        }

        /// <summary>
        /// Droit d'afficher les colonnes du détail avec les emplacements
        /// </summary>
        [DependOn("EstChangementElementSelectionne")]
        [DependOn("FiltreEmplacementsStockDepot.Count")]
        public RightType ColonneDetailEmplacementDroit {
            // The column set with locations is used only when at least one location filter is
            // active. An empty filter list falls back to the depot-only columns below.
            get { return (ElementSelectionne != null && ElementSelectionne.ConsultStockCritere != ConsultStockCritere.Aucun && Entity.FiltreEmplacementsStockDepot.Count > 0) ? RightType.Write : RightType.Forbidden; }
        }

        /// <summary>
        /// Droit d'afficher les colonnes du détail sans les emplacements
        /// </summary>
        [DependOn("EstChangementElementSelectionne")]
        [DependOn("FiltreEmplacementsStockDepot.Count")]
        public RightType ColonneDetailDepotDroit {
            // This is always the exact complement of the location columns, so exactly one of the
            // two sets is at Write at any time.
            get { return (ColonneDetailEmplacementDroit != RightType.Write) ? RightType.Write : RightType.Forbidden; }
        }

        /// <summary>
        /// Droit d'afficher les colonnes du détail total
        /// </summary>
        [DependOn("EstChangementElementSelectionne")]
        [DependOn("FiltreEmplacementsStockDepot.Count")]
        public RightType ColonneDetailEmplacementTotalDroit {
            // Because ColonneDetailDepotDroit is the complement of the location right, this is
            // Write exactly when ColonneDetailEmplacementDroit is Write.
            get { return (ColonneDetailDepotDroit != RightType.Write) ? RightType.Write : RightType.Forbidden; }
        }

        /// <summary>
        /// Libellé de l'élément de stock courant.
        /// </summary>
        [DependOn("EstChangementElementSelectionne")]
        public string LibelleCompletElement {
            get {
                // Si pas d'élément sélectionné, pas de libellé.
                if (ElementSelectionne == null || ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Aucun) {
                    return "";
                }

                // Si le critère de cration est l'article.
                if (ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Article || ElementSelectionne.ConsultStockCritere == ConsultStockCritere.ArticleLot) {
                    // Récupère l'article.
                    Guid produitId;
                    if (ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Article) {
                        // An Article row is expected to carry its product id. .Value throws when
                        // IdTechnique is null.
                        produitId = ElementSelectionne.IdTechnique.Value;
                    }
                    else if (ElementSelectionne.ConsultStockCritere == ConsultStockCritere.ArticleLot && ElementSelectionne.ParentView != null && ElementSelectionne.ParentView is ConsultStockElementView) {
                        produitId = ((ConsultStockElementView)ElementSelectionne.ParentView).IdTechnique.Value;
                    }
                    else {
                        return "";
                    }
                    BusinessResult result;
                    Produit produit = ProduitDataProvider.ProduitUIService.DonnerElement(produitId, out result);
                    // A business error from the product lookup is raised before the label is
                    // built. A product not found without an error gives an empty label.
                    ThrowBusinessResult(result);
                    if (ElementSelectionne.ConsultStockCritere == ConsultStockCritere.Article) {
                        return (produit == null ? "" : produit.LibCourt);
                    }
                    // For a lot, the label is the product short label followed by the lot label,
                    // for example "Widget" and "L42" give "Widget - L42".
                    return (produit == null ? "" : produit.LibCourt + " - " + ElementSelectionne.LibelleElement);
                }

                // Si il y a un élément dont le critère soit un produit.
                ConsultStockElementView stockElemCourant = ElementSelectionne;
                string libelle = stockElemCourant.LibelleElement;
                // For other criteria, the labels of the ancestors are prepended with "/" until a
                // parent is not a stock element or has criterion Aucun. For example, parents
                // "Depot A" then "Zone 1" above "Shelf 3" give "Depot A/Zone 1/Shelf 3".
                while (stockElemCourant != null && stockElemCourant.ParentView != null && stockElemCourant.ParentView is ConsultStockElementView && ((ConsultStockElementView)stockElemCourant.ParentView).ConsultStockCritere != ConsultStockCritere.Aucun) {
                    libelle = ((ConsultStockElementView)stockElemCourant.ParentView).LibelleElement + "/" + libelle;
                    // The cast already proved the parent is a stock element, so the "as" here
                    // never yields null inside the loop.
                    stockElemCourant = stockElemCourant.ParentView as ConsultStockElementView;
                }
                return libelle;
            }
        }

        /// <summary>
        /// Visibilité du panneau dépot document
        /// </summary>
        [DependOn("EstChangementElementSelectionne")]
        public RightType DetailsDocumentDepotDroit {
            // Without a real selection the panel falls back to Read instead of Forbidden, so it
            // stays visible but cannot be edited.
            get { return (ElementSelectionne != null && ElementSelectionne.ConsultStockCritere != ConsultStockCritere.Aucun) ? RightType.Write : RightType.Read; }
        }
        #endregion

        #region Description des commandes

        /// <summary>
        /// Commande pour le lancement de l'état stock
        /// </summary>

        /// <summary>
        /// Commande pour le lancement de l'inventaire
        /// </summary>

        /// <summary>
        /// Commande pour rafraichir les données avec la base
        /// </summary>

        /// <summary>
        /// Commande pour imprimer le carnet de commmande
        /// </summary>

        /// <summary>
        /// Commande pour modifier une réservation
        /// </summary>

        /// <summary>
        /// Commande pour modifier une commande
        /// </summary>

        /// <summary>
        /// Commande pour ouvrir les travaux de l'article
        /// </summary>

        /// <summary>
        /// Commande pour ouvrir le stock nomenclature relatif à l'article
        /// </summary>

        /// <summary>
        /// Commande pour ouvrir la fiche article
        /// </summary>

        /// <summary>
        /// Commande pour ouvrir le paramétrage du stock
        /// </summary>

        /// <summary>
        /// Commande pour filtrer l'affichage par rapport aux critères de filtre carnet de commande
        /// </summary>

        /// <summary>
        /// Commande pour filtrer l'affichage par rapport aux critères de filtre par dépôts
        /// </summary>

        #endregion
    }
}
