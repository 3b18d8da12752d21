using System;
using System.CodeDom.Compiler;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.TPV
{
    /// <summary>
    /// Vue de l'entité FiltreCatalogue.
    /// </summary> 
    public class FiltreCatalogueView : Lanlavik.Windows.Data.EntityViewBase<FiltreCatalogue>
    {
        #region Constructeur(s)

        /// <summary>
        /// Constructeur de FiltreCatalogueView.
        /// </summary>
        public FiltreCatalogueView()
        {
        }
        #endregion

        #region Implémentation de IEntityView
        /// <summary>
        /// Description(s) d'entité de FiltreCatalogue.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityInstanceProperty<FiltreCatalogue, FiltreCatalogueView> FiltreCatalogueViewInstance = new EntityInstanceProperty<FiltreCatalogue, FiltreCatalogueView>();
        #endregion

        #region Propriétés dynamiques
        /// <summary>
        /// Description de la propriété dynamique TypeFiltre.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FiltreCatalogue, FiltreCatalogueView, ProduitCst.CompoCodeNotion> TypeFiltreProperty = new EntityValueProperty<FiltreCatalogue, FiltreCatalogueView, ProduitCst.CompoCodeNotion>("TypeFiltre");

        /// <summary>
        /// Accède la valeur de la propriété dynamique TypeFiltre.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public ProduitCst.CompoCodeNotion TypeFiltre
        {
            get { return this.GetValue(TypeFiltreProperty); }
            set { this.SetValue(TypeFiltreProperty, value); }
        }
        /// <summary>
        /// Description de la propriété dynamique SiteId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FiltreCatalogue, FiltreCatalogueView, System.Guid> SiteIdProperty = new EntityValueProperty<FiltreCatalogue, FiltreCatalogueView, System.Guid>("SiteId");

        /// <summary>
        /// Accède la valeur de la propriété dynamique SiteId.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public System.Guid SiteId
        {
            get { return this.GetValue(SiteIdProperty); }
            set { this.SetValue(SiteIdProperty, value); }
        }
        /// <summary>
        /// Description de la propriété dynamique Libelle.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityValueProperty<FiltreCatalogue, FiltreCatalogueView, String> LibelleProperty = new EntityValueProperty<FiltreCatalogue, FiltreCatalogueView, String>("Libelle");

        /// <summary>
        /// Accède la valeur de la propriété dynamique Libelle.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public String Libelle
        {
            get { return this.GetValue(LibelleProperty); }
            set { this.SetValue(LibelleProperty, value); }
        }
        /// <summary>
        /// Description de la propriété dynamique ListeValeursPossibles.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public static readonly EntityListProperty<FiltreCatalogue, FiltreCatalogueView, ValeurFiltreCatalogue, ValeurFiltreCatalogueView> ListeValeursPossiblesProperty = new EntityListProperty<FiltreCatalogue, FiltreCatalogueView, ValeurFiltreCatalogue, ValeurFiltreCatalogueView>("ListeValeursPossibles");

        /// <summary>
        /// Accède la liste de la propriété dynamique ListeValeursPossibles.
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
        public Lanlavik.Windows.Data.ListView<ValeurFiltreCatalogueView> ListeValeursPossibles
        {
            get { return this.GetValue(ListeValeursPossiblesProperty); }
        }
        #endregion
    }
}
