using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
	[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public partial class ParamEnvoiClientsConnecteurView: EntityViewBase<ParamEnvoiClientsConnecteur>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView> ParamEnvoiClientsConnecteurViewInstance = new EntityInstanceProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView, string> CodeFiltreProperty = new EntityValueProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView, string>("CodeFiltre");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView, Nullable<Guid>> IdFiltreProperty = new EntityValueProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView, Nullable<Guid>>("IdFiltre");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView, Nullable<bool>> EnvoyerContactsProperty = new EntityValueProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView, Nullable<bool>>("EnvoyerContacts");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView, Nullable<TypeSelectionEnvoiConnecteurEnum>> SelectionClientProperty = new EntityValueProperty<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView, Nullable<TypeSelectionEnvoiConnecteurEnum>>("SelectionClient");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeFiltre
		{
			get { return GetValue<string>(CodeFiltreProperty); }
			set { SetValue<string>(CodeFiltreProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Guid> IdFiltre
		{
			get { return GetValue<Nullable<Guid>>(IdFiltreProperty); }
			set { SetValue<Nullable<Guid>>(IdFiltreProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<bool> EnvoyerContacts
		{
			get { return GetValue<Nullable<bool>>(EnvoyerContactsProperty); }
			set { SetValue<Nullable<bool>>(EnvoyerContactsProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<TypeSelectionEnvoiConnecteurEnum> SelectionClient
		{
			get { return GetValue<Nullable<TypeSelectionEnvoiConnecteurEnum>>(SelectionClientProperty); }
			set { SetValue<Nullable<TypeSelectionEnvoiConnecteurEnum>>(SelectionClientProperty, value); }
		}
	}
}
namespace Lanlavik.GC.GestionCom.Import.Connecteurs.SaisieParamConnecteur
{
	/// <summary>
	/// Module de liaison objet-vue pour l'entité ParamEnvoiClientsConnecteurView.
	/// </summary>
	public partial class ParamEnvoiClientsConnecteurView
	{
		public ParamEnvoiClientsConnecteurView()
		{
			ParamEnvoiClientsConnecteurViewInstance.SetDefaultValues += ParamEnvoiClientsConnecteurViewInstance_SetDefaultValues;
			SelectionClientProperty.Changing += SelectionClientProperty_Changing;
		}

		private void ParamEnvoiClientsConnecteurViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView> e)
		{
			e.NewEntity.SelectionClient = TypeSelectionEnvoiConnecteurEnum.Tous;
		}


		private void SelectionClientProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamEnvoiClientsConnecteur, ParamEnvoiClientsConnecteurView, Nullable<TypeSelectionEnvoiConnecteurEnum>> e)
		{
			if(e.ProposedValue != TypeSelectionEnvoiConnecteurEnum.Liste)
				e.EntityView.IdFiltre = default(Nullable<Guid>);
			if(e.ProposedValue == TypeSelectionEnvoiConnecteurEnum.Aucun)
				e.EntityView.EnvoyerContacts = false;
		}

	}
}
