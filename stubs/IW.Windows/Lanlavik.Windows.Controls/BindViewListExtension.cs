// Stands in for the maker's older (2010) XAML markup extension BindViewList (Lanlavik.Windows.Controls): binds a
// control's value to a list of a view, the list ListName of the view instance EntityInstance of the control's data
// context.
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanlavik.Windows.Controls
{
    public class BindViewListExtension : MarkupExtension
    {
        public string EntityInstance { get; set; }

        public string ListName { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            string chemin = string.IsNullOrEmpty(EntityInstance) ? ListName : EntityInstance + "." + ListName;
            return new Binding(chemin).ProvideValue(serviceProvider);
        }
    }
}
