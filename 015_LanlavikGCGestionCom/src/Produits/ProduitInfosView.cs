using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.GC.GestionCom.Produits
{
  /// <summary>
  /// Vue spécifique de l'entité ProduitInfos
  /// </summary>
  public class ProduitInfosView : EntityViewBase<ProduitInfos>
  {
    #region ProduitInfosViewInstance (Propriété d'instance d'entité)
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<ProduitInfos, ProduitInfosView> ProduitInfosViewInstance = new EntityInstanceProperty<ProduitInfos, ProduitInfosView>();
    #endregion
    #region Degre (Propriété bindable)
    /// <summary>
    /// Pourcentage de degré de l'alcool du produit
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<double> Degre
    {
      get { return GetValue<System.Nullable<double>>(DegreProperty); }
      set { SetValue<System.Nullable<double>>(DegreProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<double>> DegreProperty = new EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<double>>("Degre");
    #endregion

    #region Volume (Propriété bindable)
    /// <summary>
    /// Volume en cl de la bouteille
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<decimal> Volume
    {
      get { return GetValue<System.Nullable<decimal>>(VolumeProperty); }
      set { SetValue<System.Nullable<decimal>>(VolumeProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<decimal>> VolumeProperty = new EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<decimal>>("Volume");
    #endregion

    #region EstVinAlc (Propriété bindable)
    /// <summary>
    /// Indique si le produit est un produit de type vin ou autre alcool
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<bool> EstVinAlc
    {
      get { return GetValue<System.Nullable<bool>>(EstVinAlcProperty); }
      set { SetValue<System.Nullable<bool>>(EstVinAlcProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<bool>> EstVinAlcProperty = new EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<bool>>("EstVinAlc");
    #endregion

    #region EstRemisable (Propriété bindable)
    /// <summary>
    /// Indique si le produit est remisable à 100% 
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<bool> EstRemisable
    {
      get { return GetValue<System.Nullable<bool>>(EstRemisableProperty); }
      set { SetValue<System.Nullable<bool>>(EstRemisableProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<bool>> EstRemisableProperty = new EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<bool>>("EstRemisable");
    #endregion

    #region QuantiteColis (Propriété bindable)
    /// <summary>
    /// Quantité par colis. <br />Si la quantité par colis est &gt; 0, tous les achats / ventes devront être affectés d'une quantité multiple de la quantité par colis
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<double> QuantiteColis
    {
      get { return GetValue<System.Nullable<double>>(QuantiteColisProperty); }
      set { SetValue<System.Nullable<double>>(QuantiteColisProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<double>> QuantiteColisProperty = new EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<double>>("QuantiteColis");
    #endregion

    #region Tare (Propriété bindable)
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<decimal> Tare
    {
      get { return GetValue<System.Nullable<decimal>>(TareProperty); }
      set { SetValue<System.Nullable<decimal>>(TareProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<decimal>> TareProperty = new EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<decimal>>("Tare");
    #endregion

    #region Cubage (Propriété bindable)
    /// <summary>
    /// Indique la quantité totale de lot de produits + emballage
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public System.Nullable<decimal> Cubage
    {
      get { return GetValue<System.Nullable<decimal>>(CubageProperty); }
      set { SetValue<System.Nullable<decimal>>(CubageProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<decimal>> CubageProperty = new EntityValueProperty<ProduitInfos, ProduitInfosView, System.Nullable<decimal>>("Cubage");
    #endregion

    #region Millesime (Propriété bindable)
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public string Millesime
    {
      get { return GetValue<string>(MillesimeProperty); }
      set { SetValue<string>(MillesimeProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<ProduitInfos, ProduitInfosView, string> MillesimeProperty = new EntityValueProperty<ProduitInfos, ProduitInfosView, string>("Millesime");
    #endregion

    #region DegreVisibility (Propriété d'entité)
    [DependOn("EstVinAlc")]
    public Visibility DegreVisibility
    {
      get { return EstVinAlc.GetValueOrDefault() ? Visibility.Visible : Visibility.Collapsed; }
    }
    #endregion
  }
}
