// Stands in for more of the maker's lookup layer (Lanlavik.Windows.Lookups.Internal.ILookupModule: a lookup module seen without
// its type arguments) and of its controls (UIFormLookupControl's display options, ExtendedButton's kind).
using System.Collections;
using System.Windows;

namespace Lanlavik.Windows.Lookups.Internal
{
    public partial interface ILookupModule
    {
        /// <summary>The items found by the last load.</summary>
        IList Items { get; }
    }

    public abstract partial class UILookupModuleBase<TSelf, TEntity, TView, TKey, TParams, TParamsView> : ILookupModule
    {
        IList ILookupModule.Items { get { return Items; } }
    }
}

namespace Lanlavik.Windows.Controls
{
    public partial class UIFormLookupControl
    {
        public static readonly DependencyProperty FilterVisibilityProperty = DependencyProperty.Register("FilterVisibility", typeof(Visibility), typeof(UIFormLookupControl), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty DetailsVisibilityProperty = DependencyProperty.Register("DetailsVisibility", typeof(Visibility), typeof(UIFormLookupControl), new PropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty IsWideListProperty = DependencyProperty.Register("IsWideList", typeof(bool), typeof(UIFormLookupControl), new PropertyMetadata(true));

        /// <summary>Whether the lookup's filters are shown.</summary>
        public Visibility FilterVisibility { get { return (Visibility)GetValue(FilterVisibilityProperty); } set { SetValue(FilterVisibilityProperty, value); } }
        /// <summary>Whether the lookup's details are shown.</summary>
        public Visibility DetailsVisibility { get { return (Visibility)GetValue(DetailsVisibilityProperty); } set { SetValue(DetailsVisibilityProperty, value); } }
        /// <summary>Whether the list takes the lookup's whole width.</summary>
        public bool IsWideList { get { return (bool)GetValue(IsWideListProperty); } set { SetValue(IsWideListProperty, value); } }
    }

    /// <summary>The kind of a button, which its style shows.</summary>
    public enum ExtendedButtonType
    {
        Normal,
        Cancel,
    }

    public partial class ExtendedButton
    {
        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(ExtendedButtonType), typeof(ExtendedButton), new PropertyMetadata(ExtendedButtonType.Normal));

        public ExtendedButtonType Type { get { return (ExtendedButtonType)GetValue(TypeProperty); } set { SetValue(TypeProperty, value); } }
    }
}
