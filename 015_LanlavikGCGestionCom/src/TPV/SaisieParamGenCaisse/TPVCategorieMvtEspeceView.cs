using System.CodeDom.Compiler;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Compta.BusinessData;
using Lanlavik.GC.GestionCom.Compta.Lookup.TVA;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Prototype.CFGIP;
using System;
using System.Collections.Generic;

namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
	public class TPVCategorieMvtEspeceView : EntityViewBase<TPVCategorieMvtEspece>
	{
		#region Initialisations statiques 

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>
			TPVCategorieMvtEspeceViewInstance;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>
			CodeTvaProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>
			CompteProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid>
			EntrepriseFacturanteIdProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, bool?>
			EstInutilisableProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, bool?>
			EstParDefautProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid>
			IdProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>
			LibelleProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, int?>
			OrdreProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, decimal?>
			TauxTvaProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeCategorieCaisseEnum>
			TypeCategorieCaisseProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, TPVCst.TypeDonneeExtraComptableEnum>
			TypeDonneeExtraComptableProperty;

		public static readonly ViewValueProperty<TPVCategorieMvtEspeceView, EntityKey>
			CompteKeyProperty =
				new ViewValueProperty<TPVCategorieMvtEspeceView, EntityKey>(
					"CompteKey",
					ViewPropertyOptions.NoValueChangedEvent);

		static TPVCategorieMvtEspeceView()
		{
			TPVCategorieMvtEspeceViewInstance = new EntityInstanceProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView>();
			CodeTvaProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>("CodeTva");
			CompteProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>("Compte");
			EntrepriseFacturanteIdProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid>("EntrepriseFacturanteId");
			EstInutilisableProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, bool?>("EstInutilisable");
			EstParDefautProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, bool?>("EstParDefaut");
			IdProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, System.Guid>("Id");
			LibelleProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, string>("Libelle");
			OrdreProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, int?>("Ordre");
			TauxTvaProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, decimal?>("TauxTva");
			TypeCategorieCaisseProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Lanlavik.GC.GestionCom.TPV.TPVCst.TypeCategorieCaisseEnum>("TypeCategorieCaisse");
			TypeDonneeExtraComptableProperty = new EntityValueProperty<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView, Lanlavik.GC.GestionCom.TPV.TPVCst.TypeDonneeExtraComptableEnum>("TypeDonneeExtraComptable");
			LibelleProperty.MaxLength = 90;
		}

		#endregion

		#region Constructeurs

		public TPVCategorieMvtEspeceView()
		{
			TPVCategorieMvtEspeceViewInstance.Initialized += TPVCategorieMvtEspeceViewInstance_Initialized;
			TPVCategorieMvtEspeceViewInstance.Validating += TPVCategorieMvtEspeceViewInstance_Validating;
			TPVCategorieMvtEspeceViewInstance.Validated += TPVCategorieMvtEspeceViewInstance_Validated;

			Compta.Lookup.Compte.CompteLookupModule.LookupEvents[CompteKeyProperty].Initialize += CompteKeyInitialize;

			TauxTvaLookupModule.LookupEvents[TauxTvaProperty].Initialize += TauxTVAInitialize;
			TvaLookupModule.LookupEvents[CodeTvaProperty].Initialize += CodeTVAInitialize;

			CompteKeyProperty.Changed += CompteKeyProperty_Changed;
			CodeTvaProperty.Changed += CodeTvaProperty_Changed;

			EstInutilisableProperty.Changing += EstInutilisableProperty_Changing;
			EstParDefautProperty.Changing += EstParDefautProperty_Changing;

		}


		#endregion

		private void EstParDefautProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView, bool?> e)
		{
			e.BusinessResult.Merge(ParamGenCaisseRules.ControlerEstParDefaut(e.ProposedValue.Value, e.EntityView.EstInutilisable, e.EntityView.TypeCategorieCaisse));
		}

		private void EstInutilisableProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView, bool?> e)
		{
			e.BusinessResult.Merge(ParamGenCaisseRules.ControlerEstInutilisable(e.ProposedValue.Value, e.EntityView.EstParDefaut));
		}


		#region Règles de remplissage/initialisation des propriétés

		private void CompteKeyProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView, EntityKey> e)
		{
			if (e.CurrentValue != null)
				Compte = (string)e.CurrentValue["NumeroCompte"];
			else
				Compte = "";
		}

		private void CodeTvaProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView, string> e)
		{
			decimal? retTaux = null;
			if (!string.IsNullOrEmpty(CodeTva))
			{
				var boTotal = new BusinessResult();
				BusinessResult<IEnumerable<EntrepriseFacturante>> br =
					this.Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerListeVisible();
				boTotal.Merge(br);
				if (CheckBusinessResult(boTotal))
				{
					if (br.Value != null)
					{
						var entrFact = System.Linq.Enumerable.First(br.Value, e1 => GuidHelper.IsEqual(e1.Id, EntrepriseFacturanteId));
						var brEx = this.Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(entrFact.Dossier.Code, InfosDossierUIContext.DefaultContext.DateTravail);
						boTotal.Merge(brEx);
						if (CheckBusinessResult(boTotal))
						{
							if (brEx.Value != null)
							{
								var critere = new CriteresListeTva
								{
									Societe = entrFact,
									Exercice = brEx.Value,
									TypeTva = TypeTVA.Achats,
									DateReference = InfosDossierUIContext.DefaultContext.DateTravail,
									TVAEtalon = true
								};

								BusinessResult<IEnumerable<ValeurTauxTVA>> brTaux = this.Module.InstanceFor<TvaBusinessDataProvider>().LireTauxTva(e.EntityView.CodeTva, critere);
								boTotal.Merge(brTaux);
								if (CheckBusinessResult(boTotal))
								{
									if (brTaux.Value != null)
									{
										if (System.Linq.Enumerable.Count(brTaux.Value) == 1)
										{
											retTaux = System.Linq.Enumerable.First(brTaux.Value).Taux;
										}
									}
								}
							}
						}
					}
				}

			}
			e.EntityView.TauxTva = retTaux;
		}

		private void TPVCategorieMvtEspeceViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView> e)
		{
			if (!string.IsNullOrEmpty(e.EntityView.Compte))
			{
				BusinessResult<EntrepriseFacturante> br = this.Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(Entity.EntrepriseFacturanteId);
				if (CheckBusinessResult(br))
				{
					if (br.Value != null)
					{
						var brEx = this.Module.InstanceFor<ExoComptaSocieUIService>().DonnerExerciceADateOuDernierExerciceOuvert(br.Value.Dossier.Code, InfosDossierUIContext.DefaultContext.DateTravail);
						if (CheckBusinessResult(brEx))
						{
							if (brEx.Value != null)
							{
								CompteKey = CompteComptableRules.CreateCompte(e.EntityView.Compte, Entity.EntrepriseFacturanteId, brEx.Value.CodeExercice);
							}
						}
					}
				}
			}
		}

		#endregion

		#region Règles d'initialisation des LookupModules

		private void CodeTVAInitialize(object sender, InitializeLookupModuleEventArgs<TvaParams> e)
		{
			e.Params.AfficherToutesLesTva = false;
			e.Params.TypeTva = TypeTVA.None; 
			e.Params.ChangementSocieteInterdit = true;
			e.Params.EtalonVisible = false;
			e.Params.Societe = this.UpdatingEntity.EntrepriseFacturanteId;
			e.Params.FiltrerToutesLesTvaInterdit = true;
		}

		private void TauxTVAInitialize(object sender, InitializeLookupModuleEventArgs<TauxTvaParams> e)
		{
			e.Params.SocieteId = this.UpdatingEntity.EntrepriseFacturanteId;
			e.Params.Date = InfosDossierUIContext.DefaultContext.DateTravail;
			e.Params.CodeTva = this.CodeTva;
			e.Params.EstAutoriseTvaInexistante = false;
		}

		private void CompteKeyInitialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Compta.CompteParams> e)
		{
			e.Params.EtalonVisible = false;
			switch (TypeCategorieCaisse)
			{
				case TPVCst.TypeCategorieCaisseEnum.Caisse:
					e.Params.IntervalleCompte = IntervalleCompteEnum.Charge;
					break;
				case TPVCst.TypeCategorieCaisseEnum.CB:
					e.Params.IntervalleCompte = IntervalleCompteEnum.Banque;
					break;
				case TPVCst.TypeCategorieCaisseEnum.Cheque:
					e.Params.IntervalleCompte = IntervalleCompteEnum.Charge;
					break;
				default:
					break;
			}
			e.Params.ChangementSocieteInterdit = true;
			e.Params.Societe = this.UpdatingEntity.EntrepriseFacturanteId;
			e.Params.AutoriserNouvellesValeurs = true;
		}


		#endregion

		#region Exemple de validation du ViewModel du PropertyCollection

		public EntityKey CompteKey
		{
			get { return base.GetValue(CompteKeyProperty); }
			set { base.SetValue(CompteKeyProperty, value); }
		}

		private void TPVCategorieMvtEspeceViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.TPV.TPVCategorieMvtEspece, Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView> e)
		{
			// on valide aussi la saisie dépendante des previous views
			BusinessResult br = ParamGenCaisseRules.ControlerTPVCategorieMvtEspece(e.EntityView.UpdatingEntity);

			// Supprimer l'erreur CompteCategorieMvtEspeceObligatoire de le retourner en validé return
			foreach (EntityRef entityRef in br.EntitiesRef)
			{
				// Vas chercher la business violation. On ne peut pas modifer directement dedans car le traitement
				// C'est déja fait peut etre un autre moyen
				foreach (PropertyRef itemRef in entityRef.PropertiesRef)
				{
					BusinessViolation businessViolation = null;
					foreach (BusinessViolation violation in itemRef.Violations)
					{
						if (violation.ErrorKind == BusinessErrorKindsGestionCom.ParamGenCaisse.CompteCategorieMvtEspeceObligatoire)
						{
							e.BusinessResult.AddError(() => CompteKey, violation.ErrorKind, violation.Message);
							businessViolation = violation;
						}
					}
					if (businessViolation != null)
						itemRef.Violations.Remove(businessViolation);	
				}
			}

			e.BusinessResult.Merge(br);
		}

		private void TPVCategorieMvtEspeceViewInstance_Validated(object sender, EntityInstancePropertyValidatedEventArgs<TPVCategorieMvtEspece, TPVCategorieMvtEspeceView> e)
		{
			ParamGenCaisseUIView paramView = base.ParentView as ParamGenCaisseUIView;
			if (paramView != null)
				paramView.DupliquerTPVCategorieMvtEspece(this);
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string CodeTva
		{
			get { return base.GetValue(CodeTvaProperty); }
			set { base.SetValue(CodeTvaProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Compte
		{
			get { return base.GetValue(CompteProperty); }
			set { base.SetValue(CompteProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid EntrepriseFacturanteId
		{
			get { return base.GetValue(EntrepriseFacturanteIdProperty); }
			set { base.SetValue(EntrepriseFacturanteIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstInutilisable
		{
			get { return base.GetValue(EstInutilisableProperty); }
			set { base.SetValue(EstInutilisableProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstParDefaut
		{
			get { return base.GetValue(EstParDefautProperty); }
			set { base.SetValue(EstParDefautProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id
		{
			get { return base.GetValue(IdProperty); }
			set { base.SetValue(IdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
			get { return base.GetValue(LibelleProperty); }
			set { base.SetValue(LibelleProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? Ordre
		{
			get { return base.GetValue(OrdreProperty); }
			set { base.SetValue(OrdreProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public decimal? TauxTva
		{
			get { return base.GetValue(TauxTvaProperty); }
			set { base.SetValue(TauxTvaProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.TPV.TPVCst.TypeCategorieCaisseEnum TypeCategorieCaisse
		{
			get { return base.GetValue(TypeCategorieCaisseProperty); }
			set { base.SetValue(TypeCategorieCaisseProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.GestionCom.TPV.TPVCst.TypeDonneeExtraComptableEnum TypeDonneeExtraComptable
		{
			get { return base.GetValue(TypeDonneeExtraComptableProperty); }
			set { base.SetValue(TypeDonneeExtraComptableProperty, value); }
		}

		#endregion
	}
}
