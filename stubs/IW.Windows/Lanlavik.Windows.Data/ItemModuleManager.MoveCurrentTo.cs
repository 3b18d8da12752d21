// Stands in for the maker's item-module manager (Lanlavik.Windows.Data.UIItemModule<,>.ItemModuleManager.MoveCurrentTo(object)):
// a form's parameter, given as an object, made the module's current entity when it is one; anything else is refused.
using System;

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        public partial class ItemModuleManager
        {
            public void MoveCurrentTo(object entity)
            {
                if (!(entity is TEntity))
                {
                    throw new ArgumentException("The item is not a " + typeof(TEntity).Name + ".", "entity");
                }
                MoveCurrentTo((TEntity)entity);
            }
        }
    }
}
