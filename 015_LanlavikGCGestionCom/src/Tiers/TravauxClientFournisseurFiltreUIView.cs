/*
 * Generic base view for customer and supplier work filters. It exposes the filter entity and the
 * selected free values as read-only reference properties, each backed by a static property
 * descriptor. The type parameters tie together the UI entity, the filter entity it wraps and the
 * view over that filter, so derived views only pick concrete types.
 */
using Lanlavik.GC.GestionCom.Tiers.TravauxClientFournisseur;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.GC.GestionCom.Tiers
{
    public class TravauxClientFournisseurFiltreUIView<TEntityUI, TEntity, TView> : EntityViewBase<TEntityUI>
        where TEntityUI : TravauxClientFournisseurFiltreUI<TEntity>, new()
        where TEntity : class, IClientFournisseurFiltre, new()
        where TView : EntityViewBase<TEntity>
    {
        /// <summary>
        /// Each combination of type arguments gets its own copy of these static descriptors, since
        /// static fields belong to the closed generic type.
        /// </summary>
        public static readonly EntityInstanceProperty<TravauxClientFournisseurFiltreUIView < TEntityUI, TEntity, TView >> TravauxClientFiltreUIViewInstance =
            new EntityInstanceProperty<TravauxClientFournisseurFiltreUIView<TEntityUI, TEntity, TView>>();

        /// <summary>
        /// Contient le filtre des champs du grid.
        /// </summary>
        public static readonly EntityReferenceProperty<TravauxClientFournisseurFiltreUIView<TEntityUI, TEntity, TView>, TEntity, TView> TravauxClientFournisseurFiltreProperty =
            new EntityReferenceProperty<TravauxClientFournisseurFiltreUIView<TEntityUI, TEntity, TView>, TEntity, TView>("TravauxClientFournisseurFiltre");

        /// <summary>
        /// Contient le filtre des champs du grid.
        /// </summary>
        public TView TravauxClientFournisseurFiltre
        {
            // No setter is exposed; the value is read from the property store through the
            // descriptor declared above.
            get
            {
                return GetValue(TravauxClientFournisseurFiltreProperty);
            }
        }

        /// <summary>
        /// Contient la sélections des valeurs libres.
        /// </summary>
        public static readonly EntityReferenceProperty<TravauxClientFournisseurFiltreUIView<TEntityUI, TEntity, TView>, ListeValeursLibresTravauxTiers, ListeValeursLibresTravauxTiersView> ListeValeursLibresTravauxTiersProperty =
            new EntityReferenceProperty<TravauxClientFournisseurFiltreUIView<TEntityUI, TEntity, TView>, ListeValeursLibresTravauxTiers, ListeValeursLibresTravauxTiersView>("ListeValeursLibresTravauxTiers");

        /// <summary>
        /// Contient la sélections des valeurs libres.
        /// </summary>
        public ListeValeursLibresTravauxTiersView ListeValeursLibresTravauxTiers
        {
            get
            {
                // Also read-only; the selection is reached through the descriptor rather than
                // stored in a field of this class.
                return GetValue(ListeValeursLibresTravauxTiersProperty);
            }
        }
    }
}
