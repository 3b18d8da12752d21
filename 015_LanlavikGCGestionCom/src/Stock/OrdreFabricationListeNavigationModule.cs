/*
 * Drives the manufacturing-order list. The filter module owned by this class raises FilterChanged,
 * which reloads the list. LoadItems then asks IOrdreFabricationService for the orders matching the
 * filter entity, and default sorting adds date and then order number, both descending. Three
 * command handlers print the list, copy it to the clipboard or export it to Excel through the
 * ImpressionDataGrid property, and each does nothing while that property is null. The print
 * command builds its title from the start and end dates of the filter being edited.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Stock.SaisieOrdreFabrication;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de navigation sur la liste des ordres de fabrication.
    /// </summary>
    public class OrdreFabricationListeNavigationModule :
        NavigationListeModule<OrdreFabricationListe, OrdreFabricationListeView>
    {
        /// <summary>
        /// Subscribing here makes every FilterChanged raised by the filter module trigger a full
        /// reload. The field initializer has already created the filter module when this body runs,
        /// so FiltreModule is not null at this point.
        /// </summary>
        public OrdreFabricationListeNavigationModule()
        {
            FiltreModule.FilterChanged += FiltreModule_FilterChanged;
        }

        private void FiltreModule_FilterChanged(object sender, EventArgs e)
        {
            ChargerListe();
        }

        /// <summary>
        /// Module de filtre associé.
        /// </summary>
        public OrdreFabricationListeFiltreModule FiltreModule => _filtreModule;

        /// <summary>
        /// Field initializers run before the constructor body, so this instance exists before the
        /// subscription. Its own constructor sets EstPrevu to true and EstTermine to false before
        /// any load.
        /// </summary>
        private readonly OrdreFabricationListeFiltreModule _filtreModule = new OrdreFabricationListeFiltreModule();

        /// <summary>
        /// Charge la liste des éléments en fonction des critères de recherche/filtre actifs.
        /// </summary>
        protected override IList<OrdreFabricationListe> LoadItems()
        {
            // The filter entity is sent to the service as it stands. The result goes through
            // CheckBusinessResult before its Value is returned as the loaded items.
            IOrdreFabricationService proxy = ServiceProviderHelper<IOrdreFabricationService>.Instance;
            BusinessResult<List<OrdreFabricationListe>> busResultat = proxy.ChargerOrdreFabricationListe(FiltreModule.FiltreEntite);

            CheckBusinessResult(busResultat);

            return busResultat.Value;
        }

        /// <summary>
        /// Méthode de mise à jour de l'entité visualisée par la vue <paramref name="view"/> avec les informations de <paramref name="entite"/>.
        /// </summary>
        /// <param name="entite">Entité à visualiser.</param>
        /// <param name="view">Vue à mettre à jour.</param>
        protected override void MiseAJourViewSuivantUneEntite(OrdreFabricationListe entite, OrdreFabricationListeView view)
        {
            // Only view is checked because its Entity is the copy target. entite is passed
            // straight to DeepCopy, which fills view.Entity from it.
            Requires.NotNull(view, nameof(view));

            CloneableManager.DeepCopy(entite, view.Entity);
        }

        /// <summary>
        /// Méthode a notifier spécifiquement le changement de tri par défaut en ayant dérivé.
        /// </summary>
        protected override void DefinirTrieParDefautSurChargement()
        {
            // The base defaults run first, and the date and number sorts are then appended after
            // them.
            base.DefinirTrieParDefautSurChargement();
            // On ajoute un tri sur le nrOrdre
            if (CurrentItems.IsEditing)
            {
                // A pending edit is ended only if it validates with the current UI culture. If it
                // fails, the edit is left open, the sorts are added directly without DeferRefresh,
                // and the method returns.
                if (CurrentItems.Validate(CultureInfo.CurrentUICulture))
                {
                    CurrentItems.EndEdit();
                }
                else
                {
                    AjoutTrisParDefaut();
                    return;
                }
            }

            // Once no edit is pending, both sorts are added inside a single DeferRefresh block
            // rather than one Add at a time.
            using (CurrentItems.DeferRefresh())
            {
                AjoutTrisParDefaut();
            }
        }

        /// <summary>
        /// Order matters here: Dt is the primary key and NrOrdre only breaks ties. For two orders
        /// on the same date numbered 12 and 15, number 15 is listed first, and both come above
        /// every order with an earlier date.
        /// </summary>
        private void AjoutTrisParDefaut()
        {
            CurrentItems.SortDescriptions.Add(new System.ComponentModel.SortDescription("Dt", System.ComponentModel.ListSortDirection.Descending));
            CurrentItems.SortDescriptions.Add(new System.ComponentModel.SortDescription("NrOrdre", System.ComponentModel.ListSortDirection.Descending));
        }

        public static Visibility ContreEtiquetteVisibility
        {
            get
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Commande d'impression de la liste en cours.
        /// </summary>
        public ViewCommand ImprimerListeNavigationCommand
        {
            get { return GetValue(ImprimerListeNavigationCommandProperty); }
        }

        public static readonly ViewCommandProperty<OrdreFabricationListeNavigationModule> ImprimerListeNavigationCommandProperty =
            new ViewCommandProperty<OrdreFabricationListeNavigationModule>("ImprimerListeNavigationCommand", ImprimerListeNavigationCommandProperty_Execute);

        private static void ImprimerListeNavigationCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<OrdreFabricationListeNavigationModule> e)
        {
            // The title reads the filter being edited (UpdatingEntity), not the FiltreEntite that
            // LoadItems sends. Dates typed but not yet applied therefore already appear in the
            // printed title.
            OrdreFabricationListeFiltre appliCodesPermis = e.EntityView.FiltreModule.UpdatingEntity.Filtre;

            string titreImpression = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieOrdreFabricationForm.TitreImpression");

            // If both dates are set, the DtDebutFin resource is formatted with both short dates.
            // If only one date is set, the matching single-date resource is used. If neither is
            // set, or the filter is null, the default title is kept.
            if (appliCodesPermis != null)
            {
                if (appliCodesPermis.DateDebut.HasValue && appliCodesPermis.DateFin.HasValue)
                {
                    titreImpression = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieOrdreFabricationForm.TitreImpressionDtDebutFin",
                    appliCodesPermis.DateDebut.Value.ToShortDateString(), appliCodesPermis.DateFin.Value.ToShortDateString());
                }
                else if (appliCodesPermis.DateDebut.HasValue)
                {
                    titreImpression = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieOrdreFabricationForm.TitreImpressionDtDebut",
                     appliCodesPermis.DateDebut.Value.ToShortDateString());
                }
                else if (appliCodesPermis.DateFin.HasValue)
                {
                    titreImpression = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieOrdreFabricationForm.TitreImpressionDtFin",
                     appliCodesPermis.DateFin.Value.ToShortDateString());
                }
            }
            // Appel de la méthode de la view
            if (e.EntityView.ImpressionDataGrid != null)
            {
                // The grid receives the computed title and does the printing. When no grid has
                // been assigned, the command ends without any output.
                e.EntityView.ImpressionDataGrid.ImprimerListeNavigation(titreImpression);
            }
        }

        public ViewCommand ExporterPressePapierCommand
        {
            get { return GetValue(ExporterPressePapierCommandProperty); }
        }

        public static readonly ViewCommandProperty<OrdreFabricationListeNavigationModule> ExporterPressePapierCommandProperty =
            new ViewCommandProperty<OrdreFabricationListeNavigationModule>("ExporterPressePapierCommand", ExporterPressePapierCommandProperty_Execute);

        private static void ExporterPressePapierCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<OrdreFabricationListeNavigationModule> e)
        {
            // Appel de la méthode de la view
            if (e.EntityView.ImpressionDataGrid != null)
            {
                // The clipboard copy is left entirely to the grid, and nothing happens while the
                // grid is null.
                e.EntityView.ImpressionDataGrid.ExportPressePapierListeNavigation();
            }
        }

        public ViewCommand ExporterExcelCommand
        {
            get { return GetValue(ExporterExcelCommandProperty); }
        }

        public static readonly ViewCommandProperty<OrdreFabricationListeNavigationModule> ExporterExcelCommandProperty =
            new ViewCommandProperty<OrdreFabricationListeNavigationModule>("ExporterExcelCommand", ExporterExcelCommandProperty_Execute);

        private static void ExporterExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<OrdreFabricationListeNavigationModule> e)
        {
            // Appel de la méthode de la vue
            if (e.EntityView.ImpressionDataGrid != null)
            {
                // The Excel export follows the same rule: it runs through the grid and is skipped
                // while the grid is null.
                e.EntityView.ImpressionDataGrid.ExportExcelListeNavigation();
            }
        }
        /// <summary>
        /// This value is assigned from outside the class, since the setter is internal. All three
        /// commands read it through e.EntityView and check it for null before each use.
        /// </summary>
        internal IImpressionDataGrid ImpressionDataGrid { get; set; }
    }
}
