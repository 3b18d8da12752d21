using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Reglements;

namespace Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV
{
    public class MvtAffectationView : EntityViewBase<MvtAffectation>
	{
	    #region Propriétés Instance (a priori sont interdites)
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<MvtAffectation, MvtAffectationView> MvtAffectationViewInstance = new EntityInstanceProperty<MvtAffectation, MvtAffectationView>();
				
		#endregion
		#region Propriétés Pour La Grille
			
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtAffectation, MvtAffectationView, System.Nullable<System.Int32>> NrAffectationProperty = new EntityValueProperty<MvtAffectation, MvtAffectationView, System.Nullable<System.Int32>>("NrAffectation");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtAffectation, MvtAffectationView, System.Guid> DocumentIdProperty = new EntityValueProperty<MvtAffectation, MvtAffectationView, System.Guid>("DocumentId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtAffectation, MvtAffectationView, System.Guid> TiersIdProperty = new EntityValueProperty<MvtAffectation, MvtAffectationView, System.Guid>("TiersId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtAffectation, MvtAffectationView, System.Nullable<System.Decimal>> MontantProperty = new EntityValueProperty<MvtAffectation, MvtAffectationView, System.Nullable<System.Decimal>>("Montant");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtAffectation, MvtAffectationView, System.Nullable<System.DateTime>> DtProperty = new EntityValueProperty<MvtAffectation, MvtAffectationView, System.Nullable<System.DateTime>>("Dt");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<MvtAffectation, MvtAffectationView, System.String> NatureMvtProperty = new EntityValueProperty<MvtAffectation, MvtAffectationView, System.String>("NatureMvt");
		
		#endregion
		#region Accesseurs Propriétés Pour Les Grilles
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Int32> NrAffectation
		{
			get { return this.GetValue(NrAffectationProperty); }
			set { this.SetValue(NrAffectationProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid DocumentId
		{
			get { return this.GetValue(DocumentIdProperty); }
			set { this.SetValue(DocumentIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid TiersId
		{
			get { return this.GetValue(TiersIdProperty); }
			set { this.SetValue(TiersIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Decimal> Montant
		{
			get { return this.GetValue(MontantProperty); }
			set { this.SetValue(MontantProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> Dt
		{
			get { return this.GetValue(DtProperty); }
			set { this.SetValue(DtProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String NatureMvt
		{
			get { return this.GetValue(NatureMvtProperty); }
			set { this.SetValue(NatureMvtProperty, value); }
		}

        #endregion
    }
}
