namespace Lanlavik.GC.GestionCom.Import.Tiers.SaisieAjoutChamp
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.Rights;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.GC.Common.Import;
	using Lanlavik.GC.GestionCom.Import;

	public class ColonneUIView : EntityViewBase<ColonneUI>
	{
		#region champ pour l'affichage
		
		/// <summary>
		/// Contient la liste des colonnes déja ajoutées.
		/// </summary>
		public List<ColonneUI> ListeColonnesExistantes {get; private set;} = new List<ColonneUI>();
		
		/// <summary>
		/// Visibilité des noms des champs
		/// </summary>
		public static readonly ViewValueProperty<ColonneUIView, RightType> VisibiliteNomChampsProperty
			= new ViewValueProperty<ColonneUIView, RightType>("VisibiliteNomChamps");

		public RightType VisibiliteNomChamps
		{
			get { return GetValue(VisibiliteNomChampsProperty); }
			set { SetValue(VisibiliteNomChampsProperty, value); }
		}
		
		#endregion
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView> ColonneUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView>();
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, string> NameProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, string>("Name");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, System.Nullable<int>> LengthProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, System.Nullable<int>>("Length");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, string> TypeDeDonneeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, string>("TypeDeDonnee");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, Lanlavik.GC.Common.Import.TransformationUI, TransformationUIView> ListTransformationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityListProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, Lanlavik.GC.Common.Import.TransformationUI, TransformationUIView>("ListTransformation");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, string> GroupeInformationProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, string>("GroupeInformation");
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, Lanlavik.GC.Common.Import.TypeChampEnum> TypeChampProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView, Lanlavik.GC.Common.Import.TypeChampEnum>("TypeChamp");
		
		#region initialisation de l'objet
		
		/// <summary>
		/// Constructeur par défaut
		/// </summary>
        public ColonneUIView() : base()
        {
        	TypeChampProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<ColonneUI, ColonneUIView, TypeChampEnum>>(TypeChampProperty_Changed);
        	
        	ColonneUIViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView>>(ColonneUIViewInstance_Validating);
        }

        #endregion
        
        /// <summary>
        /// Handler déclanché par la validation du bouton Ok  pour savoir si la colonne ajoutée peut être validée.
        /// </summary>
		private void ColonneUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.Common.Import.ColonneUI, ColonneUIView> e)
        {
			if (!object.ReferenceEquals(e.EntityView, this))
				return;
			CheckBusinessResult(ImportTiersRules.ControlerColonneAjoute(e.EntityView.UpdatingEntity.Name, this.ListeColonnesExistantes.Select(a=> a.Name).ToList()));
        }
		
		/// <summary>
		/// Handler déclanché par le changement du type de champs
		/// </summary>
		private void TypeChampProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ColonneUI, ColonneUIView, TypeChampEnum> e)
		{
			if (!object.ReferenceEquals(e.EntityView, this))
				return;
			switch (this.TypeChamp)
			{
				case TypeChampEnum.Logical:
				case TypeChampEnum.Decimal:
				case TypeChampEnum.Integer:
				case TypeChampEnum.Text:
				case TypeChampEnum.DateTime:
					this.Name = string.Empty;					
					this.VisibiliteNomChamps = RightType.Visible;
					break;
				
				case TypeChampEnum.Telephone:
				case TypeChampEnum.Phone:
				case TypeChampEnum.CodePostal:
					this.VisibiliteNomChamps = RightType.Visible;
					this.Name = ImportTiersRules.DonnerLibelleChampsTelephoneIncremente(this.ListeColonnesExistantes.Select(a=> a.Name).ToList(), this.TypeChamp.ToString());
					break;
				
				case TypeChampEnum.IdPiece:
				case TypeChampEnum.IdSociete:
				case TypeChampEnum.IdComptoir:
				case TypeChampEnum.IdTiers:
					this.VisibiliteNomChamps = RightType.Visible;
					this.Name = this.TypeChamp.ToString();
					break;
				
				case TypeChampEnum.Specifique:
				case TypeChampEnum.CodeTiers:
				case TypeChampEnum.RegionCode:			
				case TypeChampEnum.TrayListeAncienTiers:
				default:
					break;

			}
		}
		
		#region Properties 
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Name
		{
			get { return this.GetValue(NameProperty); }
			set { this.SetValue(NameProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public int? Length
		{
			get { return this.GetValue(LengthProperty); }
			set { this.SetValue(LengthProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string TypeDeDonnee
		{
			get { return this.GetValue(TypeDeDonneeProperty); }
			set { this.SetValue(TypeDeDonneeProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public ListView<TransformationUIView> ListTransformation
		{
			get { return this.GetValue(ListTransformationProperty); }
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string GroupeInformation
		{
			get { return this.GetValue(GroupeInformationProperty); }
			set { this.SetValue(GroupeInformationProperty, value); }
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public TypeChampEnum TypeChamp
		{
			get { return this.GetValue(TypeChampProperty); }
			set { this.SetValue(TypeChampProperty, value); }
		}
						
						
		#endregion

	}
}
