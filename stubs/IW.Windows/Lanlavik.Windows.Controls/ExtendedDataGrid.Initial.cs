// Stands in for the maker's older (2010) control properties of ExtendedDataGrid (Lanlavik.Windows.Controls), which the
// XAML of part 015's import screens sets: its initial value (the list it shows, usually bound to a view's list by
// BindViewList) and whether it escapes the rights' lookup conditions; and its column generation event in the WPF
// Toolkit's type, which the code-behind of those screens handles (raised from WPF's own, on the same column).
using System;
using System.Collections;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    public partial class ExtendedDataGrid
    {
        private EventHandler<Microsoft.Windows.Controls.DataGridAutoGeneratingColumnEventArgs> _autoGeneratingColumn;

        /// <summary>True when the control is not subject to the rights' lookup conditions.</summary>
        public bool NoLookupCondition { get; set; }

        public static DependencyProperty InitialValueProperty
        {
            get { return Proprietes.InitialValueProperty; }
        }

        /// <summary>The list the grid shows.</summary>
        public object InitialValue
        {
            get { return GetValue(InitialValueProperty); }
            set { SetValue(InitialValueProperty, value); }
        }

        /// <summary>Raised for each column the grid generates from its items' properties.</summary>
        public new event EventHandler<Microsoft.Windows.Controls.DataGridAutoGeneratingColumnEventArgs> AutoGeneratingColumn
        {
            add
            {
                if (_autoGeneratingColumn == null)
                    base.AutoGeneratingColumn += RelayerAutoGeneratingColumn;
                _autoGeneratingColumn += value;
            }
            remove
            {
                _autoGeneratingColumn -= value;
                if (_autoGeneratingColumn == null)
                    base.AutoGeneratingColumn -= RelayerAutoGeneratingColumn;
            }
        }

        private void RelayerAutoGeneratingColumn(object sender, System.Windows.Controls.DataGridAutoGeneratingColumnEventArgs e)
        {
            var args = new Microsoft.Windows.Controls.DataGridAutoGeneratingColumnEventArgs(e.PropertyName, e.PropertyType, e.Column) { Cancel = e.Cancel };
            var handler = _autoGeneratingColumn;
            if (handler != null)
                handler(this, args);
            e.Column = args.Column;
            e.Cancel = args.Cancel;
        }

        // the dependency property in a nested class, so that the grid's type loads without building WPF objects
        private static class Proprietes
        {
            public static readonly DependencyProperty InitialValueProperty = DependencyProperty.Register("InitialValue", typeof(object), typeof(ExtendedDataGrid),
                new PropertyMetadata(null, (d, e) => ((ExtendedDataGrid)d).ItemsSource = e.NewValue as IEnumerable));
        }
    }
}
