// Stands in for the maker's write of a view's value through its untyped description (ViewBase.SetValue(PropertyBase, value)),
// as a change handler does with the description its event gives (UpdatablePropertyChangedEventArgs.Property): the value goes
// through the description's own write, with its checks and change events.
using System;
using System.Reflection;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public void SetValue(PropertyBase property, object value)
        {
            if (property == null) throw new ArgumentNullException("property");
            MethodInfo ecrire = property.GetType().GetMethod("Write", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null,
                new[] { typeof(object), property.GetType().GetMethod("Read", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new[] { typeof(object) }, null).ReturnType }, null);
            try
            {
                ecrire.Invoke(property, new[] { (object)this, value });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }
    }
}
