// file generated
using System;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using PropertyDescription = Lanlavik.Windows.Data.PropertyDescription; // the generated initialisers name it by its last part
using Lanlavik.Windows.Data.UITypeConverter;
using Lanlavik.Windows.Data.Common;
using Lanlavik.GC.Common;
using Lanlavik.ComponentModel;
using System.Windows;



namespace Lanlavik.GC.GestionCom.Stock.SaisieRegCaveDemarque
{
	public partial class RegCaveHistoView
	{
		///<summary>Property Selection</summary>
		public bool Selection { get { return GetValue(SelectionProperty); } set { SetValue(SelectionProperty, value); } }

		/// <summary>Property descriptor for Selection</summary>
		public static readonly Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<RegCaveHisto, RegCaveHistoView, bool> SelectionProperty = new Lanlavik.Windows.Data.PropertyDescription.ViewValueProperty<RegCaveHisto, RegCaveHistoView, bool>("Selection");
		
		///<summary>Instance property for %{PropertyDescription}</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RegCaveHisto, RegCaveHistoView> RegCaveHistoViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<RegCaveHisto, RegCaveHistoView>();
		
		///<summary>Property Id</summary>
		[DependOnDocumentation(RegCaveHistoProperty.Documentation.DepId)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid Id { get { return GetValue(IdProperty); } set { SetValue(IdProperty, value); } }

		/// <summary>Property descriptor for Id</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Guid> IdProperty = new PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Guid>("Id");
		///<summary>Property Dt</summary>
		[DependOnDocumentation(RegCaveHistoProperty.Documentation.DepDt)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> Dt { get { return GetValue(DtProperty); } set { SetValue(DtProperty, value); } }

		/// <summary>Property descriptor for Dt</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Nullable<System.DateTime>> DtProperty = new PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Nullable<System.DateTime>>("Dt");
		///<summary>Property Commentaire</summary>
		[DependOnDocumentation(RegCaveHistoProperty.Documentation.DepCommentaire)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Commentaire { get { return GetValue(CommentaireProperty); } set { SetValue(CommentaireProperty, value); } }

		/// <summary>Property descriptor for Commentaire</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, string> CommentaireProperty = new PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, string>("Commentaire");
		///<summary>Property NomFichier</summary>
		[DependOnDocumentation(RegCaveHistoProperty.Documentation.DepNomFichier)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NomFichier { get { return GetValue(NomFichierProperty); } set { SetValue(NomFichierProperty, value); } }

		/// <summary>Property descriptor for NomFichier</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, string> NomFichierProperty = new PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, string>("NomFichier");
		///<summary>Property NrLiaison</summary>
		[DependOnDocumentation(RegCaveHistoProperty.Documentation.DepNrLiaison)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<int> NrLiaison { get { return GetValue(NrLiaisonProperty); } set { SetValue(NrLiaisonProperty, value); } }

		/// <summary>Property descriptor for NrLiaison</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Nullable<int>> NrLiaisonProperty = new PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Nullable<int>>("NrLiaison");
		///<summary>Property DtFin</summary>
		[DependOnDocumentation(RegCaveHistoProperty.Documentation.DepDtFin)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Nullable<System.DateTime> DtFin { get { return GetValue(DtFinProperty); } set { SetValue(DtFinProperty, value); } }

		/// <summary>Property descriptor for DtFin</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Nullable<System.DateTime>> DtFinProperty = new PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Nullable<System.DateTime>>("DtFin");
		///<summary>Property EntrFiscId</summary>
		[DependOnDocumentation(RegCaveHistoProperty.Documentation.DepEntrFiscId)]
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public System.Guid EntrFiscId { get { return GetValue(EntrFiscIdProperty); } set { SetValue(EntrFiscIdProperty, value); } }

		/// <summary>Property descriptor for EntrFiscId</summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Guid> EntrFiscIdProperty = new PropertyDescription.EntityValueProperty<RegCaveHisto, RegCaveHistoView, System.Guid>("EntrFiscId");
	}
}
