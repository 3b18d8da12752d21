namespace Lanlavik.GC.GestionCom.Tiers.SaisieClientFournisseur
{
	using System;
	using System.CodeDom.Compiler;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.Common.Lookup;
	using Common = Lanlavik.GC.Common;

	public class InformationsEDIView : EntityViewBase<InformationsEDI>
	{
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<InformationsEDI, InformationsEDIView> InformationsEDIViewInstance;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<InformationsEDI, InformationsEDIView, bool?> DematerialisationFacturesProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<InformationsEDI, InformationsEDIView, string> FormeEtiquetteColisProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<InformationsEDI, InformationsEDIView, string> FormeEtiquettePaletteProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<InformationsEDI, InformationsEDIView, string> GLNCommandeProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<InformationsEDI, InformationsEDIView, string> GLNFacturationProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<InformationsEDI, InformationsEDIView, string> GLNLivraisonProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<InformationsEDI, InformationsEDIView, int?> NbExemplairesEtiquetteColisProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<InformationsEDI, InformationsEDIView, int?> NbExemplairesEtiquettePaletteProperty;
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<InformationsEDI, InformationsEDIView, Guid> IdFictifOutilsProperty;

		static InformationsEDIView()
		{
		    InformationsEDIViewInstance = new EntityInstanceProperty<InformationsEDI, InformationsEDIView>();
		    DematerialisationFacturesProperty = new EntityValueProperty<InformationsEDI, InformationsEDIView, bool?>("DematerialisationFactures");
		    FormeEtiquetteColisProperty = new EntityValueProperty<InformationsEDI, InformationsEDIView, string>("FormeEtiquetteColis");
		    FormeEtiquettePaletteProperty = new EntityValueProperty<InformationsEDI, InformationsEDIView, string>("FormeEtiquettePalette");
		    GLNCommandeProperty = new EntityValueProperty<InformationsEDI, InformationsEDIView, string>("GLNCommande");
		    GLNFacturationProperty = new EntityValueProperty<InformationsEDI, InformationsEDIView, string>("GLNFacturation");
		    GLNLivraisonProperty = new EntityValueProperty<InformationsEDI, InformationsEDIView, string>("GLNLivraison");
		    NbExemplairesEtiquetteColisProperty = new EntityValueProperty<InformationsEDI, InformationsEDIView, int?>("NbExemplairesEtiquetteColis");
		    NbExemplairesEtiquettePaletteProperty = new EntityValueProperty<InformationsEDI, InformationsEDIView, int?>("NbExemplairesEtiquettePalette");
		    IdFictifOutilsProperty = new EntityValueProperty<InformationsEDI, InformationsEDIView, Guid>("IdFictifOutils");

		    InformationsEDIViewInstance.SetDefaultValues += InformationsEDIViewInstance_SetDefaultValues;

		    GLNCommandeProperty.MaxLength = Common.CommonCst.TailleDonnees.GLN_TAILLE;
		    GLNFacturationProperty.MaxLength = Common.CommonCst.TailleDonnees.GLN_TAILLE;
		    GLNLivraisonProperty.MaxLength = Common.CommonCst.TailleDonnees.GLN_TAILLE;
		    GLNFacturationProperty.FilterChar = Common.CommonCst.CARACTERES_AUTORISES_GLN;
		    GLNCommandeProperty.FilterChar = Common.CommonCst.CARACTERES_AUTORISES_GLN;
		    GLNLivraisonProperty.FilterChar = Common.CommonCst.CARACTERES_AUTORISES_GLN;
		}

		public InformationsEDIView()
		{
		    FormImpressionLookupModule.LookupEvents[FormeEtiquettePaletteProperty].Initialize += FormeEtiquettePalette_Initialize;
		    FormImpressionLookupModule.LookupEvents[FormeEtiquetteColisProperty].Initialize += FormeEtiquetteColis_Initialize;
		}

		private static void InformationsEDIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<InformationsEDI, InformationsEDIView> e)
		{
		    e.NewEntity.NbExemplairesEtiquetteColis = 1;
		    e.NewEntity.NbExemplairesEtiquettePalette = 2;
		}

		private void FormeEtiquettePalette_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
		{
		    e.Params.FormType = Common.CommonCst.TypForm.TypFormEXPEtiquettePalette;
		}

		private void FormeEtiquetteColis_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.Common.Lookup.FormImpressionLookupFilter> e)
		{
		    e.Params.FormType = Common.CommonCst.TypForm.TypFormEXPEtiquetteColis;
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public bool? DematerialisationFactures
		{
		    get { return GetValue(DematerialisationFacturesProperty); }
		    set { SetValue(DematerialisationFacturesProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string FormeEtiquetteColis
		{
		    get { return GetValue(FormeEtiquetteColisProperty); }
		    set { SetValue(FormeEtiquetteColisProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string FormeEtiquettePalette
		{
		    get { return GetValue(FormeEtiquettePaletteProperty); }
		    set { SetValue(FormeEtiquettePaletteProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string GLNCommande
		{
		    get { return GetValue(GLNCommandeProperty); }
		    set { SetValue(GLNCommandeProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string GLNFacturation
		{
		    get { return GetValue(GLNFacturationProperty); }
		    set { SetValue(GLNFacturationProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string GLNLivraison
		{
		    get { return GetValue(GLNLivraisonProperty); }
		    set { SetValue(GLNLivraisonProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? NbExemplairesEtiquetteColis
		{
		    get { return GetValue(NbExemplairesEtiquetteColisProperty); }
		    set { SetValue(NbExemplairesEtiquetteColisProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? NbExemplairesEtiquettePalette
		{
		    get { return GetValue(NbExemplairesEtiquettePaletteProperty); }
		    set { SetValue(NbExemplairesEtiquettePaletteProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid IdFictifOutils
		{
		    get { return GetValue(IdFictifOutilsProperty); }
		    set { SetValue(IdFictifOutilsProperty, value); }
		}
	}
}
