/*
 * Hosts the preferred products list for the point of sale. PontListView exposes the inner
 * xExtendedListView as a dependency property, so bindings outside the control can reach it.
 * SelectionArticleCommand is a bindable command for choosing an article. Module is the DataContext
 * cast to ProduitsPreferentielsModule, and is null for any other DataContext.
 */
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.ProduitsPreferentiels;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using System;
using System.Windows;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class ProduitsPreferentielsControl : UIControl
    {
        public static readonly DependencyProperty PontListViewProperty = DependencyProperty.Register("PontListView", typeof(object), typeof(ProduitsPreferentielsControl), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SelectionArticleCommandProperty = DependencyProperty.Register("SelectionArticleCommand", typeof(ViewCommand), typeof(ProduitsPreferentielsControl), new PropertyMetadata(null));

        public ProduitsPreferentielsControl()
        {
            InitializeComponent();
            // Set after InitializeComponent, since xExtendedListView exists only once the XAML has
            // been loaded.
            PontListView = xExtendedListView;
        }

        public ProduitsPreferentielsModule Module
        {
            get { return DataContext as ProduitsPreferentielsModule; }
        }

        public object PontListView
        {
            get { return GetValue(PontListViewProperty); }
            set { SetValue(PontListViewProperty, value); }
        }

        public ViewCommand SelectionArticleCommand
        {
            get
            {
                return (ViewCommand)GetValue(SelectionArticleCommandProperty);
            }
            set
            {
                SetValue(SelectionArticleCommandProperty, value);
            }
        }
    }
}
