using System;
using Lanlavik.Data;
using Lanlavik.Algorithms;
using Lanlavik.Infrastructure;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using IP.Contracts;
using IP.Windows;
using Lanlavik.CFGIP.General.Entities;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.Common.Client;


namespace Lanlavik.GC.GestionCom.Stock.Views
{
	/// <summary>
	/// Vue de l'entité <see cref="CodeCorresp"/>.
	/// </summary>
	public class CodeCorrespView : EntityViewBase<CodeCorresp>
	{
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "SocieteId".
			/// </summary>
			public static readonly ViewValueProperty<CodeCorresp, CodeCorrespView, Guid> SocieteIdProperty =
				new ViewValueProperty<CodeCorresp, CodeCorrespView, Guid>("SocieteId", ViewPropertyOptions.DelegateToEntity);
	
			/// <summary>
			/// Obtient/affecte la propriété "SocieteId".
			/// </summary>
			/// <returns>SocieteId.</returns>
			public Guid SocieteId
			{
				get { return base.GetValue(SocieteIdProperty); }
				set { base.SetValue(SocieteIdProperty, value); }
			}
	
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "LieuId".
			/// </summary>
			public static readonly ViewValueProperty<CodeCorresp, CodeCorrespView, Guid> LieuIdProperty =
				new ViewValueProperty<CodeCorresp, CodeCorrespView, Guid>("LieuId");
	
			/// <summary>
			/// Obtient/affecte la propriété "LieuId".
			/// </summary>
			/// <returns>LieuId.</returns>
			public Guid LieuId
			{
				get { return base.GetValue(LieuIdProperty); }
				set { base.SetValue(LieuIdProperty, value); }
			}
	
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "FamVinAlcId".
			/// </summary>
			public static readonly ViewValueProperty<CodeCorresp, CodeCorrespView, Guid> FamVinAlcIdProperty =
				new ViewValueProperty<CodeCorresp, CodeCorrespView, Guid>("FamVinAlcId");
	
			/// <summary>
			/// Obtient/affecte la propriété "FamVinAlcId".
			/// </summary>
			/// <returns>FamVinAlc.</returns>
			public Guid FamVinAlcId
			{
				get { return base.GetValue(FamVinAlcIdProperty); }
				set { base.SetValue(FamVinAlcIdProperty, value); }
			}
			
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "CentilisationId".
			/// </summary>
			public static readonly ViewValueProperty<CodeCorresp, CodeCorrespView, decimal?> CentilisationIdProperty =
				new ViewValueProperty<CodeCorresp, CodeCorrespView, decimal?>("CentilisationId");
	
			/// <summary>
			/// Obtient/affecte la propriété "CentilisationId".
			/// </summary>
			/// <returns>CentilisationId.</returns>
			public decimal? CentilisationId
			{
				get { return base.GetValue(CentilisationIdProperty); }
				set { base.SetValue(CentilisationIdProperty, value); }
			}
	
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "MillesimeId".
			/// </summary>
			public static readonly ViewValueProperty<CodeCorresp, CodeCorrespView, Guid> MillesimeIdProperty =
				new ViewValueProperty<CodeCorresp, CodeCorrespView, Guid>("MillesimeId");
	
			/// <summary>
			/// Obtient/affecte la propriété "MillesimeId".
			/// </summary>
			/// <returns>Millesime.</returns>
			public Guid MillesimeId
			{
				get { return base.GetValue(MillesimeIdProperty); }
				set { base.SetValue(MillesimeIdProperty, value); }
			}
	
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "RevendicationId".
			/// </summary>
			public static readonly ViewValueProperty<CodeCorresp, CodeCorrespView, Guid> RevendicationIdProperty =
				new ViewValueProperty<CodeCorresp, CodeCorrespView, Guid>("RevendicationId");
	
			/// <summary>
			/// Obtient/affecte la propriété "RevendicationId".
			/// </summary>
			/// <returns>Revendication.</returns>
			public Guid RevendicationId
			{
				get { return base.GetValue(RevendicationIdProperty); }
				set { base.SetValue(RevendicationIdProperty, value); }
			}
	
			/// <summary>
			/// Constructeur statique : les événements des propriétés étant statiques, l'abonnement n'est fait qu'une seule fois.
			/// </summary>
			static CodeCorrespView()
			{
				// reporte la valeur dans le code cave dès que la propriété est modifiée
				SocieteIdProperty.Changed += SocieteIdProperty_Changed;
				LieuIdProperty.Changed += LieuIdProperty_Changed;
				FamVinAlcIdProperty.Changed += FamVinAlcIdProperty_Changed;
				CentilisationIdProperty.Changed += CentilisationIdProperty_Changed;
				MillesimeIdProperty.Changed += MillesimeIdProperty_Changed;
				RevendicationIdProperty.Changed += RevendicationIdProperty_Changed;
				// Controle de doublons pour toutes les propriétés.
				SocieteIdProperty.Changing += SocieteIdProperty_Changing;
				LieuIdProperty.Changing += LieuIdProperty_Changing;
				FamVinAlcIdProperty.Changing += FamVinAlcIdProperty_Changing;
				CentilisationIdProperty.Changing += CentilisationIdProperty_Changing;
				MillesimeIdProperty.Changing += MillesimeIdProperty_Changing;
				RevendicationIdProperty.Changing += RevendicationIdProperty_Changing;
				
				CodeCorrespViewInstance.Initialized += CodeCorrespViewInstance_Initialized;
				CodeCorrespViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<CodeCorresp, CodeCorrespView>>(CodeCorrespViewInstance_Validating);
			}
			
			/// <summary>
			/// Method created to check uniqueness when attributes of a correspondance code are changing.
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="RevendicationIdProperty_Changing"/> Event. </param>
			private static void RevendicationIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
				RegistreCaveRules.ControlerCorresDoublon( (e.EntityView.ParentView as CorresDetailView).Entity.Codes, e.EntityView.Entity, e.ProposedValue, RevendicationIdProperty.Name, e.BusinessResult);
			}
			
			/// <summary>
			/// Method created to check uniqueness when attributes of a correspondance code are changing.
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="MillesimeIdProperty_Changing"/> Event. </param>
			private static void MillesimeIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
				RegistreCaveRules.ControlerCorresDoublon( (e.EntityView.ParentView as CorresDetailView).Entity.Codes, e.EntityView.Entity, e.ProposedValue, MillesimeIdProperty.Name, e.BusinessResult);
			}
			
			/// <summary>
			/// Method created to check uniqueness when attributes of a correspondance code are changing.
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="CentilisationIdProperty_Changing"/> Event. </param>
			private static void CentilisationIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<CodeCorresp, CodeCorrespView, System.Nullable<System.Decimal>> e)
			{
				RegistreCaveRules.ControlerCorresNumDoublon( (e.EntityView.ParentView as CorresDetailView).Entity.Codes, e.EntityView.Entity, e.ProposedValue, CentilisationIdProperty.Name, e.BusinessResult);
			}
			
			/// <summary>
			/// Method created to check uniqueness when attributes of a correspondance code are changing.
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="FamVinAlcIdProperty_Changing"/> Event. </param>
			private static void FamVinAlcIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
				RegistreCaveRules.ControlerCorresDoublon( (e.EntityView.ParentView as CorresDetailView).Entity.Codes, e.EntityView.Entity, e.ProposedValue, FamVinAlcIdProperty.Name, e.BusinessResult);
			}
			
			/// <summary>
			/// Method created to check uniqueness when attributes of a correspondance code are changing.
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="LieuIdProperty_Changing"/> Event. </param>
			private static void LieuIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
				RegistreCaveRules.ControlerCorresDoublon( (e.EntityView.ParentView as CorresDetailView).Entity.Codes, e.EntityView.Entity, e.ProposedValue, LieuIdProperty.Name, e.BusinessResult);
			}
			
			/// <summary>
			/// Method created to check uniqueness when attributes of a correspondance code are changing.
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="SocieteIdProperty_Changing"/> Event. </param>
			private static void SocieteIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
				RegistreCaveRules.ControlerCorresDoublon( (e.EntityView.ParentView as CorresDetailView).Entity.Codes, e.EntityView.Entity, e.ProposedValue, SocieteIdProperty.Name, e.BusinessResult);
			}
			
			// Evenement de l'instance de la vue qui s'execute après l'initialisation
			static void CodeCorrespViewInstance_Initialized(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyInitializedEventArgs<CodeCorresp, CodeCorrespView> e)
			{
				// Si un code cave est present sur le code corres on le place dans le bon ID en fonction du type correspondance actif
				if (e.EntityView.CodeGCGuid != Guid.Empty || e.EntityView.CodeGCNum.HasValue)
				{
					switch ((e.EntityView.ParentView as CorresDetailView).TypeCorresId)
					{
				case StockCst.TypeCorresEnum.Societe :
					e.EntityView.SocieteId = e.EntityView.CodeGCGuid;
				    break;
				case StockCst.TypeCorresEnum.Lieu :
					e.EntityView.LieuId = e.EntityView.CodeGCGuid;
				    break;
				case StockCst.TypeCorresEnum.FamilleVinAlc :
					e.EntityView.FamVinAlcId = e.EntityView.CodeGCGuid;
                    break;
				case StockCst.TypeCorresEnum.Centilisation :
					e.EntityView.CentilisationId = e.EntityView.CodeGCNum;
                    break;
				case StockCst.TypeCorresEnum.Millesime :
					e.EntityView.MillesimeId = e.EntityView.CodeGCGuid;
                    break;
				case StockCst.TypeCorresEnum.Revendication :
					e.EntityView.RevendicationId = e.EntityView.CodeGCGuid;
                    break;
				        }
						
				}
				// sinon rien.
			}
			
			/// <summary>
			/// Download for correspondance code views
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="RevendicationIdProperty_Changed"/> Event. </param>
			private static void RevendicationIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
				e.EntityView.BeginEdit();
				e.EntityView.CodeGCGuid = e.CurrentValue;
			}
			
			/// <summary>
			/// Download for correspondance code views
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="MillesimeIdProperty_Changed"/> Event. </param>
			private static void MillesimeIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
				e.EntityView.BeginEdit();
				e.EntityView.CodeGCGuid = e.CurrentValue;
			}
			
			/// <summary>
			/// Download for correspondance code views
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="CentilisationIdProperty_Changed"/> Event. </param>
			private static void CentilisationIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<CodeCorresp, CodeCorrespView, System.Nullable<System.Decimal>> e)
			{
				if (e.EntityView.IsEditing)
				 {
					e.EntityView.CodeGCNum = e.CurrentValue;
				 }
				
			}
			
			/// <summary>
			/// Download for correspondance code views
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="FamVinAlcIdProperty_Changed"/> Event. </param>
			private static void FamVinAlcIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
				e.EntityView.BeginEdit();
				e.EntityView.CodeGCGuid = e.CurrentValue;
			}
			
			/// <summary>
			/// Download for correspondance code views
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="LieuIdProperty_Changed"/> Event. </param>
			private static void LieuIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
                e.EntityView.BeginEdit();
				e.EntityView.CodeGCGuid = e.CurrentValue;
			}
			
			/// <summary>
			/// Download for correspondance code views
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="SocieteIdProperty_Changed"/> Event. </param>
			private static void SocieteIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<CodeCorresp, CodeCorrespView, System.Guid> e)
			{
                e.EntityView.BeginEdit();
				e.EntityView.CodeGCGuid = e.CurrentValue;
			}
			
			/// <summary>
			/// Méthode de validation des cases obligatoires du code corres
			/// </summary>
			/// <param name="sender">Event Sender.</param>
			/// <param name="e">Parameter of <seealso cref="CodeCorrespViewInstance_Validating"/> Event. </param>
			private static void CodeCorrespViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<CodeCorresp, CodeCorrespView> e)
			{
				Guid codeCave = Guid.Empty;
				decimal? numCodeCave = null;
				string nomProprieteRegistreCave = String.Empty;
				switch ((e.EntityView.ParentView as CorresDetailView).TypeCorresId)
				{
				case StockCst.TypeCorresEnum.Societe :
					codeCave = e.EntityView.SocieteId;
					nomProprieteRegistreCave = SocieteIdProperty.Name;
				break;
				case StockCst.TypeCorresEnum.Lieu :
					codeCave = e.EntityView.LieuId;
					nomProprieteRegistreCave = LieuIdProperty.Name;
				break;
				case StockCst.TypeCorresEnum.FamilleVinAlc :
					codeCave = e.EntityView.FamVinAlcId;
					nomProprieteRegistreCave = FamVinAlcIdProperty.Name;
				break;
				case StockCst.TypeCorresEnum.Centilisation :
					numCodeCave = e.EntityView.CentilisationId;
					nomProprieteRegistreCave = CentilisationIdProperty.Name;
				break;
				case StockCst.TypeCorresEnum.Millesime :
					codeCave = e.EntityView.MillesimeId;
					nomProprieteRegistreCave = MillesimeIdProperty.Name;
				break;
				case StockCst.TypeCorresEnum.Revendication :
					codeCave = e.EntityView.RevendicationId;
					nomProprieteRegistreCave = RevendicationIdProperty.Name;
				break;
				}
				
				if (codeCave == Guid.Empty && numCodeCave == null)
				{
					e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[nomProprieteRegistreCave].Violations.Add(BusinessErrorKindsGestionCom.RegistreCave.CodeGCObligatoire, BusinessViolationLevel.Error, BusinessErrorResGestionCom.RegistreCave.CodeGCObligatoire);
				}
			}
			
			#region Properties pour l'entité CodeCorresp
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "CodeGCGuid".
			/// </summary>
			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly EntityValueProperty<CodeCorresp, CodeCorrespView, System.Guid> CodeGCGuidProperty =
				new EntityValueProperty<CodeCorresp, CodeCorrespView, System.Guid>("CodeGCGuid");
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "CodeGCNum".
			/// </summary>
			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly EntityValueProperty<CodeCorresp, CodeCorrespView, decimal?> CodeGCNumProperty =
				new EntityValueProperty<CodeCorresp, CodeCorrespView, decimal?>("CodeGCNum");
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "CodeCorres".
			/// </summary>
			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly EntityValueProperty<CodeCorresp, CodeCorrespView, string> CodeCorresProperty =
				new EntityValueProperty<CodeCorresp, CodeCorrespView, string>("CodeCorres");
			/// <summary>
			/// <c>PropertyDescription</c> de la propriété "CodeCorrespViewInstance".
			/// </summary>
			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public static readonly EntityInstanceProperty<CodeCorresp, CodeCorrespView> CodeCorrespViewInstance =
				new EntityInstanceProperty<CodeCorresp, CodeCorrespView>();
			/// <summary>
			/// Obtient/affecte la propriété "CodeGCGuid".
			/// </summary>
			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public System.Guid CodeGCGuid
			{
				get
				{
					return base.GetValue(CodeGCGuidProperty);
				}
				set
				{
					base.SetValue(CodeGCGuidProperty, value);
				}
			}
			/// <summary>
			/// Obtient/affecte la propriété "CodeGCNum".
			/// </summary>
			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public decimal? CodeGCNum
			{
				get
				{
					return base.GetValue(CodeGCNumProperty);
				}
				set
				{
					base.SetValue(CodeGCNumProperty, value);
				}
			}
			/// <summary>
			/// Obtient/affecte la propriété "CodeCorres".
			/// </summary>
			[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
			public string CodeCorres
			{
				get
				{
					return base.GetValue(CodeCorresProperty);
				}
				set
				{
					base.SetValue(CodeCorresProperty, value);
				}
			}
			#endregion
	}
}
