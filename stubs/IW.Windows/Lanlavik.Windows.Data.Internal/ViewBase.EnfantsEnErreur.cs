// Stands in for the maker's error state of a view and of the views it holds (ViewBase.Owner, the view holding this one;
// EntityInstancePropertyValidatingEventArgs.IsChildInError, whether a view of one of its lists is in error): a view is in
// error when its own violations, or those its properties' last changes left, hold an error.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;

namespace Lanlavik.Windows.Data.Internal
{
    internal interface IVueEnErreur
    {
        bool EstEnErreur { get; }
        bool EnfantEnErreur { get; }
    }

    public abstract partial class ViewBase<TEntity> : IVueEnErreur
    {
        /// <summary>The view holding this one (in one of its lists or references), if any.</summary>
        public object Owner { get { return ParentView; } }

        bool IVueEnErreur.EstEnErreur
        {
            get
            {
                return Violations.Any(v => v.Level == BusinessViolationLevel.Error)
                    || PropertiesViolations.Any(p => p.Value && p.Key.Any(v => v.Level == BusinessViolationLevel.Error));
            }
        }

        /// <summary>Whether a view of one of this view's lists, or of theirs, is in error.</summary>
        bool IVueEnErreur.EnfantEnErreur
        {
            get
            {
                foreach (object valeur in ViewValues.Values.ToList())
                {
                    if (valeur == null || !valeur.GetType().IsGenericType || valeur.GetType().GetGenericTypeDefinition() != typeof(KeyValuePair<,>))
                        continue;
                    var liste = valeur.GetType().GetProperty("Value").GetValue(valeur, null) as IEnumerable;
                    if (liste == null) continue;
                    foreach (var vue in liste.OfType<IVueEnErreur>())
                    {
                        if (vue.EstEnErreur || vue.EnfantEnErreur) return true;
                    }
                }
                return false;
            }
        }
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public partial class EntityInstancePropertyValidatingEventArgs<TEntity, TView>
    {
        /// <summary>Whether a view of one of the validated view's lists is in error.</summary>
        public bool IsChildInError
        {
            get
            {
                var vue = EntityView as Lanlavik.Windows.Data.Internal.IVueEnErreur;
                return vue != null && vue.EnfantEnErreur;
            }
        }
    }
}
