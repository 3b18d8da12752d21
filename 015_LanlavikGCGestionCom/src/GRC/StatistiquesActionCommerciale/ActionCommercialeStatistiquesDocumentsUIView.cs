/*
 * Shows a list of per-document statistic rows for commercial actions. Once the instance is
 * initialised, the view registers six summed amount and quantity columns, the same set as the
 * client view but in a different order. It also decides whether the company filter is shown, by
 * asking the billing-company service for its list on every read.
 */
using System.Linq;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.GRC.Statistiques;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.StatistiquesActionCommerciale
{
    public class ActionCommercialeStatistiquesDocumentsUIView : EntityViewBase<ActionCommercialeStatistiquesDocumentsUI>
    {
        #region EntityInstanceProperty

        public static readonly EntityInstanceProperty<ActionCommercialeStatistiquesDocumentsUI, ActionCommercialeStatistiquesDocumentsUIView> ActionCommercialeStatistiquesDocumentsUIViewInstance =
            new EntityInstanceProperty<ActionCommercialeStatistiquesDocumentsUI, ActionCommercialeStatistiquesDocumentsUIView>();

        /// <summary>
        /// Binds the entity's "StatistiquesDocuments" list, wrapping each document statistic in an
        /// ActionCommercialeStatistiquesDocumentView row.
        /// </summary>
        public static readonly EntityListProperty<ActionCommercialeStatistiquesDocumentsUI, ActionCommercialeStatistiquesDocumentsUIView, ActionCommercialeStatistiquesDocument, ActionCommercialeStatistiquesDocumentView> StatistiquesDocumentsProperty =
            new EntityListProperty<ActionCommercialeStatistiquesDocumentsUI, ActionCommercialeStatistiquesDocumentsUIView, ActionCommercialeStatistiquesDocument, ActionCommercialeStatistiquesDocumentView>("StatistiquesDocuments");

        static ActionCommercialeStatistiquesDocumentsUIView()
        {
            // Totals are set up once the instance is initialised, which is when the document list
            // becomes available. The handler is attached once and runs on the view that raised
            // the event.
            ActionCommercialeStatistiquesDocumentsUIViewInstance.Initialized += (sender, e) =>
            {
                e.EntityView.InitialiserDataTotal();
            };
        }

        #endregion

        #region Methodes Privees

        private void InitialiserDataTotal()
        {
            // The HasDataTotal check prevents the sums from being registered twice on the same
            // view, and a null list is skipped.
            if (StatistiquesDocuments != null && !StatistiquesDocuments.HasDataTotal)
            {
                // Ajout des colonnes ayant des totaux
                StatistiquesDocuments.DataTotal.AddSum("MontantHT");
                StatistiquesDocuments.DataTotal.AddSum("MontantTTC");
                StatistiquesDocuments.DataTotal.AddSum("MontantMarge");
                StatistiquesDocuments.DataTotal.AddSum("Quantite");
                StatistiquesDocuments.DataTotal.AddSum("Equivalent75");
                StatistiquesDocuments.DataTotal.AddSum("QuantiteUnitaire");

                // Totals are initialised only after every sum column has been added.
                StatistiquesDocuments.InitTotals();
                StatistiquesDocuments.InitDataTotalSelectedItems();
            }
        }

        #endregion

        #region Proprietes

        public ListView<ActionCommercialeStatistiquesDocumentView> StatistiquesDocuments
        {
            get { return GetValue<ListView<ActionCommercialeStatistiquesDocumentView>>(StatistiquesDocumentsProperty); }
        }

        /// <summary>
        /// Permet de savoir si on a au moins une société fille pour activer la visibilité du filtre par société
        /// </summary>
        public Visibility VisibiliteMultiSociete
        {
            get
            {
                // Queried again on every read of the property, with no caching.
                var listSocieteResult = Module.InstanceFor<EntrepriseFacturanteUIService>(EntrepriseFacturanteUIService.DefaultDescription).DonnerListe();
                CheckBusinessResult(listSocieteResult);
                // The filter is shown only for a successful, non-empty list with more than one
                // entry. For example, one company gives Collapsed, and two companies give Visible.
                if (listSocieteResult.IsSuccess && !listSocieteResult.Value.IsNullOrEmpty() && listSocieteResult.Value.Count() > 1)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        #endregion
    }
}
