// 
// Module de saisie des param?tres du Stock

using System;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Rights;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.Common.Divers;
using Lanlavik.Windows.Dialog;
using Lanlavik.ServiceModel;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.CuperlinOnline.Service;
using Lanlavik.GC.GestionCom.CuperlinOnline.Service.UIService;

namespace Lanlavik.GC.GestionCom.Stock
{
  public class SaisieParamStockModule : UIItemModule<ParamStock, SaisieParamStock.ParamStockView>
  {

    public static RoutedCommand ModifierCommand = new RoutedCommand("Modifier", typeof(SaisieParamStockModule));

    private bool _afficherAvertissement;

    #region Propri?t? d'acc?s au DataProvider

    public StockDataProvider StockDataProvider
    {
      get
      {
        return InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
      }
    }
    #endregion
    
    #region Méthodes statiques - Propriétés statiques de traduction - Commandes - Propriétés de dépendance - Evenements de Dépendance - Propriétés de dépendance en écriture

    /// <summary>
    /// Titre pour le champ Prix valorisation fabrication (vin crémant ou mousseux)
    /// Le titre dépend du contexte logiciel (GC ou GCV)
    /// </summary>
    [DependOnUICulture]
    public static string ValFabricationTitre
    {
      get
      {
        if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
        {
          return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.ValorisationFabricationViti");
        }
        return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.ValorisationFabrication");
      }
    }
    #endregion

    /// <summary>
    /// Constructeur du module
    /// Défnition des event handler de base et 
    /// déclenchement du chargement du module
    /// </summary>
    public SaisieParamStockModule()
    {
      // As?signation des methodes embarquant la logique lie au stock aux evenements des Managers
      this.Manager.SaveExecuted += Manager_SaveExecuted;
      Manager.NeedCommandBindings += Manager_NeedCommandBindings;
      this.Manager.FirstExecuted += Manager_FirstExecuted;

      // Lancement du chargement du module
      this.Manager.MoveCurrentToFirst();

    }

    public void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
    {
      e.CommandBindings.Add(new CommandBinding(ModifierCommand, Modifier, ModifierCanExecute));
    }


    #region Methodes

    public static readonly ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, bool> PasGestStockVracProperty = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieAssistantParamStockModule, bool>("PasGestStockVrac");

    private ContexteJournal _contexteJournal;

    /// <summary>
    /// M?thode charg?e d'enregistrer la saisie sur les param?tres du stock
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
    {
      var businessResultSauvegarde = new BusinessResult();
      var existCapsLotAsaisir = false;
      var existCapsulePaiement = false;
      var existParamCalculMargeSurPMPA = false;
      
      // Each consistency check runs only while the previous result is still a success. Every
      // service call overwrites businessResultSauvegarde through its out parameter, so the first
      // failure stops every later check and the save itself.
      if (CurrentItem.CapsStockPhyLivVte == true)
      {
        existCapsLotAsaisir = ArticleInteropServiceProxy.Instance.ExisteCapsuleLotASaisir(out businessResultSauvegarde);

        if (businessResultSauvegarde.IsSuccess)
        {
          // Controle de coherence entre le parametre capsule de stock physique pour Livraison grand compte et l'existence des capsules a saisir dans les articles
          ParamStockRules.ControlerLivVteCapsule(existCapsLotAsaisir, businessResultSauvegarde);
        }
      }

      if (businessResultSauvegarde.IsSuccess)
      {
        // The capsule-payment check only runs when physical bottled stock is not distinguished
        // from fiscal stock. When it is distinguished, the only extra step is the optional warning
        // set up by Modifier.
        if (CurrentItem.StockPhyBtParFisca == false)
        {
          var paramcap = "APP";
            existCapsulePaiement = ServiceProviderHelper<IParamRegionService>.Instance.ExisteCapsulePaiementParType(paramcap, out businessResultSauvegarde);

          if (businessResultSauvegarde.IsSuccess)
          {
            // Controle de coherence entre le parametre distinguer Stock Phy BT et Fiscal et l'existence des capsules de paiement
            ParamStockRules.ControlerDistinguerStockPhyBtFisca(existCapsulePaiement, businessResultSauvegarde);
          }
        }
        else
        {
          // Si on decoche l'option "distinguer les stocks physiques BT et fiscal", on affiche un warning pour indiquer ok d'utiliser le module de pesage dans ce mode
          if (_afficherAvertissement)
          {
            DialogBox.Warning(ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieParamStockForm.Avertissement"));
          }
        }
      }
      
      // Controle de cohérence si 'valorisation compta matière' est déjà à 'Oui'
      if (businessResultSauvegarde.IsSuccess)
      {
        if (CurrentItem.ValorisationStock == false)
        {
          existParamCalculMargeSurPMPA = ArticleInteropServiceProxy.Instance.ParamCalculMargeSurPMPA(out businessResultSauvegarde);

          if (businessResultSauvegarde.IsSuccess)
          {
            // Controle de cohérence si 'valorisation compta matière' est déjà à 'Oui'
            ParamStockRules.ControlerCoherenceValorisationStock(existParamCalculMargeSurPMPA, businessResultSauvegarde);
          }
        }
      }

      // The save is attempted only when every earlier check succeeded. Its own result is merged
      // into the running result so that CheckBusinessResult reports check failures and save
      // failures the same way.
      if (businessResultSauvegarde.IsSuccess)
      {
        var businessResult = new BusinessResult();
        // Sauvegarde des Params Stock
        ServiceProviderHelper<IParamStockService>.Instance.SauverParamStock(CurrentEntity, ContexteJournal, out businessResult);
        // e.Success follows the save result alone. businessResultSauvegarde already held a success
        // here, so merging it changes nothing.
        businessResultSauvegarde.Merge(businessResult);

        if (!businessResult.IsSuccess)
        {
          e.Success = false;
        }
        else
        {
          e.Success = true;
          // The cached stock parameters are invalidated only after a successful save, so other
          // screens reload the new values.
          this.StockDataProvider.ParamStockUIService.InvaliderElement();
          VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.PourCaveau);
        }
      }
      else
      {
        e.Success = false;
      }

      // NotifierChangementCache sends the caveau notification a second time when the software is
      // viticole. On a successful save, that notification was already sent just above.
      if (CheckBusinessResult(businessResultSauvegarde))
      {
        NotifierChangementCache();
      }

    }

    /// <summary>
    /// Notifie le service que les paramètres Caveau/Cuverie on changé, 
    /// si le logiciel est viticole pour tenir à jour les packages
    /// </summary>
    private static void NotifierChangementCache()
    {
      if (InfosAppliUIContext.DefaultContext.EstLogicielViticole)
      {
        VisibiliteGestionComUIService.NotifierChangementVisibilite(VisibiliteGestionComEnum.PourCaveau);
      }
    }

    /// <summary>
    /// M?thode charg?e de remplir l'entit? principale du module lors de son chargement
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void Manager_FirstExecuted(object sender, ExecutedEventArgs e)
    {
      // Récupération des ParamStock (complet avec les Gestions de Stock)
      var businessResult = new BusinessResult();
      var paramStock = ServiceProviderHelper<IParamStockService>.Instance.ChargerParamStockComplet(out businessResult);

      if (!businessResult.IsSuccess)
      {
        ThrowBusinessResult(businessResult);
        e.Success = false;
        return;
      }

      // An empty ParamEditionSimplId means no print settings exist yet. A new record is built with
      // a fresh Id, and the foreign key is set from that Id so the entity and its reference stay
      // in step.
      if (GuidHelper.IsNullOrEmpty(paramStock.ParamEditionSimplId))
      {
        paramStock.ParamEditionSimpl = new ParamEditionSimpl() { Id = Guid.NewGuid() };
        ParamStockRules.InitialiserParamEditionSimpl(paramStock.ParamEditionSimpl, InfosAppliUIContext.DefaultContext.EstLogicielCuve);
        paramStock.ParamEditionSimplId = paramStock.ParamEditionSimpl.Id;
      }
      else
      {
        // In the vat-software context, existing print settings are reinitialised on every load.
        // Values saved earlier are overwritten by the defaults for that context.
        if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
        {
          ParamStockRules.InitialiserParamEditionSimpl(paramStock.ParamEditionSimpl, true);
        }
      }

      CurrentEntity = paramStock;
      e.Success = true;
    }

    public bool PasGestStockVrac
    {
      get
      {
        return (bool)this.GetValue(PasGestStockVracProperty);
      }
      set
      {
        this.SetValue(PasGestStockVracProperty, value);
      }
    }

    /// <summary>
    /// M?thode d'?x?cution de la commande modifier
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void Modifier(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
    {
      // The wizard edits UpdatingEntity in place. Only the fields copied below are carried over to
      // CurrentItem, and only when the dialog returns Yes.
      ParamStock paramStock = this.CurrentItem.UpdatingEntity;
      if (SaisieAssistantParamStockFormProxy.Instance.ShowModal(paramStock) == DialogResult.Yes)
      {
        // BeginEdit is called only when no edit is already open, so an edit session already in
        // progress is not restarted.
        if (!CurrentItem.IsEditing)
        {
          CurrentItem.BeginEdit();
        }

        CurrentItem.GestStockVrac = paramStock.GestStockVrac;
        CurrentItem.GestStockBtCom = paramStock.GestStockBtCom;
        CurrentItem.GestStockTirBou = paramStock.GestStockTirBou;
        CurrentItem.UtilArtGererStockTirBou = paramStock.UtilArtGererStockTirBou;
        CurrentItem.AutoStockVinCondiCuvee = paramStock.AutoStockVinCondiCuvee;

        // Condition d'affichage de l'avertissement
        if (CurrentItem.StockPhyBtParFisca == true && paramStock.StockPhyBtParFisca != true)
        {
          _afficherAvertissement = true;
        }
        else
        {
          _afficherAvertissement = false;
        }
        CurrentItem.StockPhyBtParFisca = paramStock.StockPhyBtParFisca;

        CurrentItem.CondiStockSaisieDoc = paramStock.CondiStockSaisieDoc;
        CurrentItem.EmbalStockSaisieDoc = paramStock.EmbalStockSaisieDoc;
        CurrentItem.PalStockSaisieDoc = paramStock.PalStockSaisieDoc;

        CurrentItem.CapsStockPhyAppo = paramStock.CapsStockPhyAppo;
        CurrentItem.CapsStockPhyLivVte = paramStock.CapsStockPhyLivVte;

        RaisePropertiesChanged();

        // This runs right after the earlier block, which has just ensured an edit is open. So
        // IsEditing is true here and EndEdit is never reached in the shown code.
        if (!CurrentItem.IsEditing)
        {
          CurrentItem.EndEdit();
        }
      }
    }

    /// <summary>
    /// M?thode permettant de v?rifier si la commande modifier peut ?tre ex?cut?e
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ModifierCanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
    {
      e.CanExecute = true;
    }
    #endregion

    #region Les Propri?t?s

    /// <summary>
    /// This is the inverse of GestStockTirBou. A null GestStockTirBou reads as false here, so the
    /// box shows unchecked.
    /// </summary>
    public bool CocherPasGestStockTirBou
    {
      get
      {
        return (CurrentItem.GestStockTirBou == false);
      }
      set
      {
        CurrentItem.GestStockTirBou = !value;
      }
    }

    public static readonly ViewValueProperty<ItemOfEntity<ParamStock>, SaisieParamStockModule, bool> EstOuvertDepuisEditionsProperty = new ViewValueProperty<ItemOfEntity<ParamStock>, SaisieParamStockModule, bool>("EstOuvertDepuisEditions");
    public bool EstOuvertDepuisEditions
    {
      get
      {
        return (bool)this.GetValue(EstOuvertDepuisEditionsProperty);
      }
      set
      {
        this.SetValue(EstOuvertDepuisEditionsProperty, value);
      }
    }

    [DependOn("EstOuvertDepuisEditions")]
    public RightType GestStockVinRightType
    {
      get
      {
        // On non-viticole software the wine stock section is always enabled. On viticole software
        // it is enabled only when the screen is opened from the print settings.
        if ((!InfosAppliUIContext.DefaultContext.EstLogicielViticole) || (EstOuvertDepuisEditions))
        {
          return RightType.Enabled;
        }

        return RightType.Hidden;
      }
    }

    [DependOn("EstOuvertDepuisEditions")]
    public RightType OngletDiversRightType
    {
      get
      {
        // The tab is hidden only when both conditions are false: the screen was not opened from
        // print settings and the standalone cellar register module is not active.
        if (!EstOuvertDepuisEditions && !InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
        {
          return RightType.Hidden;
        }

        return RightType.Enabled;
      }
    }

    [DependOn("EstOuvertDepuisEditions")]
    public RightType OngletValorisationRightType
    {
      get
      {
        if (!EstOuvertDepuisEditions && !InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
        {
          return RightType.Hidden;
        }

        return RightType.Enabled;
      }
    }


    [DependOn("EstOuvertDepuisEditions")]
    public RightType NavigateurRightType
    {
      get
      {
        if (!EstOuvertDepuisEditions)
        {
          return RightType.Hidden;
        }

        return RightType.Enabled;
      }
    }

    public RightType EstAppliFranceRightType
    {
      get
      {
        return RightTypeHelper.VisibilityToRightType(BoolToVisibility(InfosAppliUIContext.DefaultContext.EstAppliFrance));
      }
    }

    /// <summary>
    /// Utilise pour les droits si le choix marchandise CMP doit etre visible (choix 1) ou pas (choix 2)
    /// Si la valorisation en marchandise dans le stock est faite en CMP on rend impossible le fait de cocher stock 
    /// mais impossible d'etre en cmop et cocher stock
    /// </summary>
    [DependOn("CurrentItem.ValorisationStock")]
    public RightType ChoixValorisationRightType
    {
      get
      {
        // When stock valuation is true the choice is hidden. In every other case, including null,
        // it stays visible but disabled.
        if (CurrentItem.ValorisationStock == true)
        {
          return RightType.Hidden; // Si on a cmp on peut uniquement cocher non sinon impossible de cocher non
        }
        return RightType.Disabled;
      }
    }



    protected ContexteJournal ContexteJournal
    {
      get
      {
        // The journal context is built once and cached. The site code is filled in only when the
        // site lookup succeeds and returns a site. Otherwise CodeSite keeps whatever
        // DonnerContexteJournal set.
        if (_contexteJournal == null)
        {
          _contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, Progiciel.ServiceModel.ClientContext.Current);

          BusinessResult<TPV.Site> businessResult = InstanceFor<Tiers.SiteUIService>(Tiers.SiteUIService.DefaultDescription).DonnerElement(_contexteJournal.SiteId);
          if (CheckBusinessResult(businessResult) && businessResult.Value != null)
          {
            _contexteJournal.CodeSite = businessResult.Value.Code;
          }
        }

        return _contexteJournal;
      }
    }

    #endregion
   
  }

}
