using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
  /// <summary>
  /// Vue spécifique de l'entité ProduitDescription
  /// </summary>
  public class ProduitDescriptionView : EntityViewBase<ProduitDescription>
  {
    #region ProduitDescriptionViewInstance (Propriété d'instance d'entité)
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<ProduitDescription, ProduitDescriptionView> ProduitDescriptionViewInstance = new EntityInstanceProperty<ProduitDescription, ProduitDescriptionView>();
    #endregion
    #region ProduitId (Propriété bindable)
    /// <summary>
    /// Identifiant du produit concerné 
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Guid ProduitId
    {
      get { return GetValue<System.Guid>(ProduitIdProperty); }
      set { SetValue<System.Guid>(ProduitIdProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitDescription, ProduitDescriptionView, System.Guid> ProduitIdProperty = new EntityValueProperty<ProduitDescription, ProduitDescriptionView, System.Guid>("ProduitId");
    #endregion

    #region Langue (Propriété bindable)
    /// <summary>
    /// Langue de la description
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string Langue
    {
      get { return GetValue<string>(LangueProperty); }
      set { SetValue<string>(LangueProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitDescription, ProduitDescriptionView, string> LangueProperty = new EntityValueProperty<ProduitDescription, ProduitDescriptionView, string>("Langue");
    #endregion

    #region Description (Propriété bindable)
    /// <summary>
    /// Description du produit (description courte , affichée par exemple dans les devis / factures ) 
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string Description
    {
      get { return GetValue<string>(DescriptionProperty); }
      set { SetValue<string>(DescriptionProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitDescription, ProduitDescriptionView, string> DescriptionProperty = new EntityValueProperty<ProduitDescription, ProduitDescriptionView, string>("Description");
    #endregion

    #region DescriptionDetaillee (Propriété bindable)
    /// <summary>
    /// Description détaillée  du produit ( Par exemple description catalogue )
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string DescriptionDetaillee
    {
      get { return GetValue<string>(DescriptionDetailleeProperty); }
      set { SetValue<string>(DescriptionDetailleeProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitDescription, ProduitDescriptionView, string> DescriptionDetailleeProperty = new EntityValueProperty<ProduitDescription, ProduitDescriptionView, string>("DescriptionDetaillee");
    #endregion

    #region Conseils (Propriété bindable)
    /// <summary>
    /// Arguments de vente ( Par exemple utilisé dans le catalogue pour pousser à l'achat ) 
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string Conseils
    {
      get { return GetValue<string>(ConseilsProperty); }
      set { SetValue<string>(ConseilsProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitDescription, ProduitDescriptionView, string> ConseilsProperty = new EntityValueProperty<ProduitDescription, ProduitDescriptionView, string>("Conseils");
    #endregion
  }
}
