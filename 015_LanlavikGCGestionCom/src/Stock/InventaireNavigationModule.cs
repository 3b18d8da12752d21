/*
 * Loads inventory summaries of the chosen type from the inventory service for a navigation list.
 * It copies four fields from a loaded item onto a view, and sorts the list by piece number,
 * highest first.
 */
using System.ComponentModel;
using System.Collections.Generic;

using Lanlavik.GC.Common;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de navigation des inventaires.
    /// </summary>
    public class InventaireNavigationModule : NavigationListeModule<InventaireListe, EntityViewBase<InventaireListe>>
    {
        /// <summary>
        /// Set this before loading, because it is the filter passed to the service.
        /// </summary>
        public StockCst.TypeInventaireEnum TypeInventaire { get; set; }

        protected override IList<InventaireListe> LoadItems()
        {
            BusinessResult lResult;
            return ServiceProviderHelper<IInventaireServices>.Instance.ChargerListe(TypeInventaire, out lResult);
        }

        protected override void MiseAJourViewSuivantUneEntite(InventaireListe entite, EntityViewBase<InventaireListe> view)
        {
            // Only these four fields are copied; other properties of the view's entity keep their
            // values.
            view.Entity.Id = entite.Id;
            view.Entity.Dt = entite.Dt;
            view.Entity.NrPiece = entite.NrPiece;
            view.Entity.Commentaire = entite.Commentaire;
        }

        protected override void DefinirTrieParDefautSurChargement()
        {
            base.DefinirTrieParDefautSurChargement();
            // Added after the base call, so any base sort takes precedence and piece number orders
            // items within it.
            CurrentItems.SortDescriptions.Add(new SortDescription { Direction = ListSortDirection.Descending, PropertyName = "NrPiece" });
        }
    }
}
