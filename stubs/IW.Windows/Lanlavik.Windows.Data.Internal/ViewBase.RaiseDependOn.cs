// Stands in for the maker's view base (Lanlavik.Windows.Data.Internal.ViewBase<TEntity>.RaiseDependOn): a view tells its
// bindings that the properties marked [DependOn] a name changed (a value not kept in a described property changed).
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        /// <summary>Tells the bindings that each property [DependOn] this name changed.</summary>
        protected virtual void RaiseDependOn(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler == null) return;
            foreach (var dependent in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .Where(p => p.GetCustomAttributes(typeof(DependOnAttribute), true).Cast<DependOnAttribute>().Any(a => a.PropertyNames.Contains(propertyName))))
            {
                handler(this, new PropertyChangedEventArgs(dependent.Name));
            }
        }
    }
}
