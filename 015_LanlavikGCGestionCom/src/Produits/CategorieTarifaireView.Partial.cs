using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
    public class CategorieTarifaireView : Lanlavik.Windows.Data.EntityViewBase<CategorieTarifaire>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return base.GetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty); }
            set { base.SetValue<Guid>((IInputPropertyDescriptor<Guid>)IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Code
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)CodeProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)CodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get { return base.GetValue<string>((IInputPropertyDescriptor<string>)LibelleProperty); }
            set { base.SetValue<string>((IInputPropertyDescriptor<string>)LibelleProperty, value); }
        }

        public CategorieTarifaireView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CategorieTarifaire, CategorieTarifaireView> CategorieTarifaireViewInstance = new EntityInstanceProperty<CategorieTarifaire, CategorieTarifaireView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CategorieTarifaire, CategorieTarifaireView, Guid> IdProperty = new EntityValueProperty<CategorieTarifaire, CategorieTarifaireView, Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CategorieTarifaire, CategorieTarifaireView, string> CodeProperty = new EntityValueProperty<CategorieTarifaire, CategorieTarifaireView, string>("Code");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CategorieTarifaire, CategorieTarifaireView, string> LibelleProperty = new EntityValueProperty<CategorieTarifaire, CategorieTarifaireView, string>("Libelle");
    }
}
