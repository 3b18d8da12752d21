using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;
namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
  public partial class HabillageUIView : EntityViewBase<HabillageUI>
  {
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityInstanceProperty<HabillageUI, HabillageUIView> HabillageUIViewInstance 
      = new EntityInstanceProperty<HabillageUI, HabillageUIView>();

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityValueProperty<HabillageUI, HabillageUIView, Guid> IdProperty 
      = new EntityValueProperty<HabillageUI, HabillageUIView, Guid>("Id");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityReferenceProperty<HabillageUI, HabillageUIView, Habillage, HabillageView> HabillageProperty 
      = new EntityReferenceProperty<HabillageUI, HabillageUIView, Habillage, HabillageView>("Habillage");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public static readonly EntityReferenceProperty<HabillageUI, HabillageUIView, NomencConso, NomencConsoView> ConsommationProperty 
      = new EntityReferenceProperty<HabillageUI, HabillageUIView, NomencConso, NomencConsoView>("Consommation");



    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public Guid Id
    {
      get
      {
        return GetValue(IdProperty);
      }

      set
      {
        SetValue(IdProperty, value);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public HabillageView Habillage
    {
      get
      {
        return GetValue(HabillageProperty);
      }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "10.66.26.0")]
    public NomencConsoView Consommation
    {
      get
      {
        return GetValue(ConsommationProperty);
      }
    }
  }

  partial class HabillageUIView
  {
    static HabillageUIView()
    {
      HabillageUIViewInstance.Validating += HabillageUIViewInstance_Validating;
    }

    static void HabillageUIViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<HabillageUI, HabillageUIView> e)
    {
      // Toutes les capsules (il peut y en avoir plusieurs par habillage) doivent être du même EF que celui du dépôt
      foreach (NomencConsoLigneView nomencConsoLigne in e.EntityView.Consommation.Ligne)
      {
        foreach (NomencConsoFournitureView nomencConsoFourniture in nomencConsoLigne.Fourniture)
        {
          if (nomencConsoFourniture.Produit != null && nomencConsoFourniture.Produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
          {
            BusinessResult businessResult;
            DepotSociete depotSociete = e.EntityView.Module.InstanceFor<StockDataProvider>().DepotSocieteUIService.DonnerElementParEntityKey(e.EntityView.Habillage.SocieteId, nomencConsoFourniture.DepotId, out businessResult);
            e.EntityView.ThrowBusinessResult(businessResult);

            if (depotSociete != null && e.EntityView.Habillage.DepotSociete != null && !GuidHelper.IsEqual(depotSociete.EntrFiscId, e.EntityView.Habillage.DepotSociete.EntrFiscId))
            {
              e.BusinessResult.EntitiesRef[e.EntityView.Entity.Habillage].PropertiesRef["DepotId"]
                .Violations.Add(BusinessErrorKindsGestionCom.Habillage.EntrFiscCapsuleDifferent, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Habillage.EntrFiscCapsuleDifferent);
            }
          }
        }
      }
    }

    public HabillageUIView()
    {
      HabillageUIViewInstance.SetDefaultValues += HabillageUIViewInstance_SetDefaultValues;

      HabillageView.HabillageViewInstance.Validating += HabillageViewInstance_Validating;

      NomencConsoLigneView.CapsuleIdProperty.Changed += CapsuleIdProperty_Changed;
      NomencConsoLigneView.NomencConsoLigneViewInstance.Initialized += NomencConsoLigneViewInstance_Initialized;

      HabillageDetailView.HabillageDetailViewInstance.Validating += HabillageDetailViewInstance_Validating;

      NomencConsoView.LigneProperty.DeleteItems += LigneProperty_DeleteItems;
      NomencConsoLigneView.FournitureProperty.DeleteItems += FournitureProperty_DeleteItems;

      NomencConsoLigneView.QtProperty.Changed += QtProperty_Changed;
      NomencConsoFournitureView.QtProperty.Changed += QtProperty_Changed;

      HabillageDetailView.ProduitUtiliseIdProperty.Changed += ProduitUtiliseIdProperty_Changed;
      HabillageDetailView.CondiUtiliseIdProperty.Changed += CondiUtiliseIdProperty_Changed;
      HabillageDetailView.MillesimeUtiliseIdProperty.Changed += MillesimeUtiliseIdProperty_Changed;
      HabillageDetailView.CuveeUtiliseIdProperty.Changed += CuveeUtiliseIdProperty_Changed;
    }

    void HabillageDetailViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<HabillageDetail, HabillageDetailView> e)
    {
      if (Consommation.UneLigne(e.EntityView.Id) != null && Consommation.UneLigne(e.EntityView.Id).IsEditing)
      {
        if (Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem != null && Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem.IsEditing)
        {
          Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem.ExterneEndEdit(e.BusinessResult);
        }

        if (e.BusinessResult.IsSuccess)
        {
          Consommation.UneLigne(e.EntityView.Id).EndEdit();
        }
      }
    }

    void HabillageViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Habillage, HabillageView> e)
    {
      if (Consommation.UneLigne(e.EntityView.Id) != null && Consommation.UneLigne(e.EntityView.Id).IsEditing)
      {
        if (Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem != null && Consommation.UneLigne(e.EntityView.Id).Fourniture.CurrentItem.IsEditing)
        {
          if (Consommation.UneLigne(e.EntityView.Id).Validate(Lanlavik.Windows.LocalizedResourceManager.UICulture))
          {
            Consommation.UneLigne(e.EntityView.Id).EndEdit();
          }
        }
      }
    }

    void NomencConsoLigneViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<NomencConsoLigne, NomencConsoLigneView> e)
    {
      e.EntityView.OnAjouterFourniture += EntityView_OnAjouterFourniture;
    }

    void EntityView_OnAjouterFourniture(object sender, AjouterFournitureEventArgs e)
    {
      BusinessResult businessResult;
      Produit produit = Module.InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(e.FournitureIdAVerifier, out businessResult);
      ThrowBusinessResult(businessResult);

      if (produit != null)
      {
        //J'ai mis au début normalement le TypeProduit ne change jamais...
        if (produit.TypeProduitId == ProduitCst.TypeProduit.CAPSULE)
        {
          // Saisie d'une capsule, c'est seulment pour les apports en vrac
          if (!ParamStock.CapsStockPhyAppo)
          {
            e.ActionAFaire = AjouterFournitureEventArgs.AjouterAction.LigneIgnoree ;
            return;
          }
        }
        else if (!produit.FamPdtId.IsNullOrEmpty())
        {
          //Dans le cadre de boostage, si on scan un article alors qu'il n'a "pas le droit"
          //Aucun message d'erreur, on enlève juste la ligne
          if (Module.As<SaisieHabillageModule>().CurrentItem != null && Module.As<SaisieHabillageModule>().CurrentItem.Habillage != null 
            && Module.As<SaisieHabillageModule>().CurrentItem.Habillage.Detail != null && Module.As<SaisieHabillageModule>().CurrentItem.Habillage.Detail.CurrentItem != null) 
          {
            bool? appoSeule = Module.As<SaisieHabillageModule>().CurrentItem.Habillage.Detail.CurrentItem.AppositionSeule;
            if (appoSeule.Value)
            {
              e.ActionAFaire = AjouterFournitureEventArgs.AjouterAction.LigneIgnoree;
              return;
            }
          }

          //Cas des capsule déguisé en produit non vinifiable (par ex recapsuleur)
          FamArt famArt = Module.InstanceFor<ProduitDataProvider>().FamArtUIService.DonnerElement(produit.FamPdtId.Value, out businessResult);
          ThrowBusinessResult(businessResult);

          if (famArt != null && !famArt.VinAlcId.IsNullOrEmpty())
          {
            VinAlc vinAlc = Module.InstanceFor<ParametreComptaMatDataProvider>().VinAlcUIService.DonnerElement(famArt.VinAlcId, out businessResult);
            ThrowBusinessResult(businessResult);

            if (vinAlc != null)
            {
              e.ActionAFaire = AjouterFournitureEventArgs.AjouterAction.LigneIgnoree;

              //Dans le cas d'un produit non vinifiable, on affecte le produit à produit utilisé, cela nous évitera une mise à bt supplémentaire
              if (Module.As<SaisieHabillageModule>().EstDepuisMiseBt == false && this.Habillage.Detail.CurrentItem != null
                  && !GuidHelper.IsEqual(produit.Id, this.Habillage.Detail.CurrentItem.ProduitHabilleId))
              {
                if (!this.Habillage.Detail.CurrentItem.IsEditing)
                {
                  this.Habillage.Detail.CurrentItem.BeginEdit();
                }
                this.Habillage.Detail.CurrentItem.ProduitUtiliseId = produit.Id;
              }
            }
          }
        }
      }
    }

    void CapsuleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
    {
      if (IsEditing)
      {
        foreach (HabillageDetailView habillageDetail in Habillage.Detail)
        {
          if (GuidHelper.IsEqual(habillageDetail.Id, e.EntityView.Id))
          {
            habillageDetail.CapsuleId = e.EntityView.CapsuleId;

            // Initialisé le mode d'apposition
            if (e.EntityView.CapsuleId.IsNullOrEmpty())
            {
              habillageDetail.AppositionModeId = StockCst.AppositionModeCode.SansApposition;
            }
            else
            {
              BusinessResult businessResult;
              Capsule capsule = Module.InstanceFor<ProduitDataProvider>().CapsuleUIService.DonnerElement(e.EntityView.CapsuleId.Value, out businessResult);
              ThrowBusinessResult(businessResult);

              if (capsule != null)
              {
                if (capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Neutre)
                {
                  habillageDetail.AppositionModeId = StockCst.AppositionModeCode.Neutre;
                }
                else
                {
                  habillageDetail.AppositionModeId = StockCst.AppositionModeCode.CRD;
                }
              }
              else
              {
                habillageDetail.AppositionModeId = StockCst.AppositionModeCode.SansApposition;
              }
            }
            break;
          }
        }
        RecalculerPuHabille();
      }
    }

    void HabillageUIViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<HabillageUI, HabillageUIView> e)
    {
      e.NewEntity.Id = Guid.NewGuid();

      e.EntityView.Module.As<SaisieHabillageModule>().InitialiserConso(e.NewEntity.Consommation, null, null);

      e.NewEntity.Habillage.Detail.Add(new HabillageDetail());
      e.NewEntity.Consommation.Ligne.Add(new NomencConsoLigne());

      HabillageDetailView.SetValeurParDefaut(e.NewEntity.Habillage.Detail[0], e.EntityView.Module.As<SaisieHabillageModule>());
      e.NewEntity.Consommation.Ligne[0].Id = e.NewEntity.Habillage.Detail[0].Id;

      // Créer la ligne de fourniture
      e.NewEntity.Habillage.Detail[0].Fourniture.Add(new HabillageFourniture());

      //Initialiser le depot de la société
      e.NewEntity.Habillage.DepotId = e.EntityView.Module.As<SaisieHabillageModule>().InfosDomaine.DepotId;
      e.NewEntity.Habillage.SocieteId = e.EntityView.Module.As<SaisieHabillageModule>().InfosDomaine.SocieteId;
    }

    public ParamStock ParamStock
    {
      get
      {
        BusinessResult businessResult;
        ParamStock paramStock = Module.InstanceFor<StockDataProvider>().ParamStockUIService.DonnerElement(out businessResult);
        ThrowBusinessResult(businessResult);

        return paramStock;
      }
    }

    void ProduitUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, Guid> e)
    {
      RecalculerPuHabille();
    }

    void MillesimeUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, Guid?> e)
    {
      RecalculerPuHabille();
    }

    void CondiUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, Guid> e)
    {
      RecalculerPuHabille();
    }

    void CuveeUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HabillageDetail, HabillageDetailView, Guid?> e)
    {
      RecalculerPuHabille();
    }

    void LigneProperty_DeleteItems(object sender, DeleteItemsEventArgs<NomencConsoLigneView> e)
    {
      RecalculerPuHabille();
    }

    void QtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoFourniture, NomencConsoFournitureView, double?> e)
    {
      RecalculerPuHabille();
    }

    void QtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, double?> e)
    {
      RecalculerPuHabille();
    }

    void FournitureProperty_DeleteItems(object sender, DeleteItemsEventArgs<NomencConsoFournitureView> e)
    {
      RecalculerPuHabille();
    }

    private void RecalculerPuHabille()
    {
      if (ParamStock != null && ParamStock.ValorisationStock && ParamStock.TypeValFabrication == StockCst.TypeValFabricationEnum.PrixMatiere)
      {
        for (int i = 0; i <= Consommation.Ligne.Count - 1; i++)
        {
          double prix = 0;
          if (Habillage.Detail[i].ProduitUtilise != null)
          {
            if (Habillage.Detail[i].QtHabille > 0)
            {
              //Récupération du PMPA du produit utilisé
              //NB le depot et la société depuis lesquels on récupère le PMPA sont ceux de l'Habillage et non de l'utilisation
              double pmpaArticleUtilise = PrixRevientUIService.RecupererPMPA(Habillage.Detail[i].ProduitUtilise.Id, Habillage.DepotId, Habillage.SocieteId, Habillage.Detail[i].CondiUtiliseId, Habillage.Detail[i].MillesimeUtiliseId, Habillage.Detail[i].CuveeUtiliseId, ParametreCst.EtatFiscalLogeCode.Aucun, Habillage.Detail[i].ProduitUtilise, Habillage.Detail[i].FamArtUtilise, Habillage.Detail[i].VinAlcUtilise);

              double pmpaFourniture = 0;
              foreach (NomencConsoFournitureView nomencConsoFournitureView in Consommation.Ligne[i].Fourniture)
              {
                pmpaFourniture += nomencConsoFournitureView.Qt.GetValueOrDefault() * nomencConsoFournitureView.Pmpa.GetValueOrDefault();
              }
              
              if (Habillage.Detail[i].CapsuleId.HasValue)
              {
                //Pendant le boostage on peut chercher dans le cache car la capsule a été sélectionnée avant
                pmpaFourniture += Habillage.Detail[i].QtHabille.Value * PrixRevientUIService.RecupererPrixRevient(Habillage.Detail[i].CapsuleId.Value);;
              }
              //PMPA du produit utilisé + le net et la capsule (le HabillageFourniture) / Qt du produit utilisé (QtUtilisee) * qt article habille (QtHabille)
              prix = PmpaRules.CalculerPrixUnitaireHabillageDetail(pmpaArticleUtilise, pmpaFourniture, Habillage.Detail[i].QtUtilise.Value, Habillage.Detail[i].QtHabille.Value);
            }
          }

          if (!Habillage.Detail[i].IsEditing)
          {
            Habillage.Detail[i].BeginEdit();
          }
          Habillage.Detail[i].PuHabille = prix;
        }
      }
    }
  }
}
