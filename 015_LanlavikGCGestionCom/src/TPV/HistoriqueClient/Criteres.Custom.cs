using System;
using System.Collections.Generic;

using Lanlavik.Entities;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.GC.GestionCom.TPV.HistoriqueClient
{
	public class CritereProduitsVendusView: EntityViewBase<GestionCom.Tiers.CritereProduitsVendus>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.CritereProduitsVendus, CritereProduitsVendusView> CritereProduitsVendusViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.CritereProduitsVendus, CritereProduitsVendusView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CritereProduitsVendus, CritereProduitsVendusView, System.Guid> TiersIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.CritereProduitsVendus, CritereProduitsVendusView, System.Guid>("TiersId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.CritereProduitsVendus, CritereProduitsVendusView, System.Guid> SocietesIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.GC.GestionCom.Tiers.CritereProduitsVendus, CritereProduitsVendusView, System.Guid>("SocietesId");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.CritereProduitsVendus, CritereProduitsVendusView, Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView> PeriodesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.Tiers.CritereProduitsVendus, CritereProduitsVendusView, Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView>("Periodes");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid TiersId
		{
			get { return this.GetValue<System.Guid>(TiersIdProperty); }
			set { this.SetValue<System.Guid>(TiersIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Collections.Generic.IList<System.Guid> SocietesId
		{
			get { return this.GetValue<System.Collections.Generic.IList<System.Guid>>(SocietesIdProperty); }
			set { this.SetValue<System.Collections.Generic.IList<System.Guid>>(SocietesIdProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public PeriodeView Periodes
		{
			get { return this.GetValue<PeriodeView>(PeriodesProperty); }
		}
		public CritereProduitsVendusView()
		{
		}
	}
	public class PeriodeView: EntityViewBase<GestionCom.Tiers.Periode>
	{
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView> PeriodeViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView>();
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView, System.Nullable<System.DateTime>> DateDebutProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView, System.Nullable<System.DateTime>>("DateDebut");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView, System.Nullable<System.DateTime>> DateFinProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.Periode, PeriodeView, System.Nullable<System.DateTime>>("DateFin");
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DateDebut
		{
			get { return this.GetValue<System.Nullable<System.DateTime>>(DateDebutProperty); }
			set { this.SetValue<System.Nullable<System.DateTime>>(DateDebutProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DateFin
		{
			get { return this.GetValue<System.Nullable<System.DateTime>>(DateFinProperty); }
			set { this.SetValue<System.Nullable<System.DateTime>>(DateFinProperty, value); }
		}
		
		public string DateAffiche
		{
			get
			{
                return this.DateDebut.HasValue ? this.DateDebut.Value.ToString("yyyy", System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
			}
		}
		public PeriodeView()
		{
		}
	}
}
