namespace Lanlavik.GC.ComptaMat.Declarations.Dematerialisation
{
    using System;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Data.Internal;
    
    
    /// <summary>
    /// Representer un module associé a la classe RapportErreurDematerialisation generee par Lanlavik.Build.Core.CodeGeneration.UIModuleCodeDomGenerator 10.66.26.0
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.UIModuleCodeDomGenerator", "10.66.26.0")]
    public partial class RapportErreurDematerialisationModule
    {
        
        /// <summary>
        /// Imprimer
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation>>.ViewCommandProperty<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisationModule> ImprimerCommandProperty = new ViewBase<ItemOfEntity<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation>>.ViewCommandProperty<RapportErreurDematerialisationModule>("ImprimerCommand", ImprimerCommandProperty_Execute);
        
        /// <summary>
        /// Imprimer.
        /// </summary>
        public ViewCommand ImprimerCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(ImprimerCommandProperty);
            }
        }
        
        /// <summary>
        /// ExportExcel
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation>>.ViewCommandProperty<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisationModule> ExportExcelCommandProperty = new ViewBase<ItemOfEntity<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation>>.ViewCommandProperty<RapportErreurDematerialisationModule>("ExportExcelCommand", ExportExcelCommandProperty_Execute, ExportExcelCommandProperty_CanExecute);
        
        /// <summary>
        /// Exporter Excel.
        /// </summary>
        public ViewCommand ExportExcelCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(ExportExcelCommandProperty);
            }
        }
        
        /// <summary>
        /// ExportPressePapiers
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation>>.ViewCommandProperty<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisationModule> ExportPressePapiersCommandProperty = new ViewBase<ItemOfEntity<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation>>.ViewCommandProperty<RapportErreurDematerialisationModule>("ExportPressePapiersCommand", ExportPressePapiersCommandProperty_Execute);
        
        /// <summary>
        /// Exporter Presse papiers.
        /// </summary>
        public ViewCommand ExportPressePapiersCommand
        {
            get
            {
                return this.GetValue<ViewCommand>(ExportPressePapiersCommandProperty);
            }
        }
        
        /// <summary>
        /// Valeur de propriété pour RapportErreur
        /// </summary>
        public static readonly ViewBase<ItemOfEntity<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation>>.ViewValueProperty<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisationModule, Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation> RapportErreurProperty = new ViewBase<ItemOfEntity<Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.RapportErreurDematerialisation>>.ViewValueProperty<RapportErreurDematerialisationModule, RapportErreurDematerialisation>("RapportErreur");
    }
}
