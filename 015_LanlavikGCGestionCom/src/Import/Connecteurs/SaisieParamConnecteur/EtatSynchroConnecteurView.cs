namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
	public class EtatSynchroConnecteurView : Lanlavik.Windows.Data.EntityViewBase<EtatSynchroConnecteur>
	{
		#region Properties
		#region AttenteReception
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public System.Nullable<bool> AttenteReception
			{
				get
				{
					return GetValue<System.Nullable<bool>>(AttenteReceptionProperty);
				}
				set
				{
					SetValue<System.Nullable<bool>>(AttenteReceptionProperty, value);
				}
			}		
		#endregion
		#region DtDernierEnvoi
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public System.Nullable<System.DateTime> DtDernierEnvoi
			{
				get
				{
					return GetValue<System.Nullable<System.DateTime>>(DtDernierEnvoiProperty);
				}
				set
				{
					SetValue<System.Nullable<System.DateTime>>(DtDernierEnvoiProperty, value);
				}
			}		
		#endregion
		#region DtDerniereReception
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public System.Nullable<System.DateTime> DtDerniereReception
			{
				get
				{
					return GetValue<System.Nullable<System.DateTime>>(DtDerniereReceptionProperty);
				}
				set
				{
					SetValue<System.Nullable<System.DateTime>>(DtDerniereReceptionProperty, value);
				}
			}		
		#endregion
		#region TypeEtatSynchro
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public TypeEtatSynchroConnecteurEnum TypeEtatSynchro
			{
				get
				{
					return GetValue<TypeEtatSynchroConnecteurEnum>(TypeEtatSynchroProperty);
				}
				set
				{
					SetValue<TypeEtatSynchroConnecteurEnum>(TypeEtatSynchroProperty, value);
				}
			}		
		#endregion		
		#endregion

		#region Constructors
		public EtatSynchroConnecteurView()
		{
		}
		#endregion

		#region Fields
			
			#region EtatSynchroConnecteurViewInstance
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView> EtatSynchroConnecteurViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView>();
			#endregion
			#region AttenteReceptionProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView, bool?> AttenteReceptionProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView, bool?>("AttenteReception");
		
			#endregion
			#region DtDernierEnvoiProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView, System.DateTime?> DtDernierEnvoiProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView, System.DateTime?>("DtDernierEnvoi");
		
			#endregion
			#region DtDerniereReceptionProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView, System.DateTime?> DtDerniereReceptionProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView, System.DateTime?>("DtDerniereReception");
		
			#endregion
			#region TypeEtatSynchroProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView, TypeEtatSynchroConnecteurEnum> TypeEtatSynchroProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatSynchroConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatSynchroConnecteurView, TypeEtatSynchroConnecteurEnum>("TypeEtatSynchro");
		
			#endregion
		#endregion
	}

}
