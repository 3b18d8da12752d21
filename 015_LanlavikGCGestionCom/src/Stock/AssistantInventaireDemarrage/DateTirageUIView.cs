using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Stock.AssistantInventaireDemarrage
{
    /// <summary>
    /// Entité dont la classe DateTirageUI est la vue
    /// Cette entité représente une date, c'est tout.
    /// </summary>
    public class DateTirageUIView : EntityViewBase<DateTirageUI>
    {
        ///<summary>
        /// Properties
        ///</summary>
        [SuppressMessage("Microsoft.Design", "CA1052:StaticHolderTypesShouldBeSealed", Justification = "Pattern propre aux couches UI de l'architecture IntegraSphere")]
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<DateTirageUI, DateTirageUIView> DateTirageUIViewInstance = new EntityInstanceProperty<DateTirageUI, DateTirageUIView>();
        [SuppressMessage("Microsoft.Readability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Pattern propre aux couches UI de l'architecture IntegraSphere")]
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DateTirageUI, DateTirageUIView, DateTime?> DateProperty = new EntityValueProperty<DateTirageUI, DateTirageUIView, DateTime?>("Date");
        [SuppressMessage("Microsoft.Readability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Pattern propre aux couches UI de l'architecture IntegraSphere")]
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<DateTirageUI, DateTirageUIView, Guid> IdProperty = new EntityValueProperty<DateTirageUI, DateTirageUIView, Guid>("Id");

        ///<summary>
        /// Accessors
        ///</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.DateTime? Date 
        { 
            get { return GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id 
        { 
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public DateTirageUIView(){}
    }
}
