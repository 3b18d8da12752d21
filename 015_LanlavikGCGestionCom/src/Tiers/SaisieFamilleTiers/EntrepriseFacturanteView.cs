using Lanlavik.CFGIP.General.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieFamilleTiers
{
	public class EntrepriseFacturanteView : EntityViewBase<EntrepriseFacturante>
	{
		public static readonly ViewBase<EntrepriseFacturante>.ViewValueProperty<EntrepriseFacturanteView, string> EntrepriseLibelleCompletProperty = new ViewBase<EntrepriseFacturante>.ViewValueProperty<EntrepriseFacturanteView, string>("EntrepriseLibelleComplet");

		public string EntrepriseLibelleComplet
		{
			get
			{
				return this.Dossier.Code + " - " + EntrepriseFacturanteRules.DonnerRaisonSociale(base.UpdatingEntity);
			}
			set
			{
				this.SetValue(EntrepriseFacturanteView.EntrepriseLibelleCompletProperty, value);
			}
		}

		public static readonly ViewBase<EntrepriseFacturante>.ViewValueProperty<EntrepriseFacturanteView, bool> EstSelectionneProperty = new ViewBase<EntrepriseFacturante>.ViewValueProperty<EntrepriseFacturanteView, bool>("EstSelectionne", ViewPropertyOptions.IsDesignOnly);

		public bool EstSelectionne
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.EstSelectionneProperty);
			}
			set
			{
				this.SetValue(EntrepriseFacturanteView.EstSelectionneProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<EntrepriseFacturante, EntrepriseFacturanteView> EntrepriseFacturanteViewInstance = new EntityInstanceProperty<EntrepriseFacturante, EntrepriseFacturanteView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid Id
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.IdProperty);
			}
			set
			{
				this.SetValue(EntrepriseFacturanteView.IdProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, Guid> IdProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, Guid>("Id");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrAcciseOperateurGamma
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.NrAcciseOperateurGammaProperty);
			}
			set
			{
				this.SetValue(EntrepriseFacturanteView.NrAcciseOperateurGammaProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string> NrAcciseOperateurGammaProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string>("NrAcciseOperateurGamma");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NrHabilitationFranceAgriMer
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.NrHabilitationFranceAgriMerProperty);
			}
			set
			{
				this.SetValue(EntrepriseFacturanteView.NrHabilitationFranceAgriMerProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string> NrHabilitationFranceAgriMerProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string>("NrHabilitationFranceAgriMer");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<EmailView> Emails
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.EmailsProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<EntrepriseFacturante, EntrepriseFacturanteView, Email, EmailView> EmailsProperty = new EntityListProperty<EntrepriseFacturante, EntrepriseFacturanteView, Email, EmailView>("Emails");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<TelephoneView> Telephones
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.TelephonesProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<EntrepriseFacturante, EntrepriseFacturanteView, Telephone, TelephoneView> TelephonesProperty = new EntityListProperty<EntrepriseFacturante, EntrepriseFacturanteView, Telephone, TelephoneView>("Telephones");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public EtablissementView Etablissement
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.EtablissementProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<EntrepriseFacturante, EntrepriseFacturanteView, Etablissement, EtablissementView> EtablissementProperty = new EntityReferenceProperty<EntrepriseFacturante, EntrepriseFacturanteView, Etablissement, EtablissementView>("Etablissement");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DossierView Dossier
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.DossierProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<EntrepriseFacturante, EntrepriseFacturanteView, Dossier, DossierView> DossierProperty = new EntityReferenceProperty<EntrepriseFacturante, EntrepriseFacturanteView, Dossier, DossierView>("Dossier");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string EmailChorusPro
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.EmailChorusProProperty);
			}
			set
			{
				this.SetValue(EntrepriseFacturanteView.EmailChorusProProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string> EmailChorusProProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string>("EmailChorusPro");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string MotPasseChorusPro
		{
			get
			{
				return this.GetValue(EntrepriseFacturanteView.MotPasseChorusProProperty);
			}
			set
			{
				this.SetValue(EntrepriseFacturanteView.MotPasseChorusProProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string> MotPasseChorusProProperty = new EntityValueProperty<EntrepriseFacturante, EntrepriseFacturanteView, string>("MotPasseChorusPro");
	}
}
