// Stands in for the maker's UIControl.CreateDataLink: ties a property of one of the control's elements to a property of the
// control itself (named as registered), both ways.
using System.Windows;
using System.Windows.Data;

namespace Lanlavik.Windows
{
    public partial class UIControl
    {
        protected void CreateDataLink(DependencyObject element, DependencyProperty property, string path)
        {
            BindingOperations.SetBinding(element, property, new Binding(path) { Source = this, Mode = BindingMode.TwoWay, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
        }
    }
}
