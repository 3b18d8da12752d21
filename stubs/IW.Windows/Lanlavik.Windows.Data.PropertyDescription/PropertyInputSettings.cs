// Stands in for the maker's input settings of a described property (Lanlavik.Windows.Data.PropertyDescription.PropertyBase:
// MinValue, MaxValue, IsNullable, FixedInteger), the view's SetValues and an item module's IsCriticalState: the bounds
// and kind of value an input control accepts; SetValues copies the values of an entity into the view's entity; a module in
// a critical state (its data could not be loaded) is one its form closes.
using System.Reflection;

namespace Lanlavik.Windows.Data.PropertyDescription
{
    public abstract partial class PropertyBase
    {
        /// <summary>Smallest value the input control accepts (none when null).</summary>
        public object MinValue { get; set; }
        /// <summary>Largest value the input control accepts (none when null).</summary>
        public object MaxValue { get; set; }
        /// <summary>False when the input control refuses an empty value.</summary>
        public bool IsNullable { get; set; } = true;
        /// <summary>True when the input control takes whole numbers only.</summary>
        public bool FixedInteger { get; set; }
    }
}

namespace Lanlavik.Windows.Data
{
    public partial class EntityViewBase<TEntity>
    {
        /// <summary>Copies the public values of this entity into the view's entity (which starts an edit when asked), then refreshes the bindings.</summary>
        public void SetValues(TEntity values, bool beginEdit)
        {
            if (values == null || Entity == null) return;
            if (beginEdit && !IsEditing) BeginEdit();
            foreach (PropertyInfo p in typeof(TEntity).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0) p.SetValue(Entity, p.GetValue(values, null), null);
            OnPropertyChanged(string.Empty);
        }
    }
}

namespace Lanlavik.Windows.Data
{
    public abstract partial class UIItemModule<TEntity, TView>
    {
        /// <summary>True once the module could not load what it shows: its form is to close.</summary>
        public bool IsCriticalState { get; set; }
    }
}
