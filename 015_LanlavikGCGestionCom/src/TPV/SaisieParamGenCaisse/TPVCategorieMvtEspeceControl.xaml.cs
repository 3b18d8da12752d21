/*
 * Exposes a list of cash-movement category views, a category type, two move commands and two
 * column visibilities as WPF dependency properties, and wires them to the elements declared in the
 * matching XAML. The constructor loads the XAML, points the dock panel's data context at the
 * control itself, then links the grid and navigator to ListeSource and the two buttons to the
 * category type and their commands. A host fills these properties; the control keeps no other
 * state.
 */
namespace Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse
{
 using System;
 using System.CodeDom.Compiler;
 using System.Windows;
 using System.Windows.Automation;
 using System.Windows.Controls;
 using System.Windows.Controls.Primitives;
 using Lanlavik.Windows;
 using Lanlavik.Windows.Controls;
 using Lanlavik.Windows.Input;
 using Lanlavik.Windows.Data;
 
 public partial class TPVCategorieMvtEspeceControl : global::Lanlavik.Windows.UIControl
 {
  
  /// <summary>
  /// Defaults to null, so the grid and navigator have no list until a host sets one; AffectsArrange
  /// makes WPF re-arrange this control when the list is replaced.
  /// </summary>
  public static readonly DependencyProperty ListeSourceProperty = DependencyProperty.Register("ListeSource", typeof(global::Lanlavik.Windows.Data.ListView<global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView>), typeof(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceControl), new FrameworkPropertyMetadata((global::Lanlavik.Windows.Data.ListView<global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView>)null, FrameworkPropertyMetadataOptions.AffectsArrange));
  
  /// <summary>
  /// Its default, CATEGORIEENTREESORTIE, is what both buttons pass as their command parameter until
  /// a host sets another value.
  /// </summary>
  public static readonly DependencyProperty TypeCategorieCaisseProperty = DependencyProperty.Register("TypeCategorieCaisse", typeof(global::Lanlavik.GC.GestionCom.TPV.TPVCst.TypeCategorieCaisseEnum), typeof(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceControl), new FrameworkPropertyMetadata((global::Lanlavik.GC.GestionCom.TPV.TPVCst.TypeCategorieCaisseEnum)TPVCst.TypeCategorieCaisseEnum.CATEGORIEENTREESORTIE, FrameworkPropertyMetadataOptions.AffectsParentArrange));
  
  /// <summary>
  /// Both command properties default to null, so the buttons have no command to run until a host
  /// supplies one.
  /// </summary>
  public static readonly DependencyProperty CommandMonterProperty = DependencyProperty.Register("CommandMonter", typeof(global::Lanlavik.Windows.Input.ViewCommand), typeof(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceControl), new FrameworkPropertyMetadata((global::Lanlavik.Windows.Input.ViewCommand)null, FrameworkPropertyMetadataOptions.AffectsParentArrange));
  
  public static readonly DependencyProperty CommandDescendreProperty = DependencyProperty.Register("CommandDescendre", typeof(global::Lanlavik.Windows.Input.ViewCommand), typeof(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceControl), new FrameworkPropertyMetadata((global::Lanlavik.Windows.Input.ViewCommand)null, FrameworkPropertyMetadataOptions.AffectsParentArrange));
  
  /// <summary>
  /// Both visibility properties start Collapsed, and unlike the other four properties neither is
  /// linked to an element in the constructor.
  /// </summary>
  public static readonly DependencyProperty VisibiliteColonneDepenseProperty = DependencyProperty.Register("VisibiliteColonneDepense", typeof(global::System.Windows.Visibility), typeof(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceControl), new FrameworkPropertyMetadata((global::System.Windows.Visibility)global::System.Windows.Visibility.Collapsed, FrameworkPropertyMetadataOptions.AffectsParentArrange));

  public static readonly DependencyProperty VisibiliteColonneParDefautProperty = DependencyProperty.Register("VisibiliteColonneParDefaut", typeof(global::System.Windows.Visibility), typeof(global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceControl), new FrameworkPropertyMetadata((global::System.Windows.Visibility)global::System.Windows.Visibility.Collapsed, FrameworkPropertyMetadataOptions.AffectsParentArrange));
  
  /// <summary>
  /// Initialise une nouvelle instance de la classe <see cref="TPVCategorieMvtEspeceControl"/>.
  /// </summary>
  public TPVCategorieMvtEspeceControl()
  {
   // Must run first: it creates the x_ named elements that every link below refers to.
   this.InitializeComponent();
   #region IW - Connexion du contrôle
   // With the panel's data context set to the control, bindings inside the panel resolve paths
   // such as ListeSource against this control's own properties.
   this.x_DockPanel_Categorie.DataContext = this;
   // The grid and the navigator follow the same ListeSource, so both show whatever list the host
   // sets.
   this.CreateDataLink(x_iExtendedDataGrid_Categorie, ExtendedDataGrid.ItemsSourceProperty, "ListeSource");
   this.CreateDataLink(x_iNavigator_Categorie, Navigator.DataContextProperty, "ListeSource");
   // Both buttons get the same parameter, so with the default, clicking either one passes
   // CATEGORIEENTREESORTIE to its command and the command can see which category type it is
   // moving.
   this.CreateDataLink(x_iExtendedButton_Categorie_haut, ExtendedButton.CommandParameterProperty, "TypeCategorieCaisse");
   this.CreateDataLink(x_iExtendedButton_Categorie_bas, ExtendedButton.CommandParameterProperty, "TypeCategorieCaisse");
   // Up and down are wired to separate commands; if a host leaves one null, that button has no
   // command.
   this.CreateDataLink(x_iExtendedButton_Categorie_haut, ExtendedButton.CommandProperty, "CommandMonter");
   this.CreateDataLink(x_iExtendedButton_Categorie_bas, ExtendedButton.CommandProperty, "CommandDescendre");
   #endregion IW - Connexion du contrôle
  }
  
  #region Accesseurs
  
  /// <summary>
  /// Reads and writes go through the dependency property store, so the links made in the
  /// constructor and the host see the same value; the getter returns null until a list is set.
  /// </summary>
  public global::Lanlavik.Windows.Data.ListView<global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView> ListeSource
  {
   get
   {
    return (global::Lanlavik.Windows.Data.ListView<global::Lanlavik.GC.GestionCom.TPV.SaisieParamGenCaisse.TPVCategorieMvtEspeceView>)this.GetValue(ListeSourceProperty);
   }
   set
   {
    this.SetValue(ListeSourceProperty, value);
   }
  }
  
  /// <summary>
  /// Returns CATEGORIEENTREESORTIE until another value is set, since that is the registered
  /// default.
  /// </summary>
  public global::Lanlavik.GC.GestionCom.TPV.TPVCst.TypeCategorieCaisseEnum TypeCategorieCaisse
  {
   get
   {
    return (global::Lanlavik.GC.GestionCom.TPV.TPVCst.TypeCategorieCaisseEnum)this.GetValue(TypeCategorieCaisseProperty);
   }
   set
   {
    this.SetValue(TypeCategorieCaisseProperty, value);
   }
  }
  
  /// <summary>
  /// A value set here becomes the up button's command through the link made in the constructor.
  /// </summary>
  public global::Lanlavik.Windows.Input.ViewCommand CommandMonter
  {
   get
   {
    return (global::Lanlavik.Windows.Input.ViewCommand)this.GetValue(CommandMonterProperty);
   }
   set
   {
    this.SetValue(CommandMonterProperty, value);
   }
  }
  
  /// <summary>
  /// A value set here becomes the down button's command.
  /// </summary>
  public global::Lanlavik.Windows.Input.ViewCommand CommandDescendre
  {
   get
   {
    return (global::Lanlavik.Windows.Input.ViewCommand)this.GetValue(CommandDescendreProperty);
   }
   set
   {
    this.SetValue(CommandDescendreProperty, value);
   }
  }

  /// <summary>
  /// Returns Collapsed unless a host sets another Visibility.
  /// </summary>
  public global::System.Windows.Visibility VisibiliteColonneDepense
  {
   get
   {
    return (global::System.Windows.Visibility)this.GetValue(VisibiliteColonneDepenseProperty);
   }
   set
   {
    this.SetValue(VisibiliteColonneDepenseProperty, value);
   }
  }

  /// <summary>
  /// Same Collapsed default as VisibiliteColonneDepense; the two are independent values.
  /// </summary>
  public global::System.Windows.Visibility VisibiliteColonneParDefaut
  {
   get
   {
    return (global::System.Windows.Visibility)this.GetValue(VisibiliteColonneParDefautProperty);
   }
   set
   {
    this.SetValue(VisibiliteColonneParDefautProperty, value);
   }
  }

  #endregion Accesseurs

 }
}
