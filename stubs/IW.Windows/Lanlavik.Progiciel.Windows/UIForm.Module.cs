// Stands in for the maker's bindable form module (Lanlavik.Progiciel.Windows.UIForm.Module, set in XAML as
// Module="{Binding Path=Module}"): a module given to the form this way becomes the form's module.
using System.Windows;

namespace Lanlavik.Progiciel.Windows
{
    public partial class UIForm
    {
        public static readonly DependencyProperty ModuleProperty = DependencyProperty.Register("Module", typeof(object), typeof(UIForm),
            new PropertyMetadata(null, (d, e) => { var form = (UIForm)d; if (e.NewValue != null && e.NewValue != form._module) form.InternalModule = e.NewValue; }));

        /// <summary>The form's module, as its XAML binds it.</summary>
        public object Module
        {
            get { return GetValue(ModuleProperty); }
            set { SetValue(ModuleProperty, value); }
        }
    }
}
