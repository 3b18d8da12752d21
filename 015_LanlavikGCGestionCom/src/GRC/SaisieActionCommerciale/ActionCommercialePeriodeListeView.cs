using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale
{
	public class ActionCommercialePeriodeListeView : EntityViewBase<ActionCommercialePeriodeListe>
	{

		public ActionCommercialePeriodeListeView()

		{
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialePeriodeListeView> ActionCommercialePeriodeListeViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialePeriodeListeView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialePeriodeListeView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialePeriodeListeView, System.Guid>("Id");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialePeriodeListeView, string> LibelleProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialePeriodeListeView, string>("Libelle");

		#region Public Properties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return base.GetValue<System.Guid>(IdProperty); }
			set { base.SetValue<System.Guid>(IdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get { return base.GetValue<System.String>(LibelleProperty); }
			set { base.SetValue<System.String>(LibelleProperty, value); }
		}

		#endregion

	}

}
