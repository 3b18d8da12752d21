namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
	public class EtatDocumentExterneConnecteurView : Lanlavik.Windows.Data.EntityViewBase<EtatDocumentExterneConnecteur>
	{
		#region Properties
		#region Code
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public string Code
			{
				get
				{
					return GetValue<string>(CodeProperty);
				}
				set
				{
					SetValue<string>(CodeProperty, value);
				}
			}		
		#endregion
		#region ConnecteurId
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public System.Guid ConnecteurId
			{
				get
				{
					return GetValue<System.Guid>(ConnecteurIdProperty);
				}
				set
				{
					SetValue<System.Guid>(ConnecteurIdProperty, value);
				}
			}		
		#endregion
		#region Id
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public System.Guid Id
			{
				get
				{
					return GetValue<System.Guid>(IdProperty);
				}
				set
				{
					SetValue<System.Guid>(IdProperty, value);
				}
			}		
		#endregion
		#region Libelle
		
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public string Libelle
			{
				get
				{
					return GetValue<string>(LibelleProperty);
				}
				set
				{
					SetValue<string>(LibelleProperty, value);
				}
			}		
		#endregion		
		#endregion

		#region Constructors
		public EtatDocumentExterneConnecteurView()
		{
		}
		#endregion

		#region Fields
			
			#region EtatDocumentExterneConnecteurViewInstance
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView> EtatDocumentExterneConnecteurViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView>();
			#endregion
			#region CodeProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView, string> CodeProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView, string>("Code");
		
			#endregion
			#region ConnecteurIdProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView, System.Guid> ConnecteurIdProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView, System.Guid>("ConnecteurId");
		
			#endregion
			#region IdProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView, System.Guid> IdProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView, System.Guid>("Id");
		
			#endregion
			#region LibelleProperty
			
			[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly
				Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView, string> LibelleProperty =
				new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Import.Connecteurs.EtatDocumentExterneConnecteur, Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur.EtatDocumentExterneConnecteurView, string>("Libelle");
		
			#endregion
		#endregion
	}

}
