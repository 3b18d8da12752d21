using Lanlavik.Data;
using Lanlavik.Data.ObjectModel.Collections;
using Lanlavik.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.ObjectModel.Actions;
using Lanlavik.GC.GestionCom.Produits;
using Microsoft.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits.ProprietesLookup;
using Lanlavik.GC.GestionCom.Tiers.Services;

namespace Lanlavik.GC.GestionCom.Stock.SaisieCapsuleAchat
{
    public class CapsuleAchatDetailView : EntityViewBase<CapsuleAchatDetail>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CapsuleAchatDetail, CapsuleAchatDetailView> CapsuleAchatDetailViewInstance;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, Guid> CapsuleAchatIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, Guid> IdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, Guid> CapsuleIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, double?> QuantiteProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, string> CategPdtImposableCodeProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, Guid?> LotIdProperty;
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, double?> PrixUnitaireProperty;

        public CapsuleAchatDetailView ()
        {
            CapsuleIdProperty.Changed += this.CapsuleIdProperty_Changed;
            QuantiteProperty.Changing += this.QuantiteProperty_Changing;
            PrixUnitaireProperty.Changing += this.PrixUnitaireProperty_Changing;
			ExternalLookupModule<LotInteropLookupModule, Lot, Guid, LotListeFilter>.LookupEvents[LotIdProperty].Initialize += this.CapsuleAchatDetailView_Initialize;
        }

        static CapsuleAchatDetailView ()
        {
            CapsuleAchatDetailViewInstance = new EntityInstanceProperty<CapsuleAchatDetail, CapsuleAchatDetailView>();
            CapsuleAchatIdProperty = new EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, Guid>("CapsuleAchatId");
            IdProperty = new EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, Guid>("Id");
            CapsuleIdProperty = new EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, Guid>("CapsuleId");
            QuantiteProperty = new EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, double?>("Quantite");
            CategPdtImposableCodeProperty = new EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, string>("CategPdtImposableCode");
            LotIdProperty = new EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, Guid?>("LotId");
            PrixUnitaireProperty = new EntityValueProperty<CapsuleAchatDetail, CapsuleAchatDetailView, double?>("PrixUnitaire");
            LotIdProperty.MaxLength = ProduitCst.TailleDonnees.CodeLotTaille;
        }

        /// <summary>
        /// Surchage pour ajout des paramètres de filtre avec les valeurs du document d'achat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CapsuleAchatDetailView_Initialize(object sender, InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.LotListeFilter> e)
        {
            e.Params.DateCreation = (this.ParentView as CapsuleAchatView).Dt.Value;
            e.Params.FournisseurId = (this.ParentView as CapsuleAchatView).FournisseurId;
        }

        private void QuantiteProperty_Changing (object sender, UpdatablePropertyChangingEventArgs<CapsuleAchatDetail, CapsuleAchatDetailView, double?> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.VolumeSupZero, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.QuantiteSupZero);
            }
        }

        private void PrixUnitaireProperty_Changing (object sender, UpdatablePropertyChangingEventArgs<CapsuleAchatDetail, CapsuleAchatDetailView, double?> e)
        {
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef[e.Property.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.PrixNegatif, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.PrixNegatif);
            }
        }

        private void CapsuleIdProperty_Changed (object sender, UpdatablePropertyChangedEventArgs<CapsuleAchatDetail, CapsuleAchatDetailView, Guid> e)
        {
            if (!e.CurrentValue.IsNullOrEmpty())
            {
                this.PrixUnitaire = PrixRevientUIService.RecupererPrixRevient(e.CurrentValue);
            }
        }

		/// <summary>
		/// A partir de la capsule
		/// </summary>
		[DependOn("CapsuleId")]
		public Capsule DetailCapsule
		{
			get
			{
				BusinessResult result;
				Capsule produit = Module.InstanceFor<ProduitDataProvider>().CapsuleUIService.DonnerElement(CapsuleId, out result);
				ThrowBusinessResult(result);
				return produit;
			}
		}

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid CapsuleAchatId
        {
            get { return GetValue<Guid>(CapsuleAchatIdProperty); }
            set { SetValue<Guid>(CapsuleAchatIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid CapsuleId
        {
            get { return GetValue<Guid>(CapsuleIdProperty); }
            set { SetValue<Guid>(CapsuleIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? Quantite
        {
            get { return GetValue<double?>(QuantiteProperty); }
            set { SetValue<double?>(QuantiteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CategPdtImposableCode
        {
            get { return GetValue<string>(CategPdtImposableCodeProperty); }
            set { SetValue<string>(CategPdtImposableCodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Guid? LotId
        {
            get { return GetValue<Guid?>(LotIdProperty); }
            set { SetValue<Guid?>(LotIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public double? PrixUnitaire
        {
            get { return GetValue<double?>(PrixUnitaireProperty); }
            set { SetValue<double?>(PrixUnitaireProperty, value); }
        }
    }

}
