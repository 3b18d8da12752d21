using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
  /// <summary>
  /// Vue spécifique de l'entité ProduitIdentification
  /// </summary>
  public class ProduitIdentificationView : EntityViewBase<ProduitIdentification>
  {
    #region ProduitIdentificationViewInstance (Propriété d'instance d'entité)
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<ProduitIdentification, ProduitIdentificationView> ProduitIdentificationViewInstance = new EntityInstanceProperty<ProduitIdentification, ProduitIdentificationView>();
    #endregion
    #region CodeCourt (Propriété bindable)
    /// <summary>
    /// Code court du produit 
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string CodeCourt
    {
      get { return GetValue<string>(CodeCourtProperty); }
      set { SetValue<string>(CodeCourtProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitIdentification, ProduitIdentificationView, string> CodeCourtProperty = new EntityValueProperty<ProduitIdentification, ProduitIdentificationView, string>("CodeCourt");
    #endregion

    #region EstStructure (Propriété bindable)
    /// <summary>
    /// Indique si le produit est une structure . Ex panel.  
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<bool> EstStructure
    {
      get { return GetValue<System.Nullable<bool>>(EstStructureProperty); }
      set { SetValue<System.Nullable<bool>>(EstStructureProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitIdentification, ProduitIdentificationView, System.Nullable<bool>> EstStructureProperty = new EntityValueProperty<ProduitIdentification, ProduitIdentificationView, System.Nullable<bool>>("EstStructure");
    #endregion

    #region CodeBarre (Propriété bindable)
    /// <summary>
    /// Code barre du produit 
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string CodeBarre
    {
      get { return GetValue<string>(CodeBarreProperty); }
      set { SetValue<string>(CodeBarreProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitIdentification, ProduitIdentificationView, string> CodeBarreProperty = new EntityValueProperty<ProduitIdentification, ProduitIdentificationView, string>("CodeBarre");
    #endregion
  }
}
