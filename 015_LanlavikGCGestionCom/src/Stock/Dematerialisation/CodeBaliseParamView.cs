#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
    
    
    /// <summary>
    /// Implements the <see cref="CodeBaliseParam" /> view synthesis.
    /// </summary>
    [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public class CodeBaliseParamView : EntityViewBase<CodeBaliseParam>
    {
        
        /// <summary>
        /// The <see cref="CodeBaliseParam"/> entity synthesis instance.
        /// </summary>
        public static readonly EntityInstanceProperty<CodeBaliseParam, CodeBaliseParamView> CodeBaliseParamViewInstance = new EntityInstanceProperty<CodeBaliseParam, CodeBaliseParamView>();
        
        /// <summary>
        /// The <see cref="CodeBaliseParam.Acquittes"/> property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>> AcquittesProperty = new EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>>("Acquittes");
        
        /// <summary>
        /// The <see cref="CodeBaliseParam.Entrees"/> property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>> EntreesProperty = new EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>>("Entrees");
        
        /// <summary>
        /// The CodeBaliseParam.ListeCodeBalise property synthesis definition.
        /// </summary>
        public static readonly EntityListPrimitiveProperty<CodeBaliseParam, CodeBaliseParamView, CodeBaliseEnum> ListeCodeBaliseProperty = new EntityListPrimitiveProperty<CodeBaliseParam, CodeBaliseParamView, CodeBaliseEnum>("ListeCodeBalise");
        
        /// <summary>
        /// The <see cref="CodeBaliseParam.Sorties"/> property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>> SortiesProperty = new EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>>("Sorties");
        
        /// <summary>
        /// The <see cref="CodeBaliseParam.Suspendus"/> property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>> SuspendusProperty = new EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>>("Suspendus");
        
        /// <summary>
        /// The <see cref="CodeBaliseParam.TypePortailDemat"/> property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, ParametreCst.TypeDRMPortailDemat> TypePortailDematProperty = new EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, ParametreCst.TypeDRMPortailDemat>("TypePortailDemat");
        
        /// <summary>
        /// The <see cref="CodeBaliseParam.StatutDeclarant"/> property synthesis definition.
        /// </summary>
        public static readonly EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, ParametreCst.StatutDeclarantEnum> StatutDeclarantProperty = new EntityValueProperty<CodeBaliseParam, CodeBaliseParamView, ParametreCst.StatutDeclarantEnum>("StatutDeclarant");
        
        /// <summary>
        /// Initializes a new instance of the view.
        /// </summary>
        public CodeBaliseParamView()
        {
            CodeBaliseParamViewInstance.Initialized += this.CodeBaliseParamViewInstance_Initialized;
            AcquittesProperty.Changed += this.AcquittesProperty_Changed;
            SuspendusProperty.Changed += this.SuspendusProperty_Changed;
            EntreesProperty.Changed += this.EntreesProperty_Changed;
            SortiesProperty.Changed += this.SortiesProperty_Changed;
        }
        
        private void CodeBaliseParamViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<CodeBaliseParam, CodeBaliseParamView> e)
        {
            e.EntityView.Entity.Acquittes = true;
            e.EntityView.Entity.Entrees = true;
            e.EntityView.Entity.Sorties = true;
            e.EntityView.Entity.Suspendus = true;
        }
        
        private void SortiesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>> e)
        {
            if (((e.EntityView.Entrees == false) 
                        && (e.CurrentValue == false)))
            {
                e.EntityView.Entrees = true;
            }
        }
        
        private void EntreesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>> e)
        {
            if (((e.EntityView.Sorties == false) 
                        && (e.CurrentValue == false)))
            {
                e.EntityView.Sorties = true;
            }
        }
        
        private void SuspendusProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>> e)
        {
            if (((e.EntityView.Acquittes == false) 
                        && (e.CurrentValue == false)))
            {
                e.EntityView.Acquittes = true;
            }
        }
        
        private void AcquittesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CodeBaliseParam, CodeBaliseParamView, System.Nullable<bool>> e)
        {
            if (((e.EntityView.Suspendus == false) 
                        && (e.CurrentValue == false)))
            {
                e.EntityView.Suspendus = true;
            }
        }
        
        /// <summary>
        /// Retrieves or sets the <see cref="CodeBaliseParam.Acquittes"/> synthesis property.
        /// </summary>
        public System.Nullable<bool> Acquittes
        {
            get
            {
                return this.GetValue(AcquittesProperty);
            }
            set
            {
                this.SetValue(AcquittesProperty, value);
            }
        }
        
        /// <summary>
        /// Retrieves or sets the <see cref="CodeBaliseParam.Entrees"/> synthesis property.
        /// </summary>
        public System.Nullable<bool> Entrees
        {
            get
            {
                return this.GetValue(EntreesProperty);
            }
            set
            {
                this.SetValue(EntreesProperty, value);
            }
        }
        
        /// <summary>
        /// Retrieves or sets the CodeBaliseParam.ListeCodeBalise synthesis property.
        /// </summary>
        public IList<CodeBaliseEnum> ListeCodeBalise
        {
            get
            {
                return this.GetValue(ListeCodeBaliseProperty);
            }
            set
            {
                this.SetValue(ListeCodeBaliseProperty, value);
            }
        }
        
        /// <summary>
        /// Retrieves or sets the <see cref="CodeBaliseParam.Sorties"/> synthesis property.
        /// </summary>
        public System.Nullable<bool> Sorties
        {
            get
            {
                return this.GetValue(SortiesProperty);
            }
            set
            {
                this.SetValue(SortiesProperty, value);
            }
        }
        
        /// <summary>
        /// Retrieves or sets the <see cref="CodeBaliseParam.Suspendus"/> synthesis property.
        /// </summary>
        public System.Nullable<bool> Suspendus
        {
            get
            {
                return this.GetValue(SuspendusProperty);
            }
            set
            {
                this.SetValue(SuspendusProperty, value);
            }
        }
        
        /// <summary>
        /// Retrieves or sets the <see cref="CodeBaliseParam.TypePortailDemat"/> synthesis property.
        /// </summary>
        public ParametreCst.TypeDRMPortailDemat TypePortailDemat
        {
            get
            {
                return this.GetValue(TypePortailDematProperty);
            }
            set
            {
                this.SetValue(TypePortailDematProperty, value);
            }
        }
        
        /// <summary>
        /// Retrieves or sets the <see cref="CodeBaliseParam.StatutDeclarant"/> synthesis property.
        /// </summary>
        public ParametreCst.StatutDeclarantEnum StatutDeclarant
        {
            get
            {
                return this.GetValue(StatutDeclarantProperty);
            }
            set
            {
                this.SetValue(StatutDeclarantProperty, value);
            }
        }
    }
}

#pragma warning restore 1591
