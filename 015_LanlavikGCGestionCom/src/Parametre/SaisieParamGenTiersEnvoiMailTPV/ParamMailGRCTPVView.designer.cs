namespace Lanlavik.GC.GestionCom.Parametre.SaisieParamGenTiersEnvoiMailTPV
{
	using System;

	using Lanlavik.Windows.Extensions;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;

	/// <summary>
	/// Attributs de GRC par défaut.
	/// </summary>
	public partial class ParamMailGRCTPVView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV>
	{
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView> ParamMailGRCTPVViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView>();

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, System.Nullable<bool>> CreationRelationTiersAutoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, System.Nullable<bool>>("CreationRelationTiersAuto");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, string> ObjetMessageProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, string>("ObjetMessage");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, System.Nullable<bool>> EstEnvoiMailTicketFactureActifProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, System.Nullable<bool>>("EstEnvoiMailTicketFactureActif");

		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, System.Guid> IdFictifOutilsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, System.Guid>("IdFictifOutils");

		static ParamMailGRCTPVView()
		{
			((Lanlavik.Windows.Data.PropertyDescription.ValuePropertyDescriptor<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView, string>)ObjetMessageProperty).MaxLength = Lanlavik.GC.Common.CommonCst.TailleDonnees.OBJET_MAIL_GRC_TAILLE;

			ParamMailGRCTPVViewInstance.Validating += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView>>(ParamMailGRCTPVViewInstance_Validating);
		}
		private static void ParamMailGRCTPVViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Tiers.ParamMailGRCTPV, ParamMailGRCTPVView> e)
		{
			e.EntityView.CheckBusinessResult(Lanlavik.GC.GestionCom.Tiers.ParamMailGRCRules.Valider(e.EntityView.UpdatingEntity));
		}

		/// <summary>
		/// Indique si la relation avec le tiers est créée automatiquement.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> CreationRelationTiersAuto
		{
			get
			{
					return GetValue<System.Nullable<bool>>(ParamMailGRCTPVView.CreationRelationTiersAutoProperty);
			}
			set
			{
					SetValue<System.Nullable<bool>>(ParamMailGRCTPVView.CreationRelationTiersAutoProperty, value);
			}
		}

		/// <summary>
		/// Objet par défaut du message envoyé au service de gestion des tiers.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string ObjetMessage
		{
			get
			{
					return GetValue<string>(ParamMailGRCTPVView.ObjetMessageProperty);
			}
			set
			{
					SetValue<string>(ParamMailGRCTPVView.ObjetMessageProperty, value);
			}
		}

		/// <summary>
		/// Indique si l'envoi des mails vers la Gestion des Tiers pour les tickets/factures est actif ou non.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> EstEnvoiMailTicketFactureActif
		{
			get
			{
					return GetValue<System.Nullable<bool>>(ParamMailGRCTPVView.EstEnvoiMailTicketFactureActifProperty);
			}
			set
			{
					SetValue<System.Nullable<bool>>(ParamMailGRCTPVView.EstEnvoiMailTicketFactureActifProperty, value);
			}
		}

		/// <summary>
		/// Identifiant fictif des outils.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid IdFictifOutils
		{
			get
			{
					return GetValue<System.Guid>(ParamMailGRCTPVView.IdFictifOutilsProperty);
			}
			set
			{
					SetValue<System.Guid>(ParamMailGRCTPVView.IdFictifOutilsProperty, value);
			}
		}

	}
} 
