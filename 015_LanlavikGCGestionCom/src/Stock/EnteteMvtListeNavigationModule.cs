namespace Lanlavik.GC.GestionCom.Stock
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using Lanlavik.GC.Common;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    /// <inheritdoc cref="NavigationListeModule{TItem,TView}"/>
    public class EnteteMvtListeNavigationModule : NavigationListeModule<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>
    {
        /// <inheritdoc cref="ViewListModuleAdapter{TItem,TView}.LoadItems"/>
        protected override IList<EnteteMvtListe> LoadItems()
        {
            // Récup la liste des documents associés à la liste des mouvements
            var result = ServiceProviderHelper<IMvtStockService>.Instance.ChargerListeIEnteteMvtListeSelonAppli(TypeSaisieEnteteMvt, ApplicationRules.DonnerERPApplicationSaisieACharger(UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve, UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleERPActif));

            // traitement
            var listeRetour = new List<EnteteMvtListe>();

            // On a failed service call the error is dropped and an empty list is returned, so the
            // navigation list shows no documents instead of failing.
            if (result.IsSuccess)
            {
                // Copied into a new list so the caller gets an IList it owns, whatever collection
                // type the service result holds.
                listeRetour.AddRange(result.Value);
            }

            return listeRetour;
        }

        /// <inheritdoc cref="NavigationListeModule{TItem,TView}.MiseAJourViewSuivantUneEntite"/>
        protected override void MiseAJourViewSuivantUneEntite(EnteteMvtListe entite, EntityViewBase<EnteteMvtListe> view)
        {
            // Only the label, date, piece number and Id are copied onto the displayed entity; any
            // other field on the view keeps its previous value.
            view.Entity.Libelle = entite.Libelle;
            view.Entity.Dt = entite.Dt;
            view.Entity.NrPiece = entite.NrPiece;
            view.Entity.Id = entite.Id;
        }

        /// <summary>
        /// Type de saisie, champ obligatoire pour les 2 modules à dupliquer
        /// </summary>
        public StockCst.IEnteteMvtSaisie TypeSaisieEnteteMvt { get; set; }

        /// <summary>
        /// Libellé du document dans la combo sélection du module.
        /// </summary>
        public static readonly ViewValueProperty<ListOfEntities<EnteteMvtListe>, EnteteMvtListeNavigationModule, string> LibelleProperty = new ViewValueProperty<ListOfEntities<EnteteMvtListe>, EnteteMvtListeNavigationModule, string>("Libelle");

        /// <summary>
        /// Obtient ou définit le libellé du document.
        /// </summary>
        public string Libelle
        {
            get { return GetValue(LibelleProperty); }
            set { SetValue(LibelleProperty, value); }
        }

        /// <inheritdoc/>
        protected override void DefinirTrieParDefautSurChargement()
        {
            // The base sort is applied first, then the descending piece-number sort is added after
            // it as an extra key, so documents show newest number first within the base order.
            base.DefinirTrieParDefautSurChargement();
            CurrentItems.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Descending, PropertyName = "NrPiece" });
        }
    }
}
