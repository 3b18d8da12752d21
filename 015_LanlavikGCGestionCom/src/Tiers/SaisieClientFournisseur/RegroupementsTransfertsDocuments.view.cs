using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Client;
using Lanlavik.Windows;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.Parametres.Synchro;
using Lanlavik.Data;
using Lanlavik.GC.GestionCom.Parametres;
using System.Windows;
using Lanlavik.Windows.Utilities.Framework;
using Lanlavik.Windows.Utilities.V1;
using Lanlavik.GC.UIContracts;
using system = Lanlavik.GC.Common.InfosDossierUIContext;
using Lanlavik.CommonObjects.Extensions;
using Lanlavik.GC.Common.Exceptions;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	public class RegroupementsTransfertsDocumentsView : EntityViewBase<RegroupementsTransfertsDocuments>
	{
		#region "Propriétés"
		
		public Visibility VisibiliteGroupBoxRegroupement
		{
			get { return GetValue(VisibiliteGroupBoxRegroupementProperty); }
			set { SetValue(VisibiliteGroupBoxRegroupementProperty, value); }
		}
		[DependOn("TypeRegroupementBL")]
		public string RegroupementBLLibelle
		{
			get
			{
				string retour = string.Empty;
				if(!string.IsNullOrEmpty(this.TypeRegroupementBL))
				{
					BusinessResult<TypeRegroupementDocument> resultat = Module.InstanceFor<TypeRegroupementDocumentUIService>(TypeRegroupementDocumentUIService.DefaultDescription).DonnerElement(this.TypeRegroupementBL);
					if (this.CheckBusinessResult(resultat) && resultat.Value != null) { retour = resultat.Value.Libelle; }
				}
				
				return retour; 
			}
		}
		[DependOn("TypeRegroupementRS")]
		public string RegroupementRSLibelle
		{
			get
			{
				string retour = string.Empty;
				if (!string.IsNullOrEmpty(this.TypeRegroupementRS))
				{
					BusinessResult<TypeRegroupementDocument> resultat = Module.InstanceFor<TypeRegroupementDocumentUIService>(TypeRegroupementDocumentUIService.DefaultDescription).DonnerElement(this.TypeRegroupementRS);
					if (this.CheckBusinessResult(resultat) && resultat.Value != null) { retour = resultat.Value.Libelle; }
				}
				
				return retour;
			}
		}
		
		[DependOn("TypeRegroupementCM")]
		public string RegroupementCMLibelle
		{
			get
			{
				string retour = string.Empty;
				if (!string.IsNullOrEmpty(this.TypeRegroupementCM))
				{
					BusinessResult<TypeRegroupementDocument> resultat = Module.InstanceFor<TypeRegroupementDocumentUIService>(TypeRegroupementDocumentUIService.DefaultDescription).DonnerElement(this.TypeRegroupementCM);
					if (this.CheckBusinessResult(resultat) && resultat.Value != null) { retour = resultat.Value.Libelle; }
				}
				
				return retour;
			}
		}
		
		public Visibility VisibiliteRegroupementBL
		{
			get { return GetValue(VisibiliteRegroupementBLProperty); }
			set { SetValue(VisibiliteRegroupementBLProperty, value); }
		}
		
		public Visibility VisibiliteRegroupementCommande
		{
			get { return GetValue(VisibiliteRegroupementCommandeProperty); }
			set { SetValue(VisibiliteRegroupementCommandeProperty, value); }
		}
		
		public Visibility VisibiliteRegroupementReservation
		{
			get { return GetValue(VisibiliteRegroupementReservationProperty); }
			set { SetValue(VisibiliteRegroupementReservationProperty, value); }
		}
		
		public TypeTiersEnum TypeTiers
		{
			get
			{
				return ClientFournisseurUIRules.DonnerTypeTiers(this.Module);
			}
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TypeRegroupementBL
		{
			get { return GetValue(TypeRegroupementBLProperty); }
			set { SetValue(TypeRegroupementBLProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TypeRegroupementCM
		{
			get { return GetValue(TypeRegroupementCMProperty); }
			set { SetValue(TypeRegroupementCMProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TypeRegroupementRS
		{
			get { return GetValue(TypeRegroupementRSProperty); }
			set { SetValue(TypeRegroupementRSProperty, value); }
		}
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid IdFictifOutils
		{
			get { return GetValue(IdFictifOutilsProperty); }
			set { SetValue(IdFictifOutilsProperty, value); }
		}
		#endregion
		
		#region "Descripteurs"
		public static readonly ViewBase<RegroupementsTransfertsDocuments>.ViewValueProperty<RegroupementsTransfertsDocumentsView, Visibility> VisibiliteGroupBoxRegroupementProperty = new ViewBase<RegroupementsTransfertsDocuments>.ViewValueProperty<RegroupementsTransfertsDocumentsView, Visibility>("VisibiliteGroupBoxRegroupement");
		public static readonly ViewBase<RegroupementsTransfertsDocuments>.ViewValueProperty<RegroupementsTransfertsDocumentsView, Visibility> VisibiliteRegroupementBLProperty = new ViewBase<RegroupementsTransfertsDocuments>.ViewValueProperty<RegroupementsTransfertsDocumentsView, Visibility>("VisibiliteRegroupementBL");
		public static readonly ViewBase<RegroupementsTransfertsDocuments>.ViewValueProperty<RegroupementsTransfertsDocumentsView, Visibility> VisibiliteRegroupementCommandeProperty = new ViewBase<RegroupementsTransfertsDocuments>.ViewValueProperty<RegroupementsTransfertsDocumentsView, Visibility>("VisibiliteRegroupementCommande");
		public static readonly ViewBase<RegroupementsTransfertsDocuments>.ViewValueProperty<RegroupementsTransfertsDocumentsView, Visibility> VisibiliteRegroupementReservationProperty = new ViewBase<RegroupementsTransfertsDocuments>.ViewValueProperty<RegroupementsTransfertsDocumentsView, Visibility>("VisibiliteRegroupementReservation");
		
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView> RegroupementsTransfertsDocumentsViewInstance = new EntityInstanceProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView>();
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView, string> TypeRegroupementBLProperty = new EntityValueProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView, string>("TypeRegroupementBL");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView, string> TypeRegroupementCMProperty = new EntityValueProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView, string>("TypeRegroupementCM");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView, string> TypeRegroupementRSProperty = new EntityValueProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView, string>("TypeRegroupementRS");
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView, Guid> IdFictifOutilsProperty = new EntityValueProperty<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView, Guid>("IdFictifOutils");
		#endregion
		
        public RegroupementsTransfertsDocumentsView()
        {
        	RegroupementsTransfertsDocumentsViewInstance.Initialized += RegroupementsTransfertsDocumentsViewInstance_Initialized;
        }
		
        #region "Méthodes privées"
        void RegroupementsTransfertsDocumentsViewInstance_Initialized (object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyBaseEventArgs<RegroupementsTransfertsDocuments, RegroupementsTransfertsDocumentsView> e)
        {
        	#region BC - Res - Prim
        	if(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleBCResaPrimActif)
        	{
        		this.VisibiliteRegroupementCommande = Visibility.Visible;
        		if(this.TypeTiers != TypeTiersEnum.Fournisseur)
        		{
        			this.VisibiliteRegroupementReservation = Visibility.Visible;
        		}
        		else
        		{
        			this.VisibiliteRegroupementReservation = Visibility.Collapsed;
        		}
        	}
        	else
        	{
        		this.VisibiliteRegroupementCommande = Visibility.Collapsed;
        		this.VisibiliteRegroupementReservation = Visibility.Collapsed;
        	}
        	#endregion BC - Res - Prim
        	
        	#region BL
        	if(Lanlavik.Windows.UIContextBase<Lanlavik.GC.Common.InfosDossierUIContext>.DefaultContext.PossedeModuleBLActif || this.TypeTiers == TypeTiersEnum.Fournisseur)
        	{
        		this.VisibiliteRegroupementBL = Visibility.Visible;
        	}else{
        		this.VisibiliteRegroupementBL = Visibility.Collapsed;
        	}
        	#endregion BL

        	if(this.VisibiliteRegroupementCommande == Visibility.Collapsed && this.VisibiliteRegroupementReservation == Visibility.Collapsed && this.VisibiliteRegroupementBL == Visibility.Collapsed )
        	{
        		this.VisibiliteGroupBoxRegroupement = Visibility.Collapsed;
        	}
        	else
        	{
        		this.VisibiliteGroupBoxRegroupement = Visibility.Visible;
        	}
        }
        #endregion "Méthodes privées"
    }
}
