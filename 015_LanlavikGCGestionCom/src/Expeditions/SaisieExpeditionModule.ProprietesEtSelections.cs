#region using

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Lanlavik.Communication.Entity;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.Rights;
using Lanlavik.Reporting.UI;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Printing;
using Lanlavik.Windows.Reporting;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Data.Types;
using Lanlavik.GC.GestionCom.Expeditions.SaisieExpedition;
using Lanlavik.GC.GestionCom.Expeditions.ColisageExpedition;
using Lanlavik.GC.ComptaMat.Articles;
using Lanlavik.GC.GestionCom.Expeditions.SelectionExpedition;
using Lanlavik.GC.Common.UIEntities.Tiers;
using Lanlavik.GC.Cuverie.UIEntities.Gamme;
using Lanlavik.GC.GestionCom.Expeditions.FiltreTransferts;
using Lanlavik.GC.GestionCom.UIEntities.Expeditions;
using Lanlavik.GC.Common.ComptaMat;
using Lanlavik.GC.ComptaMat.ArchivageDocuments;
using Lanlavik.GC.Cuverie.UIEntities.Archivage;
using Lanlavik.GC.GestionCom.Tiers.TiersListeCC;
using Lanlavik.GC.GestionCom.Expeditions.OptimisationPort;
using Lanlavik.GC.GestionCom.Expeditions.RepartitionRemiseQuant;

#endregion

namespace Lanlavik.GC.GestionCom.Expeditions
{
    /// <summary>
    /// Classe Module de l'item ExpeditionUI
    /// Gère l'état du module, les zones disponibles (vues, confirmations, erreurs...) et les actions autorisées
    /// Gère le mapping entre les états de l'item et les vues du module, avec l'objet M
    /// Implémente une interface permettant de désactiver certaines actions
    /// </summary>
    public partial class SaisieExpeditionModule : UIItemModuleGC<ExpeditionUI, SaisieExpedition.ExpeditionUIView, ExpeditionListe, ExpeditionListeNavigationModule>, INotifySelectAllChanginOnColisage
    {
        #region Propriétés

        /// <summary>
        /// DocumentSélectionné
        /// </summary>
        public bool ExisteDocumentSelectionne {
            get {
                bool existeDocSel = false;

                // A null or empty document list gives false, so every Acces* property that depends
                // on it falls back to Available.
                if (CurrentItem.Documents != null && CurrentItem.Documents.Count > 0) {

                    // Stops at the first selected document; only existence matters, not how many
                    // are selected.
                    foreach (SelectionDocumentIdView docIdSelView in CurrentItem.Documents) {
                        if (docIdSelView.IsSelected) {
                            existeDocSel = true;
                            break;
                        }
                    }
                }
                return existeDocSel;
            }
        }

        public bool ExisteTitreMouvement {
            get {
                bool existeTitreMouvement = false;

                if (CurrentItem.Documents != null && CurrentItem.Documents.Count > 0) {

                    foreach (SelectionDocumentIdView docIdSelView in CurrentItem.Documents) {
                        // Null checks on Document and DocumentInformation come before the flag is
                        // read. A row without loaded information counts as not eligible.
                        if (docIdSelView.IsSelected && docIdSelView.Document != null 
                            && docIdSelView.Document.DocumentInformation != null && docIdSelView.Document.DocumentInformation.EstEligibleTitreMouvement) {
                            existeTitreMouvement = true;
                            break;
                        }
                    }
                }
                return existeTitreMouvement;
            }
        }

        /// <summary>
        /// Permet de savoir s'il s'agit de la première fois que l'on ouvre le colisage
        /// Ca permet la pré sélection automatique lorsqu'on vient sur l'onglet colisage
        /// </summary>
        private bool EstPremiereOuverturePalet {
            // Set and read elsewhere in this partial class. The value only marks whether the
            // pallets view has been opened before.
            get;
            set;
        }

        /// <summary>
        /// Permet de savoir s'il s'agit de la première fois que l'on ouvre le colisage
        /// Ca permet la pré sélection automatique lorsqu'on vient sur l'onglet colisage
        /// </summary>
        private bool EstPremiereOuvertureColisage {
            get;
            set;
        }

        /// <summary>
        /// Parametre Expédition
        /// </summary>
        public ParamExped ParamExpedition {
            get {
                BusinessResult businessResult;
                // No value is stored here: each read goes back to the service, and a failed
                // BusinessResult is thrown by ThrowBusinessResult before any value is returned.
                // Visibility getters can read this property several times per refresh.
                ParamExped paramExped =
                    InstanceFor<ParamExpedUIService>(
                        UIServiceEntityCacheBase<ParamExpedUIService, Guid, ParamExped>.DefaultDescription)
                        .DonnerElement(out businessResult);
                ThrowBusinessResult(businessResult);
                return paramExped;
            }
        }
        /// <summary>
        /// Détermine la visibilité de l'expander : Colis non Palettisés
        /// </summary>
        [DependOn("CurrentItem.ColisNonPalettises.IsEmpty")]
        public Visibility ExpanderColisNonPalVisibilite {
            get {
                // CurrentItem is tested first, so ColisNonPalettises is read only when an item
                // exists.
                if (CurrentItem == null || CurrentItem.ColisNonPalettises.IsEmpty) {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Colis sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonColis {
            get {

                if (CurrentItem != null
                    && (
                        (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                         || CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsEnCoursTraitement)))
                {
                    // The button needs both an allowed tab and the label printing setting.
                    // ParamExpedition is tested for null before its flag is read.
                    if (ParamExpedition != null && ParamExpedition.ImpEtiquColActif)
                        return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Colis sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonColis")]
        [DependOn("CurrentItem.OngletSelectionne")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonColis {
            get {
                // A hidden button always gives Nothing. Once visible, the documents-in-progress
                // tab is Enabled even without a selection, while the untreated tab needs a
                // selected document.
                if (VisibiliteBoutonColis == Visibility.Visible) {
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites) {

                        return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                    }
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsEnCoursTraitement) {
                        return RightType.Enabled;
                    }
                    // Only reached if the tab changed between the visibility test and this one.
                    // The visibility rule already limits the tab to the two cases above.
                    return RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Articles sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonArticles {
            get {

                if (CurrentItem != null
                    && (
                        (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                         || CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsTraites)))
                {
                    if (ParamExpedition != null && ParamExpedition.ImpEtiquArtActif)
                        return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Articles sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonArticles")]
        [DependOn("CurrentItem.OngletSelectionne")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonArticles {
            get {
                if (VisibiliteBoutonArticles == Visibility.Visible) {
                    // Both tabs that can show the button use the same rule: Enabled only with a
                    // selected document.
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites) {

                        return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                    }
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsTraites) {

                        return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                    }
                    return RightType.Available;
                }
                return RightType.Nothing;
            }
        }


        /// <summary>
        /// Détermine la visibilité du bouton Changer Tiers Livré
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonChangerTiersLivre {
            get {
                // This button ignores shipment settings; the tab alone decides.
                if (CurrentItem != null && CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Changer Tiers Livré sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonChangerTiersLivre")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonChangerTiersLivre {
            get {
                if (VisibiliteBoutonChangerTiersLivre == Visibility.Visible) {

                    return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Palettes sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonPalettes {
            get {

                if (CurrentItem != null
                    && (
                        (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                         || CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.PalettesNonChargees)))
                {
                    if (ParamExpedition != null && ParamExpedition.ImpEtiquPalActif)
                        return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Palette
        /// </summary>
        [DependOn("VisibiliteBoutonPalettes")]
        [DependOn("CurrentItem.OngletSelectionne")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonPalettes {
            get {
                if (VisibiliteBoutonPalettes == Visibility.Visible) {
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites) {

                        return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                    }
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.PalettesNonChargees) {
                        // On the unloaded pallets tab no document selection is required, so the
                        // button is always Enabled.
                        return RightType.Enabled;
                    }
                    return RightType.Available;
                }
                return RightType.Nothing;
            }
        }


        /// <summary>
        /// Détermine la visibilité du bouton Prépa Produit sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonPrepProduits {
            get {

                if (CurrentItem != null
                    && (
                        (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                         || CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsEnCoursTraitement)))
                {
                    if (ParamExpedition != null && ParamExpedition.ImpPrepProdActif)
                        return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Prépa Produit sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonPrepProduits")]
        [DependOn("CurrentItem.OngletSelectionne")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonPrepProduits {
            get {
                if (VisibiliteBoutonPrepProduits == Visibility.Visible) {
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites) {

                        return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                    }
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsEnCoursTraitement) {

                        return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                    }
                    return RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Prop Colisage sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonPropColisage {
            get {

                if (CurrentItem != null
                    && (
                        (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                         || CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsEnCoursTraitement)))
                {
                    if (ParamExpedition != null && ParamExpedition.ImpPropColActif)
                        return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Propo Colisage sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonPropColisage")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonPropColisage {
            get {
                if (VisibiliteBoutonPropColisage == Visibility.Visible) {
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites) {

                        return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                    }
                    if (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsEnCoursTraitement) {

                        return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                    }
                    return RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton AvisExped sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonAvisExped {
            get {

                // Both the tab and the ImpAvisExpActif setting must hold. ParamExpedition is
                // checked for null before its flag is read.
                if (CurrentItem != null && CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                    && ParamExpedition != null && ParamExpedition.ImpAvisExpActif) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton AvisExped sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonAvisExped")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonAvisExped {
            get {
                if (VisibiliteBoutonAvisExped == Visibility.Visible) {

                    return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton BordEx sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonBordExped {
            get {

                if (CurrentItem != null
                    && (
                        (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                         || CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsEnCoursTraitement)))
                {
                    if (ParamExpedition != null && ParamExpedition.ImpBordExpActif)
                        return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Bord Expéd sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonBordExped")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonBordExped {
            get {
                if (VisibiliteBoutonBordExped == Visibility.Visible) {

                    return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Optimisation du port
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccessibiliteBoutonOptimisationPort {
            get {
                // The access is derived from visibility: Nothing when hidden, otherwise Enabled
                // only with a selected document.
                if (VisibiliteBoutonOptimisationPort == Visibility.Visible) {
                    if (ExisteDocumentSelectionne) 
                        return RightType.Enabled;
                    return RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Optimisation du port sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public Visibility VisibiliteBoutonOptimisationPort {
            // Visible only on the untreated documents tab and only when some carrier has a zone
            // tariff. Each read of this property calls ExisteTarifTransporteur, which loads the
            // carrier list again.
            get {
                if (CurrentItem != null
                    && (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites)
                    && this.ExisteTarifTransporteur) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Répartition remise quantitative
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccessibiliteBoutonRepartitionRemiseQuantitative {
            get {
                if (VisibiliteBoutonRepartitionRemiseQuant == Visibility.Visible) {
                    if (ExisteDocumentSelectionne) 
                        return RightType.Enabled;
                    return RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Repartition remise quantitative sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public Visibility VisibiliteBoutonRepartitionRemiseQuant {
            get {
                // This button ignores shipment settings; it is visible on the untreated documents
                // tab only.
                if (CurrentItem != null
                    && (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites)) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }


        /// <summary>
        /// Détermine la visibilité du bouton Colisage sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonColisage {
            get {

                // Only the documents-in-progress tab shows the colisage button.
                if (CurrentItem != null && CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsEnCoursTraitement) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Permet de savoir s'il existe au moins un tarif de zone géographique chez un transporteur
        /// </summary>
        public bool ExisteTarifTransporteur {
            get {
                bool existeTarif = false;

                List<TransporteurExpedition> listTransporteurExped;
                BusinessResult businessResult;
                // Only carriers loaded with the Chargement kind are looked at.
                listTransporteurExped =
                   InstanceFor<TransporteurExpeditionUIService>(UIAncServiceCacheBase<TransporteurExpeditionUIService, Guid, TransporteurExpedition>.DefaultDescription)
                       .ChargerListeTransporteurExpeditionSuivantInfos(TiersCst.TransporteurChargementEnum.Chargement, out businessResult);

                // The search runs only on success. A failed result is still thrown afterwards by
                // ThrowBusinessResult, so a failure never returns false silently.
                if (businessResult.IsSuccess && listTransporteurExped != null && listTransporteurExped.Count > 0) {
                    foreach (TransporteurExpedition transporteur in listTransporteurExped) {
                        if (transporteur.FraisPort != null
                            && transporteur.FraisPort.ListeZoneGeographique != null
                            && transporteur.FraisPort.ListeZoneGeographique.Count > 0) {
                            // A single zone with at least one tariff is enough. The inner break
                            // leaves the zone loop, and the check below leaves the carrier loop.
                            foreach (ZoneGeographique zoneGeo in transporteur.FraisPort.ListeZoneGeographique) {
                                if (zoneGeo.ListeTarifZoneGeographique != null && zoneGeo.ListeTarifZoneGeographique.Count > 0) {
                                    existeTarif = true;
                                    break;
                                }
                            }
                            if (existeTarif) {
                                break;
                            }
                        }
                    }
                }


                // Called after the search, whatever its result. On success nothing is thrown and
                // existeTarif is returned.
                ThrowBusinessResult(businessResult);

                return existeTarif;
            }
        }
        /// <summary>
        /// Visibilité de l'onglet bon de transport
        /// </summary>
        public Visibility VisibiliteOngletBonTransport {
            get {
                // ParamExpedition is checked for null before its flag is read; the BonTransp
                // setting alone decides.
                if (ParamExpedition == null || !ParamExpedition.BonTransp) {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Bon de transport sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonBonTransport {
            get {

                // This button is visible on both the untreated documents tab and the transport
                // notes tab, whatever the settings.
                if (CurrentItem != null
                    && (
                        (CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                         || CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.BonsTransport)))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Bon de transport sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonBonTransport")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonBonTransport {
            get {
                if (VisibiliteBoutonBonTransport == Visibility.Visible) {

                    return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Modifier Document sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonModifierDocument {
            get {

                if (CurrentItem != null && CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Modifier Document sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonModifierDocument")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonModifierDocument {
            get {
                if (VisibiliteBoutonModifierDocument == Visibility.Visible) {

                    return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Packing List sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonPackingList {
            get {

                // ParamExpedition is checked for null before its flag is read, as in the other print buttons.
                if (CurrentItem != null && CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                && ParamExpedition != null && ParamExpedition.ImpPackLstActif) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Packing List sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonPackingList")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonPackingList {
            get {
                if (VisibiliteBoutonPackingList == Visibility.Visible) {

                    return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Titre de Mouvement sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonTitreMouvement {
            get {

                // Shown only when the application context reports the wine software flag, whatever
                // the shipment settings.
                if (CurrentItem != null && CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                    && UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Titre de Mouvement sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonTitreMouvement")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonTitreMouvement {
            get {
                if (VisibiliteBoutonTitreMouvement == Visibility.Visible) {

                    // Enabled only when at least one selected document is eligible for a movement
                    // title. With no selection, or a selection with no eligible document, the
                    // button stays Available. ExisteTitreMouvement already requires IsSelected, so
                    // the result equals ExisteTitreMouvement alone.
                    return (!ExisteDocumentSelectionne || (ExisteDocumentSelectionne && !ExisteTitreMouvement)) ? RightType.Available : RightType.Enabled;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton CMR sur les visualisations
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonCMR {
            get {

                if (CurrentItem != null && CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                && ParamExpedition != null && ParamExpedition.ImpCMRActif) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton CMR sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonCMR")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonCMR {
            get {
                if (VisibiliteBoutonCMR == Visibility.Visible) {

                    return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Impr. groupées sur les visualisations
        /// Si un paramètre d'expé est actif
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonImprGroupees {
            get {

                // Requires at least one configured print, via
                // ExisteAuMoinsUneImpressionParametree, besides the tab.
                if (CurrentItem != null
                    && CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.DocumentsPasTraites
                    && ExisteAuMoinsUneImpressionParametree) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Détermine l'accès du bouton Impr. Groupées sur les visualisations
        /// </summary>
        [DependOn("VisibiliteBoutonImprGroupees")]
        [DependOn("CurrentItem.Documents[AnyItems].IsSelected")]
        public RightType AccesBoutonImprGroupees {
            get {
                if (VisibiliteBoutonImprGroupees == Visibility.Visible) {

                    return ExisteDocumentSelectionne ? RightType.Enabled : RightType.Available;
                }
                return RightType.Nothing;
            }
        }

        /// <summary>
        /// Détermine la visibilité du bouton Modifier palettes
        /// </summary>
        [DependOn("CurrentItem.OngletSelectionne")]
        public Visibility VisibiliteBoutonModifierPalettes {
            get {

                // Shown only on the unloaded pallets tab; it has no matching access property here.
                if (CurrentItem != null
                    && CurrentItem.OngletSelectionne == ExpeditionCst.OngletExpeditionSelectionne.PalettesNonChargees) {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        /// <summary>
        /// Static: it depends only on the folder context option, not on the current item or tab.
        /// </summary>
        public static Visibility VisibiliteBoutonSSCC 
        {
		    get 
	        {	
                // The folder option alone decides visibility.
                if (UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeOptionCodeBarreEtiqSSCCActive)
                    return Visibility.Visible;

                return Visibility.Collapsed;
	        }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Sauve le module si il est enregistrable
        /// </summary>
        private void SauverModuleSiNecessaire()
        {
            // Saves only when the item reports itself recordable. Otherwise the call does nothing
            // and no save is attempted.
            if (CurrentItem.IsRecordable)
            {
                Manager.SaveExecutedDefault(this);
            }
        }

        #endregion
        /// <summary>
        /// Gestion des selections après navigation
        /// </summary>
        private void SelectionApresNavigation() {
            // The order is kept as written: colisages and unpalletised packages first, both under
            // the ColisageEnCourDeSelection guard, then documents and pallets. Selecting documents
            // changes Documents[AnyItems].IsSelected, and every Acces* property depends on that.
            SelectionnerColisages();
            SelectionnerColisNonPal();
            SelectionnerDocuments();
            SelectionnerPalettes();
        }

        /// <summary>
        /// Sélectionne les documents
        /// </summary>
        private void SelectionnerDocuments() {
            // FilteredCount and GetItemView work on the filtered view, so rows hidden by a filter
            // are never selected. An empty view selects nothing.
            for (int indexDoc = 0; indexDoc < CurrentItem.Documents.FilteredCount; indexDoc++) {
                CurrentItem.Documents.GetItemView(indexDoc).IsSelected = true;
            }
        }

        /// <summary>
        /// Met à jour la selection des colisages
        /// </summary>
        private void SelectionnerColisages() {
            try {
                // Raised before the loop so per-row selection changes can tell they come from this
                // bulk selection. NbColisagesSelectionne is then set once, after the loop.
                CurrentItem.ColisageEnCourDeSelection = true;
                // Iterates over the filtered view only, so hidden colisage rows stay unselected.
                for (int indexColis = 0; indexColis < CurrentItem.ColisageUI.FilteredCount; indexColis++) {
                    CurrentItem.ColisageUI.GetItemView(indexColis).IsSelected = true;
                }

                // Counts only rows flagged as the first line of a colisage, so a colisage spread
                // over several rows counts once. For example, 2 colisages shown on 5 rows give 2.
                CurrentItem.NbColisagesSelectionne =
                    CurrentItem.ColisageUI.SelectedItems.Count(p => p.EstPremiereLigneColisage == true);
            }
            finally {
                // Reset in finally so the flag never stays true when setting IsSelected or
                // counting throws. Otherwise the colisage selection handlers could keep treating
                // later changes as part of this bulk pass.
                CurrentItem.ColisageEnCourDeSelection = false;
            }
        }
        /// <summary>
        /// Met à jour la sélection des palettes
        /// </summary>
        private void SelectionnerPalettes() {
            // Pallets are selected without the ColisageEnCourDeSelection guard and without
            // updating a counter.
            for (int indexPalettes = 0; indexPalettes < CurrentItem.PalettisationsUI.FilteredCount; indexPalettes++) {
                CurrentItem.PalettisationsUI.GetItemView(indexPalettes).IsSelected = true;
            }
        }

        /// <summary>
        /// Met à jour la sélection des colis non palettisés
        /// </summary>
        private void SelectionnerColisNonPal() {
            try {
                CurrentItem.ColisageEnCourDeSelection = true;
                // Only filtered, visible unpalletised packages are selected.
                for (int indexColis = 0; indexColis < CurrentItem.ColisNonPalettises.FilteredCount; indexColis++) {
                    CurrentItem.ColisNonPalettises.GetItemView(indexColis).IsSelected = true;
                }


                // Same counting rule as for colisages: only first lines count, so 3 packages shown
                // on 7 rows give 3.
                CurrentItem.NbColNonPalSelectionnes =
                    CurrentItem.ColisNonPalettises.SelectedItems.Count(p => p.EstPremiereLigneColisage == true);
            }
            finally {
                // Same reset as in SelectionnerColisages: the flag must go back to false even when
                // selection fails.
                CurrentItem.ColisageEnCourDeSelection = false;
            }
        }
    }
}
