// Stands in for the maker's data object of the older view generation (Lanlavik.Windows.Data.DataObject: every
// view, as that generation's registration callbacks see it) and its view-property metadata
// (Lanlavik.Windows.Data.ViewProperty.Register().Notify(...): callbacks run after each change of the value).
using System;
using System.Collections.Generic;

namespace Lanlavik.Windows.Data
{
    public interface DataObject { }

    public static class ViewProperty
    {
        public static ViewPropertyMetadata Register() { return new ViewPropertyMetadata(); }
    }

    public sealed class ViewPropertyMetadata
    {
        internal readonly List<Action<DataObject>> Notifications = new List<Action<DataObject>>();

        /// <summary>Runs the callback on the view after each change of the value.</summary>
        public ViewPropertyMetadata Notify(Action<DataObject> callback)
        {
            if (callback != null) Notifications.Add(callback);
            return this;
        }
    }
}

namespace Lanlavik.Windows.Data.Internal
{
    public abstract partial class ViewBase<TEntity> : DataObject
    {
        /// <summary>The registry of the property fields that the older generation's views register (by view type and field name).</summary>
        public static readonly PropertyDescription.PropertyFieldDefinitionRegistry PropertyFieldDefinitionRegistryProperty = new PropertyDescription.PropertyFieldDefinitionRegistry();

        /// <summary>The registry of the instance descriptions that the older generation's views register.</summary>
        public static readonly PropertyDescription.PropertyFieldDefinitionRegistry EntityInstancePropertyFieldDefinitionRegistryProperty = new PropertyDescription.PropertyFieldDefinitionRegistry();

        /// <summary>Tells the bindings that the item shown for the named property (its value and visibility) must be read again.</summary>
        public void syncItemVisibility(string propertyName)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
