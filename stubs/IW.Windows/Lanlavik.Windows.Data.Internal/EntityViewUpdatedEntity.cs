// Stands in for the framework's stored state of an edited view's entity (EntityViewBase.UpdatedEntity): during an edit, a
// copy of the entity holding the values it had when the edit began (the stored ones); outside an edit, the entity itself.
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        internal Dictionary<PropertyInfo, object> ValeursAvantEdition { get { return _valuesBeforeEdit; } }
    }
}

namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        public TEntity UpdatedEntity
        {
            get
            {
                var valeurs = ValeursAvantEdition;
                if (Entity == null || valeurs == null) return Entity;
                var copie = (TEntity)FormatterServices.GetUninitializedObject(Entity.GetType());
                foreach (PropertyInfo propriete in Entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (!propriete.CanRead || !propriete.CanWrite || propriete.GetIndexParameters().Length > 0) continue;
                    object valeur;
                    propriete.SetValue(copie, valeurs.TryGetValue(propriete, out valeur) ? valeur : propriete.GetValue(Entity, null), null);
                }
                return copie;
            }
        }
    }
}
