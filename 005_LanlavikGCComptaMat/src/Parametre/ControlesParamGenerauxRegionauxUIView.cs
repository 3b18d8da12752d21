#region Headers

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;
using Lanlavik.GC.UIEntities;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Rights;

#endregion

namespace Lanlavik.GC.ComptaMat.Parametre
{
	#region Class ControlesParamGenerauxRegionauxUIView

	/// <summary>
	/// <para>Entity View ControlesParamGenerauxRegionauxUIView.</para>
	/// </summary>
	public class ControlesParamGenerauxRegionauxUIView : EntityViewBase<ControlesParamGenerauxRegionauxUI>
	{
		/// <summary>
		/// <para>Instance of EntityInstanceProperty property descriptor used to get 
		/// ControlesParamGenerauxRegionauxUIView instance in data binding.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ControlesParamGenerauxRegionauxUI,
			ControlesParamGenerauxRegionauxUIView> ControlesParamGenerauxRegionauxUIViewInstance;

		/// <summary>
		/// <para>Property descriptor for EntrFisc property, using the view SaisieParametrageRegional::EntrFiscView.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ControlesParamGenerauxRegionauxUI,
			ControlesParamGenerauxRegionauxUIView, Lanlavik.GC.ComptaMat.Parametre.EntrFisc, Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional.EntrFiscView> EntrFiscProperty;

		/// <summary>
		/// <para>Property descriptor for Portail property of basic type ParametreCst.TypeDRMPortailDemat.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ControlesParamGenerauxRegionauxUI,
			ControlesParamGenerauxRegionauxUIView, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeDRMPortailDemat> PortailProperty;

		/// <summary>
		/// <para>Property descriptor for VinAlcs property, using the view SaisieVinAlc::VinAlcView.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ControlesParamGenerauxRegionauxUI,
			ControlesParamGenerauxRegionauxUIView, Lanlavik.GC.ComptaMat.Parametre.VinAlc, Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc.VinAlcView> VinAlcsProperty;

		/// <summary>
		/// <para>Property descriptor for EstSaisieLibelleCielPerso basic type System.Boolean.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ControlesParamGenerauxRegionauxUI,
			ControlesParamGenerauxRegionauxUIView, System.Nullable<System.Boolean>> EstSaisieLibelleCielPersoProperty;

		/// <summary>
		/// <para>Property descriptor for ListeIDVinAlcSansAppelation property of basic type System.Guid.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<ControlesParamGenerauxRegionauxUI,
			ControlesParamGenerauxRegionauxUIView, System.Guid> ListeIDVinAlcSansAppelationProperty;
		/// <summary>
		/// <para>Initializes class.</para>
		/// </summary>
		static ControlesParamGenerauxRegionauxUIView()
		{
			ControlesParamGenerauxRegionauxUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<ControlesParamGenerauxRegionauxUI,
				ControlesParamGenerauxRegionauxUIView>();
			EntrFiscProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<ControlesParamGenerauxRegionauxUI, ControlesParamGenerauxRegionauxUIView,
				Lanlavik.GC.ComptaMat.Parametre.EntrFisc, Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional.EntrFiscView>("EntrFisc");
			PortailProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ControlesParamGenerauxRegionauxUI, ControlesParamGenerauxRegionauxUIView,
				Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeDRMPortailDemat>("Portail");
			VinAlcsProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<ControlesParamGenerauxRegionauxUI, ControlesParamGenerauxRegionauxUIView,
				Lanlavik.GC.ComptaMat.Parametre.VinAlc, Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc.VinAlcView>("VinAlcs");
			EstSaisieLibelleCielPersoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<ControlesParamGenerauxRegionauxUI,
				ControlesParamGenerauxRegionauxUIView, System.Nullable<System.Boolean>>("EstSaisieLibelleCielPerso");
			ListeIDVinAlcSansAppelationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<ControlesParamGenerauxRegionauxUI,
				ControlesParamGenerauxRegionauxUIView, System.Guid>("ListeIDVinAlcSansAppelation");
			ControlesParamGenerauxRegionauxUIViewInstance.Validating += ControlesParamGenerauxRegionauxUIViewInstance_Validating;
		}

		/// <summary>
		/// <para>Initializes a new instance of the ControlesParamGenerauxRegionauxUIView class.</para>
		/// </summary>
		public ControlesParamGenerauxRegionauxUIView()
		{
			if (_instanceAbonnee != null)
			{
				_instanceAbonnee.DesabonnerVinAlcView();
			}
			_instanceAbonnee = this;
			VinAlcView.VinAlcViewInstance.SetDefaultValues += VinAlcViewInstance_SetDefaultValues;
			VinAlcView.VinAlcViewInstance.Initialized += VinAlcViewInstance_Initialized;
			VinAlcView.DematCodeINAOProperty.Changing += DematCodeINAOProperty_Changing;
			VinAlcView.DematCodeINAOProperty.Changed += DematCodeINAOProperty_Changed;
			VinAlcView.CodeInterProfProperty.Changing += CodeInterProfProperty_Changing;
			VinAlcView.InaoProduitIdProperty.Changed += InaoProduitIdProperty_Changed;
			VinAlcView.LibelleProperty.Changing += LibelleProperty_Changing;
			VinAlcView.EstCommercialisationArreteProperty.Changed += EstCommercialisationArreteProperty_Changed;
		}

		/// <summary>
		/// Instance actuellement abonnée aux évènements de VinAlcView
		/// </summary>
		private static ControlesParamGenerauxRegionauxUIView _instanceAbonnee;

		/// <summary>
		/// Désabonne cette instance des évènements de VinAlcView
		/// </summary>
		private void DesabonnerVinAlcView()
		{
			VinAlcView.VinAlcViewInstance.SetDefaultValues -= VinAlcViewInstance_SetDefaultValues;
			VinAlcView.VinAlcViewInstance.Initialized -= VinAlcViewInstance_Initialized;
			VinAlcView.DematCodeINAOProperty.Changing -= DematCodeINAOProperty_Changing;
			VinAlcView.DematCodeINAOProperty.Changed -= DematCodeINAOProperty_Changed;
			VinAlcView.CodeInterProfProperty.Changing -= CodeInterProfProperty_Changing;
			VinAlcView.InaoProduitIdProperty.Changed -= InaoProduitIdProperty_Changed;
			VinAlcView.LibelleProperty.Changing -= LibelleProperty_Changing;
			VinAlcView.EstCommercialisationArreteProperty.Changed -= EstCommercialisationArreteProperty_Changed;
		}
		#region Delegué



		/// <summary>
		/// Evenement de modification de la propriété EstCommercialisationArrete de VinAlcueView.
		/// </summary>
		/// <param name="sender">evenement du control</param>
		/// <param name="e">Sender (VinalcView), événement (propriété modifiée)</param>
		private void EstCommercialisationArreteProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, bool> e)
		{
			VinAlcEntrFiscView vinAlcEntrFisc = e.EntityView.ListeVinAlcEntrFisc.FirstOrDefault(
				vaef => GuidHelper.IsEqual(vaef.EntrFiscId, EntrFisc.Id));
			if (e.CurrentValue)
			{
				if (vinAlcEntrFisc == null)
				{
					e.EntityView.ListeVinAlcEntrFisc.AddEntity(new VinAlcEntrFisc
					{
						EntrFiscId = EntrFisc.Id,
						DtFinProduction = ParametreCst.DtJamaisUtilise
					});
				}
			}
			else if (vinAlcEntrFisc != null)
			{
				e.EntityView.ListeVinAlcEntrFisc.Remove(vinAlcEntrFisc);
			}
		}




		/// <summary>
		/// Evenement avant la modification du Libelle de VinAlcView
		/// </summary>
		/// <param name="sender">evenement du control</param>
		/// <param name="e">Sender (VinalcView), événement (propriété modifiée)</param>
		private void LibelleProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, string> e)
		{
			// Annulation de la modification pour forcer le libellé venant de la nomenclature
			e.CancelValue = true;
			e.Handled = true;
		}



		/// <summary>
		/// Evenement de modification de la propriété InaoProduitId de VinAlcview
		/// </summary>
		/// <param name="sender">evenement du control</param>
		/// <param name="e">Sender (VinalcView), événement (propriété modifiée)</param>
		private void InaoProduitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, int?> e)
		{
			if (!e.CurrentValue.HasValue)
			{
				e.EntityView.CodeInterproRightType = RightType.MandatoryTextBox;
			}
		}


		/// <summary>
		/// Evenement d'avant la modification de la propriété CodeInterProf de VinAlcView
		/// </summary>
		/// <param name="sender">evenement du control</param>
		/// <param name="e">Sender (VinalcView), événement (propriété modifiée)</param>
		private void CodeInterProfProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, string> e)
		{
			if (!e.EntityView.DematCodeINAO.IsNullOrEmpty() && !e.ProposedValue.IsNullOrEmpty())
			{
				if (e.EntityView.InaoProduitId.HasValue)
				{
					e.CancelValue = true;
					e.Handled = true;
				}
			}
		}




		/// <summary>
		/// Evenement d'initialisation de VinAlcView
		/// </summary>
		/// <param name="sender">evenement du control</param>
		/// <param name="e">Sender (VinalcView), événement ( VinAlcView en cours de création)</param>
		private void VinAlcViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<VinAlc, VinAlcView> e)
		{
			if (e.EntityView.DematCodeINAO.IsNullOrEmpty() || !e.EntityView.InaoProduitId.HasValue)
			{
				e.EntityView.CodeInterproRightType = RightType.MandatoryTextBox;
			}
			else
			{
				e.EntityView.CodeInterproRightType = RightType.ReadOnlyTextBox;
			}
			e.EntityView.ControlerChangementProduitINAO = true;
			if (EntrFisc != null)
			{

				VinAlcEntrFiscView vinalSuspension =
					e.EntityView.ListeVinAlcEntrFisc.FirstOrDefault(vaef => Equals(vaef.EntrFiscId, EntrFisc.Id));

				if (vinalSuspension != null)
				{
					e.EntityView.EstCommercialisationArrete = vinalSuspension.DtFinProduction.HasValue;
				}
			}
		}




		/// <summary>
		/// Evenement avant la modification du code DematCodeINAO de VinAlcView.
		/// </summary>
		private void DematCodeINAOProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<VinAlc, VinAlcView, string> e)
		{
			if (e.ProposedValue.IsNullOrEmpty())
			{
				// On interdit de supprimer le code dématérialisation dans les cas suivants :
				// Manuel : si plus de code : plus de produit.
				// Listes déroulantes : code forcé en lecture seule -> pas d'annulation nécessaire.
				if (!e.EntityView.InaoProduitId.HasValue && e.PropertyChangeTrigger == PropertyChangeTrigger.Manual)
				{
					e.CancelValue = true;
					e.Handled = true;
				}
			}
		}



		/// <summary>
		/// Evenement de modification du code INAO de VInAlcView
		/// </summary>
		private void DematCodeINAOProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<VinAlc, VinAlcView, string> e)
		{
			if (!e.EntityView.InaoProduitId.HasValue)
			{
				e.EntityView.CodeInterproRightType = RightType.MandatoryTextBox;
			}
			else if (e.CurrentValue.IsNullOrEmpty())
			{
				e.EntityView.CodeInterproRightType = RightType.MandatoryTextBox;
			}
			else
			{
				e.EntityView.CodeInterproRightType = RightType.ReadOnlyTextBox;
				e.EntityView.CodeInterProf = null;
			}
		}


		/// <summary>
		/// Evenement de modification de SetDefaultValues de VinAlcView
		/// </summary>
		private void VinAlcViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<VinAlc, VinAlcView> e)
		{
			e.NewEntity.INAOProduit = new INAOProduit();
		}






		/// <summary>
		/// Evenement de validation
		/// </summary>
		private static void ControlesParamGenerauxRegionauxUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ControlesParamGenerauxRegionauxUI, ControlesParamGenerauxRegionauxUIView> e)
		{
			BusinessResult brGetDernierDRM;
			var drm =
				ServiceProviderHelper<Lanlavik.GC.ComptaMat.Declarations.IDRMService>.Instance.
					ChargerDernier(e.EntityView.UpdatingEntity.EntrFisc.Id, out brGetDernierDRM);

			e.BusinessResult.Merge(brGetDernierDRM);

			if (e.BusinessResult.IsSuccess)
			{
				DateTime? dtmDebutDRM;

				if (drm == null)
				{
					BusinessResult brPremiereDt;
					dtmDebutDRM = ServiceProviderHelper<Lanlavik.GC.ComptaMat.Declarations.IMvtComptaMatService>.Instance.PremiereDt(e.EntityView.UpdatingEntity.EntrFisc.Id, out brPremiereDt);
					e.BusinessResult.Merge(brPremiereDt);
					if (!e.BusinessResult.IsSuccess)
					{
						return;
					} 
					if (!dtmDebutDRM.HasValue)
					{
						dtmDebutDRM = DateTime.Now;
					}
				}
				else
				{
					dtmDebutDRM = drm.MoisDeclaration.AddMonths(1);
				}

				e.BusinessResult.Merge(Lanlavik.GC.ComptaMat.Stock.ParamRegionRules.ControlerDonneesObligatoiresDematDRM(e.EntityView.UpdatingEntity.VinAlcs, e.EntityView.UpdatingEntity.Portail, e.EntityView.UpdatingEntity.EntrFisc, new DateTime(dtmDebutDRM.Value.Year, dtmDebutDRM.Value.Month, 1), Lanlavik.GC.ComptaMat.Declarations.DRMRules.EstPremiereDRMDemat(drm), true));
			}
		}
		#endregion

		#region Properties

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional.EntrFiscView EntrFisc
		{
			get
			{
				return this.GetValue<Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional.EntrFiscView>(EntrFiscProperty);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeDRMPortailDemat Portail
		{
			get
			{
				return this.GetValue<Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeDRMPortailDemat>(PortailProperty);
			}
			set
			{
				this.SetValue(PortailProperty, value);
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Lanlavik.Windows.Data.ListView<Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc.VinAlcView> VinAlcs
		{
			get
			{
				return this.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc.VinAlcView>>(VinAlcsProperty);
			}
		}

		/// <summary>
		/// Renvoie la visibilité de la collone contenant le code produit INAO
		/// </summary>
		public Visibility ColonneCodeINAOVisibilite
		{
			get
			{
				Visibility visibility = Visibility.Visible;
				if (Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.DematerialisationRules.ExisteManagerPourPortail(Portail))
				{
					BusinessResult brloadingDRM;
					var drmService = ServiceProviderHelper<Lanlavik.GC.ComptaMat.Declarations.IDRMService>.Instance;
					var drm = drmService.ChargerDernier(EntrFisc.Id, out brloadingDRM);
					CheckBusinessResult(brloadingDRM);
					var dematerialisationManager = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.DematerialisationRules.InstancierDRMDematManager(Portail
						, EntrFisc.StatutDeclarant, Lanlavik.GC.ComptaMat.Declarations.DRMRules.EstPremiereDRMDemat(drm));
					if (dematerialisationManager != null)
					{
						if (dematerialisationManager.EstGestionCodeINAO)
							visibility = Visibility.Visible;
						else
							visibility = Visibility.Collapsed;
					}
				}

				return visibility;
			}
		}

		/// <summary>
		/// Renvoie la visibilité de la collone contenant le code interpro
		/// </summary>
		public Visibility CodeInterproVAVisibilite
		{
			get
			{
				Visibility visibility = Visibility.Visible;
				if (Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.DematerialisationRules.ExisteManagerPourPortail(Portail))
				{
					BusinessResult brloadingDRM;
					var drmService = ServiceProviderHelper<Lanlavik.GC.ComptaMat.Declarations.IDRMService>.Instance;
					var drm = drmService.ChargerDernier(EntrFisc.Id, out brloadingDRM);
					CheckBusinessResult(brloadingDRM);
					var dematerialisationManager = Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.DematerialisationRules.InstancierDRMDematManager(Portail, EntrFisc.StatutDeclarant
						, Lanlavik.GC.ComptaMat.Declarations.DRMRules.EstPremiereDRMDemat(drm));
					if (dematerialisationManager != null)
					{
						if (dematerialisationManager.EstGestionCodeInterpro)
							visibility = Visibility.Visible;
						else
							visibility = Visibility.Collapsed;
					}
				}

				return visibility;
			}
		}

		public Visibility VisibiliteGroupBoxFamillesVA
		{
			get
			{
				return VinAlcs.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Renvoie la visibilité du champ Saisie interpro
		/// </summary>
		public Visibility VisibiliteCodeInterprofession
		{
			get
			{
				return Lanlavik.GC.ComptaMat.Declarations.Dematerialisation.DematerialisationRules.EstPortailActualys(Portail) && String.IsNullOrWhiteSpace(EntrFisc.NrIdentInterProf)
					? Visibility.Visible : Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Renvoie la visibilité du champ Numéro d'accise quand l'action est une inscription sur le portail
		/// </summary>
		public Visibility VisibiliteNrAccise
		{
			get
			{
				var regexExpressionVerificationNumAccise = new Regex(CommonCst.ExpressionsRegulieres.RegexVerificationNumeroAccise);
				return !String.IsNullOrWhiteSpace(EntrFisc.NrAccise) && regexExpressionVerificationNumAccise.IsMatch(EntrFisc.NrAccise.Trim())
					? Visibility.Collapsed : Visibility.Visible;
			}
		}
		/// <summary>
		/// Liste des guids des VinAlcView sans appelation des opérateurs
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> ListeIDVinAlcSansAppelation
		{
			get
			{
				return this.GetValue<IList<Guid> >(ListeIDVinAlcSansAppelationProperty);
			}
			set
			{
				this.SetValue(ListeIDVinAlcSansAppelationProperty, value);
			}
		}

		/// <summary>
		/// Visibilité du champ CodeInterpro
		/// </summary>
		public Visibility ListeCodeInterproProduitsVisibilite
		{
			get
			{
			    if (VisibiliteGroupBoxFamillesVA != Visibility.Visible)
			    {
			        return Visibility.Collapsed;
			    }
			    return CodeInterproVAVisibilite;
			}
		}

		/// <summary>
		/// Visibilité du libellé explicatif des codes INAO et interpro
		/// </summary>
		public Visibility LibelleExplicatifINAOInterproVisibilite
		{
			get
			{
				if (VisibiliteGroupBoxFamillesVA != Visibility.Visible || ColonneCodeINAOVisibilite != Visibility.Visible || CodeInterproVAVisibilite != Visibility.Visible)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
			}
		}

		/// <summary>
		/// <para>Value Property EstSaisieLibelleCielPerso.</para>
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> EstSaisieLibelleCielPerso
		{
			get
			{
				return this.GetValue<System.Nullable<bool>>(EstSaisieLibelleCielPersoProperty);
			}
			set
			{
				this.SetValue(EstSaisieLibelleCielPersoProperty, value);
			}
		}
		#endregion
	}

	#endregion
}
