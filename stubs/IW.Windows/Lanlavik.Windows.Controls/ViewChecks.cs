// Stands in for the maker's input-character filter setting of a described property (Lanlavik.Windows.Controls.FilterCharMode,
// PropertyBase.FilterCharMode: how the input controls treat the property's FilterChar), the entity-scope form of a
// view value with its default (the default itself: stubs/IW.Windows/Lanlavik.Windows.Data.PropertyDescription), and a view's CheckBusinessError: a business error of a kind, with its message taken from the
// resources (formatted with the arguments), tied to a property when one is named, is shown to the user as a result.
using System;
using System.Linq.Expressions;
using Lanlavik.Data;

namespace Lanlavik.Windows.Controls
{
    /// <summary>How an input control treats its filter characters. No file shows the members' codes: the names are the files'.</summary>
    public enum FilterCharMode
    {
        Native, Filter, Include, Exclude, Allow, AlphaNumeric, EnablingRightAlt, HardFilter, Imputation, IncludeExclude,
        IncludedAnywhere, OnlyAccepted, Permitted, Remove,
    }
}

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public abstract partial class PropertyBase
    {
        /// <summary>How the input controls of the property treat its FilterChar.</summary>
        public Lanlavik.Windows.Controls.FilterCharMode FilterCharMode { get; set; }
    }
}

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity>
    {
        public partial class ViewValueProperty<TView, T>
        {
            public ViewValueProperty(string name, T defaultValue) : base(name, defaultValue) { }
            public ViewValueProperty(string name, T defaultValue, PropertyDescription.ViewPropertyOptions options) : base(name, defaultValue, options) { }
        }

        /// <summary>Shows a business error of this kind, its message read from the resources and formatted with the arguments.</summary>
        public void CheckBusinessError(int errorKind, string message, params object[] args)
        {
            var result = new BusinessResult();
            result.AddError(errorKind, ApplicationResources.Instance.GetString(message), args);
            ThrowBusinessResult(result);
        }

        /// <summary>Shows a business error of this kind on the property, its message read from the resources and formatted with the arguments.</summary>
        public void CheckBusinessError<T>(Expression<Func<T>> property, int errorKind, string message, params object[] args)
        {
            var result = new BusinessResult();
            result.AddError(property, errorKind, ApplicationResources.Instance.GetString(message), args);
            ThrowBusinessResult(result);
        }
    }
}
