// This code has been generated using the Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator.
// Any changes made to this file will be lost when the code is regenerated.

namespace Lanlavik.GC.GestionCom.TPV.SaisieOuvertureClotureCaisse {
    
    
    /// <summary>
    /// <see cref="EntityViewBase"/> for <see cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/>.
    /// </summary>
    public class TPVMvtEspeceView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece> {
        /// <summary>
        /// The cached <see cref="EntityInstanceProperty"/> instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView> TPVMvtEspeceViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView>();
        
        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="CaisseId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid> CaisseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid>("CaisseId");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="CategorieId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid> CategorieIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid>("CategorieId");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="CollaborateurId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid> CollaborateurIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid>("CollaborateurId");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="Commentaire"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, string> CommentaireProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, string>("Commentaire");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="Dt"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<System.DateTime>> DtProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<System.DateTime>>("Dt");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="EtatSynchroId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, Lanlavik.GC.Common.CommonCst.EtatSynchro> EtatSynchroIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, Lanlavik.GC.Common.CommonCst.EtatSynchro>("EtatSynchroId");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="Id"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid>("Id");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="JourneeCaisseId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid> JourneeCaisseIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid>("JourneeCaisseId");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="Libelle"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, string> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, string>("Libelle");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="Montant"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<decimal>> MontantProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<decimal>>("Montant");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="Quantite"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<decimal>> QuantiteProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<decimal>>("Quantite");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="SensId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece> SensIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece>("SensId");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="SocieteId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid> SocieteIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Guid>("SocieteId");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="TauxTva"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<decimal>> TauxTvaProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<decimal>>("TauxTva");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="TypeMvtEspeceId"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeMvtEspece> TypeMvtEspeceIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeMvtEspece>("TypeMvtEspeceId");

        /// <summary>
        /// The cached <see cref="EntityValueProperty{TEntity, TEntityView, TValue}"/> instance for <see
        /// cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="Validation"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<bool>> ValidationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, System.Nullable<bool>>("Validation");

        /// <summary>
        /// The cached <see cref="EntityReferenceProperty{TEntity, TEntityView, TProperty, TPropertyView}"/> instance
        /// for <see cref="Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece"/> and <see cref="Sens"/>.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView> SensProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Reglements.TPVMvtEspece, TPVMvtEspeceView, Lanlavik.GC.GestionCom.Reglements.TPVMvtEspeceSens, TPVMvtEspeceSensView>("Sens");
        
        /// <summary>
        /// Initializes a new instance of the TPVMvtEspeceView class.
        /// </summary>
        public TPVMvtEspeceView() {
        }
        
        /// <summary>
        /// Gets or sets the CaisseId value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid CaisseId {
            get {
                return base.GetValue<System.Guid>(CaisseIdProperty);
            }
            set {
                base.SetValue<System.Guid>(CaisseIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the CategorieId value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid CategorieId {
            get {
                return base.GetValue<System.Guid>(CategorieIdProperty);
            }
            set {
                base.SetValue<System.Guid>(CategorieIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the CollaborateurId value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid CollaborateurId {
            get {
                return base.GetValue<System.Guid>(CollaborateurIdProperty);
            }
            set {
                base.SetValue<System.Guid>(CollaborateurIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Commentaire value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string Commentaire {
            get {
                return base.GetValue<string>(CommentaireProperty);
            }
            set {
                base.SetValue<string>(CommentaireProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Dt value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<System.DateTime> Dt {
            get {
                return base.GetValue<System.Nullable<System.DateTime>>(DtProperty);
            }
            set {
                base.SetValue<System.Nullable<System.DateTime>>(DtProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the EtatSynchroId value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.Common.CommonCst.EtatSynchro EtatSynchroId {
            get {
                return base.GetValue<Lanlavik.GC.Common.CommonCst.EtatSynchro>(EtatSynchroIdProperty);
            }
            set {
                base.SetValue<Lanlavik.GC.Common.CommonCst.EtatSynchro>(EtatSynchroIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Id value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid Id {
            get {
                return base.GetValue<System.Guid>(IdProperty);
            }
            set {
                base.SetValue<System.Guid>(IdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the JourneeCaisseId value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid JourneeCaisseId {
            get {
                return base.GetValue<System.Guid>(JourneeCaisseIdProperty);
            }
            set {
                base.SetValue<System.Guid>(JourneeCaisseIdProperty, value);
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
        
        /// <summary>
        /// Gets or sets the Montant value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Montant {
            get {
                return base.GetValue<System.Nullable<decimal>>(MontantProperty);
            }
            set {
                base.SetValue<System.Nullable<decimal>>(MontantProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Quantite value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> Quantite {
            get {
                return base.GetValue<System.Nullable<decimal>>(QuantiteProperty);
            }
            set {
                base.SetValue<System.Nullable<decimal>>(QuantiteProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the SensId value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece SensId {
            get {
                return base.GetValue<Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece>(SensIdProperty);
            }
            set {
                base.SetValue<Lanlavik.GC.GestionCom.Reglements.ReglementCst.SensMvtEspece>(SensIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the SocieteId value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId {
            get {
                return base.GetValue<System.Guid>(SocieteIdProperty);
            }
            set {
                base.SetValue<System.Guid>(SocieteIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the TauxTva value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<decimal> TauxTva {
            get {
                return base.GetValue<System.Nullable<decimal>>(TauxTvaProperty);
            }
            set {
                base.SetValue<System.Nullable<decimal>>(TauxTvaProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the TypeMvtEspeceId value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeMvtEspece TypeMvtEspeceId {
            get {
                return base.GetValue<Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeMvtEspece>(TypeMvtEspeceIdProperty);
            }
            set {
                base.SetValue<Lanlavik.GC.GestionCom.Reglements.ReglementCst.TypeMvtEspece>(TypeMvtEspeceIdProperty, value);
            }
        }
        
        /// <summary>
        /// Gets or sets the Validation value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<bool> Validation {
            get {
                return base.GetValue<System.Nullable<bool>>(ValidationProperty);
            }
            set {
                base.SetValue<System.Nullable<bool>>(ValidationProperty, value);
            }
        }
        
        /// <summary>
        /// Gets the Sens value for this instance.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public TPVMvtEspeceSensView Sens {
            get {
                return base.GetValue<TPVMvtEspeceSensView>(SensProperty);
            }
        }
    }
}
