using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale
{
	public class ActionCommercialeUIView : EntityViewBase<ActionCommercialeUI>
	{
        static ActionCommercialeUIView()
        {
            ActionCommercialeUIViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<ActionCommercialeUI, ActionCommercialeUIView>>(
                delegate (object sender, EntityInstancePropertySetDefaultValuesEventArgs<ActionCommercialeUI, ActionCommercialeUIView> e)
                {
					e.NewEntity.ActionCommerciale = new ActionCommerciale();
					var resultNumero = Lanlavik.ServiceModel.ServiceProviderHelper<IActionCommercialeService>.Instance.CalculerNumeroActionCommerciale();
					if (e.EntityView.CheckBusinessResult(resultNumero))
					{
						e.NewEntity.ActionCommerciale.NumeroActionCommerciale = resultNumero.Value;
					}
				}
			);
        }

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUI, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUIView> ActionCommercialeUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUI, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUIView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUI, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUIView, System.Nullable<System.Boolean>> NePasAfficherNavigateurProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUI, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUIView, System.Nullable<System.Boolean>>("NePasAfficherNavigateur");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUI, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUIView, Lanlavik.GC.GestionCom.GRC.ActionCommerciale, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeView> ActionCommercialeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUI, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUIView, Lanlavik.GC.GestionCom.GRC.ActionCommerciale, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeView>("ActionCommerciale");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUI, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUIView, Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialePeriodeListeView> ListePeriodesGRCProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUI, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialeUIView, Lanlavik.GC.GestionCom.GRC.ActionCommercialePeriodeListe, Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialePeriodeListeView>("ListePeriodesGRC");

		#region Public Properties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Boolean> NePasAfficherNavigateur
		{
			get { return base.GetValue<System.Nullable<System.Boolean>>(NePasAfficherNavigateurProperty); }
			set { base.SetValue<System.Nullable<System.Boolean>>(NePasAfficherNavigateurProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ActionCommercialeView ActionCommerciale
		{
			get { return base.GetValue<ActionCommercialeView>(ActionCommercialeProperty); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<ActionCommercialePeriodeListeView> ListePeriodesGRC
		{
			get { return base.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.GestionCom.GRC.SaisieActionCommerciale.ActionCommercialePeriodeListeView>>(ListePeriodesGRCProperty); }
		}
		#endregion


	}

}
