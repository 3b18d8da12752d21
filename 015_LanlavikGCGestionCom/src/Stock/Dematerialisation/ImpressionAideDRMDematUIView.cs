using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Declarations.Dematerialisation;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Registres;
using Lanlavik.GC.Common;
using Lanlavik.GC.ComptaMat; // mended: BusinessErrorKindsComptaMat and BusinessErrorResComptaMat
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using System.Collections;

namespace Lanlavik.GC.GestionCom.Stock.Dematerialisation
{
	// <summary>
	// <para>Représente une vue sur une entité (ou un regroupement d'éléments) permettant d'en visualiser et d'en modifier les informations.</para>
	// </summary>
	// <seealso cref="DRMMoisClotureFilterView" />
	// <seealso cref="ImpressionRegistreCommunView" />
	public partial class ImpressionAideDRMDematUIView : EntityViewBase<ImpressionAideDRMDematUI>
	{
        public EntrFisc EntrFisc { get; set; }
	    private ExoComptaMat ExoComptaNegociant
	    {
	        get
	        {
                var result = new BusinessResult<ExoComptaMat>();
                if (EntrFisc != null && DRMRules.ComptaMatSurExoCompta(EntrFisc.PeriodiciteCampagne))
                {
                    var brEntrepriseFact = Module.InstanceFor<CommonDataProvider>().EntrepriseFacturanteUIService.DonnerElement(EntrFisc.SocieteId);
                    result.Merge(brEntrepriseFact);
                    if (result.IsSuccess && brEntrepriseFact.Value != null)
                    {
                        DateTime dtDebut, dtFin;
                        DonnerDateDebutFinView(out dtDebut, out dtFin);
                        var brExoCompta = Module.InstanceFor<ExoComptaSocieUIService>()
                            .DonnerExerciceADateOuDernierExerciceOuvert(brEntrepriseFact.Value.Dossier.Code,
                                                                        dtDebut);
                        result.Merge(brExoCompta);
                        if (result.IsSuccess)
                        {
                            result.Value = ExoComptaMatRules.CreerExoComptaMatFictif(brExoCompta.Value, dtDebut);
                        }
                    }
                }
                CheckBusinessResult(result);
                return result.Value;
	        }
	    }

		private InfosDomaine InfosDomaine
		{
			get
			{
				var result = Module.InstanceFor<CommonDataProvider>().InfosDomaineUIService.DonnerElement();
				CheckBusinessResult(result);
				return result.Value;
			}
		}

		///<summary>
		///<para>Initialise une nouvelle instance de la classe <see cref="ImpressionAideDRMDematUIView"/>.</para>
		///</summary>
		public ImpressionAideDRMDematUIView()
		{
			ImpressionAideDRMDematUIViewInstance.SetDefaultValues += ImpressionAideDRMDematUIViewInstance_SetDefaultValues;
			ProduitListeLookupModule.LookupEvents[ListeArticleProperty].Initialize += ImpressionAideDRMDematUIView_Initialize;
			DRMMoisClotureLookupModule.LookupEvents[DRMMoisClotureView.MoisProperty].Initialize += ImpressionAideDRMDematUIView_Initialize;
			ImpressionRegistreCommunView.EntrFiscIdProperty.Changed += EntrFiscIdProperty_Changed;
			DRMMoisClotureView.MoisProperty.Changed += MoisProperty_Changed;
			PeriodeEditionMensuelleProperty.Changed += PeriodeEditionMensuelleProperty_Changed;
			ImpressionAideDRMDematUIViewInstance.Validating += ImpressionAideDRMDematUIViewInstance_Validating;
		}

        private void DonnerDateDebutFinView(out DateTime dtDebut, out DateTime dtFin)
        {
            if (PeriodeEditionMensuelle.HasValue)
            {
                if (PeriodeEditionMensuelle.Value)
                {
                    if (DRMMoisCloture != null)
                    {
                        if (DRMMoisCloture.Mois != null)
                        {
                            dtDebut = new DateTime(DRMMoisCloture.Mois.Value.Year, DRMMoisCloture.Mois.Value.Month, 1);
                            dtFin = (DRMMoisCloture.Mois.Value.AddMonths(1)).AddDays(-1);
                            return;
                        }
                    }
                    dtDebut = default(DateTime);
                    dtFin = default(DateTime);
                    return;
                }
            }
            dtDebut = ImpressionRegistreCommun.DateDebut.Value;
            dtFin = ImpressionRegistreCommun.DateFin.Value;
        }

        private void ImpressionAideDRMDematUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView> e)
        {
            BusinessResult result = new BusinessResult();
            DateTime dtDebut, dtFin;
            e.EntityView.DonnerDateDebutFinView(out dtDebut, out dtFin);
            var brCampagne = Module.InstanceFor<DeclarationsDataProvider>().CampagneUIService.ChargerElementParEntrFiscDt(e.EntityView.ImpressionRegistreCommun.EntrFiscId, dtDebut);
            result.Merge(brCampagne);
            if (!CheckBusinessResult(result))
            {
                return;
            }

            var campagne = brCampagne.Value;
            if (campagne == null && e.EntityView.PeriodeEditionMensuelle.HasValue && e.EntityView.PeriodeEditionMensuelle.Value)
            {
                BusinessResult brResultatOperation;
                campagne = ServiceProviderHelper<ICampagneService>.Instance.CreerCampagne(e.EntityView.ImpressionRegistreCommun.EntrFiscId, dtDebut, ExoComptaNegociant, out brResultatOperation);
                result.Merge(brResultatOperation);
                if (campagne != null)
                {
                    Module.InstanceFor<DeclarationsDataProvider>().CampagneUIService.AjouterElement(campagne);
                }
            }

            if (campagne == null || campagne.DtFin < dtFin || campagne.DtDebut > dtDebut)
            {
                result.AddError(BusinessErrorKindsComptaMat.Campagne.OuvertureCampagneImpossible, BusinessErrorResComptaMat.Campagne.OuvertureCampagneImpossible, dtFin.ToShortDateString());
            }

            if (dtDebut > dtFin)
            {
                result.AddError(BusinessErrorKindsComptaMat.Campagne.PeriodeSurPlusieursCampagnes, BusinessErrorResComptaMat.Campagne.PeriodeSurPlusieursCampagnes);
            }

            if (!ProduitsDerivesSelectionnes.Value && !CapsulesSelectionnes.Value && !VinsAlcoolsSelectionnes.Value)
            {
                result.AddError(BusinessErrorKindsComptaMat.ImpressionDRM.ProduitConcerneSelectionne, BusinessErrorResComptaMat.ImpressionDRM.ProduitConcerneSelectionne);
            }
            
            CheckBusinessResult(result);
        }

	    private void PeriodeEditionMensuelleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, bool?> e)
        {

            if (e.CurrentValue.HasValue)
            {
                PeriodeEditionMensuelleRightType = (e.CurrentValue.Value) ? RightType.update : RightType.allDefined;
                PeriodeEditionRightType = (e.CurrentValue.Value) ? RightType.allDefined : RightType.update;
            }
        }

        private void MoisProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DRMMoisCloture, DRMMoisClotureView, DateTime?> e)
        {
            if (e.CurrentValue.HasValue)
            {
                var isEditing = false;
                if (!ImpressionRegistreCommun.IsEditing)
                {
                    ImpressionRegistreCommun.BeginEdit();
                    isEditing = true;
                }
                ImpressionRegistreCommun.DateDebut = new DateTime(e.CurrentValue.Value.Year, e.CurrentValue.Value.Month, 1);
                ImpressionRegistreCommun.DateFin = (e.CurrentValue.Value.AddMonths(1)).AddDays(-1);
                if (isEditing)
                {
                    ImpressionRegistreCommun.EndEdit();
                }
            }
        }

	    private void EntrFiscIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ImpressionRegistreCommun, ImpressionRegistreCommunView, Guid> e)
        {
            var result = Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(ImpressionRegistreCommun.EntrFiscId);
            EntrFisc = result.Value;
            if (CheckBusinessResult(result) && EntrFisc != null)
                CheckBusinessResult(MettreDatesAJour(EntrFisc.Id));
        }

        private void ImpressionAideDRMDematUIView_Initialize(object sender, InitializeLookupModuleEventArgs<DRMMoisClotureFilter> e)
        {
            e.Params.EntrFiscId = ImpressionRegistreCommun.EntrFiscId;
        }

        private void ImpressionAideDRMDematUIView_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
        {
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            e.Params.DepotId = InfosDomaine.DepotId;
            e.Params.SocieteId = InfosDomaine.SocieteId;
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.ModuleStocks;
        }

        private void ImpressionAideDRMDematUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView> e)
        {
            var result = Module.InstanceFor<CommonDataProvider>().InfosDomaineUIService.DonnerElement();
            e.NewEntity.ImpressionRegistreCommun = new ImpressionRegistreCommun();

            if (CheckBusinessResult(result) && result.Value != null && !GuidHelper.IsNullOrEmpty(result.Value.EntrFiscId))
            {
                var brEntrFisc = Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(result.Value.EntrFiscId.Value);
                if (CheckBusinessResult(brEntrFisc) && brEntrFisc.Value != null)
                {
                    var brParam = brEntrFisc.Value.ParamEntrFiscId.HasValue ? Module.InstanceFor<ParamEntrFiscUIService>().DonnerElement(brEntrFisc.Value.ParamEntrFiscId.Value) : null;
                    if (brParam != null && CheckBusinessResult(brParam) && brParam.Value != null && brParam.Value.EstDematDRM)
                        e.NewEntity.ImpressionRegistreCommun.EntrFiscId = result.Value.EntrFiscId.Value;
                    else
                        DonnerEntrFiscIdAvecDRMDematActifParDefaut(e);
                }
            }
            else
            {
                DonnerEntrFiscIdAvecDRMDematActifParDefaut(e);
            }
            var brEF = Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerElement(e.NewEntity.ImpressionRegistreCommun.EntrFiscId);
            CheckBusinessResult(brEF);
            EntrFisc = brEF.Value;
            e.NewEntity.DRMMoisCloture = new DRMMoisCloture();
            e.NewEntity.MotifEditionDRM = MotifEditionDRM.Duplicata;
            CheckBusinessResult(MettreDatesAJour(e.NewEntity.ImpressionRegistreCommun.EntrFiscId));
            e.NewEntity.PeriodeEditionMensuelle = true;
            e.NewEntity.ImpressionRegistreCommun.Volumes = ParametreCst.UnitesVolumes.Litre;
            e.NewEntity.VinsAlcoolsSelectionnes = true;
            e.NewEntity.CapsulesSelectionnes = false;
            e.NewEntity.ProduitsDerivesSelectionnes = false;
        }

        private void DonnerEntrFiscIdAvecDRMDematActifParDefaut(EntityInstancePropertySetDefaultValuesEventArgs<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView> e)
        {
            var brListEF = Module.InstanceFor<ParametreComptaMatDataProvider>().EntrFiscUIService.DonnerListe();
            if (CheckBusinessResult(brListEF) && !brListEF.Value.IsNullOrEmpty<EntrFisc>())
            {
                foreach (var item in brListEF.Value)
                {
                    if (item.ParamEntrFiscId != null)
                    {
                        var bParamEF = Module.InstanceFor<ParamEntrFiscUIService>().DonnerElement(item.ParamEntrFiscId.Value);
                        if (CheckBusinessResult(bParamEF) && bParamEF.Value != null && bParamEF.Value.EstDematDRM)
                        {
                            e.NewEntity.ImpressionRegistreCommun.EntrFiscId = item.Id;
                            return;
                        }
                    }
                }
            }
            else
                ExceptionHelper.AfficherMessageSortieAppli();
        }



        	#region Propriétés Window only

		///<summary>
		///<para>Obtient ou définit le type de droit sur la période de l'édition.</para>
		///</summary>
		/// <value>
		/// La valeur de la propriété <see cref="PeriodeEditionRightType"/> représente le type de droit sur la période de l'édition.
		/// </value>
		public RightType PeriodeEditionRightType
		{
			get { return GetValue(PeriodeEditionRightTypeProperty); }
			set { SetValue(PeriodeEditionRightTypeProperty, value); }
		}


		///<summary>
		///<para>Obtient ou définit le type de droit sur le choix de la période mensuelle.</para>
		///</summary>
		/// <value>
		/// La valeur de la propriété <see cref="PeriodeEditionMensuelleRightType"/> représente le type de droit sur le choix de la période mensuelle.
		/// </value>
		public RightType PeriodeEditionMensuelleRightType
		{
			get { return GetValue(PeriodeEditionMensuelleRightTypeProperty); }
			set { SetValue(PeriodeEditionMensuelleRightTypeProperty, value); }
		}

		/// <summary>
		/// Définit la propriété de vue de <see cref="PeriodeEditionRightType"/>.
		/// </summary>
		public static readonly ViewBase<ImpressionAideDRMDematUI>.ViewValueProperty<ImpressionAideDRMDematUIView, RightType> PeriodeEditionRightTypeProperty = new ViewBase<ImpressionAideDRMDematUI>.ViewValueProperty<ImpressionAideDRMDematUIView, RightType>("PeriodeEditionRightType", RightType.allDefined);
		/// <summary>
		/// Définit la propriété de vue de <see cref="PeriodeEditionMensuelleRightType"/>.
		/// </summary>
		public static readonly ViewBase<ImpressionAideDRMDematUI>.ViewValueProperty<ImpressionAideDRMDematUIView, RightType> PeriodeEditionMensuelleRightTypeProperty = new ViewBase<ImpressionAideDRMDematUI>.ViewValueProperty<ImpressionAideDRMDematUIView, RightType>("PeriodeEditionMensuelleRightType", RightType.update);

	#endregion


		#region Propriétés de liaison

		/// <summary>
		/// Définit une instance de <see cref="EntityInstanceProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView&gt;"/> de <see cref="ImpressionAideDRMDematUIViewInstance"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView> ImpressionAideDRMDematUIViewInstance = new EntityInstanceProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView>();
		/// <summary>
		/// Définit une instance de <see cref="EntityValueProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable&lt;bool&gt;&gt;"/> de <see cref="AfficherBalisesInterprof"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>> AfficherBalisesInterprofProperty = new EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>>("AfficherBalisesInterprof");
		/// <summary>
		/// Définit une instance de <see cref="EntityValueProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable&lt;bool&gt;&gt;"/> de <see cref="CapsulesSelectionnes"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>> CapsulesSelectionnesProperty = new EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>>("CapsulesSelectionnes");
		/// <summary>
		/// Définit une instance de <see cref="EntityValueProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, List&lt;EntityKey&gt;&gt;"/> de <see cref="ListeArticle"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, List<EntityKey>> ListeArticleProperty = new EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, List<EntityKey>>("ListeArticle");
		/// <summary>
		/// Définit une instance de <see cref="EntityListPrimitiveProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Guid&gt;"/> de <see cref="ListeCapsule"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Guid> ListeCapsuleProperty = new EntityListPrimitiveProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Guid>("ListeCapsule");
		/// <summary>
		/// Définit une instance de <see cref="EntityListPrimitiveProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Guid&gt;"/> de <see cref="ListeFamille"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Guid> ListeFamilleProperty = new EntityListPrimitiveProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Guid>("ListeFamille");
		/// <summary>
		/// Définit une instance de <see cref="EntityValueProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, string&gt;"/> de <see cref="LibelleCielId"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, string> LibelleCielIdProperty = new EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, string>("LibelleCielId");
		/// <summary>
		/// Définit une instance de <see cref="EntityValueProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, MotifEditionDRM&gt;"/> de <see cref="MotifEditionDRM"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, MotifEditionDRM> MotifEditionDRMProperty = new EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, MotifEditionDRM>("MotifEditionDRM");
		/// <summary>
		/// Définit une instance de <see cref="EntityValueProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable&lt;bool&gt;&gt;"/> de <see cref="PeriodeEditionMensuelle"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>> PeriodeEditionMensuelleProperty = new EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>>("PeriodeEditionMensuelle");
		/// <summary>
		/// Définit une instance de <see cref="EntityValueProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable&lt;bool&gt;&gt;"/> de <see cref="ProduitsDerivesSelectionnes"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>> ProduitsDerivesSelectionnesProperty = new EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>>("ProduitsDerivesSelectionnes");
		/// <summary>
		/// Définit une instance de <see cref="EntityValueProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable&lt;bool&gt;&gt;"/> de <see cref="VinsAlcoolsSelectionnes"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>> VinsAlcoolsSelectionnesProperty = new EntityValueProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, Nullable<bool>>("VinsAlcoolsSelectionnes");
		/// <summary>
		/// Définit une instance de <see cref="EntityReferenceProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, ImpressionRegistreCommun, ImpressionRegistreCommunView&gt;"/> de <see cref="ImpressionRegistreCommun"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, ImpressionRegistreCommun, ImpressionRegistreCommunView> ImpressionRegistreCommunProperty = new EntityReferenceProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, ImpressionRegistreCommun, ImpressionRegistreCommunView>("ImpressionRegistreCommun");
		/// <summary>
		/// Définit une instance de <see cref="EntityReferenceProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, DRMMoisCloture, DRMMoisClotureView&gt;"/> de <see cref="DRMMoisCloture"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, DRMMoisCloture, DRMMoisClotureView> DRMMoisClotureProperty = new EntityReferenceProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, DRMMoisCloture, DRMMoisClotureView>("DRMMoisCloture");
		/// <summary>
		/// Définit une instance de <see cref="EntityListPrimitiveProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, CodeBaliseEnum&gt;"/> de <see cref="ListeCodeBalise"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, CodeBaliseEnum> ListeCodeBaliseProperty = new EntityListPrimitiveProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, CodeBaliseEnum>("ListeCodeBalise");
		/// <summary>
		/// Définit une instance de <see cref="EntityListPrimitiveProperty&lt;ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, string&gt;"/> de <see cref="ListeBalisesAAfficher"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListPrimitiveProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, string> ListeBalisesAAfficherProperty = new EntityListPrimitiveProperty<ImpressionAideDRMDematUI, ImpressionAideDRMDematUIView, string>("ListeBalisesAAfficher");
		#endregion
		#region Propriétés d'entité

		/// <summary>
		/// Accède à la valeur de la propriété <see cref="AfficherBalisesInterprof"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="AfficherBalisesInterprof"/> est <see cref="bool?"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? AfficherBalisesInterprof
		{
			get { return GetValue(AfficherBalisesInterprofProperty); }
			set { SetValue(AfficherBalisesInterprofProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="CapsulesSelectionnes"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="CapsulesSelectionnes"/> est <see cref="bool?"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? CapsulesSelectionnes
		{
			get { return GetValue(CapsulesSelectionnesProperty); }
			set { SetValue(CapsulesSelectionnesProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="ListeArticle"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="ListeArticle"/> est <see cref="List&lt;EntityKey&gt;"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public List<EntityKey> ListeArticle
		{
			get { return GetValue(ListeArticleProperty); }
			set { SetValue(ListeArticleProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="ListeCapsule"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="ListeCapsule"/> est <see cref="IList&lt;Guid&gt;"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> ListeCapsule
		{
			get { return GetValue(ListeCapsuleProperty); }
			set { SetValue(ListeCapsuleProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="ListeFamille"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="ListeFamille"/> est <see cref="IList&lt;Guid&gt;"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<Guid> ListeFamille
		{
			get { return GetValue(ListeFamilleProperty); }
			set { SetValue(ListeFamilleProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="LibelleCielId"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="LibelleCielId"/> est <see cref="string"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string LibelleCielId
		{
			get { return GetValue(LibelleCielIdProperty); }
			set { SetValue(LibelleCielIdProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="MotifEditionDRM"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="MotifEditionDRM"/> est <see cref="MotifEditionDRM"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public MotifEditionDRM MotifEditionDRM
		{
			get { return GetValue(MotifEditionDRMProperty); }
			set { SetValue(MotifEditionDRMProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="PeriodeEditionMensuelle"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="PeriodeEditionMensuelle"/> est <see cref="bool?"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? PeriodeEditionMensuelle
		{
			get { return GetValue(PeriodeEditionMensuelleProperty); }
			set { SetValue(PeriodeEditionMensuelleProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="ProduitsDerivesSelectionnes"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="ProduitsDerivesSelectionnes"/> est <see cref="bool?"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? ProduitsDerivesSelectionnes
		{
			get { return GetValue(ProduitsDerivesSelectionnesProperty); }
			set { SetValue(ProduitsDerivesSelectionnesProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="VinsAlcoolsSelectionnes"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="VinsAlcoolsSelectionnes"/> est <see cref="bool?"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? VinsAlcoolsSelectionnes
		{
			get { return GetValue(VinsAlcoolsSelectionnesProperty); }
			set { SetValue(VinsAlcoolsSelectionnesProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="ImpressionRegistreCommun"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="ImpressionRegistreCommun"/> est <see cref="ImpressionRegistreCommunView"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ImpressionRegistreCommunView ImpressionRegistreCommun
		{
			get { return GetValue(ImpressionRegistreCommunProperty); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="DRMMoisCloture"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="DRMMoisCloture"/> est <see cref="DRMMoisClotureView"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public DRMMoisClotureView DRMMoisCloture
		{
			get { return GetValue(DRMMoisClotureProperty); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="ListeCodeBalise"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="ListeCodeBalise"/> est <see cref="IList&lt;CodeBaliseEnum&gt;"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<CodeBaliseEnum> ListeCodeBalise
		{
			get { return GetValue(ListeCodeBaliseProperty); }
			set { SetValue(ListeCodeBaliseProperty, value); }
		}
		/// <summary>
		/// Accède à la valeur de la propriété <see cref="ListeBalisesAAfficher"/>.
		/// </summary>
		/// <value>
		/// La valeur de la propriété <see cref="ListeBalisesAAfficher"/> est <see cref="IList&lt;string&gt;"/>.
		/// </value>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public IList<string> ListeBalisesAAfficher
		{
			get { return GetValue(ListeBalisesAAfficherProperty); }
			set { SetValue(ListeBalisesAAfficherProperty, value); }
		}
		#endregion
	}

}
