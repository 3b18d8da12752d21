using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Runtime.InteropServices;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Documents.SaisieGratuite
{
    public class GratuiteView : EntityViewBase<Gratuite>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<Gratuite, GratuiteView> GratuiteViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Gratuite, GratuiteView, System.Guid> IdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Gratuite, GratuiteView, string> CodeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<Gratuite, GratuiteView, string> LibelleProperty;
        static GratuiteView()
        {
            GratuiteViewInstance = new EntityInstanceProperty<Gratuite, GratuiteView>();
            IdProperty = new EntityValueProperty<Gratuite, GratuiteView, System.Guid>("Id");
            CodeProperty = new EntityValueProperty<Gratuite, GratuiteView, string>("Code");
            LibelleProperty = new EntityValueProperty<Gratuite, GratuiteView, string>("Libelle");
        }

        public GratuiteView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id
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
    }
}
