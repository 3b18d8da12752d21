// Stands in for the maker's instance description of a view (EntityInstanceProperty<TEntity, TView>):
// the events a view raises for its whole entity: default values of a new entity, and validation.
using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityInstanceProperty<TEntity, TView> where TEntity : class where TView : ViewBase<TEntity>
    {
        public event EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TView>> SetDefaultValues;
        public event EventHandler<EntityInstancePropertyValidatingEventArgs<TEntity, TView>> Validating;

        /// <summary>Fills a new entity with its default values.</summary>
        public void OnSetDefaultValues(TView view, TEntity newEntity)
        {
            if (SetDefaultValues != null) SetDefaultValues(this, new EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TView>(view, newEntity));
        }

        /// <summary>Validates the view's entity; the violations go into the returned result.</summary>
        public BusinessResult Validate(TView view)
        {
            var e = new EntityInstancePropertyValidatingEventArgs<TEntity, TView>(view, new BusinessResult());
            if (Validating != null) Validating(this, e);
            if (e.BusinessResult.IsSuccess) OnValidated(view);
            return e.BusinessResult;
        }
    }

    public partial class EntityInstancePropertySetDefaultValuesEventArgs<TEntity, TView> : EntityInstancePropertyBaseEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public EntityInstancePropertySetDefaultValuesEventArgs(TView view, TEntity newEntity) { EntityView = view; NewEntity = newEntity; }
        public TEntity NewEntity { get; private set; }
    }

    public partial class EntityInstancePropertyValidatingEventArgs<TEntity, TView> : EntityInstancePropertyBaseEventArgs<TEntity, TView>
        where TEntity : class where TView : ViewBase<TEntity>
    {
        public EntityInstancePropertyValidatingEventArgs(TView view, BusinessResult result) { EntityView = view; BusinessResult = result; }
        public BusinessResult BusinessResult { get; private set; }
    }
}
