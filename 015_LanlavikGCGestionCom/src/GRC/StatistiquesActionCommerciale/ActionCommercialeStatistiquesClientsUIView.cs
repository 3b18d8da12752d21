/*
 * Shows a list of per-client statistic rows for commercial actions, with column sums and distinct
 * counts over that list. The static constructor hooks the shared instance property's Initialized
 * event, so each view registers six summed columns once the list can be read. The distinct-count
 * properties regroup the whole list on every read, by client id, postal code, commune, family code
 * or country. The totals and the counts only read the list.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    public class ActionCommercialeStatistiquesClientsUIView : EntityViewBase<ActionCommercialeStatistiquesClientsUI>
    {
        #region EntityInstanceProperty

        /// <summary>
        /// Shared descriptor for every view of this type; the static constructor hooks its
        /// Initialized event, so the handler covers every instance.
        /// </summary>
        public static readonly EntityInstanceProperty<ActionCommercialeStatistiquesClientsUI, ActionCommercialeStatistiquesClientsUIView> ActionCommercialeStatistiquesClientsUIViewInstance =
            new EntityInstanceProperty<ActionCommercialeStatistiquesClientsUI, ActionCommercialeStatistiquesClientsUIView>();

        /// <summary>
        /// Binds the entity's "StatistiquesClients" list and wraps each
        /// ActionCommercialeStatistiquesClient entity in an ActionCommercialeStatistiquesClientView
        /// row.
        /// </summary>
        public static readonly EntityListProperty<ActionCommercialeStatistiquesClientsUI, ActionCommercialeStatistiquesClientsUIView, ActionCommercialeStatistiquesClient, ActionCommercialeStatistiquesClientView> StatistiquesClientsProperty =
            new EntityListProperty<ActionCommercialeStatistiquesClientsUI, ActionCommercialeStatistiquesClientsUIView, ActionCommercialeStatistiquesClient, ActionCommercialeStatistiquesClientView>("StatistiquesClients");

        static ActionCommercialeStatistiquesClientsUIView()
        {
            // Totals are set up on Initialized rather than in the constructor, since the list
            // property is only read once the instance has been initialised. The handler is
            // attached once and runs on the view that raised the event.
            ActionCommercialeStatistiquesClientsUIViewInstance.Initialized += (sender, e) =>
             {
                 e.EntityView.InitialiserDataTotal();
             };
        }

        #endregion

        #region Proprietes

        public ListView<ActionCommercialeStatistiquesClientView> StatistiquesClients
        {
            // Read through the property system, so it can be null; InitialiserDataTotal checks for
            // that before use.
            get { return GetValue<ListView<ActionCommercialeStatistiquesClientView>>(StatistiquesClientsProperty); }
        }

        #endregion

        #region Methodes Privees

        private void InitialiserDataTotal()
        {
            // The HasDataTotal check keeps this idempotent: if Initialized fires again on the same
            // view, the six sums are not added a second time. A null list leaves the view without
            // totals.
            if (StatistiquesClients != null && !StatistiquesClients.HasDataTotal)
            {
                // Ajout des colonnes ayant des totaux
                StatistiquesClients.DataTotal.AddSum("QuantiteUnitaire");
                StatistiquesClients.DataTotal.AddSum("MontantHT");
                StatistiquesClients.DataTotal.AddSum("MontantTTC");
                StatistiquesClients.DataTotal.AddSum("MontantMarge");
                StatistiquesClients.DataTotal.AddSum("Quantite");
                StatistiquesClients.DataTotal.AddSum("Equivalent75");

                // Runs only after all six sums are registered, so the totals start from the
                // complete column set.
                StatistiquesClients.InitTotals();
                StatistiquesClients.InitDataTotalSelectedItems();
            }
        }

        #endregion

        #region Total

        /// <summary>
        /// Getion du distinct des clients
        /// </summary>
        [DependOn("StatistiquesClients.Count")]
        public int NombreClientDistinctTotal
        {
            get
            {
                // Grouping and counting the groups gives the number of distinct TiersId values.
                // For example, rows with ids A, A, B form two groups, giving 2. An empty list
                // gives 0.
                return StatistiquesClients.GroupBy(item =>
                {
                    return item.TiersId;
                }).Count();
            }
        }

        /// <summary>
        /// Getion du distinct des CP
        /// </summary>
        [DependOn("StatistiquesClients.Count")]
        public int NombreCodePostalDistinctTotal
        {
            get
            {
                // Rows with a null CodePostal fall into one shared group, so missing postal codes
                // add exactly 1 to the count.
                return StatistiquesClients.GroupBy(item =>
                {
                    return item.CodePostal;
                }).Count();
            }
        }

        /// <summary>
        /// Getion du distinct des commmunes
        /// </summary>
        [DependOn("StatistiquesClients.Count")]
        public int NombreCommuneDistincteTotal
        {
            get
            {
                // Communes are compared with their type's default equality, so only exactly equal
                // values collapse into one group.
                return StatistiquesClients.GroupBy(item =>
                {
                    return item.Commune;
                }).Count();
            }
        }

        /// <summary>
        /// Getion du distinct des familles
        /// </summary>
        [DependOn("StatistiquesClients.Count")]
        public int NombreFamilleDistincteTotal
        {
            get
            {
                // Same grouping as above, keyed on CodeFamille; the DependOn attribute ties the
                // value to the list's Count.
                return StatistiquesClients.GroupBy(item =>
                {
                    return item.CodeFamille;
                }).Count();
            }
        }

        /// <summary>
        /// Getion du distinct des pays
        /// </summary>
        public int NombrePaysDistinctTotal
        {
            get
            {
                // Unlike the four counts above, this property carries no DependOn attribute.
                return StatistiquesClients.GroupBy(item =>
                {
                    return item.Pays;
                }).Count();
            }
        }

        #endregion
    }
}
