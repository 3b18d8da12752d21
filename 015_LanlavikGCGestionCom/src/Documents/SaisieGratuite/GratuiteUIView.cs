using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Runtime.InteropServices;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Documents.SaisieGratuite
{
    public class GratuiteUIView : EntityViewBase<GratuiteUI>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<GratuiteUI, GratuiteUIView> GratuiteUIViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<GratuiteUI, GratuiteUIView, string> CodeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<GratuiteUI, GratuiteUIView, string> LibelleProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityReferenceProperty<GratuiteUI, GratuiteUIView, Gratuite, GratuiteView> GratuiteProperty;
        static GratuiteUIView()
        {
            GratuiteUIViewInstance = new EntityInstanceProperty<GratuiteUI, GratuiteUIView>();
            CodeProperty = new EntityValueProperty<GratuiteUI, GratuiteUIView, string>("Code");
            LibelleProperty = new EntityValueProperty<GratuiteUI, GratuiteUIView, string>("Libelle");
            GratuiteProperty = new EntityReferenceProperty<GratuiteUI, GratuiteUIView, Gratuite, GratuiteView>("Gratuite");
            GratuiteUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<GratuiteUI, GratuiteUIView>>(GratuiteUIViewInstance_SetDefaultValues);
            GratuiteUIViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<GratuiteUI, GratuiteUIView>>(GratuiteUIViewInstance_Validating);
        }

        private static void GratuiteUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<GratuiteUI, GratuiteUIView> e)
        {
            CodeProperty.MaxLength = 5;
            LibelleProperty.MaxLength = 90;
        }

        private static void GratuiteUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<GratuiteUI, GratuiteUIView> e)
        {
            if ((StringHelper.IsNullOrEmpty(e.EntityView.Code) || StringHelper.IsNullOrEmpty(e.EntityView.Code.Trim())))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[CodeProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Gratuite.CodeObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Gratuite.CodeObligatoire);
            }
            if ((StringHelper.IsNullOrEmpty(e.EntityView.Libelle) || StringHelper.IsNullOrEmpty(e.EntityView.Libelle.Trim())))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[LibelleProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Gratuite.LibelleObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Gratuite.LibelleObligatoire);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get
            {
                return base.GetValue(CodeProperty);
            }
            set
            {
                base.SetValue(CodeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get
            {
                return base.GetValue(LibelleProperty);
            }
            set
            {
                base.SetValue(LibelleProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public GratuiteView Gratuite
        {
            get
            {
                return base.GetValue(GratuiteProperty);
            }
        }
    }
}
