using System;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.Data;
using System.Windows.Media;
using System.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.ParamGenCaisse;
using Lanlavik.GC.Common.Tiers;

namespace Lanlavik.GC.GestionCom.TPV.SaisieReglementTPV
{
    using Application = System.Windows.Application;
    public class ModeReglementView : EntityViewBase<ModeReglement>
	{
        #region Properties

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<ModeReglement, ModeReglementView> ModeReglementViewInstance =
			new EntityInstanceProperty<ModeReglement, ModeReglementView>();
			
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ModeReglement, ModeReglementView, System.String> CodeProperty = new
			EntityValueProperty<ModeReglement, ModeReglementView, System.String> ("Code");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ModeReglement, ModeReglementView, System.String> LibelleProperty = new
			EntityValueProperty<ModeReglement, ModeReglementView, System.String> ("Libelle");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ModeReglement, ModeReglementView, ReglementCst.TypeReglementEnum> TypeReglementProperty = new
			EntityValueProperty<ModeReglement, ModeReglementView, ReglementCst.TypeReglementEnum> ("TypeReglement");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ModeReglement, ModeReglementView, System.String> EdBorProperty = new
			EntityValueProperty<ModeReglement, ModeReglementView, System.String> ("EdBor");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ModeReglement, ModeReglementView, System.String> CptBqProperty = new
			EntityValueProperty<ModeReglement, ModeReglementView, System.String> ("CptBq");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ModeReglement, ModeReglementView, System.String> DeviseProperty = new
			EntityValueProperty<ModeReglement, ModeReglementView, System.String> ("Devise");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ModeReglement, ModeReglementView, CptBqSocie, CptBqSocieView> CptBqSocieProperty = new
			EntityListProperty<ModeReglement, ModeReglementView, CptBqSocie, CptBqSocieView>("CptBqSocie");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ModeReglement, ModeReglementView, System.String> CodeIconeProperty = new
			EntityValueProperty<ModeReglement, ModeReglementView, System.String> ("CodeIcone");
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ModeReglement, ModeReglementView, TPVCst.TypeComptabilisationEnum> TypeComptabilisationProperty = new
			EntityValueProperty<ModeReglement, ModeReglementView, TPVCst.TypeComptabilisationEnum> ("TypeComptabilisation");

		public static readonly ViewValueProperty<ModeReglement, ModeReglementView, Boolean> EstSelectionneProperty = new
			ViewValueProperty<ModeReglement, ModeReglementView, Boolean>
			(
				"EstSelectionne",
				false,
				ViewPropertyOptions.Persists
			);

		/// <summary>
		/// La position du mode de règlement.
		/// </summary>
		public static readonly ViewValueProperty<ModeReglement, ModeReglementView, Int32> PositionProperty = new
			ViewValueProperty<ModeReglement, ModeReglementView, Int32>
			(
				"Position",
				ViewPropertyOptions.Persists
			);

		#endregion

        static ModeReglementView()
        {
            ((ValuePropertyDescriptor<ModeReglement, ModeReglementView, String>)CodeIconeProperty).IsNullable = false;
            ModeReglementViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<ModeReglement, ModeReglementView>>(ModeReglementViewInstance_Validating);
        }
        
	    #region Validating	    
		private static void ModeReglementViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ModeReglement, ModeReglementView> e)
        {
			if(!e.EntityView.EstSelectionne)
				return;
				
			//#53156
			bool hasCptBqSocieEmpty = false;
			var modeRgltResult = e.EntityView.ReglementDataProvider.ModeReglementUIService.DonnerElement(e.EntityView.Code);
			
			if (!e.EntityView.CheckBusinessResult(modeRgltResult) || modeRgltResult.Value == null)
				return;

			var modeRgltCptBqSocies = modeRgltResult.Value.CptBqSocie;

			var uiResult = ((IObjectProvider) e.EntityView.Module).InstanceFor<CommonDataProvider>(CommonDataProvider.DefaultDescription).EntrepriseFacturanteUIService.DonnerListe();
			
			if (!e.EntityView.CheckBusinessResult(uiResult)) 
				return;

			if (modeRgltCptBqSocies != null && uiResult.Value.Count() == modeRgltCptBqSocies.Count)
				hasCptBqSocieEmpty = modeRgltCptBqSocies.Any(x => string.IsNullOrEmpty(x.CptBq));
			else
				hasCptBqSocieEmpty = true;

			//on affiche le seul message d'erreur si on trouve au moins une entreprise facturante sans compte associé à ce mode de règlement
			if (hasCptBqSocieEmpty)
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[EstSelectionneProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.ParamGenCaisse.UnModeReglementCompteAssocie, BusinessViolationLevel.Tips, BusinessErrorResGestionCom.ParamGenCaisse.UnModeReglementCompteAssocie, e.EntityView.Libelle);
		}
		#endregion
        #region Accesseurs Propriétés et Composants

        private ReglementDataProvider ReglementDataProvider
        {
            get { return ((IObjectProvider) this.Module).InstanceFor<ReglementDataProvider>(ReglementDataProvider.DefaultDescription); }
        }

        public Boolean EstSelectionne
		{
			get { return this.GetValue(EstSelectionneProperty); }
			set { this.SetValue(EstSelectionneProperty, value); }
		}
		
		/// <summary>
		/// récupère la position du mode de règlement.
		/// </summary>
		public Int32 Position
		{
			get { return this.GetValue(PositionProperty); }
			set { this.SetValue(PositionProperty, value); }
		}
		#region Visual

		/// <summary>
		/// Retourne l'image du mode de règlement
		/// </summary>
		[Lanlavik.Data.DependOnAttribute("CodeIcone")]
        public ImageSource ImageIcone
        {
            get
            {
                if (!String.Equals(this.CodeIcone, ReglementCst.CodeIconeModeRglt.NonAutoriser, StringComparison.Ordinal))
                {
                    Icone icone = null;
                    if (this.Module != null)
                    {
                        BusinessResult result;
                        icone = ((IObjectProvider)this.Module).InstanceFor<TPVDataProvider>(TPVDataProvider.DefaultDescription).IconeModeReglementUIService.DonnerElement(this.CodeIcone, out result);
                        this.CheckBusinessResult(result);
                    }
                    if (icone != null)
                    {
                        return Application.Current.Resources[icone.Image] as ImageSource;
                    }
                }
                else
                {
                    return Application.Current.Resources[this.CodeIcone] as ImageSource;
                }
                return null;
            }
        }
		#endregion
        #region ModeReglement Properties Accessor

		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Code
		{
			get { return this.GetValue(CodeProperty); }
			set { this.SetValue(CodeProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Libelle
		{
			get { return this.GetValue(LibelleProperty); }
			set { this.SetValue(LibelleProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ReglementCst.TypeReglementEnum TypeReglement
		{
			get { return this.GetValue(TypeReglementProperty); }
			set { this.SetValue(TypeReglementProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String EdBor
		{
			get { return this.GetValue(EdBorProperty); }
			set { this.SetValue(EdBorProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String CptBq
		{
			get { return this.GetValue(CptBqProperty); }
			set { this.SetValue(CptBqProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String Devise
		{
			get { return this.GetValue(DeviseProperty); }
			set { this.SetValue(DeviseProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<CptBqSocieView> CptBqSocie
		{
			get { return this.GetValue(CptBqSocieProperty); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.String CodeIcone
		{
			get { return this.GetValue(CodeIconeProperty); }
			set { this.SetValue(CodeIconeProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TPVCst.TypeComptabilisationEnum TypeComptabilisation
		{
			get { return this.GetValue(TypeComptabilisationProperty); }
			set { this.SetValue(TypeComptabilisationProperty, value); }
		}

        #endregion

        #endregion

	}
}
