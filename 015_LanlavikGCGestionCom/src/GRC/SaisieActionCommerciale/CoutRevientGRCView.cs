using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale
{
	public class CoutRevientGRCView : EntityViewBase<CoutRevientGRC>
	{

		public CoutRevientGRCView()

		{
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.CoutRevientGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.CoutRevientGRCView> CoutRevientGRCViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.CoutRevientGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.CoutRevientGRCView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CoutRevientGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.CoutRevientGRCView, System.Guid> FraiIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CoutRevientGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.CoutRevientGRCView, System.Guid>("FraiId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CoutRevientGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.CoutRevientGRCView, System.Nullable<System.Decimal>> MontantProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.CoutRevientGRC, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.CoutRevientGRCView, System.Nullable<System.Decimal>>("Montant");

		#region Public Properties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid FraiId
		{
			get { return base.GetValue<System.Guid>(FraiIdProperty); }
			set { base.SetValue<System.Guid>(FraiIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Decimal> Montant
		{
			get { return base.GetValue<System.Nullable<System.Decimal>>(MontantProperty); }
			set { base.SetValue<System.Nullable<System.Decimal>>(MontantProperty, value); }
		}

		#endregion

	}

}
