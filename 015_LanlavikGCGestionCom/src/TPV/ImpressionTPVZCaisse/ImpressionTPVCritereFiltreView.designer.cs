#pragma warning disable 1591 // remove warning about missing XML comments
#pragma warning disable 0108 // disable hiding base type member
#pragma warning disable 0114 // disable missing new in derived member
namespace Lanlavik.GC.GestionCom.TPV.ImpressionTPVZCaisse {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    
    
    /// <summary>
    /// Vue d'entité (ou <ClassDescription>ImpressionTPVCritereFiltre.Description</ClassDescription>).
    /// Cette vue dérive de la classe <see cref="ImpressionTPVCritereFiltre"/>.
    /// </summary>
    public class ImpressionTPVCritereFiltreView : EntityViewBase<ImpressionTPVCritereFiltre> {
        
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView> ImpressionTPVCritereFiltreViewInstance = new EntityInstanceProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, System.Nullable<System.DateTime>> DateDebutProperty = new EntityValueProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, System.Nullable<System.DateTime>>("DateDebut");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateDebut {
            get {
                return this.GetValue(DateDebutProperty);
            }
            set {
                this.SetValue(DateDebutProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, System.Nullable<System.DateTime>> DateFinProperty = new EntityValueProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, System.Nullable<System.DateTime>>("DateFin");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> DateFin {
            get {
                return this.GetValue(DateFinProperty);
            }
            set {
                this.SetValue(DateFinProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, string> ModeReglementEspeceCodeProperty = new EntityValueProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, string>("ModeReglementEspeceCode");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string ModeReglementEspeceCode {
            get {
                return this.GetValue(ModeReglementEspeceCodeProperty);
            }
            set {
                this.SetValue(ModeReglementEspeceCodeProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, System.Guid> ListeSocieteProperty = new EntityListPrimitiveProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, System.Guid>("ListeSociete");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeSociete {
            get {
                return this.GetValue(ListeSocieteProperty);
            }
            set {
                this.SetValue(ListeSocieteProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, System.Guid> ListeSiteProperty = new EntityListPrimitiveProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, System.Guid>("ListeSite");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<System.Guid> ListeSite {
            get {
                return this.GetValue(ListeSiteProperty);
            }
            set {
                this.SetValue(ListeSiteProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListPrimitiveProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, string> ListeModeReglementProperty = new EntityListPrimitiveProperty<ImpressionTPVCritereFiltre, ImpressionTPVCritereFiltreView, string>("ListeModeReglement");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Collections.Generic.IList<string> ListeModeReglement {
            get {
                return this.GetValue(ListeModeReglementProperty);
            }
            set {
                this.SetValue(ListeModeReglementProperty, value);
            }
        }
    }
}
#pragma warning restore 1591
