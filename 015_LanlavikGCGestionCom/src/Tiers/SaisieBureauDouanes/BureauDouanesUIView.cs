using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Data;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Tiers.SaisieBureauDouanes
{
	public partial class BureauDouanesUIView
	{
		/// <summary>
		/// Instance propriété concernant les EntitiesView de BureauDouanesUI.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<BureauDouanesUI, BureauDouanesUIView> BureauDouanesUIViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<BureauDouanesUI, BureauDouanesUIView>();
		/// <summary>
		/// Propriété Commentaire de BureauDouanesUI.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanesUI, BureauDouanesUIView, string> CommentaireProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<BureauDouanesUI, BureauDouanesUIView, string>("Commentaire");
		/// <summary>
		/// Propriété Tiers de BureauDouanesUI.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BureauDouanesUI, BureauDouanesUIView, BureauDouanes, BureauDouanesView> TiersProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<BureauDouanesUI, BureauDouanesUIView, BureauDouanes, BureauDouanesView>("Tiers");
	}
	public partial class BureauDouanesUIView : Lanlavik.Windows.Data.EntityViewBase<BureauDouanesUI>
	{
		/// <summary>
		/// Abonne une seule fois les gestionnaires, partagés par toutes les instances de BureauDouanesUIView.
		/// </summary>
		static BureauDouanesUIView()
		{
			BureauDouanesUIViewInstance.SetDefaultValues += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<BureauDouanesUI, BureauDouanesUIView>>(BureauDouanesUIViewInstance_SetDefaultValues);
			((Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<BureauDouanesUI, BureauDouanesUIView, string>)(CommentaireProperty)).Changed += new System.EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<BureauDouanesUI, BureauDouanesUIView, string>>(CommentaireProperty_Changed);
		}
		private static void CommentaireProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<BureauDouanesUI, BureauDouanesUIView, string> e)
		{
			e.EntityView.CommentaireModifie = true;
		}
		/// <summary>
		/// Le commentaire a été chargé.
		/// </summary>
		public bool CommentaireCharge { get; set; }
		/// <summary>
		/// Le commentaire a été modifié.
		/// </summary>
		public bool CommentaireModifie { get; set; }
		private static void BureauDouanesUIViewInstance_SetDefaultValues(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<BureauDouanesUI, BureauDouanesUIView> e)
		{
			e.NewEntity.Tiers = new BureauDouanes();
		}
		/// <summary>
		/// Obtient l'instance de propriété texte commentaire.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Commentaire { get { return this.GetValue<string>(CommentaireProperty); } set { this.SetValue<string>(CommentaireProperty, value); } }
		/// <summary>
		/// Obtient l'instance de propriété pointeur vers les EntitiesView de Tiers.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public BureauDouanesView Tiers { get { return this.GetValue<BureauDouanesView>(TiersProperty); } }
	}
}
