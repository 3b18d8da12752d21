/*
 * Drives a modal window that checks the balance link and the afficheur COM port, then lets the
 * user pick how the balance will run. The constructor reads the balance DLL name, version and
 * checksum. ChargerParametresBalance then picks normal or configuration-test mode and sets the
 * buttons. ChargerInfosBalance reloads the DLL info and calls TesterLienBalance, which runs both
 * checks and turns their results into visibility properties for the view; it reads the mode flag
 * and connection settings that ChargerParametresBalance writes, so that call should come first.
 * Each of the three closing commands stores a ModeFonctionnementBalanceEnum value and closes the
 * modal, and the caller reads that choice afterwards.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using System;
using System.Linq;
using System.Windows;

namespace Lanlavik.GC.GestionCom.TPV
{
  /// <summary>
  /// Public state is held in the ViewValueProperty registrations at the end of the class; only the
  /// test mode and the two connection settings live in private fields.
  /// </summary>
  public class AffichageEtatBalanceModule : UICustomModule<InfosAssemblyBalanceUI>
  {
    /// <summary>
    /// True only after ChargerParametresBalance receives non-null parameters; TesterLienBalance
    /// then shows a fixed button layout instead of one driven by the test results.
    /// </summary>
    private bool _estTestConfiguration;
    /// <summary>
    /// Saved balance link settings, loaded when the instance is created and replaced by the
    /// supplied LienBalanceParam in test mode; TesterLienBalance passes this value to
    /// LienBalanceUIRules.TesterLienBalance.
    /// </summary>
    private ParamLienBalance _parametresBalance = LienBalanceUIRules.ChargerParamLienBalance();
    /// <summary>
    /// Saved afficheur COM port, loaded at creation and replaced in test mode; it is the port that
    /// TesterLienBalance asks ParamAfficheurUIRules to test.
    /// </summary>
    private string _portComAfficheur = ParamAfficheurUIRules.ChargerParamPortCom();

    public string Checksum
    {
      get
      {
        return this.GetValue<string>(AffichageEtatBalanceModule.ChecksumProperty);
      }
      set
      {
        this.SetValue<string>(AffichageEtatBalanceModule.ChecksumProperty, value);
      }
    }

    public string NomDLL
    {
      get
      {
        return this.GetValue<string>(AffichageEtatBalanceModule.NomDLLProperty);
      }
      set
      {
        this.SetValue<string>(AffichageEtatBalanceModule.NomDLLProperty, value);
      }
    }

    public string VersionDLL
    {
      get
      {
        return this.GetValue<string>(AffichageEtatBalanceModule.VersionDLLProperty);
      }
      set
      {
        this.SetValue<string>(AffichageEtatBalanceModule.VersionDLLProperty, value);
      }
    }

    /// <summary>
    /// Read only by the null branch of ChargerParametresBalance to decide whether Annuler is shown,
    /// so it has to be set before that call; it defaults to false.
    /// </summary>
    public bool EstOuvertureDepuisTPV
    {
      get
      {
        return this.GetValue<bool>(AffichageEtatBalanceModule.EstOuvertureDepuisTPVProperty);
      }
      set
      {
        this.SetValue<bool>(AffichageEtatBalanceModule.EstOuvertureDepuisTPVProperty, value);
      }
    }

    /// <summary>
    /// Set to true only by AnnulerCommand, and nothing in this class sets it back to false.
    /// </summary>
    public bool AnnulationBalance
    {
      get
      {
        return this.GetValue<bool>(AffichageEtatBalanceModule.AnnulationBalanceProperty);
      }
      set
      {
        this.SetValue<bool>(AffichageEtatBalanceModule.AnnulationBalanceProperty, value);
      }
    }

    /// <summary>
    /// The result the caller reads after the modal closes, ModeStd by default. OkCommand writes
    /// ModeStd, AnnulerCommand writes ModeManuel and ModeManuelCommand writes AncienMode, so
    /// Annuler and the manual-mode button produce different values.
    /// </summary>
    public ModeFonctionnementBalanceEnum ModeFonctionnementBalanceChoisi
    {
      get
      {
        return this.GetValue<ModeFonctionnementBalanceEnum>(AffichageEtatBalanceModule.ModeFonctionnementBalanceChoisiProperty);
      }
      set
      {
        this.SetValue<ModeFonctionnementBalanceEnum>(AffichageEtatBalanceModule.ModeFonctionnementBalanceChoisiProperty, value);
      }
    }

    /// <summary>
    /// Filled by TesterLienBalance with the DLL-origin messages followed by the balance-origin
    /// messages; each test run replaces the previous text.
    /// </summary>
    public string MessagesErreursBalance
    {
      get
      {
        return this.GetValue<string>(AffichageEtatBalanceModule.MessagesErreursBalanceProperty);
      }
      set
      {
        this.SetValue<string>(AffichageEtatBalanceModule.MessagesErreursBalanceProperty, value);
      }
    }

    /// <summary>
    /// Visible when the test code carries the BalanceIntrouvable flag or the BalanceNonConnectee
    /// flag.
    /// </summary>
    public Visibility BalanceIntrouvableVisibilite
    {
      get
      {
        return this.GetValue<Visibility>(AffichageEtatBalanceModule.BalanceIntrouvableVisibiliteProperty);
      }
      set
      {
        this.SetValue<Visibility>(AffichageEtatBalanceModule.BalanceIntrouvableVisibiliteProperty, value);
      }
    }

    public Visibility AfficheurIntrouvableVisibilite
    {
      get
      {
        return this.GetValue<Visibility>(AffichageEtatBalanceModule.AfficheurIntrouvableVisibiliteProperty);
      }
      set
      {
        this.SetValue<Visibility>(AffichageEtatBalanceModule.AfficheurIntrouvableVisibiliteProperty, value);
      }
    }

    /// <summary>
    /// Copies BalanceIntrouvableVisibilite outside test mode and is forced to Collapsed in test
    /// mode.
    /// </summary>
    public Visibility VerifierConnexionVisibilite
    {
      get
      {
        return this.GetValue<Visibility>(AffichageEtatBalanceModule.VerifierConnexionVisibiliteProperty);
      }
      set
      {
        this.SetValue<Visibility>(AffichageEtatBalanceModule.VerifierConnexionVisibiliteProperty, value);
      }
    }

    public Visibility BalanceOkVisibilite
    {
      get
      {
        return this.GetValue<Visibility>(AffichageEtatBalanceModule.BalanceOkVisibiliteProperty);
      }
      set
      {
        this.SetValue<Visibility>(AffichageEtatBalanceModule.BalanceOkVisibiliteProperty, value);
      }
    }

    public Visibility AfficheurOkVisibilite
    {
      get
      {
        return this.GetValue<Visibility>(AffichageEtatBalanceModule.AfficheurOkVisibiliteProperty);
      }
      set
      {
        this.SetValue<Visibility>(AffichageEtatBalanceModule.AfficheurOkVisibiliteProperty, value);
      }
    }

    /// <summary>
    /// Manual-mode button; outside test mode it is shown only when either check failed, and in test
    /// mode it stays hidden.
    /// </summary>
    public Visibility BoutonModeManuelVisibilite
    {
      get
      {
        return this.GetValue<Visibility>(AffichageEtatBalanceModule.BoutonModeManuelVisibiliteProperty);
      }
      set
      {
        this.SetValue<Visibility>(AffichageEtatBalanceModule.BoutonModeManuelVisibiliteProperty, value);
      }
    }

    public Visibility BoutonOkVisibilite
    {
      get
      {
        return this.GetValue<Visibility>(AffichageEtatBalanceModule.BoutonOkVisibiliteProperty);
      }
      set
      {
        this.SetValue<Visibility>(AffichageEtatBalanceModule.BoutonOkVisibiliteProperty, value);
      }
    }

    public Visibility BoutonAnnulerVisibilite
    {
      get
      {
        return this.GetValue<Visibility>(AffichageEtatBalanceModule.BoutonAnnulerVisibiliteProperty);
      }
      set
      {
        this.SetValue<Visibility>(AffichageEtatBalanceModule.BoutonAnnulerVisibiliteProperty, value);
      }
    }

    public ViewCommand ReessayerCommand
    {
      get
      {
        return this.GetValue<ViewCommand>(AffichageEtatBalanceModule.ReessayerCommandProperty);
      }
    }

    public ViewCommand OkCommand
    {
      get
      {
        return this.GetValue<ViewCommand>(AffichageEtatBalanceModule.OkCommandProperty);
      }
    }

    public ViewCommand AnnulerCommand
    {
      get
      {
        return this.GetValue<ViewCommand>(AffichageEtatBalanceModule.AnnulerCommandProperty);
      }
    }

    public ViewCommand ModeManuelCommand
    {
      get
      {
        return this.GetValue<ViewCommand>(AffichageEtatBalanceModule.ModeManuelCommandProperty);
      }
    }

    /// <summary>
    /// Uses NotNotifyEditing and loads only the DLL information; no check runs until
    /// ChargerInfosBalance or ReessayerCommand calls TesterLienBalance.
    /// </summary>
    public AffichageEtatBalanceModule()
      : base(new UIModuleOption[] { UIModuleBaseOptions.NotNotifyEditing })
    {
      InfoAssemblyBalance assemblyBalance = LienBalanceUIRules.DonnerInformationsBalance();
      this.VersionDLL = assemblyBalance.VersionDLL;
      this.NomDLL = assemblyBalance.NomDLL;
      this.Checksum = assemblyBalance.Checksum;
    }

    /// <summary>
    /// Reloads the same three DLL values as the constructor and then runs both checks, whereas
    /// ReessayerCommand repeats only the checks.
    /// </summary>
    public void ChargerInfosBalance()
    {
      InfoAssemblyBalance assemblyBalance = LienBalanceUIRules.DonnerInformationsBalance();
      this.VersionDLL = assemblyBalance.VersionDLL;
      this.NomDLL = assemblyBalance.NomDLL;
      this.Checksum = assemblyBalance.Checksum;
      this.TesterLienBalance();
    }

    /// <summary>
    /// Runs the balance check and then the afficheur check, and derives every status and button
    /// visibility from their results. Example, outside test mode: the balance passes but the port
    /// test fails. Violations is empty, so BalanceOk is Visible. IsSuccess is false, so
    /// AfficheurIntrouvable is Visible and estEnErreur is true, which gives ModeManuel Visible and
    /// Ok Collapsed.
    /// </summary>
    private void TesterLienBalance()
    {
      // The code is a flags value, so several conditions such as BalanceIntrouvable and
      // BalanceNonConnectee can be set together; each one is tested with HasFlag below.
      CodeErreurEnum codeErreurEnum = LienBalanceUIRules.TesterLienBalance(this._parametresBalance);
      BusinessResult resultatBalance = LienBalanceUIRules.DonnerBusinessResult(codeErreurEnum);
      // Violations of kind AlerteProvenanceBalance are left out here. An alert on its own
      // therefore neither hides BalanceOk nor switches the afficheur status text to the error
      // message.
      BusinessViolationCollection violations = resultatBalance.AllViolationsExcept(BusinessErrorKindsGestionCom.LienBalance.AlerteProvenanceBalance);
      // Plain assignment first and then an append, so the text holds only this run's DLL messages
      // followed by its balance messages.
      this.MessagesErreursBalance = resultatBalance.GetAllViolationMessages(BusinessErrorKindsGestionCom.LienBalance.ErreurProvenanceDLL);
      this.MessagesErreursBalance += resultatBalance.GetAllViolationMessages(BusinessErrorKindsGestionCom.LienBalance.ErreurProvenanceBalance);
      // The welcome text and a status text are handed to the afficheur port test; the status text
      // is the error variant when any counted violation remains.
      string @string = ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.Bienvenue");
      string s = ApplicationResources.Instance.GetString("GestionCom.TPV.AffichageEtatBalanceForm.lienBalanceOk");
      if (violations.Any())
        s = ApplicationResources.Instance.GetString("GestionCom.TPV.AffichageEtatBalanceForm.lienBalanceErreur");
      // The port is tested after the balance because the status text passed in depends on the
      // balance result.
      BusinessResult businessResult = ParamAfficheurUIRules.TesterPortComAfficheur(this._portComAfficheur, @string, s);
      // Any counted balance violation or an afficheur failure puts the window in error.
      bool estEnErreur = violations.Any() || !businessResult.IsSuccess;
      this.BalanceIntrouvableVisibilite = codeErreurEnum.HasFlag(CodeErreurEnum.BalanceIntrouvable) || codeErreurEnum.HasFlag(CodeErreurEnum.BalanceNonConnectee) ? Visibility.Visible : Visibility.Collapsed;
      this.AfficheurIntrouvableVisibilite = !businessResult.IsSuccess ? Visibility.Visible : Visibility.Collapsed;
      this.BalanceOkVisibilite = violations.Any() ? Visibility.Collapsed : Visibility.Visible;
      this.AfficheurOkVisibilite = businessResult.IsSuccess ? Visibility.Visible : Visibility.Collapsed;
      // Outside test mode the user gets Ok when both checks pass, or the manual-mode button when
      // either fails, but never both.
      if (!this._estTestConfiguration)
      {
        this.VerifierConnexionVisibilite = this.BalanceIntrouvableVisibilite;
        this.BoutonModeManuelVisibilite = estEnErreur ? Visibility.Visible : Visibility.Collapsed;
        this.BoutonOkVisibilite = estEnErreur ? Visibility.Collapsed : Visibility.Visible;
      }
      else
      {
        this.VerifierConnexionVisibilite = Visibility.Collapsed;
        this.BoutonModeManuelVisibilite = Visibility.Collapsed;
        this.BoutonOkVisibilite = Visibility.Visible;
      }
    }

    /// <summary>
    /// Non-null parameters switch to test mode with the supplied link settings and port. Null
    /// switches back to normal mode but leaves both connection fields as they are, so a later test
    /// uses whatever they last held.
    /// </summary>
    public void ChargerParametresBalance(EtatBalanceParam parametres)
    {
      if (parametres != null)
      {
        this._estTestConfiguration = true;
        this._parametresBalance = parametres.LienBalanceParam;
        this._portComAfficheur = parametres.PortComAfficheur;
        // In test mode only Ok is available from the start, even before any check has run.
        this.BoutonModeManuelVisibilite = Visibility.Collapsed;
        this.BoutonAnnulerVisibilite = Visibility.Collapsed;
        this.BoutonOkVisibilite = Visibility.Visible;
      }
      else
      {
        this._estTestConfiguration = false;
        // Annuler appears only when the window was opened from TPV; Ok stays hidden until
        // TesterLienBalance shows it after both checks pass.
        this.BoutonAnnulerVisibilite = this.EstOuvertureDepuisTPV ? Visibility.Visible : Visibility.Collapsed;
        this.BoutonOkVisibilite = Visibility.Collapsed;
      }
    }

    /// <summary>
    /// Reruns both checks without reloading the DLL information.
    /// </summary>
    private static void ReessayerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AffichageEtatBalanceModule> e)
    {
      e.EntityView.TesterLienBalance();
    }

    /// <summary>
    /// Keeps the standard balance mode and closes the modal through the form proxy.
    /// </summary>
    private static void OkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AffichageEtatBalanceModule> e)
    {
      e.EntityView.ModeFonctionnementBalanceChoisi = ModeFonctionnementBalanceEnum.ModeStd;
      UIFormProxy<AffichageEtatBalanceFormProxy>.Instance.FermerModale();
    }

    /// <summary>
    /// Stores ModeManuel and raises AnnulationBalance before closing, so the caller can tell this
    /// apart from ModeManuelCommand, which stores AncienMode.
    /// </summary>
    private static void AnnulerCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AffichageEtatBalanceModule> e)
    {
      e.EntityView.ModeFonctionnementBalanceChoisi = ModeFonctionnementBalanceEnum.ModeManuel;
      e.EntityView.AnnulationBalance = true;
      UIFormProxy<AffichageEtatBalanceFormProxy>.Instance.FermerModale();
    }

    /// <summary>
    /// Closes the modal with AncienMode stored as the chosen mode.
    /// </summary>
    private static void ModeManuelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<AffichageEtatBalanceModule> e)
    {
      e.EntityView.ModeFonctionnementBalanceChoisi = ModeFonctionnementBalanceEnum.AncienMode;
      UIFormProxy<AffichageEtatBalanceFormProxy>.Instance.FermerModale();
    }

    /// <summary>
    /// Registrations backing the properties above. The second argument, where given, is the
    /// default: false for the flags, ModeStd for the mode and Collapsed for most visibilities.
    /// </summary>
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, string> ChecksumProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, string>("Checksum");
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, string> NomDLLProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, string>("NomDLL");
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, string> VersionDLLProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, string>("VersionDLL");
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, bool> EstOuvertureDepuisTPVProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, bool>("EstOuvertureDepuisTPV", false);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, bool> AnnulationBalanceProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, bool>("AnnulationBalance", false);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, ModeFonctionnementBalanceEnum> ModeFonctionnementBalanceChoisiProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, ModeFonctionnementBalanceEnum>("ModeFonctionnementBalanceChoisi", ModeFonctionnementBalanceEnum.ModeStd);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, string> MessagesErreursBalanceProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, string>("MessagesErreursBalance");
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility> BalanceIntrouvableVisibiliteProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility>("BalanceIntrouvableVisibilite", Visibility.Collapsed);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility> AfficheurIntrouvableVisibiliteProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility>("AfficheurIntrouvableVisibilite", Visibility.Collapsed);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility> VerifierConnexionVisibiliteProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility>("VerifierConnexionVisibilite", Visibility.Collapsed);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility> BalanceOkVisibiliteProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility>("BalanceOkVisibilite", Visibility.Collapsed);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility> AfficheurOkVisibiliteProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility>("AfficheurOkVisibilite", Visibility.Collapsed);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility> BoutonModeManuelVisibiliteProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility>("BoutonModeManuelVisibilite", Visibility.Collapsed);
    /// <summary>
    /// BoutonOkVisibilite and BoutonAnnulerVisibilite get no explicit default; both branches of
    /// ChargerParametresBalance set them.
    /// </summary>
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility> BoutonOkVisibiliteProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility>("BoutonOkVisibilite");
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility> BoutonAnnulerVisibiliteProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewValueProperty<AffichageEtatBalanceModule, Visibility>("BoutonAnnulerVisibilite");
    /// <summary>
    /// Each command binds a static handler that receives the module as e.EntityView and has an
    /// empty gesture array, so no input gesture is attached.
    /// </summary>
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewCommandProperty<AffichageEtatBalanceModule> ReessayerCommandProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewCommandProperty<AffichageEtatBalanceModule>("ReessayerCommand", new EventHandler<ViewCommandExecutedEventArgs<AffichageEtatBalanceModule>>(AffichageEtatBalanceModule.ReessayerCommandProperty_Execute), new IExtendedInputGesture[0]);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewCommandProperty<AffichageEtatBalanceModule> OkCommandProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewCommandProperty<AffichageEtatBalanceModule>("OkCommand", new EventHandler<ViewCommandExecutedEventArgs<AffichageEtatBalanceModule>>(AffichageEtatBalanceModule.OkCommandProperty_Execute), new IExtendedInputGesture[0]);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewCommandProperty<AffichageEtatBalanceModule> AnnulerCommandProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewCommandProperty<AffichageEtatBalanceModule>("AnnulerCommand", new EventHandler<ViewCommandExecutedEventArgs<AffichageEtatBalanceModule>>(AffichageEtatBalanceModule.AnnulerCommandProperty_Execute), new IExtendedInputGesture[0]);
    public static readonly ViewBase<InfosAssemblyBalanceUI>.ViewCommandProperty<AffichageEtatBalanceModule> ModeManuelCommandProperty = new ViewBase<InfosAssemblyBalanceUI>.ViewCommandProperty<AffichageEtatBalanceModule>("ModeManuelCommand", new EventHandler<ViewCommandExecutedEventArgs<AffichageEtatBalanceModule>>(AffichageEtatBalanceModule.ModeManuelCommandProperty_Execute), new IExtendedInputGesture[0]);
  }
}
