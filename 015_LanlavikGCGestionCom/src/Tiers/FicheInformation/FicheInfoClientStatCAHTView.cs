using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;


namespace Lanlavik.GC.GestionCom.Tiers.FicheInformation
{
    public class FicheInfoClientStatCAHTView : EntityViewBase<FicheInfoClientStatCAHT>
    {
        #region Membres
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView> FicheInfoClientStatCAHTViewInstance = new EntityInstanceProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView>();
        /// <summary>
        /// The property descriptor for ChiffreAffaireProperty.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Nullable<float>> ChiffreAffaireProperty =
            new EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Nullable<float>>("ChiffreAffaire");

        /// <summary>
        /// The property descriptor for CodePeriodeProperty.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.String> CodePeriodeProperty =
            new EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.String>("CodePeriode");

        /// <summary>
        /// The property descriptor for EvolutionCAProperty.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Nullable<float>> EvolutionCAProperty =
            new EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Nullable<float>>("EvolutionCA");

        /// <summary>
        /// The property descriptor for IndexProperty.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Nullable<int>> IndexProperty =
            new EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Nullable<int>>("Index");

        /// <summary>
        /// The property descriptor for PeriodeProperty.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Nullable<int>> PeriodeProperty =
            new EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Nullable<int>>("Periode");

        /// <summary>
        /// The property descriptor for IdFictifOutilsProperty.
        ///</summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Guid> IdFictifOutilsProperty =
            new EntityValueProperty<FicheInfoClientStatCAHT, FicheInfoClientStatCAHTView, System.Guid>("IdFictifOutils");

        #endregion


        /// <summary>
        /// Gets or sets the ChiffreAffaire.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<float> ChiffreAffaire
        {
            get { return GetValue<System.Nullable<float>>(ChiffreAffaireProperty); }
            set { SetValue<System.Nullable<float>>(ChiffreAffaireProperty, value); }
        }
        /// <summary>
        /// Gets or sets the CodePeriode.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodePeriode
        {
            get { return GetValue<System.String>(CodePeriodeProperty); }
            set { SetValue<System.String>(CodePeriodeProperty, value); }
        }
        /// <summary>
        /// Gets or sets the EvolutionCA.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<float> EvolutionCA
        {
            get { return GetValue<System.Nullable<float>>(EvolutionCAProperty); }
            set { SetValue<System.Nullable<float>>(EvolutionCAProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Index.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> Index
        {
            get { return GetValue<System.Nullable<int>>(IndexProperty); }
            set { SetValue<System.Nullable<int>>(IndexProperty, value); }
        }
        /// <summary>
        /// Gets or sets the Periode.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Nullable<int> Periode
        {
            get { return GetValue<System.Nullable<int>>(PeriodeProperty); }
            set { SetValue<System.Nullable<int>>(PeriodeProperty, value); }
        }
        /// <summary>
        /// Gets or sets the IdFictifOutils.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid IdFictifOutils
        {
            get { return GetValue<System.Guid>(IdFictifOutilsProperty); }
            set { SetValue<System.Guid>(IdFictifOutilsProperty, value); }
        }
    }
}
