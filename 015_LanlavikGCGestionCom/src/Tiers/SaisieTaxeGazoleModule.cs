/*
 * Manages a yearly view of a carrier's TaxeGazole entries. The constructor hooks new-entity
 * defaults, the list filter and the manager's save event. InitTransporteurId should run before an
 * entity is created, so that the defaults carry the carrier id. A new entity loads that year's
 * records from ITaxeGazoleService, completes them with TaxeGazoleRules.CompleterListeMois and
 * sorts them by start date. The previous and next commands move AnneeCourante by one year, and the
 * filter shows only rows from that year. Each save also sends the list to the service and, on
 * success, refreshes the dependent UI services.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.GC.GestionCom.Tiers.SaisieTaxeGazole;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class SaisieTaxeGazoleModule : UIItemModule<TaxeGazoleUI, TaxeGazoleUIView>
    {
        #region Properties

        /// <summary>
        /// Carrier id copied into each new entity by the default-value handler; it is set only
        /// through InitTransporteurId.
        /// </summary>
        private Guid _TransporteurId;

        public static readonly ViewCommandProperty<SaisieTaxeGazoleModule> PrecedentCommandProperty = new ViewCommandProperty<SaisieTaxeGazoleModule>(
            "PrecedentCommand",
            PrecedentCommandProperty_Executed);

        public ViewCommand PrecedentCommand
        {
            get
            {
                return GetValue<ViewCommand>(PrecedentCommandProperty);
            }
        }

        public static readonly ViewCommandProperty<SaisieTaxeGazoleModule> SuivantCommandProperty = new ViewCommandProperty<SaisieTaxeGazoleModule>(
            "SuivantCommand",
            SuivantCommandProperty_Executed);

        public ViewCommand SuivantCommand
        {
            get
            {
                return GetValue<ViewCommand>(SuivantCommandProperty);
            }
        }

        #endregion

        #region Constructors

        public SaisieTaxeGazoleModule()
        {
            TaxeGazoleUIView.TaxeGazoleUIViewInstance.SetDefaultValues += TaxeGazoleUIViewInstance_SetDefaultValues;
            TaxeGazoleUIView.ListeTaxeGazoleProperty.PreviewFilter += ListeTaxeGazoleProperty_PreviewFilter;

            Manager.SaveExecuted += Manager_SaveExecuted;

            // Turns filtering on for an existing list so that
            // ListeTaxeGazoleProperty_PreviewFilter is applied to its rows.
            if(CurrentItem != null && CurrentItem.ListeTaxeGazole != null)
            {
                CurrentItem.ListeTaxeGazole.Filtered = true;
            }
        }

        private void ListeTaxeGazoleProperty_PreviewFilter(object sender, PreviewFilterEventArgs<TaxeGazoleView> e)
        {
            // A row passes only if it has a DateDebut in the same calendar year as AnneeCourante.
            // Rows without DateDebut are hidden, and every row is hidden while there is no current
            // item or year.
            e.Accept = e.EntityView.DateDebut.HasValue && CurrentItem != null && CurrentItem.AnneeCourante.HasValue && e.EntityView.DateDebut.Value.Year == CurrentItem.AnneeCourante.Value.Year;
        }

        #endregion

        #region Events

        /// <summary>
        /// Previous moves the year back by one and next moves it forward by one; both delegate to
        /// the module's ModifierAnnee.
        /// </summary>
        private static void PrecedentCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<SaisieTaxeGazoleModule> e)
        {
            e.EntityView.ModifierAnnee(false);

        }

        private static void SuivantCommandProperty_Executed(object sender, ViewCommandExecutedEventArgs<SaisieTaxeGazoleModule> e)
        {
            e.EntityView.ModifierAnnee(true);
        }

        #endregion

        #region Methodes

        public void ModifierAnnee(bool augmenterValeur)
        {
            // Does nothing while AnneeCourante has no value. AddYears keeps month and day, so
            // January 1 of year Y becomes January 1 of year Y±1.
            if (CurrentItem.AnneeCourante.HasValue)
                if (augmenterValeur)
                {
                    CurrentItem.AnneeCourante = CurrentItem.AnneeCourante.Value.AddYears(1); 
                }
                else
                {
                    CurrentItem.AnneeCourante = CurrentItem.AnneeCourante.Value.AddYears(-1);
                }
        }

        public void InitTransporteurId(Guid id)
        {
            _TransporteurId = id;
        }

        private void TaxeGazoleUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<TaxeGazoleUI, TaxeGazoleUIView> e)
        {
            BusinessResult result;

            e.NewEntity.TransporteurId = _TransporteurId;
            // January 1 of today's year serves as both the service query year and the filter's
            // reference year.
            e.NewEntity.AnneeCourante = new DateTime(DateTime.Today.Year, 1, 1);

            if (!e.NewEntity.TransporteurId.IsNullOrEmpty())
            {
                List<TaxeGazole> list = ServiceProviderHelper<ITaxeGazoleService>.Instance.ChargerListeTaxeGazole(e.NewEntity.TransporteurId, e.NewEntity.AnneeCourante, out result);
                if (result.IsSuccess)
                {
                    // The rules combine any rows already in the entity's list with the loaded ones
                    // for this carrier and year; the result is added only when non-empty.
                    List<TaxeGazole> listeTaxes = TaxeGazoleRules.CompleterListeMois(e.NewEntity.ListeTaxeGazole, list, e.NewEntity.AnneeCourante, e.NewEntity.TransporteurId);

                    if (listeTaxes.Count > 0)
                    {
                        e.NewEntity.ListeTaxeGazole.AddRange(listeTaxes);
                    }
                }

                // Is reached whether or not the load succeeded; on failure the list is left
                // unfilled.
                ThrowBusinessResult(result);

                // Orders the shown rows by ascending DateDebut.
                e.EntityView.ListeTaxeGazole.SortDescriptions.Add(
                    new SortDescription
                    {
                        PropertyName = "DateDebut",
                        Direction = ListSortDirection.Ascending
                    }
                    );
            }
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Runs after every manager save and persists the current entity's whole
            // ListeTaxeGazole in one service call.
            BusinessResult result = ServiceProviderHelper<ITaxeGazoleService>.Instance.EnregistrerListeTaxeGazole(CurrentEntity.ListeTaxeGazole);

            if (CheckBusinessResult(result))
            {
                // Only after a successful save, the carrier expedition list is invalidated and a
                // GestionGazoleActive visibility change is announced.
                InstanceFor<TransporteurExpeditionUIService>().InvaliderListe();
                VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.GestionGazoleActive);
            }
        }

        #endregion
    }
}
