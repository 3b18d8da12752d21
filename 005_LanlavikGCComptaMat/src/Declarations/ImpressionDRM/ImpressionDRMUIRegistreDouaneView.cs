using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM
{
	/// <summary>
	/// Vue automatiquement générée à partir de la classe <see cref="ImpressionDRMUIRegistreDouane"/>.
	/// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public class ImpressionDRMUIRegistreDouaneView : EntityViewBase<ImpressionDRMUIRegistreDouane>
	{
		#region Constructeur(s)
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="ImpressionDRMUIRegistreDouaneView"/>.
		/// </summary>
		public ImpressionDRMUIRegistreDouaneView()
		{
		}
		#endregion Constructeur(s)

		#region Propriétés liées à la classe ImpressionDRMUIRegistreDouane
        public static readonly ViewValueProperty<ImpressionDRMUIRegistreDouaneView, System.DateTime> MoisDebutDeclarationProperty = new ViewValueProperty<ImpressionDRMUIRegistreDouaneView, System.DateTime>("MoisDebutDeclaration");
        /// <summary>
        /// Obtient ou définit "MoisDebutDeclaration"
        /// </summary>
        public System.DateTime MoisDebutDeclaration
        {
            get { return GetValue(MoisDebutDeclarationProperty); }
            set { SetValue(MoisDebutDeclarationProperty, value); }
        }

        public static readonly ViewValueProperty<ImpressionDRMUIRegistreDouaneView, System.DateTime> MoisDeclarationProperty = new ViewValueProperty<ImpressionDRMUIRegistreDouaneView, System.DateTime>("MoisDeclaration");
        /// <summary>
        /// Obtient ou définit "MoisDeclaration"
        /// </summary>
        public System.DateTime MoisDeclaration
        {
            get { return GetValue(MoisDeclarationProperty); }
            set { SetValue(MoisDeclarationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView> ImpressionDRMUIRegistreDouaneViewInstance = new EntityInstanceProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView>();
		
		// Propriété "EstRegistreMatierePremiereEsp" avec le type "Douane / Registre matiere première [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?> EstRegistreMatierePremiereEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?>("EstRegistreMatierePremiereEsp");
        /// <summary>
        /// Obtient ou définit "EstRegistreMatierePremiereEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRegistreMatierePremiereEsp
        {
            get { return GetValue(EstRegistreMatierePremiereEspProperty); }
            set { SetValue(EstRegistreMatierePremiereEspProperty, value); }
        }

		// Propriété "EstRegistreElaborationDouaneEsp" avec le type "Douane / Registre d'élaboration [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?> EstRegistreElaborationDouaneEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?>("EstRegistreElaborationDouaneEsp");
        /// <summary>
        /// Obtient ou définit "EstRegistreElaborationDouaneEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRegistreElaborationDouaneEsp
        {
            get { return GetValue(EstRegistreElaborationDouaneEspProperty); }
            set { SetValue(EstRegistreElaborationDouaneEspProperty, value); }
        }

		// Propriété "EstRegistreProduitFiniEsp" avec le type "Douane / Registre de produit fini [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?> EstRegistreProduitFiniEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?>("EstRegistreProduitFiniEsp");
        /// <summary>
        /// Obtient ou définit "EstRegistreProduitFiniEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRegistreProduitFiniEsp
        {
            get { return GetValue(EstRegistreProduitFiniEspProperty); }
            set { SetValue(EstRegistreProduitFiniEspProperty, value); }
        }
		
		// Propriété "EstEntreeDouaneEsp" avec le type "Douane / Entrée [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?> EstEntreeDouaneEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?>("EstEntreeDouaneEsp");
        /// <summary>
        /// Obtient ou définit "EstEntreeDouaneEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstEntreeDouaneEsp
        {
            get { return GetValue(EstEntreeDouaneEspProperty); }
            set { SetValue(EstEntreeDouaneEspProperty, value); }
        }
		
		// Propriété "EstSortieDouaneEsp" avec le type "Douane / Sortie [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?> EstSortieDouaneEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, bool?>("EstSortieDouaneEsp");
        /// <summary>
        /// Obtient ou définit "EstSortieDouaneEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstSortieDouaneEsp
        {
            get { return GetValue(EstSortieDouaneEspProperty); }
            set { SetValue(EstSortieDouaneEspProperty, value); }
        }
		
		// Propriété "ListeModeCircu" avec le type "List(Mode Circu)".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView> ListeModeCircuProperty = new EntityListProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView>("ListeModeCircu");
        /// <summary>
        /// Obtient "ListeModeCircu".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ImpressionDRMUIModeCircuView> ListeModeCircu
        {
            get { return GetValue(ListeModeCircuProperty); }
        }
		// Propriété "ListeVinAlc" avec le type "List(Alcool Vin)".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView> ListeVinAlcProperty = new EntityListProperty<ImpressionDRMUIRegistreDouane, ImpressionDRMUIRegistreDouaneView, ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView>("ListeVinAlc");
        /// <summary>
        /// Obtient "ListeVinAlc".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ImpressionDRMUIVinAlcView> ListeVinAlc
        {
            get { return GetValue(ListeVinAlcProperty); }
        }

        #endregion Propriétés liées à l'entité ImpressionDRMUIRegistreDouane
    }
}
