// Stands in for the maker's grid lookup column (Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn.Kind): the lookup
// kind the column's lookup is opened with, a dependency property a screen may set from its code.
using System.Windows;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGridLookupColumn
    {
        public static readonly DependencyProperty KindProperty =
            DependencyProperty.Register("Kind", typeof(LookupKind), typeof(ExtendedDataGridLookupColumn), new PropertyMetadata(null));

        public LookupKind Kind
        {
            get { return (LookupKind)GetValue(KindProperty); }
            set { SetValue(KindProperty, value); }
        }
    }
}
