using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Lanlavik.GC.Common
{
    /// <summary>
    /// The menu tree of a GC record screen (XAML names it gc:MenuTreeViewControl): it shows the nodes of
    /// the MenuTreeViewModule of the screen's module (its DataContext's MenuTreeViewModule) and makes the
    /// node the user picks the module's current node.
    /// </summary>
    public class MenuTreeViewControl : TreeView
    {
        public static readonly DependencyProperty ModuleProperty = DependencyProperty.Register(
            "Module", typeof(MenuTreeViewModule), typeof(MenuTreeViewControl), new PropertyMetadata(null, OnModuleChanged));

        public MenuTreeViewControl()
        {
            SetBinding(ModuleProperty, new Binding("MenuTreeViewModule"));
            SelectedItemChanged += (s, e) =>
            {
                var element = e.NewValue as Lanlavik.GC.Common.MenuTreeView.MenuTreeViewItemUIView;
                if (Module != null && element != null && !element.EstParentSansContenu)
                {
                    Module.ElementCourant = element;
                }
            };
        }

        public MenuTreeViewModule Module
        {
            get { return (MenuTreeViewModule)GetValue(ModuleProperty); }
            set { SetValue(ModuleProperty, value); }
        }

        private static void OnModuleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (MenuTreeViewControl)d;
            var module = e.NewValue as MenuTreeViewModule;
            control.ItemsSource = module == null ? null : module.ElementsRacines;
            if (module != null)
            {
                control.SetBinding(VisibilityProperty, new Binding("VisibiliteTreeView") { Source = module });
            }
        }
    }
}
