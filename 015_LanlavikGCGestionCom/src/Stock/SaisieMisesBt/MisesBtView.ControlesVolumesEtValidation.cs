using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.ToBeGenerated;
using Lanlavik.Windows.UIContext;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.GC.GestionCom.Stock.SaisieMisesBt
{
    public partial class MisesBtView : EntityViewBase<Lanlavik.GC.GestionCom.Stock.MisesBt>
    {
        /// <summary>
        /// Contrôle le lien entre le volume utilisé et le volume obtenu
        /// </summary>
        /// <param name="e"></param>
        private static void ControlerVolumes(EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, MisesBtView> e)
        {
            Nullable<decimal> volUtilise = e.EntityView.VolUtilise;
            // A null volume used is let through; only a value that is present and zero or negative
            // raises the error. GetValueOrDefault alone would also reject null, so HasValue is
            // needed.
            if (volUtilise.GetValueOrDefault() <= 0M && volUtilise.HasValue)
            {
                // CS5 1147 - Le volume utilisé doit être positif
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.MiseBt.VolumeUtilisePositif, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MiseBt.VolumeUtilisePositif);
            }

            // CS5 1147 - Le volume obtenu doit être strictement positif
            if (e.EntityView.VolObtenu <= 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.MiseBt.VolumeObtenuPositif, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MiseBt.VolumeObtenuPositif);
            }

            // CS5 1410 - Ecart impossible en multi contenant
            if (e.EntityView.VolEcart != 0 && e.EntityView.ListeContenantId.Count > 1)
            {
                // Unlike the other volume checks, this error goes through AddError rather than
                // being attached to the entity's violations.
                e.BusinessResult.AddError(BusinessErrorKindsGestionCom.MiseBt.EcartImpossibleMultiContenant, BusinessErrorResGestionCom.MiseBt.EcartEcartImpossibleMultiContenant);
            }

            // CS5 1147 - Le volume restant doit être strictement positif
            // sauf si on est en cuverie ou si le produit utilisé est de type bière
            //CS5 1747 - On autorise volume restant négatif ou nul pour les bières
            if (e.EntityView.VolRestant < 0 && (!UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve) && (e.EntityView.VinAlcUtilise == null || e.EntityView.VinAlcUtilise.TypeVinAlcId != ParametreCst.TypeVinAlcCode.Biere))
            {
                // CS5 1412
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.MiseBt.VolumeRestantPositif, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.MiseBt.VolumeRestantPositif);
                // Returning here skips the packaging alert-threshold check below, so a negative
                // remaining volume reports only this warning and never the threshold messages.
                return;
            }

            // CS5 992 - Message si le seuil est atteind
            if (e.EntityView.ProduitUtilise != null && !String.Equals(e.EntityView.ProduitUtilise.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase) &&
                e.EntityView.ArticleUtilise != null && e.EntityView.ArticleUtilise.SeuilAlerteGere)
            {
                // Stays null when the used product has no packaging id, and then the threshold
                // check is skipped.
                Conditionnement cond = null;
                if (!(GuidHelper.IsNullOrEmpty(e.EntityView.ProduitUtilise.CondiProduitId)))
                {
                    BusinessResult result;
                    cond = ((IObjectProvider)e.EntityView.Module).InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ConditionnementUIService.DonnerElement((Guid)e.EntityView.ProduitUtilise.CondiProduitId, out result);
                    // A failed packaging lookup is raised through ThrowBusinessResult instead of
                    // being merged into this validation's result.
                    e.EntityView.ThrowBusinessResult(result);
                }

                if (cond != null)
                {
                    BusinessResult businessResult;
                    // Calcul de la quantité utilisée pour la mise
                    double quantiteStockPrelev = StockRules.ConvVolumeVersQtStock(e.EntityView.VolRestant, e.EntityView.ArticleUtilise.UniteStockId, cond.Volume, cond.Code, 0, null, out businessResult);
                    // Merging before the IsSuccess test means a failed conversion, or any error
                    // added earlier in this method, prevents the threshold messages.
                    e.BusinessResult.Merge(businessResult);
                    // Si le résultat est superieur au seuil d'alerte, rien ne se passe
                    // Si le résultat est egal, on affiche un message
                    if (e.BusinessResult.IsSuccess && quantiteStockPrelev <= e.EntityView.ArticleUtilise.SeuilAlerte)
                    {
                        // The outer test already ensures quantity <= threshold, so equality gives
                        // the "threshold reached" warning and anything below gives the "threshold
                        // exceeded" one. Both are added at Warning level.
                        if (quantiteStockPrelev == e.EntityView.ArticleUtilise.SeuilAlerte)
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Stock.SeuilAlerteAtteint, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.SeuilAlerteAtteint, e.EntityView.ProduitUtilise.Code);
                        }
                        else // Au dela, on affiche un message qui va empecher la validation
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.Stock.SeuilAlerteDepasse, BusinessViolationLevel.Warning, BusinessErrorResGestionCom.Stock.SeuilAlerteDepasse, e.EntityView.ProduitUtilise.Code);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Contrôle le lien entre le volume ecart et le volume consommé
        /// </summary>
        /// <param name="e"></param>
        private static void ControlerVolumesEcart(EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, MisesBtView> e)
        {
            // On émet une erreur si le VVE a un écart et si il est de type bière
            if (e.EntityView.VolEcart != 0 && e.EntityView.VinAlcUtilise != null)
            {
                // Checked only when there is a loss and the wine/alcohol is set, so a null
                // VinAlcUtilise never raises this error.
                if (e.EntityView.VinAlcUtilise.TypeVinAlcId == ParametreCst.TypeVinAlcCode.Biere)
                {
                    e.BusinessResult.AddError(BusinessErrorKindsGestionCom.MiseBt.EcartImpossibleBiere, BusinessErrorResGestionCom.MiseBt.EcartImpossibleBiere);
                }
            }

            // CS5 1147 - Le volume d'ecart doit être positif
            if (e.EntityView.VolEcart < 0)
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.MiseBt.VolumeEcartPositif, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MiseBt.VolumeEcartPositif);
            }

            // CS5 1147 - Le volume d'ecart doit être egal a la somme du volume de perte de contenant et du volume de lies
            if (e.EntityView.VolEcart != e.EntityView.VolPerteEmb + e.EntityView.VolLies)
            {
                // Equality is exact: the loss must equal packaging loss plus lees to the last
                // decimal, e.g. 12.5 = 10 + 2.5, and a loss of 0 requires both parts to sum to 0.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(BusinessErrorKindsGestionCom.MiseBt.EcartNonReparti, BusinessViolationLevel.Error, BusinessErrorResGestionCom.MiseBt.EcartNonReparti);
            }
        }

        /// <summary>
        /// Lance les contrôles isacuve suivants
        /// - Contrôle des donnéees cuverie.
        /// </summary>
        /// <param name="e"></param>
        private static void ControlerIsacuve(EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, MisesBtView> e)
        {
            Lanlavik.GC.GestionCom.Stock.MisesBt mbt = e.EntityView.UpdatingEntity;
            // Receives the cellar-software flag and lees volume from the view, so these rules are
            // evaluated against the same context as the volume checks.
            e.BusinessResult.Merge(Lanlavik.GC.GestionCom.Stock.MisesBtRules.ControlerDonneesCuverie(mbt, UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve, e.EntityView.VolLies));
        }

        /// <summary>
        /// Contrôle la compatibilité des familles
        /// </summary>
        /// <param name="e"> Objet contenant l'évènement de validation de la vue </param>
        private static void ControlerFamille(EntityInstancePropertyValidatingEventArgs<MisesBt, MisesBtView> e)
        {
            MisesBt mbt = e.EntityView.UpdatingEntity;
            // FD103 - on le lit car on l'actualise a chaque modif. FD117 si € et FD111 + 113 etc
            if (e.EntityView.VinAlcUtilise != null && VinAlcRules.EstAncienneFamilleVCI(e.EntityView.VinAlcUtilise))
            {
                // Only a warning, tied to ProduitUtiliseId so it is shown on the used product
                // field.
                e.BusinessResult.AddWarning(() => mbt.ProduitUtiliseId, BusinessErrorKindsComptaMat.VinAlc.VinAlcNonCompatible, BusinessErrorResComptaMat.VinAlc.AncienneFamilleVCINonAutorise);
            }
        }

        #region general
        /// <summary>
        /// Runs every check in a fixed order on the same result, so all violations are gathered
        /// together. The remaining-volume return only shortens ControlerVolumes, not the checks
        /// after it.
        /// </summary>
        private static void MisesBtViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<Lanlavik.GC.GestionCom.Stock.MisesBt, MisesBtView> e)
        {
            ControlerDate(e);
            ControlerDateSaisieCampagneEtDrm(e);
            ControlerSocieteDepotEmplacement(e);
            ControlerDepots(e);
            ControlerEmbouteilleur(e);
            ControlerInformationsARenseigner(e);
            ControlerVolumes(e);
            ControlerVolumesEcart(e);
            ControlerIsacuve(e);
            ControlerFamille(e);
        }
        #endregion

    }

}
