using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.TPV.SaisieMvtEspece
{
    public class TPVMvtEspeceSensView : EntityViewBase<TPVMvtEspeceSens>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<TPVMvtEspeceSens, TPVMvtEspeceSensView> TPVMvtEspeceSensViewInstance =
            new EntityInstanceProperty<TPVMvtEspeceSens, TPVMvtEspeceSensView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspeceSens, TPVMvtEspeceSensView, ReglementCst.SensMvtEspece> IdProperty =
            new EntityValueProperty<TPVMvtEspeceSens, TPVMvtEspeceSensView, ReglementCst.SensMvtEspece>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<TPVMvtEspeceSens, TPVMvtEspeceSensView, string> LibelleProperty =
            new EntityValueProperty<TPVMvtEspeceSens, TPVMvtEspeceSensView, string>("Libelle");

        public TPVMvtEspeceSensView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ReglementCst.SensMvtEspece Id
        {
            get { return GetValue<ReglementCst.SensMvtEspece>(IdProperty); }
            set { SetValue<ReglementCst.SensMvtEspece>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle
        {
            get { return GetValue<string>(LibelleProperty); }
            set { SetValue<string>(LibelleProperty, value); }
        }
    }
}
