using System.Windows.Controls;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.GC.Common.ExtraFields;
using Lanlavik.Windows.Data;
using Lanlavik.GC.Common.WorkProcess;
using Lanlavik.GC.GestionCom.GuideAchat;
using System;
using Lanlavik.GC.Common.MasterListes.StatDetails;
using Lanlavik.GC.Common.Contrats;
using Lanlavik.GC.GestionCom.InfosEditions;
using Lanlavik.GC.Common.Messages;
using Lanlavik.GC.GestionCom.ExtensionPaiement.Remise;
using Lanlavik.Preferences;
using Lanlavik.ServiceModel;
using System.Windows.Input;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Text.ComponentModel.Description;
using Lanlavik.GC.ComptaMat.Cal;
using Lanlavik.GC.GestionCom.FideliteClient.Service.UIService;
using Lanlavik.GC.GestionCom.GuideAchat.JeuxConcours;
using Lanlavik.GC.Common.UIEntities.Controls;
using Lanlavik.GC.Common.PersonalisationMenu;
using Lanlavik.GC.Common.PersonalisationMenu.Messages;
using Lanlavik.GC.GestionCom.DossierStandard.Service.UIService;
using Lanlavik.GC.GestionCom.TelechargementPDF;
using Lanlavik.GC.Common.UIEntities.Divers;
using Lanlavik.ComponentModel;
using Lanlavik.GC.GestionCom.DossierStandard.Service;
using Lanlavik.GC.GestionCom.InfosEditions.Interne;
using Lanlavik.GC.GestionCom.LogisticComplementEAN128;

namespace Lanlavik.GC.GestionCom.Stock
{
  /// <summary>
  /// Logique d'interaction pour SaisiePerteForm.xaml
  /// </summary>
  public partial class SaisiePerteForm
  {

    #region Constructeur

    private void InitializeModule()
    {
      this.Module = new SaisiePerteModule();
    }

    public SaisiePerteModule Module
    {
      get
      {
        return (SaisiePerteModule)this.InternalModule;
      }
      set
      {
        this.InternalModule = value;
      }
    }

    public SaisiePerteForm()
    {
      InitializeComponent();
      InitializeModule();

      this.Loaded += this.SaisiePerteForm_Loaded;
    }

    #endregion

    #region Event Handler

    /// <summary>
    /// Methode d'initialisation des params par defaut du lookup de recherche des articles
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void SaisiePerteForm_Loaded(object sender, System.Windows.RoutedEventArgs e)
    {
      // The lookup's events are looked up through its column. That lookup is done here in Loaded,
      // not in the constructor. The handler detaches itself so the subscription is made only once,
      // even if the form is loaded again.
      ProduitListeLookupModule.LookupEvents[this.xDGLkArticle].Initialize += SaisiePerteForm_Initialize;
      this.Loaded -= SaisiePerteForm_Loaded;
    }

    /// <summary>
    /// Methode d'initialisation des params par defaut du lookup de recherche des articles
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void SaisiePerteForm_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitListeFilter> e)
    {
      // The defaults are applied first so that the assignments below override them. Without a
      // current item, the filter keeps only those defaults.
      ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);

      if (this.Module.CurrentItem != null)
      {
        e.Params.DepotId = this.Module.CurrentItem.DepotId;
        e.Params.SocieteId = this.Module.CurrentItem.SocieteId;

        // La recherche ne prend en compte que les produits ETABLI et PIED_LIBRE
        e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.Etabli | ProduitListeCst.FiltreFamille.PiedLibre;

        // Filtre sur les produits conditionnes s'il n'y aucun lot de selectionne
        e.Params.FiltreTypeConditionnement = ProduitListeCst.FiltreTypeConditionnement.SansLot;

        // On rajoute les articles vci et vcs a la listes des articles disponibles
        e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.Vrac | ProduitListeCst.TypeProduitListeEnum.Condi | ProduitListeCst.TypeProduitListeEnum.PalBouteilles;


        // Si la perte c'est une perte de vrac, on en tient pas compte des brassins
        if (this.Module.CurrentItem.TypePerte == StockCst.TypePerteEnum.PerteVrac)
        {
          e.Params.TypeProduitListe |= ProduitListeCst.TypeProduitListeEnum.Cuve | ProduitListeCst.TypeProduitListeEnum.VracIP;
          e.Params.FiltreFamille |= ProduitListeCst.FiltreFamille.Produit;
          e.Params.FiltreTypeConditionnement |= ProduitListeCst.FiltreTypeConditionnement.AvecLot;
        }

        // On affiche les VCI et VCS qui servent à emballer pour l'apéritif producteur
        e.Params.AfficherFamilleVCI = true;
      }
    }

    /// <summary>
    /// Permet de repasser en mode edition lorsqu'on aura saisi 200L apres avoir saisi 0L dans une perte partielle
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void RadioButton_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
      // Clicking a loss-type radio button reopens the edit on the current item before the choice
      // changes. Without this, a change after the item has left edit mode would not be taken as an
      // edit.
      this.Module.CurrentItem.BeginEdit();
    }
    #endregion

    public override bool IsScrollableDefault
    {
      get
      {
        // La form n'est pas scroll
        return false;
      }
    }

  }

}
