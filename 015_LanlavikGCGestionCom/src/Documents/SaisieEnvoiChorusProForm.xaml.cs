using System;
using System.Windows.Input;

using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

namespace Lanlavik.GC.GestionCom.Documents
{
  /// <summary>
  /// Logique d'interaction pour SaisieEnvoiChorusProForm.xaml
  /// </summary>
  public partial class SaisieEnvoiChorusProForm : UIForm
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SaisieEnvoiChorusProForm"/> class
    /// </summary>
    public SaisieEnvoiChorusProForm()
    {
      // The flag is set before InitializeComponent so that controls built from the XAML already
      // see the design-mode state.
      DesignModeHelper.IsInDesignMode = System.ComponentModel.DesignerProperties.GetIsInDesignMode(this);
      InitializeComponent();

      if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
      {
        // In the designer no module is created, no Param handler is attached and no shortcut is
        // bound, so the form only renders its XAML.
        return;
      }

      InitializeModule();

      // On surveille la propriété Param pour réinitialiser la saisie
      ParamChanged += SaisieEnvoiChorusProForm_ParamChanged;

      // On définit le raccourci clavier pour fermer la fenêtre pendant une création
      var kg = new KeyGesture(Key.F4, ModifierKeys.Alt);
      // Alt+F4 is routed to the same Cancel command as the Annuler button, so closing by keyboard
      // goes through the cancel handling rather than closing the window directly.
      var kb = new KeyBinding(UICommands.Cancel, kg);
      InputBindings.Add(kb);
    }

    /// <summary>
    /// Module associé à la vue
    /// </summary>
    public SaisieEnvoiChorusProModule Module
    {
      get
      {
        return (SaisieEnvoiChorusProModule)InternalModule;
      }
    }

    /// <summary>
    /// Controleur de saisie par ce UIForm
    /// </summary>
    private void InitializeModule()
    {
      InternalModule = UIModuleFactory.CreateModule<SaisieEnvoiChorusProModule>();
    }

    /// <summary>
    /// Gere la réinitialisation de la saisie
    /// </summary>
    /// <param name="sender">paramètre obligatoire</param>
    /// <param name="e">evenAargs</param>
    private void SaisieEnvoiChorusProForm_ParamChanged(object sender, ParamChangeEventArgs e)
    {
      // In window-opening test mode the received Param is ignored and an empty EnvoiChorusProParam
      // is used, because InitialiserSaisie rejects null.
      if (EstTestOuvertureFenetreActif)
      {
        Module.InitialiserSaisie(new EnvoiChorusProParam());
        return;
      }

      // A Param of another type becomes null through the "as" cast and makes InitialiserSaisie
      // throw.
      Module.InitialiserSaisie(e.Param as EnvoiChorusProParam);
    }

    /// <summary>
    /// Ferme la fenêtre modale. Utilisé pour le test.
    /// </summary>
    public void FermerModale()
    {
      Close();
    }

    /// <summary>
    /// Nous indique si le systeme est en test d'ouverture de fenetre
    /// </summary>
    private bool EstTestOuvertureFenetreActif
    {
      get;
      set;
    }

    /// <summary>
    /// Active le mode de test d'ouverture des fenêtres.
    /// </summary>
    [UIFormProxyOpenerInitializeMethod]
    public void MethodePourTestOuvertureFenetres()
    {
      EstTestOuvertureFenetreActif = true;
    }
  }
}
