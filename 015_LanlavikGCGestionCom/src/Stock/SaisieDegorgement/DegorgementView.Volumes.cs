/*
 * Event handlers and helpers of the disgorgement view that keep its linked volumes consistent. A
 * change to the volume to disgorge updates the linked BVD volume from its percentage, then the
 * dosing return volume, then a stock label and the cost price. A change to the liqueur MCR volume
 * updates the dosing return, the dose label, a lone liqueur detail row and the dose. The BVD child
 * handlers convert between volume and percentage only on user input. The flags
 * _estVolumeLiqueurMCRDejaActualise and _estDoseDejaActualise are shared with the rest of the
 * class.
 */
using System;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.Resources;
using Lanlavik.GC.GestionCom.Stock;

namespace Lanlavik.GC.GestionCom.Stock.SaisieDegorgement 
{
	/// <summary>
	/// Classe de composant de vue pour l'entité <see cref="Lanlavik.GC.GestionCom.Stock.Degorgement"/>.
	/// </summary>
	public partial class DegorgementView : EntityViewBase<Lanlavik.GC.GestionCom.Stock.Degorgement>, Lanlavik.GC.GestionCom.Stock.SaisieDegorgement.IDegorgementView 
	{
        #region Initialisation

        /// <summary>
        /// Order matters here: the BVD volume is recomputed first because the dosing return volume
        /// is then derived from that new BVD volume and the liqueur MCR volume.
        /// </summary>
        private void VolumeADegorgeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, decimal?> e)
		{
		    // Volumes shown in the label are divided by 100, so a volume to disgorge of 1500 is
		    // shown as 15.
		    int coefDiviseurConversionEnLDL = 100;
            // Opens an edit on each child view only when none is open before assigning its volume;
            // the same pattern recurs in every handler below.
            if (!e.EntityView.DegorgementBVDLies.IsEditing)
			{
                e.EntityView.DegorgementBVDLies.BeginEdit();
			}
			// The BVD volume keeps its current percentage share of the new volume to disgorge.
			e.EntityView.DegorgementBVDLies.Volume = DegorgementRules.MettreAJourVolumeBVD(e.CurrentValue, e.EntityView.DegorgementBVDLies.PourcentageVolumeManipule).Value;
			if (!e.EntityView.DegorgementRetourDoseuse.IsEditing)
			{
                e.EntityView.DegorgementRetourDoseuse.BeginEdit();
			}
			e.EntityView.DegorgementRetourDoseuse.Volume = DegorgementRules.MettreAJourVolumeRetourDoseuse(e.EntityView.VolumeLiqueurMCR, e.EntityView.DegorgementBVDLies.Volume);
			
            // Cleared first so the label stays empty when the product or packaging is missing, the
            // lookup fails, the packaging volume is zero, or stock display is hidden.
            this.LibelleVolumeADegorge = String.Empty;
            if (!this.Produit.Id.IsNullOrEmpty() && !this.Produit.CondiId.IsNullOrEmpty() && (Module as SaisieDegorgementModule).StockADegorgerVisibilite == StockADegorgerVisibiliteEnum.Visible)
            {
                BusinessResult businessResult;

                var conditionnement = Module.InstanceFor<ConditionnementUIService>().DonnerElement(this.Produit.CondiId, out businessResult);

                if (CheckBusinessResult(businessResult))
                {
                    // A zero packaging volume leaves the label empty, since the stock figure would
                    // always be zero.
                    if (conditionnement != null && conditionnement.Volume != 0)
                    {
                        // The third argument is available stock: for example 200 bottles of
                        // packaging volume 75 give 15000 / 100 = 150; a null or negative bottle
                        // count shows 0.
                        e.EntityView.LibelleVolumeADegorge = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDegorgementForm.LibelleVolumeADegorger",
                        this.VolumeADegorge / coefDiviseurConversionEnLDL, UniteContenuHL, 
                        this.NbBouteillesDisponible != null && this.NbBouteillesDisponible >= 0 ? ((decimal)this.NbBouteillesDisponible * conditionnement.Volume) / coefDiviseurConversionEnLDL : (decimal?)0);
                    }
                }
            }
            // Runs last so the cost price uses the volumes updated above.
            CalculerPrixDeRevient();
		}

		/// <summary>
		/// The new liqueur volume comes from e.CurrentValue, while the BVD volume is read unchanged
		/// from the child view.
		/// </summary>
		private void VolumeLiqueurMCRProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, decimal?> e)
		{
		    if (!e.EntityView.DegorgementBVDLies.IsEditing)
		    {
		        e.EntityView.DegorgementBVDLies.BeginEdit();
		    }
		    if (!e.EntityView.DegorgementRetourDoseuse.IsEditing)
		    {
		        e.EntityView.DegorgementRetourDoseuse.BeginEdit();
		    }
		    e.EntityView.DegorgementRetourDoseuse.Volume = DegorgementRules.MettreAJourVolumeRetourDoseuse(e.CurrentValue, e.EntityView.DegorgementBVDLies.Volume);
            // The dose label is rebuilt on every change of liqueur volume.
            e.EntityView.LibelleVolumeDose = MajLibelleDose();
            //Si le volume a changé et qu'il n'y a qu'un seul LiqueurMCRDetail, alors on met le volume du LiqueurMCRDetail avec le nouveau volume
            if (VolumeLiqueurMCR != 0 && ListeDegorgementLiqueurMCRDetail.Count == 1)
            {
                // The flag is set before the detail volume is assigned and is not reset in this
                // method.
                _estVolumeLiqueurMCRDejaActualise = true;
                if (!ListeDegorgementLiqueurMCRDetail[0].IsEditing)
                {
                    ListeDegorgementLiqueurMCRDetail[0].BeginEdit();
                }
                // With a single detail row, that row receives the volume computed from the
                // entity's detail list and the new total.
                ListeDegorgementLiqueurMCRDetail[0].Volume = DegorgementRules.RenseignerVolumeNouveauDetail(base.Entity.ListeDegorgementLiqueurMCRDetail, VolumeLiqueurMCR.GetValueOrDefault()).Value;
            }
            //S'il y a des bouteilles à dégorger, on met à jour la dose
            if (NbBouteilles.HasValue && NbBouteilles > 0 && !_estDoseDejaActualise)
            {
                // The flag is raised before Dose is assigned so that, if setting Dose leads back
                // into this handler, this branch is skipped instead of recomputing the dose again.
                _estDoseDejaActualise = true;
                Dose = DegorgementRules.MettreAJourDose(e.CurrentValue, NbBouteilles.Value);
            }
            // Reset in every case so the next change of liqueur volume can update the dose again.
            _estDoseDejaActualise = false;
        }

		/// <summary>
		/// Copies the expander state into the current disgorgement settings so it is kept with
		/// them.
		/// </summary>
		private void ExpanderRetourDoseuseEstOuvertProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, bool> e)
		{
		    e.EntityView.ParamDegorgementActuels.ExpanderRetourDoseuse = e.EntityView.ExpanderRetourDoseuseEstOuvert;
		}

		private void ExpanderBVDEstOuvertProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, bool> e)
		{
		    e.EntityView.ParamDegorgementActuels.ExpanderBVD = e.EntityView.ExpanderBVDEstOuvert;
		}

		/// <summary>
		/// A new detail row without a product, in grouped addition mode, defaults to the product
		/// with code LIQEX, no lot and the view's depot; its volume is then prefilled.
		/// </summary>
		private void ListeDegorgementLiqueurMCRDetailProperty_AddItem(object sender, AddItemEventArgs<DegorgementLiqueurMCRDetailView> e)
		{
			BusinessResult businessResult;
            if (e.NewItem.ProduitId.IsNullOrEmpty() && TypeAddition == TypeAdditionEnum.Groupee)
            {
                var donneeProduitQuery = Module.InstanceFor<ProduitUIService>().DonnerElementParCode(ProduitCst.CodeProduitCst.LIQEX);
                var listeProduit = Module.InstanceFor<ProduitListeUIService>().DonnerElementParEntityKey(donneeProduitQuery.Id, out businessResult);

                if(CheckBusinessResult(businessResult))
                {
                    // An empty ProduitInfosListe is attached before the entity key is built from
                    // this product.
                    listeProduit.ProduitInfosListe = new ProduitInfosListe();
                    e.NewItem.BeginEdit();
                    e.NewItem.ProduitId = listeProduit.Id;
                    e.NewItem.LotId = null;
                    e.NewItem.DepotId = DepotId;
                    e.NewItem.ProduitKey = EntityKey.Create(listeProduit);
                }
            }
            // A null liqueur volume also passes this test, since null != 0 is true, and then the
            // total used is 0.
            if (VolumeLiqueurMCR != 0)
            {
                _estVolumeLiqueurMCRDejaActualise = true;
                e.NewItem.Volume = DegorgementRules.RenseignerVolumeNouveauDetail(base.Entity.ListeDegorgementLiqueurMCRDetail, VolumeLiqueurMCR.GetValueOrDefault()).Value;
                // When no volume remains to assign, the flag is lowered again so no update is
                // marked as done.
                if (e.NewItem.Volume == 0)
                {
                    _estVolumeLiqueurMCRDejaActualise = false;
                }
            }
		}
        #endregion
        #region BusinessValidation

		/// <summary>
		/// Rejects more destination bottles than bottles to disgorge, for example 520 against 500;
		/// no error is raised when either value is null. The error is attached to the destination
		/// view's NbBouteilles.
		/// </summary>
		private void NbBouteillesDegorgeesProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DegorgementDestination, DegorgementDestinationView, int?> e)
        {
            if ((NbBouteilles  < e.ProposedValue) && NbBouteilles != null && e.ProposedValue != null)
            {
                e.BusinessResult.AddError(() => e.EntityView.NbBouteilles, BusinessErrorKindsGestionCom.Degorgement.NbBouteillesADegorgerInferieurANbBouteillesDegorgees, BusinessErrorResGestionCom.Degorgement.NbBouteillesADegorgerInferieurANbBouteillesDegorgees);
            }
        }

        /// <summary>
        /// The loss volume is the lost bottle count times the packaging volume, e.g. 12 × 75 = 900,
        /// with no division by 100 unlike the label.
        /// </summary>
        private void NbBouteillesPertesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Degorgement, DegorgementView, int> e)
        {
            //MAJ Volume de la perte avec le nombre de bouteilles
            if (e.EntityView.Produit != null)
            {
                BusinessResult businessResult;

                // Nothing changes when the lookup fails or returns no packaging, so the previous
                // loss volume remains.
                var conditionnement = Module.InstanceFor<ConditionnementUIService>().DonnerElement(e.EntityView.Produit.CondiId, out businessResult);

                if (CheckBusinessResult(businessResult))
                {
                    if (conditionnement != null)
                    {
                        VolumePerte = e.CurrentValue * conditionnement.Volume;
                    }
                }
            }

        }
		#endregion

		#region Methodes

		/// <summary>
		/// Only user input recomputes the percentage; programmatic volume changes, such as the one
		/// made when the volume to disgorge changes, leave it alone, which stops volume and
		/// percentage from updating each other in a loop.
		/// </summary>
		private void VolumeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView, decimal?> e)
		{
		    if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInterface)
		    {
		        // The percentage is derived from the BVD volume, the parent's volume to disgorge
		        // and the reference rate of the linked BVD.
		        e.EntityView.PourcentageVolumeManipule = DegorgementRules.MettreAJourPourcentageBVDLies(e.EntityView.Volume, ((DegorgementView)e.EntityView.ParentView).VolumeADegorge, e.EntityView.TauxReferentielBVDLies);
		        if (!((DegorgementView)e.EntityView.ParentView).DegorgementRetourDoseuse.IsEditing)
		        {
		            ((DegorgementView)e.EntityView.ParentView).DegorgementRetourDoseuse.BeginEdit();
		        }
		        ((DegorgementView)e.EntityView.ParentView).DegorgementRetourDoseuse.Volume = DegorgementRules.MettreAJourVolumeRetourDoseuse(this.VolumeLiqueurMCR, e.CurrentValue);
		    }
		}

		/// <summary>
		/// Inverse of the handler above: a percentage typed by the user sets the BVD volume, then
		/// the dosing return volume follows from the new BVD volume.
		/// </summary>
		private void PourcentageVolumeManipuleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DegorgementBVDLies, DegorgementBVDLiesView, decimal> e)
		{
		    if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserInterface)
		    {
		        if (!e.EntityView.IsEditing)
		        {
		            e.EntityView.BeginEdit();
		        }
		        // this refers to the parent disgorgement view, so its volume to disgorge is the
		        // base of the percentage.
		        e.EntityView.Volume = DegorgementRules.MettreAJourVolumeBVD(this.VolumeADegorge, e.CurrentValue);
		        if (!((DegorgementView)e.EntityView.ParentView).DegorgementRetourDoseuse.IsEditing)
		        {
		            ((DegorgementView)e.EntityView.ParentView).DegorgementRetourDoseuse.BeginEdit();
		        }
		        ((DegorgementView)e.EntityView.ParentView).DegorgementRetourDoseuse.Volume = DegorgementRules.MettreAJourVolumeRetourDoseuse(this.VolumeLiqueurMCR, e.EntityView.Volume);
		    }
		}

		/// <summary>
		/// Récupère les taux référentiels pour les BVD Liés des dégorgements.
		/// </summary>
		/// <returns> le résultat de l'opération</returns>
		Lanlavik.Data.BusinessResult<IEnumerable<DegorgementTauxBVDLiesReferentiel>> DonnerTauxReferentielBVDLies()
		{
			// Returns the service result as is, with its business result, without checking it
			// here.
			return Module.InstanceFor<Lanlavik.GC.GestionCom.Stock.TauxReferentielBVDLiesDegorgementUIService>().DonnerListe();
		}

        /// <summary>
        /// Calcule de volume total du dégorgement d'origine (volume à dégorger + volume liqueur MCR).
        /// </summary>
        public decimal? CalculerVolumeTotalOrigine()
        {
            decimal? volumeADegorge = this.VolumeADegorge;
            decimal? volumeLiqueurMCR = this.VolumeLiqueurMCR;
            // Either value missing gives null instead of a partial sum; for example 600 and 24
            // give 624.
            if (!volumeADegorge.HasValue || !volumeLiqueurMCR.HasValue)
            {
                return null;
            }
            else
            {
                return volumeADegorge + volumeLiqueurMCR;
            }
        }

        public decimal? CalculerVolumeTotalDestination()
        {
            // Destination total = destination bottles × volume per bottle to disgorge, plus lees,
            // dosing return and loss. Example: 600 to disgorge over 400 bottles is 1.5 each, so
            // 300 destination bottles give 450. Any null operand, or NbBouteilles null, makes the
            // whole result null. A zero NbBouteilles is treated like a null one.
            return ((this.DegorgementDestination.NbBouteilles * (this.VolumeADegorge / (this.NbBouteilles == 0 ? null : this.NbBouteilles))) + this.DegorgementBVDLies.Volume + this.DegorgementRetourDoseuse.Volume) + VolumePerte;
        }
        #endregion
    }
}
