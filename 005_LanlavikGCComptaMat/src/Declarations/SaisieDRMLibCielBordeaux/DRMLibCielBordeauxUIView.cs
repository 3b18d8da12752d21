using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Data.Xml;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations.SaisieDRMLibCielBordeaux
{
    #region DRMLibCielBordeauxUIView

    /// <summary>
    /// Classe de composant gérant la vue des données de l'entité 'DRMLibCielBordeauxUIView'.
    /// </summary>
    public class DRMLibCielBordeauxUIView : EntityViewBase<DRMLibCielBordeauxUI>
    {
        #region Propriétés statiques

		/// <summary>
		/// Propriété 'DRMLibCielBordeauxUIView instance'.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityInstanceProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView> DRMLibCielBordeauxUIViewInstance;

		/// <summary>
		/// Propriété 'VinAlcID'.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, Guid> VinAlcIdProperty;

		/// <summary>
		/// Propriété 'Code'.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, string> CodeProperty;

		/// <summary>
		/// Propriété 'Libelle'.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, string> LibelleProperty;

		/// <summary>
		/// Propriété 'DRMDematLibelleCiel'.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, string> DRMDematLibelleCielProperty;

		/// <summary>
		/// Propriété 'NouveauLibelleCiel'.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public static readonly EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, string> NouveauLibelleCielProperty;

        /// <summary>
        /// Initialisation des instances de classe static
        /// </summary>
        static DRMLibCielBordeauxUIView()
        {
			DRMLibCielBordeauxUIViewInstance = new EntityInstanceProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView>();
			VinAlcIdProperty = new EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, Guid>("VinAlcId");
			CodeProperty = new EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, string>("Code");
			LibelleProperty = new EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, string>("Libelle");
			DRMDematLibelleCielProperty = new EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, string>("DRMDematLibelleCiel");
			NouveauLibelleCielProperty = new EntityValueProperty<DRMLibCielBordeauxUI, DRMLibCielBordeauxUIView, string>("NouveauLibelleCiel");
			NouveauLibelleCielProperty.MaxLength = CommonCst.TailleDonnees.LIBELLE_TAILLE;
		}
        #endregion

        #region Propriétés

        /// <summary>
        /// Liste des informations de la propriété 'VinAlcId".
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public Guid VinAlcId
		{
				get { return base.GetValue<Guid>(VinAlcIdProperty); }
				set { SetValue<Guid>(VinAlcIdProperty, value); }
		}
		
        /// <summary>
        /// Liste des informations de la propriété 'Code".
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Code
		{
				get { return base.GetValue<string>(CodeProperty); }
				set { SetValue<string>(CodeProperty, value); }
		}
		
        /// <summary>
        /// Liste des informations de la propriété 'Libelle".
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string Libelle
		{
				get { return base.GetValue<string>(LibelleProperty); }
				set { SetValue<string>(LibelleProperty, value); }
		}
		
        /// <summary>
        /// Liste des informations de la propriété 'DRMDematLibelleCiel".
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string DRMDematLibelleCiel
		{
				get { return base.GetValue<string>(DRMDematLibelleCielProperty); }
				set { SetValue<string>(DRMDematLibelleCielProperty, value); }
		}
		
        /// <summary>
        /// Liste des informations de la propriété 'NouveauLibelleCiel".
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
		public string NouveauLibelleCiel
		{
				get { return base.GetValue<string>(NouveauLibelleCielProperty); }
				set { SetValue<string>(NouveauLibelleCielProperty, value); }
		}

        #endregion
    }
    #endregion
}
