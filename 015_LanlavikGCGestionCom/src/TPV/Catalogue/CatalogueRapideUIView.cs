#region Code généré. Ne pas modifier

namespace Lanlavik.GC.GestionCom.TPV.Catalogue
{
    using System.CodeDom.Compiler;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.GC.GestionCom.Produits;
    using Lanlavik.GC.GestionCom.TPV;

    /// <summary>
    /// Vue pour la classe d'interface utilisateur <see cref="CatalogueRapideUI"/>.
    /// </summary>
    public class CatalogueRapideUIView : EntityViewBase<CatalogueRapideUI>
    {
        /// <summary>
        /// Accès à la propriété <see cref="CatalogueRapideUI.CatalogueRapideUIViewInstance"/>.
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<CatalogueRapideUI, CatalogueRapideUIView> CatalogueRapideUIViewInstance = new EntityInstanceProperty<CatalogueRapideUI, CatalogueRapideUIView>();

        /// <summary>
        /// Accès à la propriété <see cref="CatalogueRapideUI.ListeFiltreCatalogueUI"/>.
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CatalogueRapideUI, CatalogueRapideUIView, 
            FiltreCatalogueUI, 
            FiltreCatalogueUIView> 
            ListeFiltreCatalogueUIProperty = 
                new EntityListProperty<CatalogueRapideUI, CatalogueRapideUIView, 
                    FiltreCatalogueUI, 
                    FiltreCatalogueUIView>
                        ("ListeFiltreCatalogueUI");

		/// <summary>
		/// Permet l'accès à l'élément <see cref="ListeFiltreCatalogueUI"/> de la classe <see cref="CatalogueRapideUI"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<FiltreCatalogueUIView> ListeFiltreCatalogueUI
        {
			get { return GetValue((IInputPropertyDescriptor<ListView<FiltreCatalogueUIView>>)ListeFiltreCatalogueUIProperty); }
		}

        /// <summary>
        /// Accès à la propriété <see cref="CatalogueRapideUI.ListeProduits"/>.
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CatalogueRapideUI, CatalogueRapideUIView, 
            ProduitBaseUI, 
            ProduitBaseUIView> 
            ListeProduitsProperty = 
                new EntityListProperty<CatalogueRapideUI, CatalogueRapideUIView, 
                    ProduitBaseUI, 
                    ProduitBaseUIView>
                        ("ListeProduits");

		/// <summary>
		/// Permet l'accès à l'élément <see cref="ListeProduits"/> de la classe <see cref="CatalogueRapideUI"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ProduitBaseUIView> ListeProduits
        {
			get { return GetValue((IInputPropertyDescriptor<ListView<ProduitBaseUIView>>)ListeProduitsProperty); }
		}

        /// <summary>
        /// Accès à la propriété <see cref="CatalogueRapideUI.SocieteId"/>.
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CatalogueRapideUI, CatalogueRapideUIView, System.Guid> 
            SocieteIdProperty = 
                new EntityValueProperty<CatalogueRapideUI, CatalogueRapideUIView, 
                    System.Guid>
                        ("SocieteId");

		/// <summary>
		/// Permet l'accès à l'élément <see cref="SocieteId"/> de la classe <see cref="CatalogueRapideUI"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SocieteId
        {
			get { return GetValue((IInputPropertyDescriptor<System.Guid>)SocieteIdProperty); }
			set { SetValue((IInputPropertyDescriptor<System.Guid>)SocieteIdProperty, value); }
		}

        /// <summary>
        /// Accès à la propriété <see cref="CatalogueRapideUI.CodeLibelleRecherche"/>.
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<CatalogueRapideUI, CatalogueRapideUIView, System.String> 
            CodeLibelleRechercheProperty = 
                new EntityValueProperty<CatalogueRapideUI, CatalogueRapideUIView, 
                    System.String>
                        ("CodeLibelleRecherche");

		/// <summary>
		/// Permet l'accès à l'élément <see cref="CodeLibelleRecherche"/> de la classe <see cref="CatalogueRapideUI"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public string CodeLibelleRecherche
        {
			get { return GetValue((IInputPropertyDescriptor<string>)CodeLibelleRechercheProperty); }
			set { SetValue((IInputPropertyDescriptor<string>)CodeLibelleRechercheProperty, value); }
		}

        /// <summary>
        /// Accès à la propriété <see cref="CatalogueRapideUI.LignesProduitsAffiches"/>.
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CatalogueRapideUI, CatalogueRapideUIView, 
            LigneProduitBaseUI, 
            LigneProduitBaseUIView> 
            LignesProduitsAffichesProperty = 
                new EntityListProperty<CatalogueRapideUI, CatalogueRapideUIView, 
                    LigneProduitBaseUI, 
                    LigneProduitBaseUIView>
                        ("LignesProduitsAffiches");

		/// <summary>
		/// Permet l'accès à l'élément <see cref="LignesProduitsAffiches"/> de la classe <see cref="CatalogueRapideUI"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<LigneProduitBaseUIView> LignesProduitsAffiches
        {
			get { return GetValue((IInputPropertyDescriptor<ListView<LigneProduitBaseUIView>>)LignesProduitsAffichesProperty); }
		}

        /// <summary>
        /// Accès à la propriété <see cref="CatalogueRapideUI.ListeValeursFiltreCatalogueAffiches"/>.
        /// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<CatalogueRapideUI, CatalogueRapideUIView, 
            ValeurFiltreCatalogue, 
            ValeurFiltreCatalogueView> 
            ListeValeursFiltreCatalogueAffichesProperty = 
                new EntityListProperty<CatalogueRapideUI, CatalogueRapideUIView, 
                    ValeurFiltreCatalogue, 
                    ValeurFiltreCatalogueView>
                        ("ListeValeursFiltreCatalogueAffiches");

		/// <summary>
		/// Permet l'accès à l'élément <see cref="ListeValeursFiltreCatalogueAffiches"/> de la classe <see cref="CatalogueRapideUI"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ListView<ValeurFiltreCatalogueView> ListeValeursFiltreCatalogueAffiches
        {
			get { return GetValue((IInputPropertyDescriptor<ListView<ValeurFiltreCatalogueView>>)ListeValeursFiltreCatalogueAffichesProperty); }
		}
	}
} // namespace Lanlavik.GC.GestionCom.TPV.Catalogue

#endregion
