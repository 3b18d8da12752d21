using System;
using System.Windows;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Text;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.ObjectLinking;
using Localization = GC.GestionCom.GestionCom_Resources.GlobalResources;
namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe ViewModel GrapheValeurUIView.
    /// </summary>
    public class GrapheValeurUIView : Lanlavik.Windows.Data.EntityViewBase<GrapheValeurUI>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] public static readonly EntityInstanceProperty<GrapheValeurUI, GrapheValeurUIView> GrapheValeurUIViewInstance = new EntityInstanceProperty<GrapheValeurUI, GrapheValeurUIView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Id
{
            get
            {
                return base.GetValue(IdProperty);
            }
            set
            {
                base.SetValue(IdProperty, value);
            }
        }        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly EntityValueProperty<GrapheValeurUI, GrapheValeurUIView, string> IdProperty = new EntityValueProperty<GrapheValeurUI, GrapheValeurUIView, string>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Legende
        {
            get
            {
                return base.GetValue(LegendeProperty);
            }
            set
            {
                base.SetValue(LegendeProperty, value);
            }
        }        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly EntityValueProperty<GrapheValeurUI, GrapheValeurUIView, string> LegendeProperty = new EntityValueProperty<GrapheValeurUI, GrapheValeurUIView, string>("Legende");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public decimal? Valeur
        {
            get
            {
                return base.GetValue(ValeurProperty);
            }
            set
            {
                base.SetValue(ValeurProperty, value);
            }
        }        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly EntityValueProperty<GrapheValeurUI, GrapheValeurUIView, decimal?> ValeurProperty = new EntityValueProperty<GrapheValeurUI, GrapheValeurUIView, decimal?>("Valeur");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Infobulle
        {
            get
            {
                return base.GetValue(InfobulleProperty);
            }
            set
            {
                base.SetValue(InfobulleProperty, value);
            }
        }        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")] 
        public static readonly EntityValueProperty<GrapheValeurUI, GrapheValeurUIView, string> InfobulleProperty = new EntityValueProperty<GrapheValeurUI, GrapheValeurUIView, string>("Infobulle");
    }
}
