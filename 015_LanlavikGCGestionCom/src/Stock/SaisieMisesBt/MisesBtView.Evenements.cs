/*
 * Event handlers for a header entity and its detail rows. "Changing" handlers check a proposed
 * value; they either add errors to e.BusinessResult or cancel the item change. "Changed" handlers
 * push the new value into other view properties: Heure, ListeContenantId, ProduitCuverieObtenuId,
 * LiesContenantId, Degre, MillesimeId, CuveeUtiliseId and ProduitUtiliseId. They fetch records
 * through Module.InstanceFor services. The product lookup handler sets the IsSelectLookupProduit
 * flag so that its own property assignments do not re-run it.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using System;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.Lookup;
using System.Collections.Generic;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Inventaire;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    using BusinessErrorResCuverie = Lanlavik.GC.Cuverie.BusinessErrorResCuverie;
	public partial class MisesBtView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.GC.GestionCom.Stock.MisesBt>
	{
		/// <summary>
		/// Mirrors the minutes value into Heure. A positive count becomes a DateTime through
		/// ConvertirMinutesEnDateTime, while zero, negative or null clears Heure, so 0 gives Heure
		/// = null.
		/// </summary>
		private void HeureEnMinutesProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtView, System.Nullable<System.Int32>> e)
		{
			e.EntityView.Heure = ((e.CurrentValue > 0) ? (Nullable<DateTime>)e.CurrentValue.Value.ConvertirMinutesEnDateTime() : (Nullable<DateTime>)null);
		}
		
		/// <summary>
		/// Only a non-null proposal is checked, so clearing the field always passes. A failing
		/// ControlerHeureEnMinutes adds an Error violation under the "Heure" property rather than
		/// the minutes property, using the common error kind and the Cuverie resource text.
		/// </summary>
		private void HeureEnMinutesProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtView, System.Nullable<System.Int32>> e)
        {
            if ( e.ProposedValue.HasValue )
            {
                if(!e.ProposedValue.Value.ControlerHeureEnMinutes())
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef["Heure"].Violations.Add((int)BusinessErrorKindsCommon.ErreursGeneriques.HeureIncorrecte, BusinessViolationLevel.Error, BusinessErrorResCuverie.ErreursCommunesCV.HeureIncorrecte);
            }
        }
		
		/// <summary>
		/// Checks a proposed container code against every detail of the entity, ignoring case. A
		/// null proposal skips the check. For each detail already using the code, it loads that
		/// detail's conditionnement by CondiId and compares it with the row being edited.
		/// </summary>
		private void CodeContenantProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBtDetails, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtDetailsView, System.String> e)
        {
            if(e.ProposedValue != null)
            {
                foreach ( var mis in UpdatingEntity.Details )
                {
                    if (string.Equals(e.ProposedValue, mis.CodeContenant, StringComparison.OrdinalIgnoreCase) )
                    {
                        var result = Module.InstanceFor<ConditionnementUIService>().DonnerElement(mis.CondiId); // a ce stade, le code contenu n'a pas encore été affecté à mis
                        // The service result is merged before the success test, so a failed lookup
                        // is reported on this change as well.
                        e.BusinessResult.Merge(result);
                        if (result.IsSuccess && result.Value != null )
                        {
                            // The row's own Conditionnement volume is compared with the other
                            // detail's. A different volume, LotId or CondiId makes the shared code
                            // incompatible. The error is added once for each matching detail that
                            // conflicts.
                            if (e.EntityView.Conditionnement.Volume != result.Value.Volume ||
                                !GuidHelper.IsEqual(e.EntityView.LotId, mis.LotId) ||
                                !GuidHelper.IsEqual(e.EntityView.CondiId, mis.CondiId) )
                            {
                                e.BusinessResult.AddError(
                                       () => e.EntityView.CodeContenant,
                                       BusinessErrorKindsGestionCom.MiseBt.CodeContenantIncompatible,
                                       BusinessErrorResGestionCom.MiseBt.CodeContenantIncompatible,
                                       e.ProposedValue);
                            }
                        }
                    }
                }
            }
		}
		
		/// <summary>
		/// Applies only in cuve or ERP mode and only to a non-empty proposal. All selected contenus
		/// must share one millésime id. With items A (M1), B (M1) and C (M2), the change is
		/// cancelled at C, a message is shown and the loop stops. Items whose lookup fails or
		/// returns null are skipped.
		/// </summary>
		private void ListeContenuIdProperty_ItemsChanging(object sender, Lanlavik.Windows.Data.PropertyDescription.PrimitiveItemsChangingEventArgs<System.Guid> e)
		{
			if ( ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) &&
		             (e.ProposedItems != null) && (e.ProposedItems.Count > 0) )
            {
                // This starting value is replaced by the first loaded item, so it is never
                // compared itself.
                Guid? millesimeIdReference = Guid.Empty;
                bool premiereFoisBoucle = true;
                foreach (Guid item in e.ProposedItems)
                {
                    var result = Module.InstanceFor<ListeContenusUIService>().DonnerElement(item);

                    if ( this.CheckBusinessResult(result) && result.Value != null )
                    {
                        if (premiereFoisBoucle)
                        {
                            millesimeIdReference = result.Value.MillesimeId;
                            premiereFoisBoucle = false;
                        }
                        else
                        {
                            // The reference is read with GetValueOrDefault, so a null millésime
                            // reference is compared as Guid.Empty.
                            if (!millesimeIdReference.GetValueOrDefault().IsEqual(result.Value.MillesimeId))
                            {
                                e.CancelItems = true;
                                DialogBox.ShowMessage(Lanlavik.ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.MillesimeIncoherent"), System.Windows.MessageBoxButton.OK);
                                return;
                            }
                        }
                        // After a match, this reassigns the value the reference already holds.
                        millesimeIdReference = result.Value.MillesimeId;
                    }
                }
            }
		}
		
		/// <summary>
		/// Rebuilds the container list and the obtained product from the current contenus. An empty
		/// or null list only clears ProduitCuverieObtenuId and leaves ListeContenantId as it was.
		/// </summary>
		private void ListeContenuIdProperty_ItemsChanged(object sender, Lanlavik.Windows.Data.PropertyDescription.PrimitiveItemsChangedEventArgs<System.Guid> e)
		{
			if ( e.CurrentItems != null && e.CurrentItems.Count > 0 )
            {
                // The list is cleared first so that containers from a previous selection do not
                // remain.
                this.ListeContenantId.Clear();

                Guid? produitId = null;
                var resultFinale = new BusinessResult();
                foreach (Guid item in e.CurrentItems)
                {
                    // The out parameter replaces resultFinale on each pass. After the loop it
                    // therefore holds the last fetched result, or the first failing one because of
                    // the break below.
                    var contenu = Module.InstanceFor<ListeContenusUIService>().DonnerElement(item, out resultFinale);
                    if ( contenu != null && contenu.ContenantId != null )
                    {
                        this.ListeContenantId.Add( contenu.ContenantId.Value );
                        // The product comes from the first contenu that has a container. It stays
                        // unset while ProduitId comes back null, so a later contenu can still
                        // supply it.
                        if ( !produitId.HasValue )
                            produitId = contenu.ProduitId;
                    }

                    if ( !resultFinale.IsSuccess )
                        break;
                }
                this.CheckBusinessResult( resultFinale );

                
                // A missing VinAlcUtilise passes appellation id 0. Wine meant for champagne
                // elaboration never gets a ProduitCuverieObtenuId, even when a product was found.
                if ( produitId.HasValue && !VinAlcRules.EstVinDestineElaborationChampagne(VinAlcUtilise?.InaoAppelationId ?? 0)  )
                    this.ProduitCuverieObtenuId = produitId.Value;
                else
                    this.ProduitCuverieObtenuId = null;
            }
            else
            {
                this.ProduitCuverieObtenuId = null;
            }
		}
		
		/// <summary>
		/// LiesContenantId takes the ContenantId of the contenu selected in LiesContenuId. It falls
		/// back to Guid.Empty when the id is null or empty, when the lookup fails, or when the
		/// contenu has no container.
		/// </summary>
		private void LiesContenuIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtView, System.Nullable<System.Guid>> e)
		{
			if (!GuidHelper.IsNullOrEmpty(e.CurrentValue))
            {
                BusinessResult result;
                var liesContenu = Module.InstanceFor<ListeContenusUIService>().DonnerElement(e.CurrentValue.Value, out result);
                if(this.CheckBusinessResult(result) && liesContenu != null)
                {
                    if(!GuidHelper.IsNullOrEmpty(liesContenu.ContenantId))
                        this.LiesContenantId = liesContenu.ContenantId.Value;
                    else
                        this.LiesContenantId = Guid.Empty;
                }
                else
                {
                    this.LiesContenantId = Guid.Empty;
                }
            }
            else
            {
                this.LiesContenantId = Guid.Empty;
            }
		}
		
		/// <summary>
		/// Runs only when both depots are set and differ. An empty side, or the same depot on both
		/// sides, skips the check.
		/// </summary>
		private void VinObtenuDepotIdProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtView, System.Guid> e)
		{
			if (!GuidHelper.IsNullOrEmpty(this.ProduitUtiliseDepotId) && !GuidHelper.IsNullOrEmpty(e.ProposedValue)
                && !GuidHelper.IsEqual(this.ProduitUtiliseDepotId, e.ProposedValue))
            {
                BusinessResult resultat;
                // MemeEntrFisc is asked whether both depots of SocieteId share a fiscal entity.
                // The error is raised only when the answer is false and the call itself succeeded.
                if ( !this.Module.InstanceFor<StockDataProvider>()
                        .DepotSocieteUIService.MemeEntrFisc(this.SocieteId, this.ProduitUtiliseDepotId, e.ProposedValue, out resultat) &&
                     resultat.IsSuccess )
                {
                    // The violation is added to resultat before the merge, so it travels with any
                    // service messages.
                    resultat.EntitiesRef[e.EntityView.Entity].PropertiesRef[VinObtenuDepotIdProperty.Name].Violations.Add(
                        BusinessErrorKindsGestionCom.MiseBt.EntrFiscDifferents, 
                        BusinessViolationLevel.Error, 
                        BusinessErrorResGestionCom.MiseBt.EntrFiscDifferents);
                }
                
                // The merge runs whether the check passed or failed, so a service failure also
                // shows on the property.
                e.BusinessResult.Merge(resultat);
            }
		}
		
		/// <summary>
		/// Detail-row validation. The degree is recomputed only while validation has succeeded so
		/// far and the row has a ProduitObtenu.
		/// </summary>
		private void MisesBtDetailsViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBtDetails, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtDetailsView> e)
        {
            if  (e.BusinessResult.IsSuccess && e.EntityView.ProduitObtenu != null)
            {
                this.ReactualiserDegreVracAlcool();
            }

            if ( ApplicationRules.EstCuveOuERP(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif) )
            {
                foreach (MisesBtDetails d in this.UpdatingEntity.Details)
                {
                    if( !e.EntityView.Id.IsEqual(d.Id) && e.EntityView.CondiId.IsEqual(d.CondiId) && e.EntityView.LotId.IsEqual(d.LotId) )
                    {
                        e.BusinessResult.AddError(() => e.EntityView.CondiId,
                                                  BusinessErrorKindsGestionCom.MiseBt.DoublonConditionnementLot,
                                                  BusinessErrorResGestionCom.MiseBt.DoublonConditionnementLot);
                    }
                }
            }

        }
		
		/// <summary>
		/// For a VinAlcUtilise concerned by pure alcohol, this copies the row's ProduitObtenu
		/// degree onto the header Degre. A null or zero degree leaves Degre unchanged. Degre is
		/// assigned only when it differs, so an equal value causes no set.
		/// </summary>
		private void ProduitIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBtDetails, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtDetailsView, System.Guid> e)
		{
			if(VinAlcUtilise !=null)
            {
                if(VinAlcRules.EstConcerneParAlcoolPur(VinAlcUtilise.TypeVinAlcId.GetValueOrDefault(), VinAlcUtilise.QualiteAlcId, VinAlcUtilise.DematLibelleFiscal))
                {
                    if(e.EntityView.ProduitObtenu != null)
                    {
                        if(e.EntityView.ProduitObtenu.Degre.GetValueOrDefault() != default(double))
                        {
                            if(this.Degre != e.EntityView.ProduitObtenu.Degre.Value)
                            {
                                this.Degre = e.EntityView.ProduitObtenu.Degre.Value;
                            }
                        }
                    }
                }
            }
		}
		
		private void VinObtenuDepotIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtView, System.Guid> e)
		{
			// Outside editing mode, or when the EmplacementStockCave concept is hidden, the detail
			// views are left untouched.
			if (this.IsEditing && VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.EmplacementStockCave))
            {
                // Toggling rather than setting the value means each call changes it, whatever
                // state it was in before.
                foreach (MisesBtDetailsView det in this.Details)
                {
                    //On inverse la valeur pour la propriété DepotEmplacementDependOn afin de forcer a calculer la propriété dans la view de détails
                    det.DepotEmplacementDependOn = !det.DepotEmplacementDependOn;
                }
            }
		}
		
	}
}
namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    using Produit = Lanlavik.GC.GestionCom.Produits.Produit;
	public partial class MisesBtView
	{
		/// <summary>
		/// Prepares the product lookup filter: stock items with a barcode in inventory, limited to
		/// the wine/alcohol-and-bulk or premium family, with no conditionnement constraint.
		/// </summary>
		private void MisesBtView_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.GC.GestionCom.Produits.ProduitListeFilter> e)//BR-Lookup_Produit_003
        {
            // Defaults are applied first so that the assignments below override them.
            ProduitListeRules.InitialiserProduitListeFilterParDefaut(e.Params);
            e.Params.ConditionnementId = null;
            e.Params.TypeProduitListe = ProduitListeCst.TypeProduitListeEnum.StockAvecCodeBarreDansInventaire;
            e.Params.FiltreFamille = ProduitListeCst.FiltreFamille.VinAlcoolEtVracOuProduitPremiumFriand;

            // The filter uses the view's millésime only when VinAlcUtilise is millésimé and
            // MillesimeId is set. Otherwise the lookup is not limited by millésime.
            if (VinAlcUtilise != null && VinAlcUtilise.Millesime && !GuidHelper.IsNullOrEmpty(this.MillesimeId))
            {
                e.Params.MillesimeId = this.MillesimeId;
            }
            else
            {
                e.Params.MillesimeId = null;
            }
            // Both VinAlc filters become null when no VinAlcUtilise is set.
            e.Params.VinAlcIdCompatible = VinAlcUtilise?.Id;
            e.Params.VinAlcId = VinAlcUtilise?.Id;
        }
		
		/// <summary>
		/// Applies a product key chosen in the lookup to the view. IsSelectLookupProduit stays true
		/// during the work and is reset in finally even if an exception is thrown. A re-entrant
		/// call caused by the assignments below does nothing.
		/// </summary>
		private void ProduitUtiliseKeyProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, Lanlavik.GC.GestionCom.Stock.SaisieMisesBt.MisesBtView, Lanlavik.Data.EntityKey> e)
		{
			if (!this.IsSelectLookupProduit)
            {
                IsSelectLookupProduit = true;
                try
                {
                    // A null key falls back to the parent view's VinAlcVracUtiliseId, or to
                    // Guid.Empty when that is empty.
                    if (e.CurrentValue == null)
                    {
                        if (!GuidHelper.IsNullOrEmpty((this.ParentView as MisesBtUIView).VinAlcVracUtiliseId))
                        {
                            this.ProduitUtiliseId = (this.ParentView as MisesBtUIView).VinAlcVracUtiliseId;
                        }
                        else
                        {
                            this.ProduitUtiliseId = Guid.Empty;
                        }
                    }
                    else
                    {
                        BusinessResult resultatProduit;
                        // The product record is loaded from the key's "Id", and its result is
                        // passed to ThrowBusinessResult before any view property changes.
                        Produit produitUtilise = (Module.InstanceFor<ProduitDataProvider>().ProduitUIService).DonnerElement((Guid)e.CurrentValue["Id"], out resultatProduit);
                        ThrowBusinessResult(resultatProduit);

                        // A key carrying CondiId supplies millésime and cuvée itself. A null in
                        // the key clears the view's value if one is set: a key with no MillesimeId
                        // and a view on M1 gives MillesimeId = null.
                        if (e.CurrentValue["CondiId"] != null)
                        {
                            if (e.CurrentValue["MillesimeId"] != null)
                            {
                                if (!this.MillesimeId.IsEqual((Guid)e.CurrentValue["MillesimeId"]))
                                {
                                    this.MillesimeId = (Guid)e.CurrentValue["MillesimeId"];
                                }
                            }
                            else if (!GuidHelper.IsNullOrEmpty(this.MillesimeId))
                            {
                                this.MillesimeId = null;
                            }

                            if (e.CurrentValue["CuveeId"] != null)
                            {
                                if (!this.CuveeUtiliseId.IsEqual((Guid)e.CurrentValue["CuveeId"]))
                                {
                                    this.CuveeUtiliseId = (Guid)e.CurrentValue["CuveeId"];
                                }
                            }
                            else if (!GuidHelper.IsNullOrEmpty(this.CuveeUtiliseId))
                            {
                                this.CuveeUtiliseId = null;
                            }

                            this.ProduitUtiliseId = (Guid)e.CurrentValue["Id"];

                        }
                        else if (produitUtilise != null)
                        {
                            // A product that is not bulk wine or alcohol copies millésime and
                            // cuvée from its record. ProduitUtiliseId is then set and
                            // RenseignerProduitUtiliseKey is called with this view.
                            if (!String.Equals(produitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                            {
                                if (!this.MillesimeId.IsEqual(produitUtilise.MillesimeId))
                                {
                                    this.MillesimeId = produitUtilise.MillesimeId;
                                }
                                if (!this.CuveeUtiliseId.IsEqual(produitUtilise.CuveeId))
                                {
                                    this.CuveeUtiliseId = produitUtilise.CuveeId;
                                }

                                this.ProduitUtiliseId = (Guid)e.CurrentValue["Id"];
                                RenseignerProduitUtiliseKey(this);
                            }
                            else if (!this.ProduitUtiliseId.IsEqual((Guid)e.CurrentValue["Id"]))
                            {
                                if (!GuidHelper.IsNullOrEmpty(this.CuveeUtiliseId) && !this.FamArtUtilise.StockDetailCuvee)
                                {
                                    this.CuveeUtiliseId = null;
                                }

                                this.ProduitUtiliseId = (Guid)e.CurrentValue["Id"];
                            }
                        }

                        // Every non-null key ends by refreshing the unit price on e.EntityView,
                        // including keys whose product record came back null.
                        e.EntityView.MAJPrixUnitaire();
                    }
                }
                finally
                {
                    IsSelectLookupProduit = false;
                }
            }
		}
		
	}
}
