using System;
using System.Collections.Generic;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Stock.Lots;
using Lanlavik.Windows.Data;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
	public partial class HabillageDetailView : EntityViewBase<HabillageDetail>
	{
		/// <summary>
		/// Handles the AppositionModeIdProperty's Changed event.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs{TEntity, TEntityView, TProperty}"/> instance containing the event data.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Réusinage généré.")]
        static partial void AppositionModeIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Lanlavik.GC.GestionCom.Stock.HabillageDetail, HabillageDetailView, string> e)
        {
            // Only acts while the view is being edited, so values loaded from storage are never
            // cleared or replaced here.
            if (e.EntityView.IsEditing)
            {
                // The mode is saved first because clearing CapsuleId below can change
                // AppositionModeId as a side effect; the saved value is put back afterwards.
                string ancienAppositionModeId = e.EntityView.AppositionModeId;
                if (e.EntityView.AppositionModeId == Lanlavik.GC.GestionCom.Stock.StockCst.AppositionModeCode.SansApposition)
                {   // Pas d'apposition
                    // On met à null la capsule et le lot de la capsule
                    if (!GuidHelper.IsEqual(e.EntityView.CapsuleId, Guid.Empty))
                        e.EntityView.CapsuleId = null;
                    // The capsule lot is cleared only when the mode is "no application"; in the
                    // other branches the lot is left unchanged.
                    if (!GuidHelper.IsEqual(e.EntityView.CapsuleLotId, Guid.Empty))
                        e.EntityView.CapsuleLotId = null;
                }
                else
                {
                    // On met à null la capsule de détail si son type est différent de celui du type d'apposition           
                    if (!GuidHelper.IsEqual(e.EntityView.CapsuleId, Guid.Empty))
                    {
                        if (e.EntityView.Capsule != null)
                        {
                            // A CRD mode rejects a back-label capsule, and every other mode
                            // accepts only a back-label capsule; the same rule is applied again to
                            // the proposed default further down.
                            if (e.EntityView.AppositionModeId == Lanlavik.GC.GestionCom.Stock.StockCst.AppositionModeCode.CRD)
                            {
                                if (e.EntityView.Capsule.TypeDeCapsule == ParametreCst.TypeCapsuleEnum.Contre_Etiquette)
                                    e.EntityView.CapsuleId = null;
                            }
                            else if (e.EntityView.Capsule.TypeDeCapsule != ParametreCst.TypeCapsuleEnum.Contre_Etiquette)
                            {
                                e.EntityView.CapsuleId = null;
                            }                           
                        }
                        // On met à null la capsule de détail si son contenance est différent de celle du conditionnement                        
                        if (e.EntityView.Capsule != null && e.EntityView.Capsule.Volume != null && e.EntityView.Capsule.Volume != 0 && e.EntityView.CondiUtilise != null && e.EntityView.CondiUtilise.Volume != e.EntityView.Capsule.Volume)
                        {
                            // A capsule volume that is null or zero counts as a wildcard and never
                            // causes the capsule to be cleared.
                            e.EntityView.CapsuleId = null;
                        }
                        // On met à null la capsule de détail si le signe d'alcool est différent de celui du conditionnement
                        if (e.EntityView.Capsule != null && e.EntityView.CondiUtilise != null && e.EntityView.Capsule.EstBib != e.EntityView.CondiUtilise.EstBib)
                        {
                            // A capsule is cleared when its bag-in-box flag differs from the one
                            // on the packaging in use.
                            e.EntityView.CapsuleId = null;
                        }
                    }
                    // On remet le mode d'apposition si il a été changé lors de l'unicité de la capsule de détail
                    if (ancienAppositionModeId != e.EntityView.AppositionModeId)
                    {
                        // Puts back the mode the user chose, which clearing the capsule may have
                        // overwritten, so the default lookup below uses the user's choice.
                        e.EntityView.AppositionModeId = ancienAppositionModeId;
                    }

                    // On recharge la capsule de détail par défaut si il n'y a pas déjà une capsule de détail
                    if (GuidHelper.IsEqual(e.EntityView.CapsuleId, Guid.Empty) && e.EntityView.CondiUtilise != null && e.EntityView.VinAlcUtilise != null)
                    {
                        Capsule capsuleDefault = null;
                        // CondiUtilise has already been checked for null above, so the 0 fallback
                        // is never reached here.
                        decimal contenance = e.EntityView.CondiUtilise != null ? e.EntityView.CondiUtilise.Volume : 0M;
                        bool estBib = e.EntityView.CondiUtilise.EstBib;
                        IList<Capsule> capsDefaut = null;
                        if (e.EntityView.AppositionModeId == Lanlavik.GC.GestionCom.Stock.StockCst.AppositionModeCode.Neutre)
                        {                            
                            Lanlavik.Data.BusinessResult result;
                            // Neutral capsules are chosen by type and exact volume only; wine
                            // colour and the bag-in-box flag play no part in this lookup.
                            capsDefaut = e.EntityView.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).CapsuleUIService.DonnerListeParType(Lanlavik.GC.GestionCom.Produits.CapsuleListeCst.TypeCapsuleListeEnum.Neutre, out result).FindAll(c => c.Volume == contenance);
                            // Raises any business error returned by the lookup before the result
                            // list is used.
                            e.EntityView.ThrowBusinessResult(result);
                            
                        }
                        else
                        {       
                            // On va chercher la capsule de détail à partir de : 
                            // - la contenance du conditionnement
                            // - la couleur de la capsule
                            // - le type d'apposition (CDR ou contre-étiquette)
                            // On recherche la couleur de la capsule à partir du vin
                            
                            Lanlavik.Data.BusinessResult result;
                            // The capsule colour comes from the wine type and quality.
                            // TypeVinAlcId.Value throws if the wine has no type set.
                            capsDefaut = e.EntityView.Module.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).CapsuleUIService.DonnerListeFiltreeSuivantListeCapsule(contenance, CapsuleRules.RenvoyerCouleurCapsule(e.EntityView.VinAlcUtilise.TypeVinAlcId.Value, e.EntityView.VinAlcUtilise.QualiteAlcId), estBib, out result);
                            e.EntityView.ThrowBusinessResult(result);
                        }
                        if (capsDefaut != null && capsDefaut.Count > 0)
                        {
                            // The first capsule in the returned order is proposed; an empty or
                            // null list leaves the capsule unset.
                            capsuleDefault = capsDefaut[0];
                        }
                        // On ne retient que les capsules d'apposition correspondant au type d'apposition sélectionné
                        if (capsuleDefault != null)
                        {
                          // The default is checked against the mode with the same rule as an
                          // existing capsule, so a default of the wrong kind is dropped rather
                          // than assigned.
                          if (e.EntityView.AppositionModeId == Lanlavik.GC.GestionCom.Stock.StockCst.AppositionModeCode.CRD)
                            {
                                if (capsuleDefault.TypeDeCapsule == Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Contre_Etiquette)
                             {
                                    capsuleDefault = null;
                                }
                            }
                            else
                            {
                                if (capsuleDefault.TypeDeCapsule != Lanlavik.GC.ComptaMat.Parametre.ParametreCst.TypeCapsuleEnum.Contre_Etiquette)
                             {
                                 capsuleDefault = null;
                             }
                         }
                     }
                     // When no capsule fits, CapsuleId stays empty and the user has to choose one
                     // by hand.
                     if (capsuleDefault != null)
                     {
                            e.EntityView.CapsuleId = capsuleDefault.Id;                                         
                        }
                   }
               }
           }
       }
   }
}
