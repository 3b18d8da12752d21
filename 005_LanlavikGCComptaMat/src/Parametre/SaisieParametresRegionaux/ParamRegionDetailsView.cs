#pragma warning disable 1591

namespace Lanlavik.GC.ComptaMat.Parametre.SaisieParametresRegionaux
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Xml.Serialization;
	using System.CodeDom.Compiler;
	using System.Windows;

	using Lanlavik.Data;
	using Lanlavik.Data.PropertyDescription;
	using Lanlavik.Rights;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;

	using Lanlavik.GC.Common;
	using Lanlavik.GC.ComptaMat;
	using Lanlavik.GC.ComptaMat.Rules;

	/// <inheritdoc />
	public class ParamRegionDetailsView : EntityViewBase<Lanlavik.GC.ComptaMat.Parametre.ParamRegionDetails>
	{
		
		/// <summary>
		/// Nom du fichier ressource
		/// </summary>
		const string PARAMETRESREGIONAUX_RESX = "ComptaMat.Parametre.SaisieParametresRegionauxForm";		
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ParamRegionDetails, ParamRegionDetailsView> ParamRegionDetailsViewInstance = new EntityInstanceProperty<ParamRegionDetails, ParamRegionDetailsView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Boolean>> ChaptSucrePossibleProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Boolean>>("ChaptSucrePossible");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, ParametreCst.PeriodPaieTaxeSucreEnum> PeriodPaieTaxeSucreProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, ParametreCst.PeriodPaieTaxeSucreEnum>("PeriodPaieTaxeSucre");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, ParametreCst.PaieTaxeAchVenteVendangeEnum> PaieTaxeAchVenteVendangeProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, ParametreCst.PaieTaxeAchVenteVendangeEnum>("PaieTaxeAchVenteVendange");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Boolean>> RecolteProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Boolean>>("Recolte");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>> TauxCotisationInterprofProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>>("TauxCotisationInterprof");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Boolean>> CotisationVisibleProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Boolean>>("CotisationVisible");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>> TauxPerteEmbouteillageProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>>("TauxPerteEmbouteillage");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>> CoeffVinifChampBlancProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>>("CoeffVinifChampBlanc");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>> CoeffVinifChampRougeProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>>("CoeffVinifChampRouge");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>> CoeffVinifNonChampProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>>("CoeffVinifNonChamp");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>> FormuleChampBlancMultipProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>>("FormuleChampBlancMultip");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>> FormuleChampBlancDiviseurProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>>("FormuleChampBlancDiviseur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>> FormuleChampRougeMultipProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>>("FormuleChampRougeMultip");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>> FormuleChampRougeDiviseurProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Decimal>>("FormuleChampRougeDiviseur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> JourChgtCompteAgeProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("JourChgtCompteAge");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> MoisChgtCompteAgeProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("MoisChgtCompteAge");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Int32>> CompteAgeMaxProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, Nullable<Int32>>("CompteAgeMax");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormExempDeclarantProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormExempDeclarant");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormDouaneProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormDouane");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormInterprof1Property = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormInterprof1");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormInterprof2Property = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormInterprof2");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormLiquiDroitsProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormLiquiDroits");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormNonApurProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormNonApur");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormLstdaaProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormLstdaa");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormDAIProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormDAI");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormRegistreESProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormRegistreES");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormRegistreEmbouProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormRegistreEmbou");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, ParametreCst.TypeSortieParamCRDEnum> TypeSortieCRDProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, ParametreCst.TypeSortieParamCRDEnum>("TypeSortieCRD");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String> FormRegistreESDematProperty = new EntityValueProperty<ParamRegionDetails, ParamRegionDetailsView, String>("FormRegistreESDemat");

		static ParamRegionDetailsView()
		{
			TauxCotisationInterprofProperty.Changing += TauxCotisationInterprofProperty_Changing;
			TauxPerteEmbouteillageProperty.Changing += TauxPerteEmbouteillageProperty_Changing;
			CoeffVinifNonChampProperty.Changing += CoeffVinifNonChampProperty_Changing;
		}


		/// <summary>
		/// Contrôle du coefficient de vinification lors de la modification
		/// </summary>
		private static void CoeffVinifNonChampProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamRegionDetails, ParamRegionDetailsView, decimal?> e)
		{
		    //(ITEM 298) :  RG_CRD_009 Verification que le coefficient en Litre/Hectolitre(Lt/Hl) n'est pas inferieur a zero
		    if (e.ProposedValue < decimal.Zero)
		    {
		        e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsComptaMat.ParamRegion.TauxNegatif, BusinessViolationLevel.Error, BusinessErrorResComptaMat.ParamRegion.TauxNegatif);
		    }
		}

		private static void TauxPerteEmbouteillageProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamRegionDetails, ParamRegionDetailsView, decimal?> e)
		{
		    //(ITEM 154) : RG_CRD_008 controle que le % de perte en embouteillage saisit est compris entre 0 et 100
		    const int maxpourcentageAccepte = 100;
			if(e.ProposedValue < decimal.Zero || e.ProposedValue > maxpourcentageAccepte)
			{
				e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.PourcentageIncorrect, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.PourcentageIncorrect);
			}
		}

		/// <summary>
		/// Gestion du taux de cotisation lors de la modification
		/// </summary>
		private static void TauxCotisationInterprofProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ParamRegionDetails, ParamRegionDetailsView, decimal?> e)
		{
			// RG_CRD_228
			if(e.ProposedValue < decimal.Zero)
			{
				e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.MontantNegatif, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.MontantNegatif);
			}
		}

				/// <summary>
		/// Droit de modification de Taxe sucre
		/// </summary>
		[DependOn("ChaptSucrePossible")]
		public RightType PeriodPaieTaxeSucreRightType
		{
			get
			{
				if (ChaptSucrePossible.Value)
				{
					return RightType.UpdateAllow;
				}
				else
				{
					return RightType.NoAccess;
				}
			}
		}
		
				/// <summary>
		/// Droit de modification de la conversion de récolte
		/// </summary>
		[DependOn("Recolte")]
		public RightType RecolteConversionRightType
		{
			get
			{
				if (Recolte.Value)
				{
					return RightType.UpdateAllow;
				}
				else
				{
					return RightType.NoAccess;
				}
			}
		}

		/// <summary>
		/// Affichage cotisation interprofession
		/// </summary>
		[DependOn("CotisationVisible")]
		public Visibility CotisationVisibilite
		{
            get { return BoolToVisibility(CotisationVisible.Value); }
		}


		/// <summary>
		/// Affichage formule conversion champagne blanc
		/// </summary>
		[DependOn("FormuleChampBlancMultip")]
		public String FormuleChampBlancVisuel
		{
			get
			{
				return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.FormuleConversionChampBlanc") + " " + FormuleChampBlancMultip.ToString() + ") / " + FormuleChampBlancDiviseur.ToString();
			}
		}

		/// <summary>
		/// Affichage formule conversion champagne rouge
		/// </summary>
		[DependOn("FormuleChampRougeMultip")]
		public String FormuleChampRougeVisuel
		{
			get
			{
				return ApplicationResources.Instance.GetString("ComptaMat.Parametre.SaisieParametrageRegional.FormuleConversionChampRouge") + " " + FormuleChampRougeMultip.ToString() + ") / " + FormuleChampRougeDiviseur.ToString();
			}
		}

        /// <summary>
        /// Affichage libelle Douane
        /// </summary>
        public static string FormDouaneLib
        {
            get
            {
                if ( Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.EstAppliEspagne )
                {
                    return ApplicationResources.Instance.GetString(PARAMETRESREGIONAUX_RESX + ".FormDouaneEspagne");
                }
                else
                {
                    return ApplicationResources.Instance.GetString(PARAMETRESREGIONAUX_RESX + ".FormDouane");
                }
            }
        }

        /// <summary>
        /// Affichage libelle Consejo
        /// </summary>
        public static string FormInterprof1Lib
        {
            get
            {
                if ( Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.EstAppliEspagne )
                {
                    return ApplicationResources.Instance.GetString(PARAMETRESREGIONAUX_RESX + ".FormInterprof1Espagne");
                }
                else
                {
                    return ApplicationResources.Instance.GetString(PARAMETRESREGIONAUX_RESX + ".FormInterprof1");
                }
            }
        }

        /// <summary>
        /// Affichage libelle lSTD17 ou lSTD4 ou lSTD08
        /// </summary>
        public static string FormListeTitreLib
        {
            get
            {
                if ( Lanlavik.GC.Common.InfosAppliUIContext.DefaultContext.EstAppliEspagne )
                {
                    return ApplicationResources.Instance.GetString(PARAMETRESREGIONAUX_RESX + ".FormListeTitreEspagne");
                }
                else
                {
                    return ApplicationResources.Instance.GetString(PARAMETRESREGIONAUX_RESX + ".FormListeTitre");
                }
            }
        }


        #region CheckBox Libellé Paie/Taxe sucré    
        /// <summary>
        /// check acheteur de vendange
        /// </summary>
        [DependOn("PaieTaxeAchVenteVendange")]
        public Boolean cocheAcheteurVendange
	    {
	        get {
                if ( PaieTaxeAchVenteVendange == ParametreCst.PaieTaxeAchVenteVendangeEnum.Acheteur )
                {
                    return true ;
			    }
                else
                {
					return false;
				}
			}
			
			set
			{
				if (!IsEditing)
				{
					BeginEdit();
				}
                PaieTaxeAchVenteVendange = ParametreCst.PaieTaxeAchVenteVendangeEnum.Acheteur;
			}
		}


    /// <summary>
    /// check vendeur de vendange
    /// </summary>
    [DependOn("PaieTaxeAchVenteVendange")]
    public Boolean cocheVendeurVendange
    {
        get
        {
            if ( PaieTaxeAchVenteVendange == ParametreCst.PaieTaxeAchVenteVendangeEnum.Vendeur )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        set
        {
            if ( !IsEditing )
            {
                BeginEdit();
            }
            PaieTaxeAchVenteVendange = ParametreCst.PaieTaxeAchVenteVendangeEnum.Vendeur;
        }
    }


    /// <summary>
    /// check Mensuelle taxe sucre
    /// </summary>
    [DependOn("PeriodPaieTaxeSucre")]
    public Boolean cocheTaxeSucreMensuelle
    {
        get
        {
            if ( PeriodPaieTaxeSucre == ParametreCst.PeriodPaieTaxeSucreEnum.Mensuel )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        set
        {
            if ( !IsEditing )
            {
                BeginEdit();
            }
            PeriodPaieTaxeSucre = ParametreCst.PeriodPaieTaxeSucreEnum.Mensuel;
        }
    }


    /// <summary>
    /// check AnnuelleAC taxe sucre
    /// </summary>
    [DependOn("PeriodPaieTaxeSucre")]
    public Boolean cocheTaxeSucreAnnuelleAC
    {
        get
        {
            if ( PeriodPaieTaxeSucre == ParametreCst.PeriodPaieTaxeSucreEnum.Annuel )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        set
        {
            if ( !IsEditing )
            {
                BeginEdit();
            }
            PeriodPaieTaxeSucre = ParametreCst.PeriodPaieTaxeSucreEnum.Annuel;
        }
    }

    /// <summary>
    /// check AnneveCV taxe sucre
    /// </summary>
    [DependOn("PeriodPaieTaxeSucre")]
    public Boolean cocheTaxeSucreAnnuelleCV
    {
        get
        {
            if ( PeriodPaieTaxeSucre == ParametreCst.PeriodPaieTaxeSucreEnum.AnnueleCV )
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        set
        {
            if ( !IsEditing )
            {
                BeginEdit();
            }
            PeriodPaieTaxeSucre = ParametreCst.PeriodPaieTaxeSucreEnum.AnnueleCV;
        }
    }

        #endregion


        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Boolean> ChaptSucrePossible
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.ChaptSucrePossibleProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.ChaptSucrePossibleProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParametreCst.PeriodPaieTaxeSucreEnum PeriodPaieTaxeSucre
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.PeriodPaieTaxeSucreProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.PeriodPaieTaxeSucreProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParametreCst.PaieTaxeAchVenteVendangeEnum PaieTaxeAchVenteVendange
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.PaieTaxeAchVenteVendangeProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.PaieTaxeAchVenteVendangeProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Boolean> Recolte
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.RecolteProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.RecolteProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Decimal> TauxCotisationInterprof
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.TauxCotisationInterprofProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.TauxCotisationInterprofProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Boolean> CotisationVisible
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.CotisationVisibleProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.CotisationVisibleProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Decimal> TauxPerteEmbouteillage
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.TauxPerteEmbouteillageProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.TauxPerteEmbouteillageProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Decimal> CoeffVinifChampBlanc
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.CoeffVinifChampBlancProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.CoeffVinifChampBlancProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Decimal> CoeffVinifChampRouge
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.CoeffVinifChampRougeProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.CoeffVinifChampRougeProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Decimal> CoeffVinifNonChamp
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.CoeffVinifNonChampProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.CoeffVinifNonChampProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Decimal> FormuleChampBlancMultip
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormuleChampBlancMultipProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormuleChampBlancMultipProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Decimal> FormuleChampBlancDiviseur
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormuleChampBlancDiviseurProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormuleChampBlancDiviseurProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Decimal> FormuleChampRougeMultip
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormuleChampRougeMultipProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormuleChampRougeMultipProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Decimal> FormuleChampRougeDiviseur
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormuleChampRougeDiviseurProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormuleChampRougeDiviseurProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String JourChgtCompteAge
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.JourChgtCompteAgeProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.JourChgtCompteAgeProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String MoisChgtCompteAge
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.MoisChgtCompteAgeProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.MoisChgtCompteAgeProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Nullable<Int32> CompteAgeMax
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.CompteAgeMaxProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.CompteAgeMaxProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormExempDeclarant
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormExempDeclarantProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormExempDeclarantProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormDouane
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormDouaneProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormDouaneProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormInterprof1
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormInterprof1Property); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormInterprof1Property, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormInterprof2
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormInterprof2Property); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormInterprof2Property, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormLiquiDroits
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormLiquiDroitsProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormLiquiDroitsProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormNonApur
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormNonApurProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormNonApurProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormLstdaa
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormLstdaaProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormLstdaaProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormDAI
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormDAIProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormDAIProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormRegistreES
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormRegistreESProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormRegistreESProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormRegistreEmbou
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormRegistreEmbouProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormRegistreEmbouProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ParametreCst.TypeSortieParamCRDEnum TypeSortieCRD
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.TypeSortieCRDProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.TypeSortieCRDProperty, value); 
			} 
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public String FormRegistreESDemat
		{
			get
			{ 
				return GetValue(ParamRegionDetailsView.FormRegistreESDematProperty); 
			}
			set
			{ 
				SetValue(ParamRegionDetailsView.FormRegistreESDematProperty, value); 
			} 
		}

	}	
}

#pragma warning restore 1591
