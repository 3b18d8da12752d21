using System;
using Lanlavik.Data;
using Lanlavik.Entities;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.UI.PropertyDescription;
using Lanlavik.Forms;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.SaisieTransfertStockCommercialisable;
using Lanlavik.GC.ComptaMat.Referentiel;
using System.Windows;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock.SaisieTransfertStockCommercialisable {
    /// <summary>Vue d'une entité TransfertStockCommercialisable</summary>
	public class TransfertStockCommercialisableView : EntityViewBase<TransfertStockCommercialisable> {

        #region Propriétés

        /// <summary>Instance de l'entité TransfertStockCommercialisableView</summary>
        public static readonly EntityInstanceProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView>
            TransfertStockCommercialisableViewInstance
                = new EntityInstanceProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView>();

        /// <summary>Propriété de liaison pour l'entité Stock.TransfertStockCommercialisableView.Id</summary>
        public static readonly EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Guid> IdProperty =
            new EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Guid>("Id");

        /// <summary>Propriété de liaison pour l'entité Stock.TransfertStockCommercialisableView.ListeTransfertStockCommercialisableDetail</summary>
        public static readonly EntityListProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView> ListeTransfertStockCommercialisableDetailProperty =
            new EntityListProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, TransfertStockCommercialisableDetail, TransfertStockCommercialisableDetailView>("ListeTransfertStockCommercialisableDetail");

        /// <summary>Propriété de liaison pour l'entité Stock.TransfertStockCommercialisableView.MvtStockId</summary>
        public static readonly EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<System.Guid>> MvtStockIdProperty =
            new EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<System.Guid>>("MvtStockId");

        /// <summary>Propriété de liaison pour l'entité Stock.TransfertStockCommercialisableView.NrPiece</summary>
        public static readonly EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<int>> NrPieceProperty =
            new EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<int>>("NrPiece");

        /// <summary>Propriété de liaison pour l'entité Stock.TransfertStockCommercialisableView.Dt</summary>
        public static readonly EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<System.DateTime>> DtProperty =
            new EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<System.DateTime>>("Dt");

        /// <summary>Propriété de liaison pour l'entité Stock.TransfertStockCommercialisableView.DtSysteme</summary>
        public static readonly EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<System.DateTime>> DtSystemeProperty =
            new EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<System.DateTime>>("DtSysteme");

        /// <summary>Propriété de liaison pour l'entité Stock.TransfertStockCommercialisableView.MvtComptaMatId</summary>
        public static readonly EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<System.Guid>> MvtComptaMatIdProperty =
            new EntityValueProperty<TransfertStockCommercialisable, TransfertStockCommercialisableView, System.Nullable<System.Guid>>("MvtComptaMatId");
        #endregion Propriétés

        #region Constructeurs
		/// <summary>Constructeur statique, qui s'utilise avant toute première utilisation de la vue.
		/// Il permet d'initialiser les événements liés à la vue TransfertStockCommercialisableView.
		/// </summary>
		static TransfertStockCommercialisableView() {
            // Handlers are attached once, in the static constructor, so every instance of this
            // view gets the same default setting and data loading.
            TransfertStockCommercialisableViewInstance.SetDefaultValues += TransfertStockCommercialisableViewInstance_SetDefaultValues;
            TransfertStockCommercialisableViewInstance.Initialized += TransfertStockCommercialisableViewInstance_Initialized;
		}

        #endregion Constructeurs

        #region Méthodes de l'instance TransfertStockCommercialisableView
        /// <summary>Méthode appelée à l'initialisation de la vue TransfertStockCommercialisableView pour charger les données</summary>
        private static void TransfertStockCommercialisableViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<TransfertStockCommercialisable, TransfertStockCommercialisableView> e) {
            // Loads the stock not yet fit for sale on the module's transfer date. The module must
            // be a SaisieTransfertStockCommercialisableModule with a DateTransfert set: if the
            // cast gives null or the date is empty, this throws.
            var result = ServiceProviderHelper<ITransfertStockCommercialisableService>.Instance.DonnerStockNonCommercialisableATransferer((e.EntityView.Module as SaisieTransfertStockCommercialisableModule).DateTransfert.Value);
            // Lines are only added when the service result passes CheckBusinessResult and holds at
            // least one detail; with an empty list the entity stays as SetDefaultValues left it.
            if (e.EntityView.CheckBusinessResult(result) && !result.Value.ListeTransfertStockCommercialisableDetail.IsNullOrEmpty()) {
                // Rows are added to the entity list first; the loop below then walks the view list
                // built over those entities and sets the extra fields on each row.
                e.EntityView.Entity.ListeTransfertStockCommercialisableDetail.AddRange(result.Value.ListeTransfertStockCommercialisableDetail);
                foreach (var ligne in e.EntityView.ListeTransfertStockCommercialisableDetail) {
                    TransfertStockCommercDetailInfosSupplementaires InformationsSupplementaires;
                    // Extra information is keyed by the detail line Id. TryGetValue's result is
                    // ignored, so a line with no entry gets the default value; if that type is a
                    // class, the next lines throw.
                    result.Value.ListeTransfertStockCommercDetailInfosSupplementaires.TryGetValue(ligne.Id, out InformationsSupplementaires);
                    // Packaging, vintage, right holding and fiscal state come from the side
                    // dictionary, not from the detail entity the service returned. The fiscal
                    // state comes from EtatFiscalLogeId.
                    ligne.ConditionnementId = InformationsSupplementaires.ConditionnementId;
                    ligne.MillesimeId = InformationsSupplementaires.MillesimeId;
                    ligne.DetentionDroitId = InformationsSupplementaires.DetentionDroitId;
                    ligne.EtatFiscalId = InformationsSupplementaires.EtatFiscalLogeId;
                }
            }
        }

        /// <summary>
        /// Sets the defaults of a new transfer from the module's DateTransfert, so the cast and the
        /// date have the same requirement as at load time.
        /// </summary>
        private static void TransfertStockCommercialisableViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TransfertStockCommercialisable, TransfertStockCommercialisableView> e) {
            TransfertStockCommercialisableRules.InitialiserTransfertStockCommercialisable(e.NewEntity, (e.EntityView.Module as SaisieTransfertStockCommercialisableModule).DateTransfert.Value);
        }
        #endregion Méthodes de l'instance TransfertStockCommercialisableView

        #region Propriétés utilisées seulement avec le Designer.

        public Visibility VisibiliteColonneLot {
            get {
                // The lot column is shown as soon as any one line is a champagne, or wine meant
                // for making champagne, whose cellar-register lots are managed in CePro mode. It
                // is hidden when the list is null or empty, or when no line matches.
                if (!ListeTransfertStockCommercialisableDetail.IsNullOrEmpty()) {
                    foreach (var transfert in ListeTransfertStockCommercialisableDetail) {
                        // Each product is looked up again on every read of this property, so the
                        // cost grows with the number of lines until the first match.
                        var result = TransfertStockCommercialisableRules.RenvoyerVinAlcProduitSelectionne(transfert.ProduitId, transfert);
                        // Lines whose lookup fails the business check, or returns no product, are
                        // skipped and do not stop the search.
                        if (CheckBusinessResult(result) && result.Value != null) {
                            // A product with no appellation is skipped.
                            if (result.Value.InaoAppelationId.HasValue && VinAlcRules.EstChampagneOuPourElaborationChampagne(result.Value.InaoAppelationId.Value) && result.Value.ModeGestionLotRegistreCave == ModeGestionLotRegistreCaveEnum.CePro) {
                                return Visibility.Visible;
                            }
                        }
                    }
                }
                return Visibility.Collapsed;
            }
        }
        #endregion Propriétés utilisées seulement avec le Designer.

        #region Sous-Entités

        /// <summary>Propriété de liaison pour l'entité Stock.TransfertStockCommercialisableView.ListeTransfertStockCommercialisableDetail</summary>
        public ListView<TransfertStockCommercialisableDetailView> ListeTransfertStockCommercialisableDetail {
            get { return GetValue(ListeTransfertStockCommercialisableDetailProperty); }
        }

        #endregion Sous-Entités

        #region Propriétés Entités

        #region Propriétés principales
		/// <summary>
		/// Obtient ou définit la valeur de la propriété Stock.TransfertStockCommercialisableView.Id
		/// Donnée en lecture et écriture
		/// </summary>
        public System.Guid Id {
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Stock.TransfertStockCommercialisableView.MvtStockId
		/// Donnée en lecture et écriture
		/// </summary>
        public System.Nullable<System.Guid> MvtStockId {
			get { return GetValue(MvtStockIdProperty); }
			set { SetValue(MvtStockIdProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Stock.TransfertStockCommercialisableView.NrPiece
		/// Donnée en lecture et écriture
		/// </summary>
        public System.Nullable<int> NrPiece {
			get { return GetValue(NrPieceProperty); }
			set { SetValue(NrPieceProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Stock.TransfertStockCommercialisableView.Dt
		/// Donnée en lecture et écriture
		/// </summary>
        public System.Nullable<System.DateTime> Dt {
			get { return GetValue(DtProperty); }
			set { SetValue(DtProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Stock.TransfertStockCommercialisableView.DtSysteme
		/// Donnée en lecture et écriture
		/// </summary>
        public System.Nullable<System.DateTime> DtSysteme {
			get { return GetValue(DtSystemeProperty); }
			set { SetValue(DtSystemeProperty, value); }
		}

		/// <summary>
		/// Obtient ou définit la valeur de la propriété Stock.TransfertStockCommercialisableView.MvtComptaMatId
		/// Donnée en lecture et écriture
		/// </summary>
        public System.Nullable<System.Guid> MvtComptaMatId {
			get { return GetValue(MvtComptaMatIdProperty); }
			set { SetValue(MvtComptaMatIdProperty, value); }
		}

		#endregion Propriétés principales

        #endregion Propriétés Entités

    }
}
