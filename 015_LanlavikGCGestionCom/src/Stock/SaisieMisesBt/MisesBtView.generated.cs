/*
 * Reacts to edits on a stock-entry view and its detail and deviation rows by recomputing dependent
 * values, mainly through VolumeModifie and RechercherStockEnCave. RechercherStockEnCave remembers
 * its last search criteria in the _volEnCave fields and queries the stock service only when one of
 * them has changed. It then converts the remaining quantity into VolEnCave. Lookup initializers
 * build the lot and location filters from the product in use, and the deviation handler keeps one
 * default deviation line equal to VolEcart. Many handlers act only while the view is editing, and
 * the product-linked ones also skip work while IsSelectLookupProduit is set.
 */
namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
  using System;
  using System.Windows;
  using IWin=Lanlavik.Windows;
  using IData=Lanlavik.Data;
  using IWinData=Lanlavik.Windows.Data;
  using IWinLookups=Lanlavik.Windows.Lookups;
  using IWinProps=Lanlavik.Windows.Data.PropertyDescription;
  using IWinControls=Lanlavik.Windows.Controls;
  using ZCOM=Lanlavik.GC.Common;
  using ZGES=Lanlavik.GC.GestionCom;
  using ZBEN=Lanlavik.GC.GestionCom.Stock;
  using ZNEM=Lanlavik.GC.GestionCom.Produits;
  using ZMON=Lanlavik.GC.ComptaMat.Parametre;
  using Lanlavik.GC.Common;

  public partial class MisesBtView : IWinData::EntityViewBase<ZBEN::MisesBt>
  {
    /// <summary>
    /// Fills the lot lookup filter from the current entry so that the lookup offers lots that match
    /// the product, depot, vintage, tank and date being entered.
    /// </summary>
    private void MisesBtView_LotUtiliseIdInitialize(object sender, IWinLookups::InitializeLookupModuleEventArgs<ZNEM::LotListeFilter> e)
    {
      // Packaging, stock unit and product criteria are set only when the product entity is loaded;
      // otherwise those parameters keep whatever values the lookup gave them.
      if ((this.ProduitUtilise != null))
      {
        e.Params.CondiId = this.ProduitUtilise.CondiProduitId;
        e.Params.UniteStockId = this.ProduitUtilise.UniteStockId;
        e.Params.ProduitId = this.ProduitUtiliseId;
        // A bulk wine/alcohol product restricts lots to suspended duty status with no fiscal
        // lodging state, and the type is compared without regard to case.
        if (string.Equals(this.ProduitUtilise.TypeProduitId, ZNEM::ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, System.StringComparison.OrdinalIgnoreCase))
        {
          e.Params.DetentionDroitId = ZMON::ParametreCst.DetentionDroitCode.Suspendu;
          e.Params.EtatFiscalId = ZMON::ParametreCst.EtatFiscalLogeCode.Aucun;
        }
        // Champagne lots are limited by marketing type when a cellar register module is active.
        if (((IWin::UIContextBase<ZCOM::InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || IWin::UIContextBase<ZCOM::InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif) 
              && (this.VinAlcUtilise != null) && (ZMON::VinAlcRules.EstChampagneOuPourElaborationChampagne(this.VinAlcUtilise.InaoAppelationId.GetValueOrDefault()) == true)))
        {
          e.Params.FiltrerSelonTypeCommercialisation = true;
          e.Params.TypeCommercialisation = ZBEN::StockCst.TypeCommercialisation.ChampagneEtAutres;
        }
      }
      // These criteria are copied on every call, whether or not a product is loaded, so an empty
      // selection is passed to the filter as it stands.
      e.Params.SocieteId = this.SocieteId;
      e.Params.DepotId = this.ProduitUtiliseDepotId;
      e.Params.MillesimeId = this.MillesimeId;
      e.Params.LotId = this.LotUtiliseId;
      // The creation date filter is set only once a date is entered.
      if (this.Dt.HasValue)
      {
        e.Params.DateCreation = this.Dt.Value;
      }
      e.Params.CuveeId = this.CuveeUtiliseId;
    }
    
    /// <summary>
    /// Unlike the lot filter, this one depends only on the depot and does not check whether a
    /// product is selected.
    /// </summary>
    private void MisesBtView_InitializeEmplacement(object sender, IWinLookups::InitializeLookupModuleEventArgs<ZBEN::EmplacementFiltre> e)
    {
      // The location lookup is filtered by the depot of the product used.
      e.Params.DepotId = this.ProduitUtiliseDepotId;
    }
    
    /// <summary>
    /// The three volume handlers below pass on a change only while the view is editing; each one
    /// tells VolumeModifie which volume moved so that it can rebalance the others.
    /// </summary>
    private void VolEcartProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, decimal> e)
    {
      if (e.EntityView.IsEditing)
      {
        e.EntityView.VolumeModifie(MisesBtView.NatureVolumeModifie.Ecart);
      }
    }
    
    private void VolRestantProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, decimal> e)
    {
      if (e.EntityView.IsEditing)
      {
        e.EntityView.VolumeModifie(MisesBtView.NatureVolumeModifie.VracRestant);
      }
    }
    
    private void VolAdditionProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, decimal> e)
    {
      if (e.EntityView.IsEditing)
      {
        e.EntityView.VolumeModifie(MisesBtView.NatureVolumeModifie.Additions);
      }
    }
    
    /// <summary>
    /// Removes each deleted detail row from the module's consumption nomenclature by its Id, then
    /// recomputes the degree before the obtained-wine volume, so the volume calculation sees the
    /// updated degree.
    /// </summary>
    private void DetailsProperty_DeleteItems(object sender, IWinProps::DeleteItemsEventArgs<MisesBtDetailsView> e)
    {
      System.Collections.Generic.IList<MisesBtDetailsView> deleteItems = e.DeleteItems;
      int i = 0;
      int deleteItemsCount = deleteItems.Count;
      for (; (i < deleteItemsCount); i = (i + 1))
      {
        MisesBtDetailsView deleteItem = null;
        deleteItem = deleteItems[i];
        (this.Module as ZBEN::INomencConsoView).NomencConsoView.SupprimerElement(deleteItem.Id);
      }
      this.ReactualiserDegreVracAlcool();
      this.VolumeModifie(MisesBtView.NatureVolumeModifie.VinObtenu);
    }
    
    /// <summary>
    /// Copies a degree from the detail rows into Degre, but only for a wine/alcohol whose type is
    /// subject to pure-alcohol accounting according to VinAlcRules.EstConcerneParAlcoolPur.
    /// </summary>
    public void ReactualiserDegreVracAlcool()
    {
      if ((null != this.VinAlcUtilise))
      {
        if (this.VinAlcUtilise.TypeVinAlcId.HasValue)
        {
          if (ZMON::VinAlcRules.EstConcerneParAlcoolPur(((int)(this.VinAlcUtilise.TypeVinAlcId.Value)), this.VinAlcUtilise.QualiteAlcId, this.VinAlcUtilise.DematLibelleFiscal))
          {
            double degre = 0;
            // Only rows with a non-zero quantity and a known, non-zero obtained degree count, and
            // the running value stops changing once it equals Degre. For example, with Degre 12
            // and rows at 11, 12 and 13, degre goes 11 then 12, skips 13, and nothing is written.
            foreach (MisesBtDetailsView detail in this.Details)
            {
              if (((detail.Quantite != 0) 
                    && ((null != detail.ProduitObtenu) 
                    && ((detail.ProduitObtenu.Degre.HasValue && (detail.ProduitObtenu.Degre.Value != ((double)(0)))) 
                    && (degre != this.Degre)))))
              {
                degre = detail.ProduitObtenu.Degre.Value;
              }
            }
            // A result of zero means that no row qualified, and Degre is left untouched.
            if (degre != 0)
            {
              if (this.Degre != degre)
              {
                this.Degre = degre;
              }
            }
          }
        }
      }
    }
    
    /// <summary>
    /// Keeps exactly one deviation line, carrying the default motif, equal to VolEcart. The default
    /// motif is EcartIdParDefaut, or PertesEmb when that is empty.
    /// </summary>
    private void EcartIdParDefautProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, string> e)
    {
      string ecartValeurParDefaut;
      if (string.IsNullOrEmpty(this.EcartIdParDefaut))
      {
        ecartValeurParDefaut = ZMON::ParametreCst.MotifEcartCode.PertesEmb;
      }
      else
      {
        ecartValeurParDefaut = this.EcartIdParDefaut;
      }
      // The flag is set for the whole body and cleared in finally, so any re-entry into this
      // handler while it is updating deviation rows returns without doing anything.
      if ((this.IsActualiserEcartDisabled == false))
      {
        if ((this.IsEditing == true))
        {
          this.IsActualiserEcartDisabled = true;
          try
          {
            int nbEcart = 0;
            bool isEcartParDefaut = false;
            // Counts the rows with a non-zero volume and notes whether one of them already uses
            // the default motif.
            foreach (MisesBtEcartsView ecart in this.Ecarts)
            {
              if (ecart.Volume != 0)
              {
                nbEcart = (nbEcart + 1);
                if (string.Equals(ecart.MotifEcartId, ecartValeurParDefaut, System.StringComparison.OrdinalIgnoreCase))
                {
                  isEcartParDefaut = true;
                }
              }
            }
            // S'il y a plusieurs écarts déjà saisis, on ne propose pas l'écart par défaut
            if ((nbEcart <= 1))
            {
              // Work is needed when VolEcart differs from VolEcartDetail or when no non-zero
              // default row exists. For example, rows Casse 3 and default 0 with VolEcart 5 give
              // nbEcart 1, so Casse is set to 0 and the default row is set to 5.
              if ((this.VolEcart != this.VolEcartDetail 
                    || (isEcartParDefaut == false)))
              {
                if (((this.Ecarts.Count > 0) 
                      && (this.IsEditing == false)))
                {
                  this.BeginEdit();
                }
                bool ecartCree = false;
                // Every row with another motif and a non-zero volume is zeroed, and any row
                // carrying the default motif takes VolEcart. Each row is put into edit mode first
                // when needed and committed with EndEdit.
                foreach (MisesBtEcartsView ecart in this.Ecarts)
                {
                  if (((ecart.Volume != 0) 
                        && (string.Equals(ecart.MotifEcartId, ecartValeurParDefaut, System.StringComparison.OrdinalIgnoreCase) == false)))
                  {
                    if ((ecart.IsEditing == false))
                    {
                      ecart.BeginEdit();
                    }
                    ecart.Volume = ((decimal)(0));
                    ecart.EndEdit();
                  }
                  if ((string.Equals(ecart.MotifEcartId, ecartValeurParDefaut, System.StringComparison.OrdinalIgnoreCase) == true))
                  {
                    ecartCree = true;
                    if ((ecart.IsEditing == false))
                    {
                      ecart.BeginEdit();
                    }
                    ecart.Volume = this.VolEcart;
                    ecart.EndEdit();
                  }
                }
                // When no row carries the default motif, one is added only if that motif exists in
                // the list from the accounting parameter provider; if it is not listed, nothing is
                // added.
                if ((ecartCree == false))
                {
                  Lanlavik.Data.BusinessResult recupMotifEcartListeResult;
                  System.Collections.Generic.IEnumerable<ZMON::MisesBtMotifEcart> motifEcartListe = this.Module.InstanceFor<ZMON::ParametreComptaMatDataProvider>(ZCOM::DataProviderGCBase<ZMON::ParametreComptaMatDataProvider, ZMON::ParametreComptaMatRequetesCache>.DefaultDescription).MisesBtMotifEcartUIService.DonnerListe(out recupMotifEcartListeResult);
                  // A failed list lookup is raised here before the motif list is read.
                  this.ThrowBusinessResult(recupMotifEcartListeResult);
                  foreach (ZMON::MisesBtMotifEcart motifEcart in motifEcartListe)
                  {
                    if (string.Equals(motifEcart.Id, ecartValeurParDefaut, System.StringComparison.OrdinalIgnoreCase))
                    {
                      MisesBtEcartsView nouvelEcart = this.Ecarts.Add();
                      nouvelEcart.BeginEdit();
                      nouvelEcart.MotifEcartId = motifEcart.Id;
                      nouvelEcart.Volume = this.VolEcart;
                      nouvelEcart.EndEdit();
                      // Returning here stops the search after the first matching motif, and the
                      // finally block still clears the flag.
                      return;
                    }
                  }
                }
              }
            }
          }
          finally
          {
            this.IsActualiserEcartDisabled = false;
          }
        }
      }
    }
    
    /// <summary>
    /// Location, lot and company changes all trigger a new stock search, but only while editing and
    /// not during a product lookup selection.
    /// </summary>
    private void EmplacementUtiliseIdProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, Nullable<System.Guid>> e)
    {
      if ((base.IsEditing && (this.IsSelectLookupProduit == false)))
      {
        e.EntityView.RechercherStockEnCave();
      }
    }
    
    private void LotUtiliseIdProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, Nullable<System.Guid>> e)
    {
      if ((base.IsEditing && (this.IsSelectLookupProduit == false)))
      {
        e.EntityView.RechercherStockEnCave();
      }
    }
    
    /// <summary>
    /// A vintage change suggests the bulk product, resets the default degree, searches stock,
    /// updates the unit price and clears containers and contents, in that order.
    /// </summary>
    private void MillesimeIdProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, Nullable<System.Guid>> e)
    {
      if ((base.IsEditing && (this.IsSelectLookupProduit == false)))
      {
        e.EntityView.ProposerArticleVrac();
        e.EntityView.MajDegreParDefaut();
        e.EntityView.RechercherStockEnCave();
        e.EntityView.MAJPrixUnitaire();
        e.EntityView.ViderContenantsEtContenus();
      }
      // When the wine/alcohol used and the one obtained are the same record, the obtained vintage
      // follows the new value, even outside edit mode.
      if ((((null != e.EntityView.VinAlcUtilise) 
          && (null != e.EntityView.VinAlcObtenu)) 
          && System.Guid.Equals(e.EntityView.VinAlcUtilise.Id, e.EntityView.VinAlcObtenu.Id)))
      {
        e.EntityView.MillesimeObtenuId = e.CurrentValue;
      }
    }
    
    /// <summary>
    /// Static handler, so it works only through e.EntityView.
    /// </summary>
    private static void CuveeUtiliseIdProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, Nullable<System.Guid>> e)
    {
      // A product without a wine/alcohol record carries its tank to the obtained product.
      if ((e.EntityView.VinAlcUtilise != null) && ZMON::VinAlcRules.EstVinDestineElaborationChampagne(e.EntityView.VinAlcUtilise.InaoAppelationId.GetValueOrDefault()))
      {
        // For a wine destined for champagne, the obtained tank is cleared when
        // ApplicationRules.EstRegistreDeCave holds for the active cellar-register module and the
        // wine application; otherwise it takes the new tank.
        if (ZCOM::ApplicationRules.EstRegistreDeCave(IWin.UIContextBase<ZCOM.InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif, (IWin.UIContextBase<ZCOM.InfosAppliUIContext>.DefaultContext.ApplicationGC == ZCOM.CommonCst.LogicielGC.Vin)))
        {
          e.EntityView.CuveeObtenueId = default(Nullable<System.Guid>);
        }
        else
        {
          e.EntityView.CuveeObtenueId = e.CurrentValue;
        }
      }
      else
      {
        e.EntityView.CuveeObtenueId = e.CurrentValue;
      }
      // The stock search and unit price refresh run only while editing and outside a product
      // lookup selection.
      if ((e.EntityView.IsEditing && (e.EntityView.IsSelectLookupProduit == false)))
      {
        e.EntityView.RechercherStockEnCave();
        e.EntityView.MAJPrixUnitaire();
      }
    }
    
    private void SocieteIdProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, System.Guid> e)
    {
      if ((base.IsEditing && (this.IsSelectLookupProduit == false)))
      {
        e.EntityView.RechercherStockEnCave();
      }
    }
    
    /// <summary>
    /// A date change searches stock while editing, without the product-lookup check used by the
    /// other handlers.
    /// </summary>
    private void DtProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, Nullable<System.DateTime>> e)
    {
      if (base.IsEditing)
      {
        e.EntityView.RechercherStockEnCave();
      }
      // While the start-date field is collapsed, DtDebut mirrors Dt so that it still holds a
      // value.
      if ((MisesBtView.DtDebutVisibilite == Visibility.Collapsed))
      {
        this.DtDebut = this.Dt;
      }
    }
    
    /// <summary>
    /// These handlers call VolumeModifie on every change, including those made outside edit mode,
    /// such as the VolEnCave assignment in RechercherStockEnCave.
    /// </summary>
    private void VolEnCaveProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, Nullable<decimal>> e)
    {
      this.VolumeModifie(MisesBtView.NatureVolumeModifie.EnCave);
    }
    
    private void VolUtiliseProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBt, MisesBtView, Nullable<decimal>> e)
    {
      this.VolumeModifie(MisesBtView.NatureVolumeModifie.VracUtilise);
    }
    
    /// <summary>
    /// After a deviation volume changes, every deviation row recomputes its loss rate, which keeps
    /// the rates consistent with the new totals.
    /// </summary>
    private void VolumeProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBtEcarts, MisesBtEcartsView, Nullable<decimal>> e)
    {
      this.VolumeModifie(MisesBtView.NatureVolumeModifie.Ecart);
      if (this.IsEditing)
      {
        // Recalcule des pertes
        foreach (MisesBtEcartsView ecart in this.Ecarts) { ecart.ActualiserTauxPerte(); }
      }
    }
    
    /// <summary>
    /// A change of quantity or packaging on a detail row changes the obtained volume, so
    /// VolumeModifie is told that VinObtenu changed.
    /// </summary>
    private void QuantiteProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBtDetails, MisesBtDetailsView, Nullable<double>> e)
    {
      this.VolumeModifie(MisesBtView.NatureVolumeModifie.VinObtenu);
    }
    
    private void CondiIdProperty_Changed(object sender, IWinProps::UpdatablePropertyChangedEventArgs<ZBEN::MisesBtDetails, MisesBtDetailsView, System.Guid> e)
    {
      this.VolumeModifie(MisesBtView.NatureVolumeModifie.VinObtenu);
    }
    
    /// <summary>
    /// Rejects a negative proposed unit price by adding an error violation on the PrixUnitaire
    /// property. A null proposal compares as false and passes.
    /// </summary>
    private void PuUtiliseProperty_Changing(object sender, IWinProps::UpdatablePropertyChangingEventArgs<ZBEN::MisesBt, MisesBtView, Nullable<double>> e)
    {
      Nullable<double> leNouveau = e.ProposedValue;
      if ((leNouveau < ((double)(0))))
      {
        e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["PrixUnitaire"].Violations.Add(ZCOM.BusinessErrorKindsCommon.ErreursCommunes.PrixNegatif, IData::BusinessViolationLevel.Error, ZCOM.BusinessErrorResCommon.ErreursCommunes.PrixNegatif);
      }
    }
    
    /// <summary>
    /// Computes VolEnCave for the product in use. Nothing happens outside edit mode or when
    /// ProduitUtiliseId is null or empty.
    /// </summary>
    public void RechercherStockEnCave()
    {
      // Il y a des cas ou n'est pas en edit in place
      if (((base.IsEditing == true) 
            && !Lanlavik.GuidHelper.IsNullOrEmpty(this.ProduitUtiliseId)))
      {
        // Collects the errors of the stock and conversion steps, and they are reported together at
        // the end.
        IData::BusinessResult result = new IData::BusinessResult();
        // on teste si les parametres ont changés, meilleure performance.
        bool recherche = (!this._volEnCaveProduitId.Equals(this.ProduitUtiliseId) 
                || !this._volEnCaveDt.Equals(this.Dt) 
                || (Lanlavik.GuidHelper.IsEqual(this._volEnCaveMillesimeId, this.MillesimeId) == false) 
                || (Lanlavik.GuidHelper.IsEqual(this._volEnCaveCuveeId, this.CuveeUtiliseId) == false) 
                || (Lanlavik.GuidHelper.IsEqual(this._volEnCaveLotId, this.LotUtiliseId) == false) 
                || (Lanlavik.GuidHelper.IsEqual(this._volEnCaveEmplacementId, this.EmplacementUtiliseId) == false) 
                || (Lanlavik.GuidHelper.IsEqual(this._volEnCaveSocieteId, this.SocieteId) == false) 
                || (Lanlavik.GuidHelper.IsEqual(this._volEnCaveDepotId, this.ProduitUtiliseDepotId) == false));
        // The remembered criteria are updated before the stock query runs, so a later call with
        // the same criteria skips the query even when this one fails.
        if (recherche)
        {
          // Mis à jour des variables de recherches
          this._volEnCaveProduitId = this.ProduitUtiliseId;
          // An empty date is kept as the default date.
          this._volEnCaveDt = this.Dt.GetValueOrDefault();
          this._volEnCaveMillesimeId = this.MillesimeId;
          this._volEnCaveCuveeId = this.CuveeUtiliseId;
          this._volEnCaveLotId = this.LotUtiliseId;
          this._volEnCaveEmplacementId = this.EmplacementUtiliseId;
          this._volEnCaveSocieteId = this.SocieteId;
          this._volEnCaveDepotId = this.ProduitUtiliseDepotId;
        }
        // S'il faut vraiment rechercher le stock
        if (recherche)
        {
          // Recherche du stock pour le produit saisie
          ZBEN::Stock recStock;
          // The stock is searched for the bulk packaging when the product is bulk wine/alcohol,
          // and for the product's own packaging otherwise; a missing packaging becomes Guid.Empty,
          // and no product leaves it null.
          Nullable<System.Guid> condiId = default(Nullable<System.Guid>);
          if ((this.ProduitUtilise != null))
          {
            if (string.Equals(this.ProduitUtilise.TypeProduitId, ZNEM::ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, System.StringComparison.OrdinalIgnoreCase))
            {
              // La recherche doit se faire pour le condi "Vrac", on le récupère
              IData.BusinessResult conddefaut;
              ZNEM::Conditionnement condiDefaut = this.Module.InstanceFor<ZNEM::ProduitDataProvider>(ZCOM::DataProviderGCBase<ZNEM::ProduitDataProvider, ZNEM::ProduitRequetesCache>.DefaultDescription).ConditionnementUIService.DonnerElementParCode(ZNEM::ProduitCst.CodeCondiCst.Vrac, out conddefaut);
              this.CheckBusinessResult(conddefaut);
              condiId = ((condiDefaut == null) 
                          ? System.Guid.Empty
                          : condiDefaut.Id);
            }
            else
            {
              condiId = (this.ProduitUtilise.CondiProduitId.HasValue ? this.ProduitUtilise.CondiProduitId.Value : System.Guid.Empty);
            }
          }
          // Builds an in-memory stock movement detail from the entity being edited and lets
          // StockRules.DetermineCritereStock turn it into stock search criteria.
          recStock = ZBEN::StockRules.DetermineCritereStock(ZBEN::MisesBtTransformation.MiseBtVersMVtStockDetailFictif(base.UpdatingEntity, condiId, ProduitUtilise.UniteStockId), this.ParamStock, this.ProduitUtilise, this.FamArtUtilise, this.VinAlcUtilise, false, IWin::UIContextBase<ZCOM::InfosAppliUIContext>.DefaultContext.EstLogicielViticole, false);
          IData::BusinessResult<ZBEN::Stock>  recupStockResult = Lanlavik.ServiceModel.ServiceProviderHelper<ZBEN::IStockService>.Instance.ChargerQuantiteStock(recStock);
          result.Merge(recupStockResult);
          double qteReliquat = 0;
          if (result.IsSuccess)
          {
            // The remaining quantity is physical stock less the quantities on sales orders and
            // sales delivery notes; for example, 100 − 20 − 5 = 75. A missing stock record counts
            // as 0.
            qteReliquat = ((recupStockResult.Value == null) 
                        ? ((double)(0))
                        : ((recupStockResult.Value.QtPhysique - recupStockResult.Value.QtBCVente) - recupStockResult.Value.QtBRVente));
            // When the remainder counts as zero for MathHelper.IsDoubleNull, or no criteria were
            // built, the cellar volume is set to 0 instead of being converted.
            if ((Lanlavik.MathHelper.IsDoubleNull(qteReliquat) == false 
                  && (recStock != null)))
            {
              Nullable<System.Guid> condiIdForUnitDetail = condiId;
              ZNEM::Conditionnement condi = null;
              // Récuperation du conditionnement pour la conversion des UniteStock
              if (!Lanlavik.GuidHelper.IsNullOrEmpty(condiIdForUnitDetail))
              {
                IData.BusinessResult getConditionnementResult;
                condi = this.Module.InstanceFor<ZNEM::ProduitDataProvider>(ZCOM::DataProviderGCBase<ZNEM::ProduitDataProvider, ZNEM::ProduitRequetesCache>.DefaultDescription).ConditionnementUIService.DonnerElement(condiIdForUnitDetail.Value, out getConditionnementResult);
                this.ThrowBusinessResult(getConditionnementResult);
              }
              // Récupération de l'emballage si défini
              ZNEM::Emballage emballage = null;
              if (((this.ProduitUtilise != null) 
                          && !Lanlavik.GuidHelper.IsNullOrEmpty(this.ProduitUtilise.EmballageId)))
              {
                IData.BusinessResult getEmballageResult;
                emballage = this.Module.InstanceFor<ZNEM::ProduitDataProvider>(ZCOM::DataProviderGCBase<ZNEM::ProduitDataProvider, ZNEM::ProduitRequetesCache>.DefaultDescription).EmballageUIService.DonnerElement(this.ProduitUtilise.EmballageId.Value, out getEmballageResult);
                this.ThrowBusinessResult(getEmballageResult);
              }
              IData.BusinessResult convResult;
              // Converts the remainder from the stock unit into a volume using the packaging
              // volume and code and the packaging's units per case; each missing entity
              // contributes 0 or null.
              this.VolEnCave = ZBEN::StockRules.ConvQtStockVersVolume(qteReliquat, recStock.UniteStockId, (condi == null? decimal.Zero: condi.Volume), (condi == null? null: condi.Code), (emballage == null? 0: emballage.QtColis), (emballage == null? null: emballage.Code), out convResult);
              result.Merge(convResult);
            }
            else
            {
              decimal vol = default(decimal);
              this.VolEnCave = vol;
            }
          }
          // VolumeModifie runs after every real search, including a failed one, so the dependent
          // volumes are recalculated from whatever VolEnCave now holds.
          this.VolumeModifie(MisesBtView.NatureVolumeModifie.EnCave);
        }
        // On place une erreur si besoin
        if (result.IsSuccess == false)
        {
          this.CheckBusinessResult(result);
        }
      }
    }
    
    /// <summary>
    /// Cette propriété désigne si la lookup produit attend la sélection de l'article vrac ou non.
    /// </summary>
    public bool AfficheArticleVrac
    {
      // Reads through the view's property store, so the value is set and read only through
      // AfficheArticleVracProperty.
      get
      {
        return base.GetValue(MisesBtView.AfficheArticleVracProperty);
      }
      set
      {
        base.SetValue(MisesBtView.AfficheArticleVracProperty, value);
      }
    }
    
    /// <summary>
    /// Cette méthode propose le produit relié au vrac dans la lookup.
    /// </summary>
    public void ProposerArticleVrac()
    {
      // Acts only while editing, when a wine/alcohol is in use and the product is the parent
      // view's bulk product.
      if ((this.IsEditing && (this.VinAlcUtilise != null) 
            && Lanlavik.GuidHelper.IsEqual((base.ParentView as MisesBtUIView).VinAlcVracUtiliseId ,this.ProduitUtiliseId)))
      {
        // A wine/alcohol that requires a vintage waits until a vintage has been entered.
        if ((this.VinAlcUtilise.Millesime == false 
              || !Lanlavik.GuidHelper.IsNullOrEmpty(this.MillesimeId)))
        {
          SaisieMisesBtModule module = this.Module as SaisieMisesBtModule;
          if (module.ExisterProduitCommercialVrac(this.VinAlcUtilise, this.MillesimeId))
          {
            // Permet de spécifier a la lookup qu'elle doit proposer automatiquement le produit vrac.
            this.AfficheArticleVrac = true;
            // The flag is raised only while the product lookup is shown and is reset in finally,
            // even if showing the lookup throws.
            try
            {
              IWinControls::Lookup.ShowLookupCommand.Execute(module.lkProduitUtilise);
            }
            finally
            {
              this.AfficheArticleVrac = false;
            }
          }
        }
      }
    }
  }
}
