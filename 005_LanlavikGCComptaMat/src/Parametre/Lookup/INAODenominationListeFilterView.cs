/*
 * Wraps INAODenominationListeFilter so a lookup can bind to it. Its three value descriptors map
 * Contient, CommunesProduction and INAOAppellationId, and each property's get and set go through
 * GetValue and SetValue. ListeCommunesProduction has no descriptor here.
 * INAODenominationLookupModule reads these values through Params.Entity in LoadEntities. Its
 * ClearFilters sets Contient to null and CommunesProduction to false but leaves the appellation id
 * unchanged.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class INAODenominationListeFilterView : EntityViewBase<INAODenominationListeFilter>
    {
        public static readonly EntityInstanceProperty<INAODenominationListeFilter, INAODenominationListeFilterView> INAODenominationLookupFilterViewInstance =
            new EntityInstanceProperty<INAODenominationListeFilter, INAODenominationListeFilterView>();

        public static readonly EntityValueProperty<INAODenominationListeFilter, INAODenominationListeFilterView, string> ContientProperty =
            new EntityValueProperty<INAODenominationListeFilter, INAODenominationListeFilterView, string>("Contient");

        public static readonly EntityValueProperty<INAODenominationListeFilter, INAODenominationListeFilterView, bool> CommunesProductionProperty =
            new EntityValueProperty<INAODenominationListeFilter, INAODenominationListeFilterView, bool>("CommunesProduction");

        /// <summary>
        /// LoadEntities returns an empty list unless this is above zero. With CommunesProduction
        /// false, the denominations found for an id are kept in a static list shared by every
        /// module instance and reused on the next search for that id.
        /// </summary>
        public static readonly EntityValueProperty<INAODenominationListeFilter, INAODenominationListeFilterView, int?> INAOAppellationIdProperty =
            new EntityValueProperty<INAODenominationListeFilter, INAODenominationListeFilterView, int?>("INAOAppellationId");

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
        /// Appellation choisie
        /// </summary>
        public int? INAOAppellationId
        {
            get { return GetValue(INAOAppellationIdProperty); }
            set { SetValue(INAOAppellationIdProperty, value); }
        }
        #endregion
    }
}
