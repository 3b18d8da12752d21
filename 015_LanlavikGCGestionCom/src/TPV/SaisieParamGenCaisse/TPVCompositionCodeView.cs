/*
 * Wraps a TPVCompositionCode entity in a view through EntityViewBase, describing each of its seven
 * values with a static descriptor and exposing each as a typed property. Every accessor hands its
 * own descriptor to the base class's GetValue<T> or SetValue<T>, so values are kept wherever the
 * base keeps them for that descriptor and not in fields of this class. The descriptors are static
 * and shared by all views; the accessors act on one view.
 */
namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
 using System;
 using global::Lanlavik.Windows.Data;
 using global::Lanlavik.GC.GestionCom.Produits;

 public class TPVCompositionCodeView : global::Lanlavik.Windows.Data.EntityViewBase<TPVCompositionCode>
 {
  
  #region Descripteur des accesseurs
  
  /// <summary>
  /// Describes the view as a whole rather than one value: it pairs the TPVCompositionCode entity
  /// type with this view type and, unlike the descriptors below, takes no name.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView> TPVCompositionCodeViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView>();

  /// <summary>
  /// Each value descriptor is built from the entity type, this view type, the value type and a name
  /// string; here the name "Code" matches the accessor that uses it, and the same holds for every
  /// descriptor below, so renaming an accessor means changing its string as well to keep the pair
  /// matched.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.String> CodeProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.String>("Code");

  /// <summary>
  /// Couleur is held as a plain string, with no colour type or format check in this class.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.String> CouleurProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.String>("Couleur");

  /// <summary>
  /// Id is a non-nullable Guid, so unlike Ordre its getter cannot return null.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.Guid> IdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.Guid>("Id");

  /// <summary>
  /// Objet's value type, CompoCodeNotion, comes from the ProduitCst class of the Produits
  /// namespace, which is why that namespace is imported.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::Lanlavik.GC.GestionCom.Produits.ProduitCst.CompoCodeNotion> ObjetProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::Lanlavik.GC.GestionCom.Produits.ProduitCst.CompoCodeNotion>("Objet");

  /// <summary>
  /// Ordre is the only Nullable&lt;T&gt; value here, so a record can carry no order value at all.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.Nullable<int>> OrdreProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.Nullable<int>>("Ordre");

  /// <summary>
  /// TPVParamGenCaisseId and TPVParamGenCaisseSiteId are separate descriptors with separate names,
  /// so the view reads and writes the two Guids independently.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.Guid> TPVParamGenCaisseIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.Guid>("TPVParamGenCaisseId");

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.Guid> TPVParamGenCaisseSiteIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.GC.GestionCom.TPV.TPVCompositionCode, global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCompositionCodeView, global::System.Guid>("TPVParamGenCaisseSiteId");

  #endregion Descripteur des accesseurs

  #region Accesseurs

  /// <summary>
  /// Each accessor below follows one pattern: the getter passes the static descriptor to
  /// GetValue&lt;T&gt; and the setter passes it with the new value to SetValue&lt;T&gt;, with T
  /// equal to the descriptor's value type.
  /// </summary>
  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public string Code
  {
   get
   {
    return this.GetValue<string>(CodeProperty);
   }
   set
   {
    // The setter does no checking of its own; any validation or change notice is left to
    // SetValue<T>.
    this.SetValue<string>(CodeProperty, value);
   }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public string Couleur
  {
   get
   {
    return this.GetValue<string>(CouleurProperty);
   }
   set
   {
    this.SetValue<string>(CouleurProperty, value);
   }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public global::System.Guid Id
  {
   get
   {
    return this.GetValue<global::System.Guid>(IdProperty);
   }
   set
   {
    this.SetValue<global::System.Guid>(IdProperty, value);
   }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public global::Lanlavik.GC.GestionCom.Produits.ProduitCst.CompoCodeNotion Objet
  {
   get
   {
    // Objet is read and written as CompoCodeNotion directly, with no conversion to or from a
    // number or string in this class.
    return this.GetValue<global::Lanlavik.GC.GestionCom.Produits.ProduitCst.CompoCodeNotion>(ObjetProperty);
   }
   set
   {
    this.SetValue<global::Lanlavik.GC.GestionCom.Produits.ProduitCst.CompoCodeNotion>(ObjetProperty, value);
   }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public System.Nullable<int> Ordre
  {
   get
   {
    // A missing Ordre comes back as null, not as zero, so code sorting on it has to handle the
    // null case.
    return this.GetValue<System.Nullable<int>>(OrdreProperty);
   }
   set
   {
    this.SetValue<System.Nullable<int>>(OrdreProperty, value);
   }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public global::System.Guid TPVParamGenCaisseId
  {
   get
   {
    // Reads TPVParamGenCaisseIdProperty, not the site descriptor; the two Guid getters differ only
    // in which descriptor they pass.
    return this.GetValue<global::System.Guid>(TPVParamGenCaisseIdProperty);
   }
   set
   {
    this.SetValue<global::System.Guid>(TPVParamGenCaisseIdProperty, value);
   }
  }

  [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
  public global::System.Guid TPVParamGenCaisseSiteId
  {
   get
   {
    return this.GetValue<global::System.Guid>(TPVParamGenCaisseSiteIdProperty);
   }
   set
   {
    // Passes only the site descriptor, so this setter targets the site Guid alone.
    this.SetValue<global::System.Guid>(TPVParamGenCaisseSiteIdProperty, value);
   }
  }

  #endregion Accesseurs
 }
}
