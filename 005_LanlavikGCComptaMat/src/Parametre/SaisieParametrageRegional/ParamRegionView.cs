using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using System;
using System.CodeDom.Compiler;
using System.Windows;

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieParametrageRegional
{
	public class ParamRegionView : EntityViewBase<ParamRegion>
	{
		#region Properties
		/// <summary>
		/// Property ParamRegionViewInstance.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ParamRegion, ParamRegionView> ParamRegionViewInstance = new EntityInstanceProperty<ParamRegion, ParamRegionView>();
		/// <summary>
		/// Property Id.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegion, ParamRegionView, string> IdProperty = new EntityValueProperty<ParamRegion, ParamRegionView, string>("Id");

		/// <summary>
		/// Property LibelleParamRegion.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegion, ParamRegionView, string> LibelleParamRegionProperty = new EntityValueProperty<ParamRegion, ParamRegionView, string>("LibelleParamRegion");

		/// <summary>
		/// Property LibelleRegion.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegion, ParamRegionView, string> LibelleRegionProperty = new EntityValueProperty<ParamRegion, ParamRegionView, string>("LibelleRegion");

		/// <summary>
		/// Property EstParamRegionLanlavik.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegion, ParamRegionView, bool?> EstParamRegionLanlavikProperty = new EntityValueProperty<ParamRegion, ParamRegionView, bool?>("EstParamRegionLanlavik");

		/// <summary>
		/// Property ModePaieCaps.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegion, ParamRegionView, ParametreCst.ModePaieCapsEnum> ModePaieCapsProperty = new EntityValueProperty<ParamRegion, ParamRegionView, ParametreCst.ModePaieCapsEnum>("ModePaieCaps");

		/// <summary>
		/// Property InscrPertesComptaMat.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegion, ParamRegionView, ParametreCst.InscrPertesComptaMatEnum> InscrPertesComptaMatProperty = new EntityValueProperty<ParamRegion, ParamRegionView, ParametreCst.InscrPertesComptaMatEnum>("InscrPertesComptaMat");

		/// <summary>
		/// Property ForceParametres.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegion, ParamRegionView, bool?> ForceParametresProperty = new EntityValueProperty<ParamRegion, ParamRegionView, bool?>("ForceParametres");

		/// <summary>
		/// Property ParamRegionDetails.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ParamRegion, ParamRegionView, ParamRegionDetails, ParamRegionDetailsView> ParamRegionDetailsProperty = new EntityReferenceProperty<ParamRegion, ParamRegionView, ParamRegionDetails, ParamRegionDetailsView>("ParamRegionDetails");

		static ParamRegionView()
		{
			IdProperty.IsNullable = false;
		}

		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Id
		{
			get { return GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the LibelleParamRegion.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibelleParamRegion
		{
			get { return GetValue(LibelleParamRegionProperty); }
			set { SetValue(LibelleParamRegionProperty, value); }
		}

		/// <summary>
		/// Gets or sets the LibelleRegion.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibelleRegion
		{
			get { return GetValue(LibelleRegionProperty); }
			set { SetValue(LibelleRegionProperty, value); }
		}

		/// <summary>
		/// Gets or sets the EstParamRegionLanlavik.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? EstParamRegionLanlavik
		{
			get { return GetValue(EstParamRegionLanlavikProperty); }
			set { SetValue(EstParamRegionLanlavikProperty, value); }
		}

		/// <summary>
		/// Gets or sets the ModePaieCaps.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParametreCst.ModePaieCapsEnum ModePaieCaps
		{
			get { return GetValue(ModePaieCapsProperty); }
			set { SetValue(ModePaieCapsProperty, value); }
		}

		/// <summary>
		/// Gets or sets the InscrPertesComptaMat.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParametreCst.InscrPertesComptaMatEnum InscrPertesComptaMat
		{
			get { return GetValue(InscrPertesComptaMatProperty); }
			set { SetValue(InscrPertesComptaMatProperty, value); }
		}

		/// <summary>
		/// Gets or sets the ForceParametres.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? ForceParametres
		{
			get { return GetValue(ForceParametresProperty); }
			set { SetValue(ForceParametresProperty, value); }
		}

		/// <summary>
		/// Gets the ParamRegionDetails.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParamRegionDetailsView ParamRegionDetails
		{
			get { return GetValue(ParamRegionDetailsProperty); }
		}
		#endregion


		/// <summary>
		/// Le titre du bouton
		/// </summary>
		[DependOn("EstParamRegionLanlavik")]
		public string TitreBouton
		{
			get
			{
				if (!this.EstParamRegionLanlavik.Value)
				{
					return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.TitreBoutonVisuelModifier");
				}
				else
				{
					return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.TitreBoutonVisuelConsulter");
				}
			}
		}

		/// <summary>
		/// Faut-il autoriser la modifications des parametres de la region (scopé SI)
		/// </summary>
		[DependOn("EstParamRegionLanlavik")]
		[DependOn("ForceParametres")]
		public RightType ParametresModifiables
		{
			get
			{
				if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance)
				{
					if (!this.EstParamRegionLanlavik.Value)
					{
						return RightType.Modification;
					}
					if (ForceParametres.Value)
					{
						return RightType.Modification;
					}
					return RightType.Lecture;
				}
				else
				{
					return RightType.Masquage;
				}
			}
		}

		/// <summary>
		/// Doit-on autoriser la modification de Forcer Parametres (scopé Utilisateur)
		/// </summary>
		[DependOn("EstParamRegionLanlavik")]
		public RightType ForcerParametresRightType
		{
			get
			{
				return RightTypeHelper.VisibilityToRightType(UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliFrance && EstParamRegionLanlavik.Value);
			}
		}

		/// <summary>
		/// Doit-on autoriser la modification des autres parametres (scopé Utilisateur)
		/// </summary>
		[DependOn("EstParamRegionLanlavik")]
		public bool ParamModifiablesAccessibles
		{
			get
			{
				return !this.EstParamRegionLanlavik.Value;
			}
		}

		[DependOn("EstParamRegionLanlavik")]
		public Visibility LibelleAModifierVisibilite
		{
			get
			{
				return this.BoolToVisibility(this.EstParamRegionLanlavik == false);
			}
		}

        public ParamRegion SynchroParamRegionViewVersParamRegion(ParametreCst.StatutDeclarantEnum statut)
        {
            var result = new ParamRegion
            {
                Id = this.Id,
                EstParamRegionLanlavik = this.EstParamRegionLanlavik.Value,
                ModePaieCaps = this.ModePaieCaps,
                InscrPertesComptaMat = this.InscrPertesComptaMat,
                LibelleParamRegion = this.LibelleParamRegion,
                LibelleRegion = this.LibelleRegion
            };

            var details = new ParamRegionDetails();
            details.ChaptSucrePossible = this.ParamRegionDetails.ChaptSucrePossible.Value;
            details.CoeffVinifChampBlanc = this.ParamRegionDetails.CoeffVinifChampBlanc.Value;
            details.CoeffVinifChampRouge = this.ParamRegionDetails.CoeffVinifChampRouge.Value;
            details.CoeffVinifNonChamp = this.ParamRegionDetails.CoeffVinifNonChamp.Value;
            details.CompteAgeMax = this.ParamRegionDetails.CompteAgeMax.Value;
            details.CotisationVisible = this.ParamRegionDetails.CotisationVisible.Value;
            details.FormuleChampBlancDiviseur = this.ParamRegionDetails.FormuleChampBlancDiviseur.Value;
            details.FormuleChampBlancMultip = this.ParamRegionDetails.FormuleChampBlancMultip.Value;
            details.FormuleChampRougeDiviseur = this.ParamRegionDetails.FormuleChampRougeDiviseur.Value;
            details.FormuleChampRougeMultip = this.ParamRegionDetails.FormuleChampRougeMultip.Value;
            details.JourChgtCompteAge = this.ParamRegionDetails.JourChgtCompteAge;
            details.MoisChgtCompteAge = this.ParamRegionDetails.MoisChgtCompteAge;
            details.PaieTaxeAchVenteVendange = this.ParamRegionDetails.PaieTaxeAchVenteVendange;
            details.PeriodPaieTaxeSucre = this.ParamRegionDetails.PeriodPaieTaxeSucre;
            details.Recolte = this.ParamRegionDetails.Recolte.Value;
            details.TauxCotisationInterprof = this.ParamRegionDetails.TauxCotisationInterprof.Value;
            details.TauxPerteEmbouteillage = this.ParamRegionDetails.TauxPerteEmbouteillage.Value;
            details.FormExempDeclarant = this.ParamRegionDetails.FormExempDeclarant;
            details.FormDouane = this.ParamRegionDetails.FormDouane;
            details.FormInterprof1 = this.ParamRegionDetails.FormInterprof1;
            details.FormInterprof2 = this.ParamRegionDetails.FormInterprof2;
            details.FormLiquiDroits = this.ParamRegionDetails.FormLiquiDroits;
            details.FormNonApur = this.ParamRegionDetails.FormNonApur;
            details.FormLstdaa = this.ParamRegionDetails.FormLstdaa;
            details.FormDAI = this.ParamRegionDetails.FormDAI;
            details.FormRegistreES = this.ParamRegionDetails.FormRegistreES;
            details.FormRegistreEmbou = this.ParamRegionDetails.FormRegistreEmbou;

            result.ParamRegionDetails = details;

            string formRegistreES = this.OnProvideValueRegistreES();
            if (formRegistreES != null)
                details.FormRegistreES = formRegistreES;

            return result;
        }

        public event EventHandler<ProvideValueEventArgs<string>> ProvideValueRegistreES;

        public string OnProvideValueRegistreES()
        {
            var handler = this.ProvideValueRegistreES;
            if (handler != null)
            {
                var e = new ProvideValueEventArgs<string>();
                handler(this, e);
                return e.Value;
            }
            return null;
        }
    }
}
