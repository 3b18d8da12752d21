/*
 * These handlers keep a habillage detail line consistent while it is being entered, and push each
 * relevant change to the module's nomenclature consumption view. Each handler receives the view
 * through the event arguments. Where the module exposes a NomencConsoView, the handler finds the
 * consumption line carrying this detail's Id and calls NotifierDonneeModifiee with a change kind
 * and the new value in that kind's argument slot. Most handlers act only while IsEditing. Some
 * also refresh the unit price, the degree, the used quantity or the apposition-only state.
 */
using System;
using System.Windows;
using System.Windows.Controls;


using Lanlavik.Data;
using Lanlavik.Data.Server;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Presentation;
using Lanlavik.Windows.Service.Runtime;

using Lanlavik.GC.Common.Parametre;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock;
using static Lanlavik.GC.GestionCom.Stock.Habillage;
using Lanlavik.Windows.Controls;

namespace Lanlavik.GC.GestionCom.Stock.SaisieHabillage
{
    /// <summary>
    /// Ajout de propriétés pour le produit utilisé et le produit habillé utilisés dans les triggers.
    /// </summary>
    public partial class HabillageDetailView : EntityViewBase<HabillageDetail>
    {
        #region Synchronisation

        /// <summary>
        /// A la création de la vue, on fabrique les clés du produit habillé et du produit utilisé.
        /// </summary>
        private static void HabillageDetailViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<HabillageDetail, HabillageDetailView> e)
        {
            // Keys are created only when missing, so keys set before initialization are kept. Both
            // RenseignerXxx calls run afterwards in every case, so they always see non-null keys.
            if (e.EntityView.ProduitUtiliseKey == null)
            {
                // The key is created from a new, empty ProduitListe instance.
                ProduitListe typeProduit = new ProduitListe();
                e.EntityView.ProduitUtiliseKey = EntityKey.Create(typeProduit);
            }

            if (e.EntityView.ProduitHabilleKey == null)
            {
                ProduitListe typeProduit = new ProduitListe();
                e.EntityView.ProduitHabilleKey = EntityKey.Create(typeProduit);
            }
            e.EntityView.RenseignerProduitHabilleKey(e.EntityView);
            e.EntityView.RenseignerProduitUtiliseKey(e.EntityView);
        }

        /// <summary>
        /// Unlike most handlers here, this one does not check IsEditing, so client changes from any
        /// trigger are propagated. It notifies only when the new value differs from the client
        /// already held by the matching line, which avoids echoing back a value the line already
        /// has.
        /// </summary>
        private static void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
                    <HabillageDetail, HabillageDetailView, Guid?> e)
        {
            // The consumption view is optional; when the module exposes none, the change stays
            // local.
            if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null)
            {
                // The line is looked up by this detail's Id; nothing is sent when no line matches.
                NomencConsoLigneView maLigne = (e.EntityView.Module as INomencConsoView).NomencConsoView.UneLigne(e.EntityView.Id);
                if (maLigne != null)
                {
                    if (!GuidHelper.IsEqual(e.CurrentValue, maLigne.ClientId))
                    {
                        (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id,
                             NomencConsoEnum.DonneeModifiee.Client,
                            null, null, null, null, null, null, null, null, e.EntityView.ClientId);
                    }
                }
            }
        }

        /// <summary>
        /// The new nomenclature id is sent in the sixth optional slot, and only when it differs
        /// from the line's NomencId.
        /// </summary>
        private static void NomencHabilleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, Guid?> e)
        {
            if (e.EntityView.IsEditing)
            {
                if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null)
                {

                    NomencConsoLigneView maLigne = (e.EntityView.Module as INomencConsoView).NomencConsoView.UneLigne(e.EntityView.Id);
                    if (maLigne != null)
                    {
                        if (!GuidHelper.IsEqual(e.CurrentValue, maLigne.NomencId))
                        {
                            (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id,
                                NomencConsoEnum.DonneeModifiee.Nomenclature,
                                null, null, null, null, null, e.EntityView.NomencHabilleId, null, null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An Id change is sent with no line lookup or comparison, and the new Id goes in the third
        /// optional slot.
        /// </summary>
        private static void IdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, Guid> e)
        {
            if (e.EntityView.IsEditing)
            {
                if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null)
                {
                    (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id,
                        NomencConsoEnum.DonneeModifiee.Habillage, null, null, e.EntityView.Id, null, null, null, null, null, null);
                }
            }
        }

        /// <summary>
        /// A lot change is sent whenever editing, without comparing it to the line. It uses the
        /// seventh slot, the same one the capsule handler uses, and the change kind tells the two
        /// apart.
        /// </summary>
        private static void CapsuleLotIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, Guid?> e)
        {
            if (e.EntityView.IsEditing)
            {
                if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null)
                {
                    (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id,
                        NomencConsoEnum.DonneeModifiee.CapsuleLot,
                        null, null, null, null, null, null, e.EntityView.CapsuleLotId, null, null);
                }
            }
        }

        private static void CapsuleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, Guid?> e)
        {
            if (e.EntityView.IsEditing)
            {
                if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null)
                {
                    NomencConsoLigneView maLigne = (e.EntityView.Module as INomencConsoView).NomencConsoView.UneLigne(e.EntityView.Id);
                    if (maLigne != null)
                    {
                        // This compares the view's current CapsuleId with the line's CapsuleId,
                        // rather than comparing the event's CurrentValue.
                        if (!GuidHelper.IsEqual(e.EntityView.CapsuleId, maLigne.CapsuleId))
                        {
                            (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id,
                                NomencConsoEnum.DonneeModifiee.Capsule,
                                null, null, null, null, null, null, e.EntityView.CapsuleId, null, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The container id is non-nullable and goes in the fifth slot.
        /// </summary>
        private static void CondiHabilleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, Guid> e)
        {
            if (e.EntityView.IsEditing)
            {
                if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null)
                {
                    NomencConsoLigneView maLigne = (e.EntityView.Module as INomencConsoView).NomencConsoView.UneLigne(e.EntityView.Id);
                    if (maLigne != null)
                    {
                        if (!GuidHelper.IsEqual(e.EntityView.CondiHabilleId, maLigne.CondiId))
                        {
                            (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id,
                                 NomencConsoEnum.DonneeModifiee.Contenant,
                                null, null, null, null, e.EntityView.CondiHabilleId, null, null, null, null);
                        }
                    }
                }
                // The price refresh sits outside the consumption-view checks, so it runs while
                // editing even when no consumption view or matching line exists.
                e.EntityView.MAJPrixUnitaire();
            }
        }
        /// <summary>
        /// The price refresh runs for every trigger and regardless of IsEditing. Only a change made
        /// by the user copies the vintage onto the habillé product, and only when that product's
        /// type matches PRODUIT_VIN_ALCOOL_VRAC, compared case-insensitively.
        /// </summary>
        private static void MillesimeUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, Guid?> e)
        {
            e.EntityView.MAJPrixUnitaire();

            if (e.PropertyChangeTrigger == PropertyChangeTrigger.ModifierUtilisateur)
            {
                if (e.EntityView.ProduitHabille != null && string.Equals(e.EntityView.ProduitHabille.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    // Assigning only on a difference avoids raising a needless change on
                    // ProduitHabille.
                    if (!GuidHelper.IsEqual(e.EntityView.ProduitHabille.MillesimeId, e.EntityView.MillesimeUtiliseId))
                    {
                        e.EntityView.ProduitHabille.MillesimeId = e.EntityView.MillesimeUtiliseId;
                    }
                }
            }

            //Mise à jour du degré utilisé si le champ degré est visible
            if (e.EntityView.DegreVisibilite == Visibility.Visible)
            {
                // The degree is looked up with the used product's own MillesimeId, not with the
                // MillesimeUtiliseId value that just changed.
                double degreUtilisee = e.EntityView.RecupererDegre(e.EntityView.ProduitUtilise, e.EntityView.VinAlcUtilise, e.EntityView.ProduitUtilise.MillesimeId);
                double? degreUtiliseeNullable = e.EntityView.Degre;
                // A null Degre compares unequal to any double, so a null degree is always
                // replaced. For example, null becomes 0 when RecupererDegre finds nothing.
                if (!(degreUtiliseeNullable == degreUtilisee))
                {
                    e.EntityView.Degre = degreUtilisee;
                }
            }
        }

        /// <summary>
        /// The result is 0 when vinAlc is null, when a vintaged VinAlc has no millesime id, or when
        /// no matching vintage row exists. Products of the bulk wine or alcohol type take the
        /// vintage row's degree or DegreNonMillesime. Other products take their own Degre, or 0 if
        /// it is unset. The produit argument is only read when vinAlc is non-null.
        /// </summary>
        private double RecupererDegre(Produit produit, VinAlc vinAlc, Guid? millesimeId)
        {
            double degre = 0;
            if (vinAlc != null)
            {
                if (string.Equals(produit.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    if (vinAlc.Millesime)
                    {
                        if (!GuidHelper.IsNullOrEmpty(millesimeId))
                        {
                            BusinessResult resultat;
                            // The vintage row is fetched by the pair of VinAlc id and millesime id
                            // through the module's ParametreComptaMatDataProvider.
                            // CheckBusinessResult is applied before the returned row is used.
                            VinAlcMillesime vinAlcMillime = this.Module.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription).VinAlcMillesimeUIService.DonnerElementParEntityKey(vinAlc.Id, millesimeId.Value, out resultat);
                            CheckBusinessResult(resultat);

                            if (vinAlcMillime != null)
                            {
                                degre = vinAlcMillime.Degre;
                            }
                        }
                    }
                    else
                    {
                        degre = vinAlc.DegreNonMillesime;
                    }
                }
                else if (produit.Degre.HasValue)
                {
                    degre = produit.Degre.Value;
                }
            }
            return degre;
        }

        /// <summary>
        /// A cuvée change only refreshes the unit price, whatever the trigger or editing state.
        /// </summary>
        private static void CuveeUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, Guid?> e)
        {
            e.EntityView.MAJPrixUnitaire();
        }

        /// <summary>
        /// Toggling apposition-only resynchronizes the line only while editing.
        /// </summary>
        private static void AppositionSeuleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, bool?> e)
        {
            if (e.EntityView.IsEditing)
            {
                e.EntityView.AppositionSeuleSynchronisation();
            }
        }

        private static void EmplacementUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
          <HabillageDetail, HabillageDetailView, Guid?> e)
        {
            if (e.EntityView.IsEditing)
            {
                // Reading .Value requires AppositionSeule to hold a value whenever a location
                // change happens during editing. The resync runs only in apposition-only mode.
                if (e.EntityView.AppositionSeule.Value)
                {
                    e.EntityView.AppositionSeuleSynchronisation();
                }
            }
        }

        private static void UniteStockUtiliseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, string> e)
        {
            if (e.EntityView.IsEditing)
            {
                // Same rule as for the used location: a stock-unit change resyncs only in
                // apposition-only mode.
                if (e.EntityView.AppositionSeule.Value)
                {
                    e.EntityView.AppositionSeuleSynchronisation();
                }
            }
        }

        private static void QtHabilleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
            <HabillageDetail, HabillageDetailView, double?> e)
        {
            if (e.EntityView.IsEditing)
            {
                // Used quantity is recomputed before notifying, so the consumption view receives a
                // state that is already consistent. No notification is sent while the quantity is
                // cleared to null.
                e.EntityView.RecalculerQtUtilisee();
                // The quantity goes in a tenth optional argument, one more than the other
                // notifications pass.
                if ((e.EntityView.Module as INomencConsoView).NomencConsoView != null && e.EntityView.QtHabille.HasValue)
                {
                    (e.EntityView.Module as INomencConsoView).NomencConsoView.NotifierDonneeModifiee(e.EntityView.Id,
                        NomencConsoEnum.DonneeModifiee.QuantiteConso,
                        null, null, null, null, null, null, null, null, null, e.EntityView.QtHabille.Value);
                }
            }
        }
        /// <summary>
        /// In apposition-only mode the habillé location is forced back to the used location, so the
        /// two always match. For example, picking X while the used location is Y resets it to Y.
        /// </summary>
        private static void EmplacementHabilleIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs
          <HabillageDetail, HabillageDetailView, Guid?> e)
        {
            if (e.EntityView.IsEditing)
            {
                if (e.EntityView.AppositionSeule.Value)
                {
                    e.EntityView.EmplacementHabilleId = e.EntityView.EmplacementUtiliseId;
                }
            }
        }

        #endregion
    }
}
