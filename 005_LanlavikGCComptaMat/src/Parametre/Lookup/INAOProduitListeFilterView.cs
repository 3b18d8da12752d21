/*
 * Wraps INAOProduitListeFilter for binding. Its three value descriptors cover Contient,
 * CommunesProduction and InaoDenominationId, each built with its property's name, and each
 * property reads and writes through GetValue and SetValue. The filter's ListeCommunesProduction
 * gets no descriptor, so this view does not expose it.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    public class INAOProduitListeFilterView : EntityViewBase<INAOProduitListeFilter>
    {
        public static readonly EntityInstanceProperty<INAOProduitListeFilter, INAOProduitListeFilterView> INAOProduitLookupFilterViewInstance =
            new EntityInstanceProperty<INAOProduitListeFilter, INAOProduitListeFilterView>();

        public static readonly EntityValueProperty<INAOProduitListeFilter, INAOProduitListeFilterView, string> ContientProperty =
            new EntityValueProperty<INAOProduitListeFilter, INAOProduitListeFilterView, string>("Contient");

        public static readonly EntityValueProperty<INAOProduitListeFilter, INAOProduitListeFilterView, bool> CommunesProductionProperty =
            new EntityValueProperty<INAOProduitListeFilter, INAOProduitListeFilterView, bool>("CommunesProduction");

        public static readonly EntityValueProperty<INAOProduitListeFilter, INAOProduitListeFilterView, int?> InaoDenominationIdProperty =
            new EntityValueProperty<INAOProduitListeFilter, INAOProduitListeFilterView, int?>("InaoDenominationId");

        #region Propriétés associées
        /// <summary>
        /// Searched text, stored as given with no trimming or case change in this view.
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
        /// Nullable, so an unchosen denomination is stored as null rather than as zero.
        /// </summary>
        public int? InaoDenominationId
        {
            get { return GetValue(InaoDenominationIdProperty); }
            set { SetValue(InaoDenominationIdProperty, value); }
        }
        #endregion
    }
}
