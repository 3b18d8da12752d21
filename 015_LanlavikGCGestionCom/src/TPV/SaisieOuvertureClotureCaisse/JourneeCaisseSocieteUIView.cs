using System;
using System.Linq;
using System.Text;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.ModuleFramework;
using Lanlavik.Windows.Rights;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.Windows.WPFToolkit.Internal;
using Lanlavik.Contracts;
using Lanlavik.GC.GestionCom.TPV.Lookup;
using Lanlavik.GC.GestionCom.TPV.UIEntities;
using Lanlavik.GC.GestionCom.TPV.Services;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.ComponentModel.Internal;
using Lanlavik.Data.Internal;
using Lanlavik.GC.GestionCom.Reglements;
using System.Windows;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.GC.GestionCom.Lookup;
using Objets=Lanlavik.GC.GestionCom.UIEntities.Objets;
using Lanlavik.GC.ComptaMat.Entities;
using Lanlavik.GC.ComptaMat.Services;

using UIEntities=Lanlavik.GC.GestionCom.UIEntities;

using Services=Lanlavik.GC.GestionCom.Services;

using ComptaMatEntities=Lanlavik.GC.ComptaMat.Entities;

using ComptaMatUIEntities=Lanlavik.GC.ComptaMat.UIEntities;

using Lanlavik.GC.Common.ROIntf;

namespace Lanlavik.GC.GestionCom.TPV.SaisieOuvertureClotureCaisse
{
	/// <summary>
	/// Classe <see cref="JourneeCaisseSocieteUIView"/>.
	/// </summary>
	public class JourneeCaisseSocieteUIView : EntityViewBase<JourneeCaisseSocieteUI>
	{
		
		/* Ctor*/
		public JourneeCaisseSocieteUIView() 
		{
			MontantProperty.MaxLength = 15;
			MontantProperty.FixedDecimal = true;
			MontantProperty.FixedInteger = true;
			SelectionneProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<JourneeCaisseSocieteUI,JourneeCaisseSocieteUIView,System.Nullable<System.Boolean>>>(SelectionneProperty_Changed);
			JourneeCaisseSocieteUIViewInstance.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView>>(JourneeCaisseSocieteUIViewInstance_Initialized);
			MontantProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<JourneeCaisseSocieteUI,JourneeCaisseSocieteUIView,System.Nullable<System.Decimal>>>(MontantProperty_Changed);
			CategorieMvtEspeceTPVLookupModule.LookupEvents[JourneeCaisseSocieteUIView.CategorieMvtEspeceIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<TPVCategorieMvtEspeceListeFilter>>(JourneeCaisseSocieteUIView_Initialize);
        }
		
		

		private void JourneeCaisseSocieteUIView_Initialize(Object sender, InitializeLookupModuleEventArgs<TPVCategorieMvtEspeceListeFilter> e)
		{
			e.Params.TypeCategorieCaisse = this.TypeMouvementEspece;
            e.Params.EntrepriseFacturanteId = this.JourneeCaisseSociete.SocieteId;
		    e.Params.OrdreDeDepart = 1;
            e.Params.SiteId = SiteId;
		}
		
		#region Methods
		
		private void MontantProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, decimal?> e)
		{
			if( e.CurrentValue!=null && e.CurrentValue != MontantTheoriqueCaisse)
			{
				VisibiliteEcartCaisse = Visibility.Visible;
			    var ecart = MontantTheoriqueCaisse != null ? (e.CurrentValue.Value - MontantTheoriqueCaisse.Value): e.CurrentValue.Value;
                if ((e.OldValue == null || (e.OldValue >= MontantTheoriqueCaisse && e.CurrentValue < MontantTheoriqueCaisse) || (e.OldValue <= MontantTheoriqueCaisse && e.CurrentValue > MontantTheoriqueCaisse)))
			    {
			        if (e.CurrentValue > MontantTheoriqueCaisse)
			            TypeMouvementEspece=TPVCst.TypeCategorieCaisseEnum.Entree;
			        else if (e.CurrentValue < MontantTheoriqueCaisse)
			            TypeMouvementEspece=TPVCst.TypeCategorieCaisseEnum.Sortie;
			        var result = Module.InstanceFor<ParamGenCaisseUIService>().DonnerListeTPVCategorieMvtEspeceUtilisable(SiteId, JourneeCaisseSociete.SocieteId, TypeMouvementEspece);
                    if (CheckBusinessResult(result))
                    {
                        var categorieMvtEspece = result.Value.FirstOrDefault(c => c.EstParDefaut);
                        if (categorieMvtEspece != null)
                            CategorieMvtEspeceId = categorieMvtEspece.Id;
                        else
                            CategorieMvtEspeceId = null;
                    }
			    }
			    BusinessResult businessResult;
			    var devisePrinc = CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out businessResult);
				if (CheckBusinessResult(businessResult))
				{
				    LibelleEcartCaisse = ApplicationResources.Instance.GetString( "GestionCom.TPV.SaisieOuvertureClotureCaisseForm.JustificationEcartCaisseMontantDevise", ecart.ToString(StringFormatHelperGC.FormatTextMonetaire(devisePrinc, true), System.Globalization.CultureInfo.CurrentCulture));
				}
			}
			else
			{
				VisibiliteEcartCaisse = Visibility.Collapsed;
			}
		}
		
		private void SelectionneProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Nullable<System.Boolean>> e)
		{
			if (!Selectionne.Value)
			{
				DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieOuvertureClotureCaisseForm.Selection"));
			}
		}
		
		private void JourneeCaisseSocieteUIViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView> e)
		{
            int nombreDecimale = 4;
            var format = "#########0.";
            BusinessResult businessResult;
            var devise = CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out businessResult);
		    if (businessResult.IsSuccess && devise!=null)
		        nombreDecimale = devise.NbDecimalesMontants;
            for (int i = 0; i < nombreDecimale; i++)
            {
                format += "#";
            }
            MontantProperty.FormatText = format;
		    ThrowBusinessResult(businessResult);
		}
		#endregion
		
		#region Properties

        public string RaisonSociale
        {
            get
            {
                BusinessResult businessResult;
                var entrepriseFac = Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerElement(UpdatingEntity.JourneeCaisseSociete.SocieteId, out businessResult);
                ThrowBusinessResult(businessResult);

                if (entrepriseFac != null)
                {
                    return EntrepriseFacturanteRules.DonnerRaisonSociale(entrepriseFac);
                }
                return String.Empty;
            }
        }

        protected CommonDataProvider CommonDataProvider
        {
            get { return Module.InstanceFor<CommonDataProvider>(); }
        }

        public TPVCst.TypeCategorieCaisseEnum TypeMouvementEspece { get; set; }

        public static readonly ViewValueProperty<JourneeCaisseSocieteUIView, string> LibelleEcartCaisseProperty = new ViewValueProperty<JourneeCaisseSocieteUIView, string>("LibelleEcartCaisse");

        public string LibelleEcartCaisse
        {
            get { return GetValue(LibelleEcartCaisseProperty); }
            set { SetValue(LibelleEcartCaisseProperty, value); }
        }

        [DependOn("SiteId")]
        public RightType CheckBoxDroit
        {
            get
            {
                var journeeCaisse = Module.InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteId);
                CheckBusinessResult(journeeCaisse);

                if (journeeCaisse.Value != null && journeeCaisse.Value.EstOuverte)
                    return RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                return RightTypeHelper.VisibilityToRightType(Visibility.Visible);
            }
        }

        [DependOn("SiteId")]
        public RightType LibelleSociete
        {
            get
            {
                var journeeCaisse = Module.InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteId);
                CheckBusinessResult(journeeCaisse);

                if (journeeCaisse.Value != null && journeeCaisse.Value.EstOuverte)
                    return RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                return RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
            }
        }

        public RightType MultiSocieteDroit
        {
            get
            {
                BusinessResult businessResult;
                var liste =
                    Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out businessResult).ToList();
                ThrowBusinessResult(businessResult);

                if (liste != null && liste.Count > 1)
                    return RightTypeHelper.VisibilityToRightType(Visibility.Visible);
                return RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
            }
        }

        public RightType MonoSocieteDroit
        {
            get
            {
                BusinessResult businessResult;
                var liste =
                    Module.InstanceFor<EntrepriseFacturanteUIService>().DonnerListe(out businessResult).ToList();
                ThrowBusinessResult(businessResult);

                if (liste != null && liste.Count > 1)
                    return RightTypeHelper.VisibilityToRightType(Visibility.Collapsed);
                return RightTypeHelper.VisibilityToRightType(Visibility.Visible);
            }
        }

        [DependOn("SiteId")]
        public RightType ClotureSansModif
        {
            get
            {
                var journeeCaisse = Module.InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteId);
                CheckBusinessResult(journeeCaisse);

                if (journeeCaisse.Value != null && journeeCaisse.Value.EstOuverte)
                {
                    TPVJourneeCaisseSociete journeeCaisseSociete = journeeCaisse.Value.ListeJourneeCaisseSociete.FirstOrDefault(c => Object.Equals(c.SocieteId, UpdatingEntity.JourneeCaisseSociete.SocieteId));
                    
                    if (journeeCaisseSociete != null && journeeCaisseSociete.ListeMvtEspece != null && journeeCaisseSociete.ListeMvtEspece.Count > 0)
                    {
                        if (journeeCaisseSociete.ListeMvtEspece.Exists(c => c.TypeMvtEspeceId == ReglementCst.TypeMvtEspece.OuvertureCaisse))
                            return Rights.RightType.Disabled;
                        return Rights.RightType.Hidden;
                    }
                    return Rights.RightType.Hidden;
                }
                return Rights.RightType.Hidden;
            }
        }
        
	    public Visibility VisibiliteEcartCaisse
	    {
	        get { return GetValue(VisibiliteEcartCaisseProperty); }
	        set { SetValue(VisibiliteEcartCaisseProperty, value); }
	    }
	    
	    public static readonly ViewValueProperty<JourneeCaisseSocieteUIView, Visibility> VisibiliteEcartCaisseProperty = new ViewValueProperty<JourneeCaisseSocieteUIView, Visibility>( "VisibiliteEcartCaisse" , Visibility.Collapsed );

		/* Properties*/
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView> JourneeCaisseSocieteUIViewInstance = new EntityInstanceProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView>();

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Nullable<System.Guid>> CategorieMvtEspeceIdProperty = new EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Nullable<System.Guid>>("CategorieMvtEspeceId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.Guid> CategorieMvtEspeceId
		{
			get { return GetValue(CategorieMvtEspeceIdProperty); }
			set { SetValue(CategorieMvtEspeceIdProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityReferenceProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView> JourneeCaisseSocieteProperty = new EntityReferenceProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, TPVJourneeCaisseSociete, TPVJourneeCaisseSocieteView>("JourneeCaisseSociete");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TPVJourneeCaisseSocieteView JourneeCaisseSociete
		{
			get { return GetValue(JourneeCaisseSocieteProperty); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Nullable<decimal>> MontantProperty = new EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Nullable<decimal>>("Montant");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> Montant
		{
			get { return GetValue(MontantProperty); }
			set { SetValue(MontantProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Nullable<decimal>> MontantTheoriqueCaisseProperty = new EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Nullable<decimal>>("MontantTheoriqueCaisse");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<decimal> MontantTheoriqueCaisse
		{
			get { return GetValue(MontantTheoriqueCaisseProperty); }
			set { SetValue(MontantTheoriqueCaisseProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Nullable<bool>> SelectionneProperty = new EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Nullable<bool>>("Selectionne");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<bool> Selectionne
		{
			get { return GetValue(SelectionneProperty); }
			set { SetValue(SelectionneProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Guid> IdFictifOutilsProperty = new EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Guid>("IdFictifOutils");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid IdFictifOutils
		{
			get { return GetValue(IdFictifOutilsProperty); }
			set { SetValue(IdFictifOutilsProperty, value); }
		}

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Guid> SiteIdProperty = new EntityValueProperty<JourneeCaisseSocieteUI, JourneeCaisseSocieteUIView, System.Guid>("SiteId");

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid SiteId
		{
			get { return GetValue(SiteIdProperty); }
			set { SetValue(SiteIdProperty, value); }
		}
		#endregion
	}
}
