// Stands in for the maker's UIControl.CreateDataLink on FunctionManager's right override: ties an element's right
// (attached property OverrideRightType, registered here as WPF holds it) to a property of the control, and the element
// follows the right as FunctionManager.SetOverrideRightType applies it.
using System.Windows;
using System.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;

namespace Lanlavik.Windows
{
    public partial class UIControl
    {
        protected void CreateDataLink(DependencyObject element, RightTypeOverrideProperty property, string path)
        {
            BindingOperations.SetBinding(element, DroitsSurcharges.Propriete, new Binding(path) { Source = this, Mode = BindingMode.OneWay });
        }

        // Holds the attached property (a WPF static) apart from UIControl's own statics.
        private static class DroitsSurcharges
        {
            internal static readonly DependencyProperty Propriete = DependencyProperty.RegisterAttached(
                FunctionManager.OverrideRightTypeProperty.Name, typeof(RightType), typeof(DroitsSurcharges),
                new PropertyMetadata(RightType.Allow, (d, e) => FunctionManager.SetOverrideRightType(d, (RightType)e.NewValue)));
        }
    }
}
