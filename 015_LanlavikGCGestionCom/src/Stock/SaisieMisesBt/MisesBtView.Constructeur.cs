/*
 * Wires the bottling-entry view's reactions to field edits and shows a few of them. The
 * constructor subscribes Changed and Changing handlers on header fields, detail-line fields and
 * lookups, and sets the allowed alcohol degree range. The handlers shown here do four things: copy
 * the header degree onto detail lines, filter the obtained-product lookup for champagne-bound
 * wine, keep Dt equal to DtDebut, and keep the lees and packaging-loss volumes summing to
 * VolEcart. Changing handlers add errors to the proposed value's BusinessResult, while Changed
 * handlers update dependent fields after the fact.
 */
using Lanlavik.Data;
using Lanlavik.Data.Queries;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Contracts;
using Lanlavik.GC.Common.Entities;
using Lanlavik.GC.Common.Lookups.GlobalValue;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.Common.UIEntities.Lookup;
using Lanlavik.GC.ComptaMat.Parametre;
using VinAlc = Lanlavik.GC.ComptaMat.Parametre.VinAlc;
using Lanlavik.GC.ComptaMat.Produits;
using Lanlavik.GC.ComptaMat.Stock.Lookup;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Entities;
using Lanlavik.GC.GestionCom.Common;
using Lanlavik.GC.GestionCom.Common.Entities;
using Lanlavik.GC.GestionCom.Common.Extensions;
using Lanlavik.GC.GestionCom.GlobalValues;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Lookup;
using Lanlavik.GC.GestionCom.Produits.QueryBuilder;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Entities;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Stock.QueryBuilder;
using Lanlavik.GC.GestionCom.Stock.Rules;
using Lanlavik.GC.GestionCom.Stock.RulesContracts;
using Lanlavik.GC.GestionCom.Stock.SaisieMisesBt;
using Lanlavik.GC.GestionCom.Stock.UIEntities;
using Lanlavik.GC.UIContracts.Produits;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using Lanlavik.GC.Common.UIEntities.Lookup.GeographieLication;
using Lanlavik.GC.GestionCom.Stock.UIEntities.Lookup;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
	public partial class MisesBtView : EntityViewBase<MisesBt>
	{
		/// <summary>
		/// Every handler in this partial class runs only because it is subscribed here. Some
		/// properties, such as VinObtenuDepotId, VolLies and VolPerteEmb, get both a Changing
		/// handler that checks the proposed value and a Changed handler that updates other fields.
		/// </summary>
		public MisesBtView()
		{
			DtDebutProperty.Changed +=DtDebutProperty_Changed;
			DtProperty.Changed +=DtProperty_Changed;
			SocieteIdProperty.Changed +=SocieteIdProperty_Changed;
            ProduitUtiliseIdProperty.Changed += ProduitUtiliseIdProperty_Changed;
            ProduitObtenuIdProperty.Changed += ProduitObtenuIdProperty_Changed;
            ProduitUtiliseDepotIdProperty.Changed += ProduitUtiliseDepotIdProperty_Changed;
			VinObtenuDepotIdProperty.Changing += VinObtenuDepotIdProperty_Changing;
			ProduitUtiliseKeyProperty.Changed +=ProduitUtiliseKeyProperty_Changed;
			// Lookup Initialize handlers run before a lookup is shown, so they can fill the
			// lookup's filter parameters from the current entry.
			ProduitListeLookupModule.LookupEvents[ProduitUtiliseKeyProperty].Initialize += MisesBtView_Initialize;
            LotUtiliseIdProperty.Changed += LotUtiliseIdProperty_Changed;
            MillesimeIdProperty.Changed += MillesimeIdProperty_Changed;
            EmplacementUtiliseIdProperty.Changed += EmplacementUtiliseIdProperty_Changed;
			EmplacementLookupModule.LookupEvents[EmplacementUtiliseIdProperty].Initialize += MisesBtView_InitializeEmplacement;
            LotInteropLookupModule.LookupEvents[LotUtiliseIdProperty].Initialize += MisesBtView_LotUtiliseIdInitialize;
            MisesBtDetailsView.CondiIdProperty.Changed += CondiIdProperty_Changed;
            MisesBtDetailsView.QuantiteProperty.Changed += QuantiteProperty_Changed;
            VinObtenuDepotIdProperty.Changed += VinObtenuDepotIdProperty_Changed;
            PuUtiliseProperty.Changing += PuUtiliseProperty_Changing;
			MisesBtEcartsView.VolumeProperty.Changed += VolumeProperty_Changed;
			VolUtiliseProperty.Changed += VolUtiliseProperty_Changed;
			VolEnCaveProperty.Changed +=VolEnCaveProperty_Changed;
			VolRestantProperty.Changed +=VolRestantProperty_Changed;
			VolEcartProperty.Changed +=VolEcartProperty_Changed;
			VolAdditionProperty.Changed +=VolAdditionProperty_Changed;
			EcartIdParDefautProperty.Changed +=EcartIdParDefautProperty_Changed;
            DetailsProperty.DeleteItems += DetailsProperty_DeleteItems;
            MisesBtDetailsView.ProduitIdProperty.Changed += ProduitIdProperty_Changed;
            MisesBtDetailsView.MisesBtDetailsViewInstance.Validating += MisesBtDetailsViewInstance_Validating;
            ListeContenuIdProperty.ItemsChanged += ListeContenuIdProperty_ItemsChanged;
            ListeContenuIdProperty.ItemsChanging += ListeContenuIdProperty_ItemsChanging;
            MisesBtDetailsView.CodeContenantProperty.Changing+=CodeContenantProperty_Changing;
			HeureEnMinutesProperty.Changing+=HeureEnMinutesProperty_Changing;
            HeureEnMinutesProperty.Changed+=HeureEnMinutesProperty_Changed;
            MisesBtDetailsView.MisesBtDetailsViewInstance.Initialized+=MisesBtDetailsViewInstance_Initialized;
            VolLiesProperty.Changed += VolLiesProperty_Changed;
            VolLiesProperty.Changing += VolLiesProperty_Changing;
            VolPerteEmbProperty.Changed += VolPerteEmbProperty_Changed;
            VolPerteEmbProperty.Changing += VolPerteEmbProperty_Changing;
            LiesContenuIdProperty.Changed += LiesContenuIdProperty_Changed;
            EmbouteilleurIdProperty.Changing += EmbouteilleurIdProperty_Changing;
            Lanlavik.GC.Cuverie.Lookup.ProduitLookupModule.LookupEvents[ProduitCuverieObtenuIdProperty].Initialize += ProduitCuverieObtenuLookup_Initialize;
            DegreProperty.Changed += DegreProperty_Changed;
            // The degree is bounded by the VinAlcRules minimum and maximum, so values outside that
            // range are refused at entry.
            DegreProperty.MinValue = VinAlcRules.DegreAlcoolMinimumAdmis;
            DegreProperty.MaxValue = VinAlcRules.DegreAlcoolMaximumAdmis;
        }

        /// <summary>
        /// When the per-line degree is not shown, a newly created detail line takes the header
        /// degree. A null header degree becomes 0, so a line is never left without a value.
        /// </summary>
        private void MisesBtDetailsViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<MisesBtDetails, MisesBtDetailsView> e)
        {
            if (EstGestionDegreSurTireBoucheVisibilite() != System.Windows.Visibility.Visible)
            {
                e.EntityView.Degre = this.Degre.HasValue ? this.Degre.Value : 0;
            }
        }

        /// <summary>
        /// Mirrors the line initializer for lines that already exist. When the per-line degree is
        /// hidden, a header change is pushed to every current detail line, with null written as 0.
        /// If the per-line degree is visible, the lines keep their own values.
        /// </summary>
        private void DegreProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, double?> e)
        {
            if (EstGestionDegreSurTireBoucheVisibilite() != System.Windows.Visibility.Visible)
            {
                foreach (MisesBtDetailsView misesBtDetailsView in e.EntityView.Details)
                {
                    misesBtDetailsView.Degre = e.CurrentValue.HasValue ? e.CurrentValue.Value : 0;
                }
            }
        }

        #region Connexion des rubriques comptables du vin en cave
        /// <summary>
        /// Adds ids to e.Params.ListeVinAlcId, restricting the obtained-product lookup to
        /// compatible wine types. This happens only when a cellar-register module is active and the
        /// used wine's appellation passes the champagne test. When no used wine or appellation
        /// exists, 0 is tested instead. If either condition fails, the list is left untouched.
        /// </summary>
        private void ProduitCuverieObtenuLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProduitLookupFilter> e)
        {
            // En mode cave autonome et en mode cave : on vient permettre le choix du cercle de champagne et donc du type de crémant quand on a la bonne appellation
            if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
            {
                int? appellationId = this.VinAlcUtilise?.InaoAppelationId;
                if (VinAlcRules.EstVinDestineElaborationChampagne(appellationId is null ? 0 : (int)appellationId))
                {
                    BusinessResult<IEnumerable<Lanlavik.GC.ComptaMat.Parametre.VinAlc>> vinsAlcResult = this.Module.InstanceFor(VinAlcUIService.DefaultDescription).DonnerListeVisible();
                    // If the visible wine list cannot be loaded or is empty, CheckBusinessResult
                    // handles the failure and no ids are added.
                    if (CheckBusinessResult(vinsAlcResult) && vinsAlcResult.Value.IsNotNullOrEmpty())
                    {
                        // A wine type is kept only when MisesBtRules judges it compatible with the
                        // colour of the used wine.
                        e.Params.ListeVinAlcId.AddRange(vinsAlcResult.Value.Where(vinAlc => MisesBtRules.EstProduitObtenuCompatibleAvecCercleChampagne(vinAlc, this.VinAlcUtilise.CouleurId)).Select(vinAlc => vinAlc.Id));
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// While the start-date field is hidden, Dt follows DtDebut on every change, so both dates
        /// stay equal.
        /// </summary>
        private void DtDebutProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, DateTime?> e)
        {
            if (DtDebutVisibilite != System.Windows.Visibility.Visible)
            {
                Dt = DtDebut;
            }
        }

        /// <summary>
        /// Packaging loss cannot exceed the total gap VolEcart. For example, with VolEcart = 10, a
        /// proposed 12 gets an error, while exactly 10 is accepted.
        /// </summary>
        private void VolPerteEmbProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<MisesBt, MisesBtView, decimal> e)
        {
            if (e.ProposedValue > VolEcart)
            {
                e.BusinessResult.AddError(() => e.EntityView.VolPerteEmb, BusinessErrorKindsGestionCom.MiseBt.VolumeSuperieurEcart, BusinessErrorResGestionCom.MiseBt.VolumeSuperieurEcart);
            }
        }

        /// <summary>
        /// Same limit for lees: a proposed value above VolEcart records an error on VolLies.
        /// </summary>
        private void VolLiesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<MisesBt, MisesBtView, decimal> e)
        {
            if (e.ProposedValue > VolEcart)
            {
                e.BusinessResult.AddError(() => e.EntityView.VolLies, BusinessErrorKindsGestionCom.MiseBt.VolumeSuperieurEcart, BusinessErrorResGestionCom.MiseBt.VolumeSuperieurEcart);
            }
        }

        /// <summary>
        /// Keeps VolLies + VolPerteEmb = VolEcart by giving the remainder to lees. For example,
        /// with VolEcart = 10 and VolPerteEmb set to 3, VolLies becomes 7. The handler is skipped
        /// while the lees handler is itself updating VolPerteEmb; otherwise the two handlers would
        /// keep setting each other.
        /// </summary>
        private void VolPerteEmbProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, decimal> e)
		{
            if (Module.States.IsActive(EnChangementVolumeEcartLies) is false)
            {
                // The state is set before the assignment and cleared in finally, so it never stays
                // active if the setter throws.
                Module.States.Include(EnChangementVolumeEcartEmbouteillage);
                try
                {
                    // This assignment fires VolLiesProperty_Changed, which sees the embouteillage
                    // state active and returns without writing back.
                    VolLies = VolEcart - VolPerteEmb;
                }
                finally
                {
                    Module.States.Exclude(EnChangementVolumeEcartEmbouteillage);
                }
            }

        }

        /// <summary>
        /// Mirror of the loss handler: a new lees volume sets VolPerteEmb to VolEcart minus
        /// VolLies. For example, with VolEcart = 10 and VolLies = 4, VolPerteEmb becomes 6. The
        /// handler does nothing while the loss handler's state is active.
        /// </summary>
        private void VolLiesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MisesBt, MisesBtView, decimal> e)
        {
            if (Module.States.IsActive(EnChangementVolumeEcartEmbouteillage) is false)
            {
                Module.States.Include(EnChangementVolumeEcartLies);
                try
                {
                    VolPerteEmb = VolEcart - VolLies;
                }
                finally
                {
                    Module.States.Exclude(EnChangementVolumeEcartLies);
                }
            }
        }

        /// <summary>
        /// Named State instances, one for each direction of the lees/loss recalculation.
        /// </summary>
        private State enChangementVolumeEcartLies = new State("enChangementVolumeEcartLies");
        private State enChangementVolumeEcartEmbouteillage = new State("enChangementVolumeEcartEmbouteillage");
    }
}
