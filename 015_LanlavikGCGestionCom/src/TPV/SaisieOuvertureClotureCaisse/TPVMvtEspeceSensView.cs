// This code has been generated using the Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator.
// Any changes made to this file will be lost when the code is regenerated.

namespace Lanlavik.GC.GestionCom.TPV.SaisieOuvertureClotureCaisse {
    
    
    /// <summary>
    /// <see cref="EntityViewBase"/> for <see cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens"/>.
    /// </summary>
    public class TPVMvtEspeceSensView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens> {
        /// <summary>
        /// The cached <see cref="EntityInstanceProperty"/> instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView> TPVMvtEspeceSensViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView>();
        
        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens"/> and <see cref="Id"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView, Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView, Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece>("Id");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens"/> and <see cref="Libelle"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView, string> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView, string>("Libelle");
        
        /// <summary>
        /// Initializes a new instance of the TPVMvtEspeceSensView class.
        /// </summary>
        public TPVMvtEspeceSensView() {
        }
        
        /// <summary>
        /// Gets or sets the Id value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece Id {
            get {
                return base.GetValue<Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece>(IdProperty);
            }
            set {
                base.SetValue<Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece>(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Libelle value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Libelle {
            get {
                return base.GetValue<string>(LibelleProperty);
            }
            set {
                base.SetValue<string>(LibelleProperty, value);
            }
        }
    }
}
