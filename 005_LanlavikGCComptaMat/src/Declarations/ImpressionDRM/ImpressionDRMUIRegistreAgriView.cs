using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.ComptaMat.Declarations.ImpressionDRM
{
	/// <summary>
	/// Vue automatiquement générée à partir de la classe <see cref="ImpressionDRMUIRegistreAgri"/>.
	/// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
	public class ImpressionDRMUIRegistreAgriView : EntityViewBase<ImpressionDRMUIRegistreAgri>
	{
		#region Constructeur(s)
		/// <summary>
		/// Initialise une nouvelle instance de la classe <see cref="ImpressionDRMUIRegistreAgriView"/>.
		/// </summary>
		public ImpressionDRMUIRegistreAgriView()
		{
		}
		#endregion Constructeur(s)

		#region Propriétés liées à la classe ImpressionDRMUIRegistreAgri
		public static readonly ViewValueProperty<ImpressionDRMUIRegistreAgriView, System.DateTime> MoisDebutDeclarationProperty = new ViewValueProperty<ImpressionDRMUIRegistreAgriView, System.DateTime>("MoisDebutDeclaration");
        /// <summary>
        /// Obtient ou définit "MoisDebutDeclaration"
        /// </summary>
        public System.DateTime MoisDebutDeclaration
        {
            get { return GetValue(MoisDebutDeclarationProperty); }
            set { SetValue(MoisDebutDeclarationProperty, value); }
        }

		public static readonly ViewValueProperty<ImpressionDRMUIRegistreAgriView, System.DateTime> MoisDeclarationProperty = new ViewValueProperty<ImpressionDRMUIRegistreAgriView, System.DateTime>("MoisDeclaration");
        /// <summary>
        /// Obtient ou définit "MoisDeclaration"
        /// </summary>
        public System.DateTime MoisDeclaration
        {
            get { return GetValue(MoisDeclarationProperty); }
            set { SetValue(MoisDeclarationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView> ImpressionDRMUIRegistreAgriViewInstance = new EntityInstanceProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView>();
		
		// Propriété "EstRegistreElaborationAgriEsp" avec le type "Agricole / Registre d'élaboration [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?> EstRegistreElaborationAgriEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?>("EstRegistreElaborationAgriEsp");
        /// <summary>
        /// Obtient ou définit "EstRegistreElaborationAgriEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRegistreElaborationAgriEsp
        {
            get { return GetValue(EstRegistreElaborationAgriEspProperty); }
            set { SetValue(EstRegistreElaborationAgriEspProperty, value); }
        }

		// Propriété "EstRegistreESEsp" avec le type "Agricole / Registre des entrées et des sorties [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?> EstRegistreESEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?>("EstRegistreESEsp");
        /// <summary>
        /// Obtient ou définit "EstRegistreESEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRegistreESEsp
        {
            get { return GetValue(EstRegistreESEspProperty); }
            set { SetValue(EstRegistreESEspProperty, value); }
        }

		// Propriété "EstRegistrePratiqueOenologiqueEsp" avec le type "Agricole / Registre pratiques oenologiques [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?> EstRegistrePratiqueOenologiqueEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?>("EstRegistrePratiqueOenologiqueEsp");
        /// <summary>
        /// Obtient ou définit "EstRegistrePratiqueOenologiqueEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRegistrePratiqueOenologiqueEsp
        {
            get { return GetValue(EstRegistrePratiqueOenologiqueEspProperty); }
            set { SetValue(EstRegistrePratiqueOenologiqueEspProperty, value); }
        }

		// Propriété "EstRegistreMiseEnBouteilleEsp" avec le type "Agricole / Registre de mise en bouteille [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?> EstRegistreMiseEnBouteilleEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?>("EstRegistreMiseEnBouteilleEsp");
        /// <summary>
        /// Obtient ou définit "EstRegistreMiseEnBouteilleEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRegistreMiseEnBouteilleEsp
        {
            get { return GetValue(EstRegistreMiseEnBouteilleEspProperty); }
            set { SetValue(EstRegistreMiseEnBouteilleEspProperty, value); }
        }

		// Propriété "EstRegistreProduitOenologiqueEsp" avec le type "Agricole / Registre des produits oenologiques [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?> EstRegistreProduitOenologiqueEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?>("EstRegistreProduitOenologiqueEsp");
        /// <summary>
        /// Obtient ou définit "EstRegistreProduitOenologiqueEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstRegistreProduitOenologiqueEsp
        {
            get { return GetValue(EstRegistreProduitOenologiqueEspProperty); }
            set { SetValue(EstRegistreProduitOenologiqueEspProperty, value); }
        }
		
		// Propriété "EstEntreeAgriEsp" avec le type "Agricole / Entrée [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?> EstEntreeAgriEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?>("EstEntreeAgriEsp");
        /// <summary>
        /// Obtient ou définit "EstEntreeAgriEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstEntreeAgriEsp
        {
            get { return GetValue(EstEntreeAgriEspProperty); }
            set { SetValue(EstEntreeAgriEspProperty, value); }
        }
		
		// Propriété "EstSortieAgriEsp" avec le type "Agricole / Sortie [esp]".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?> EstSortieAgriEspProperty = new EntityValueProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, bool?>("EstSortieAgriEsp");
        /// <summary>
        /// Obtient ou définit "EstSortieAgriEsp".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public bool? EstSortieAgriEsp
        {
            get { return GetValue(EstSortieAgriEspProperty); }
            set { SetValue(EstSortieAgriEspProperty, value); }
        }
		
		// Propriété "ListeModeCircu" avec le type "List(Mode Circu)".
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityListProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView> ListeModeCircuProperty = new EntityListProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, ImpressionDRMUIModeCircu, ImpressionDRMUIModeCircuView>("ListeModeCircu");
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
		public static readonly EntityListProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView> ListeVinAlcProperty = new EntityListProperty<ImpressionDRMUIRegistreAgri, ImpressionDRMUIRegistreAgriView, ImpressionDRMUIVinAlc, ImpressionDRMUIVinAlcView>("ListeVinAlc");
        /// <summary>
        /// Obtient "ListeVinAlc".
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ImpressionDRMUIVinAlcView> ListeVinAlc
        {
            get { return GetValue(ListeVinAlcProperty); }
        }

        #endregion Propriétés liées à l'entité ImpressionDRMUIRegistreAgri
    }
}
