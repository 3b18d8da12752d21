/*
 * Exposes the appellation lookup's filter entity as bindable properties. Each static descriptor is
 * built with the name of the view property that uses it, and every getter and setter goes through
 * GetValue and SetValue of EntityViewBase. INAOAppellationLookupModule reads these values from
 * Params.Entity when it loads its list, and its ClearFilters resets CommunesProduction and
 * Contient.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class INAOAppellationListeFilterView : EntityViewBase<INAOAppellationListeFilter>
    {
        public static readonly EntityInstanceProperty<INAOAppellationListeFilter, INAOAppellationListeFilterView> INAOAppellationLookupFilterViewInstance =
            new EntityInstanceProperty<INAOAppellationListeFilter, INAOAppellationListeFilterView>();

        /// <summary>
        /// The lookup module upper-cases both this text and each Libelle before testing for a
        /// substring, so matching ignores case. A null or empty value skips that step.
        /// </summary>
        public static readonly EntityValueProperty<INAOAppellationListeFilter, INAOAppellationListeFilterView, string> ContientProperty =
            new EntityValueProperty<INAOAppellationListeFilter, INAOAppellationListeFilterView, string>("Contient");

        /// <summary>
        /// When true, the module loads through the service call that also takes the filter's list
        /// of production communes.
        /// </summary>
        public static readonly EntityValueProperty<INAOAppellationListeFilter, INAOAppellationListeFilterView, bool> CommunesProductionProperty =
            new EntityValueProperty<INAOAppellationListeFilter, INAOAppellationListeFilterView, bool>("CommunesProduction");

        /// <summary>
        /// Nullable: the lookup module loads nothing unless this holds a value above zero.
        /// </summary>
        public static readonly EntityValueProperty<INAOAppellationListeFilter, INAOAppellationListeFilterView, int?> TypeVinAlcIdProperty =
            new EntityValueProperty<INAOAppellationListeFilter, INAOAppellationListeFilterView, int?>("TypeVinAlcId");

        #region Propriétés associées
        /// <summary>
        /// Texte recherché dans le libellé
        /// </summary>
        public string Contient
        {
            get { return GetValue(ContientProperty); }
            set { SetValue(ContientProperty, value); }
        }

        /// <summary>
        /// Communes de production
        /// </summary>
        public bool CommunesProduction
        {
            get { return GetValue(CommunesProductionProperty); }
            set { SetValue(CommunesProductionProperty, value); }
        }

        /// <summary>
        /// Type de vin / alcool
        /// </summary>
        public int? TypeVinAlcId
        {
            get { return GetValue(TypeVinAlcIdProperty); }
            set { SetValue(TypeVinAlcIdProperty, value); }
        }
        #endregion
    }
}
