/*
 * Runs the data-entry screen for stock repackaging moves, with one repackaging per item and its
 * consumption bill of materials shown alongside. When a header is picked in the navigation list,
 * the item is loaded through the streaming service and turned into a consumption view. That view
 * has a single line for the destination product, and each stored supply becomes a supply of that
 * line. Edits on that consumption line flow back into the repackaging: nomenclature and client as
 * they change, and supplies when the line validates. Save streams the edited entity to the
 * service, updates the navigation list and copies back the values the server assigned. Delete
 * removes the item through the service and then from the list.
 */
using System;
using System.Linq;
using System.Text;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.GC.GestionCom.Stock.SaisieReconditionnement;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.ServiceModel.Streaming;
using System.IO;
using Lanlavik.Windows;
using Lanlavik.GC.Common.Droits;
using Lanlavik.Data;
using System.Windows.Controls;
using Lanlavik.Windows.Controls;
using Lanlavik.GC.Common.Parametre;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Reporting;
using Lanlavik.GC.GestionCom.ProvenanceCst;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.GestionCom.Chai;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.GC.GestionCom.Stock.SaisieTransfertStockCommercialisable;
using Lanlavik.GC.GestionCom.Stock.SaisieParcAnciennete;
using Lanlavik.GC.GestionCom.ImportExport;
using Lanlavik.GC.ComptaMat.UI;
using Lanlavik.GC.GestionCom.Ventes;
using Lanlavik.GC.Common.Services;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Interfaces;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace Lanlavik.GC.GestionCom.Stock
{
    #region SaisieReconditionnementModule
    /// <summary>
    /// Classe <see cref="SaisieReconditionnementModule"/>.
    /// </summary>
    public class SaisieReconditionnementModule : SaisieMetierUIItemModule<ReconditionnementUI, ReconditionnementUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit, INomencConsoView
    {
        #region Champs

        /// <summary>
        /// Lookup vins et alcools déclenchée
        /// </summary>
        private LookupsVinAlcEnum _lookupVinAlcDeclenchee;

        #endregion Champs

        #region Constructeurs

        /// <summary>
        /// Attaches every handler before the final Add, so a new item created at construction is
        /// already covered by the sync and save logic.
        /// </summary>
        public SaisieReconditionnementModule()
        {
            // Starts on the destination lookup; the LookupVinAlcDeclenchee property lets other
            // code switch it to the origin lookup.
            this._lookupVinAlcDeclenchee = LookupsVinAlcEnum.LookupVinAlcDestination;

            // Uses the same entry type that TypeSaisieMetier returns, so the navigation list and
            // the module agree on which kind of movement they handle.
            this.Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.SaisieReconditionnement;

            this.Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieReconditionnementForm.Commentaire");

            // Loading an item goes through the navigation list: choosing a header raises this
            // event, and the handler fetches and builds the full item.
            base.Manager.OnNavigationChanged += new NavigationListeHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(this.Manager_OnNavigationChanged);

            base.Manager.OnNeedSelection += new NavigationListeSelectionHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(this.Manager_OnNeedSelection);

            this.Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(this.Manager_NeedCommandBindings);

            // These three subscriptions are made on static members of NomencConsoLigneView, so
            // every module instance receives every line's events; that is why each handler checks
            // which module the line belongs to before acting.
            NomencConsoLigneView.NomencConsoLigneViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView>>(this.NomencConsoLigneViewInstance_Validating);

            NomencConsoLigneView.NomencIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?>>(this.NomencIdProperty_Changed);
            NomencConsoLigneView.ClientIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?>>(this.ClientIdProperty_Changed);
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(this.Manager_SaveExecuted);
            this.Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(this.Manager_DeleteCurrentItem);

            // Opens the screen on a new, empty repackaging.
            this.Manager.Add();
        }

        #endregion Constructeurs

        #region Méthodes
        /// <summary>
        /// Validation de la consommation
        /// </summary>
        private void NomencConsoLigneViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<NomencConsoLigne, NomencConsoLigneView> e)
        {
            // Supplies are copied only from a line that is being edited and has no child in error;
            // otherwise the repackaging keeps its previous supplies.
            if (!e.IsChildInError && e.EntityView.IsEditing)
            {
                ReconditionnementView reconditionnementView = null;

                // The sender's module is cast rather than this one, because the handler is
                // static-wide; the cast gives null for any other module type, which is skipped,
                // so only lines of a repackaging screen whose Id equals the current
                // repackaging's Id are handled.
                if ((e.EntityView.Module as SaisieReconditionnementModule)?.CurrentItem?.Reconditionnement != null && e.EntityView.Id.IsEqual((e.EntityView.Module as SaisieReconditionnementModule).CurrentItem.Reconditionnement.Id))
                {
                    // The match works because loading gives the consumption line the repackaging's
                    // own Id, so only the destination line built for this item gets past the
                    // check.
                    reconditionnementView = (e.EntityView.Module as SaisieReconditionnementModule).CurrentItem.Reconditionnement;
                }

                // Gestion des retours fournitures
                if (reconditionnementView != null && reconditionnementView.ListeReconditionnementFourniture != null)
                {

                    // On commence par supprimer les anciennes fournitures de la partie Recons
                    if (reconditionnementView.ListeReconditionnementFourniture.Count > 0)
                    {
                        // Clearing first makes the supply list an exact copy of the line's
                        // supplies on every validation; without it, validating a line with two
                        // supplies twice would leave four rows.
                        reconditionnementView.ListeReconditionnementFourniture.Clear();
                    }

                    // Supplies without a product are skipped by the copy, so the repackaging can
                    // end up with fewer supplies than the line.
                    foreach (NomencConsoFournitureView fourniture in e.EntityView.Fourniture)
                    {
                        AlimenterReconditionnementFourniture(fourniture, reconditionnementView);
                    }
                }
            }
        }

        /// <summary>
        /// Alimente la fourniture de la saisie reconditionnement à partir de la saisie consommation
        /// </summary>
        /// <param name="fourniture">Fourniture</param>
        /// <param name="reconditionnementViewAValider">Saisie Recondi</param>
        private static void AlimenterReconditionnementFourniture(NomencConsoFournitureView fourniture, ReconditionnementView reconditionnementViewAValider)
        {
            // Both the source supply and the target repackaging are required; the copy has nowhere
            // to go without them.
            Requires.NotNull(fourniture, "fourniture");
            Requires.NotNull(reconditionnementViewAValider, "reconditionnementViewAValider");

            // A supply with no product adds no row at all, not even an empty one.
            if (fourniture.Produit != null)
            {
                // Add appends a fresh row to the repackaging's supply list and returns it for
                // filling.
                ReconditionnementFournitureView reconditionnementFournitureViewAValider = reconditionnementViewAValider.ListeReconditionnementFourniture.Add();

                // All field copies happen inside one BeginEdit/EndEdit bracket on the new row.
                reconditionnementFournitureViewAValider.BeginEdit();

                // Each field is assigned only when it differs from the source, so equal values are
                // never written again.
                if (!reconditionnementFournitureViewAValider.ProduitId.IsEqual(fourniture.ProduitId))
                {
                    reconditionnementFournitureViewAValider.ProduitId = fourniture.ProduitId;
                }

                if (reconditionnementFournitureViewAValider.Quantite != fourniture.Qt)
                {
                    reconditionnementFournitureViewAValider.Quantite = fourniture.Qt;
                }

                if (reconditionnementFournitureViewAValider.Pmpa != fourniture.Pmpa)
                {
                    reconditionnementFournitureViewAValider.Pmpa = fourniture.Pmpa;
                }

                if (reconditionnementFournitureViewAValider.QuantiteDispo != fourniture.QtDispo)
                {
                    reconditionnementFournitureViewAValider.QuantiteDispo = fourniture.QtDispo;
                }

                // The stock unit is the only field copied without a comparison first.
                reconditionnementFournitureViewAValider.UniteStockId = fourniture.UniteStockId;

                if (!reconditionnementFournitureViewAValider.LotId.IsEqual(fourniture.LotId))
                {
                    reconditionnementFournitureViewAValider.LotId = fourniture.LotId;
                }

                // The supply keeps the consumption supply's Id, and loading copies it back the
                // other way, so a supply has the same identity on both sides.
                if (!reconditionnementFournitureViewAValider.Id.IsEqual(fourniture.Id))
                {
                    reconditionnementFournitureViewAValider.Id = fourniture.Id;
                }

                if (!reconditionnementFournitureViewAValider.FournisseurId.IsEqual(fourniture.FournisseurId))
                {
                    reconditionnementFournitureViewAValider.FournisseurId = fourniture.FournisseurId;
                }

                if (!reconditionnementFournitureViewAValider.DepotId.IsEqual(fourniture.DepotId))
                {
                    reconditionnementFournitureViewAValider.DepotId = fourniture.DepotId;
                }

                if (!reconditionnementFournitureViewAValider.EmplacementId.IsEqual(fourniture.EmplacementId))
                {
                    reconditionnementFournitureViewAValider.EmplacementId = fourniture.EmplacementId;
                }

                // Closes the edit opened above once every field has been copied.
                reconditionnementFournitureViewAValider.EndEdit();
            }
        }

        /// <summary>
        /// Sur changement de la nomenclature,
        /// on associe la nomenclature à la saisie reconditionnement
        /// </summary>
        private void NomencIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            // Only edits on a line attached to this module update the current repackaging; changes
            // made during load, with no current item or no repackaging, are ignored.
            if (e.EntityView.IsEditing && object.ReferenceEquals(e.EntityView.Module, this) && this.CurrentItem != null && this.CurrentItem.Reconditionnement != null)
            {
                // The nomenclature is written only when it actually changes; setting the same Guid
                // again is skipped.
                if (!this.CurrentItem.Reconditionnement.NomenclatureId.IsEqual(e.EntityView.NomencId))
                {
                    this.CurrentItem.Reconditionnement.NomenclatureId = e.EntityView.NomencId;
                }
            }
        }

        /// <summary>
        /// Sur changement du client,
        /// on associe le client à la saisie reconditionnement
        /// </summary>
        private void ClientIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<NomencConsoLigne, NomencConsoLigneView, Guid?> e)
        {
            // Follows the same filter as the nomenclature handler: only edits on this module's own
            // line, with a current repackaging, reach the client sync.
            if (e.EntityView.IsEditing && object.ReferenceEquals(e.EntityView.Module, this) && this.CurrentItem != null && this.CurrentItem.Reconditionnement != null)
            {
                if (!this.CurrentItem.Reconditionnement.ClientId.IsEqual(e.EntityView.ClientId))
                {
                    this.CurrentItem.Reconditionnement.ClientId = e.EntityView.ClientId;
                }
            }
        }

        /// <summary>
        /// Sauvegarde du reconditionnement courant
        /// </summary>
        /// <param name="sender">instance qui declanche l'evenement</param>
        /// <param name="e">Argument de L'élément des données de base du bloc de commande pour lequel la commande a été déclenchée</param>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // When the save command did not succeed, no service call is made and nothing is
            // updated.
            if (e.Success)
            {
                bool estContexteChampagne = false;

                // The lookup delegate ignores the id it is given and returns the origin product's
                // already loaded VinAlc, so the origin product and its VinAlc must both be
                // present.
                bool estAppellationChampagne = VinAlcRules.EstAppellationChampagne(this.CurrentItem.Reconditionnement.ProduitOrigine.VinAlc.Id, vinAlcId => new BusinessResult<VinAlc> { Value = this.CurrentItem.Reconditionnement.ProduitOrigine.VinAlc }).Value;

                // The champagne context needs both conditions. For example, an active autonomous
                // cellar register module with a champagne appellation gives true, while a
                // champagne appellation with neither register module gives false.
                if ((Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif || Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif) && estAppellationChampagne)
                {
                    estContexteChampagne = true;
                }

                // The memory stream carries the serialized repackaging to the service and is
                // disposed when the save ends.
                using (MemoryStream streamWrite = new MemoryStream())
                {
                    // Along with the data stream, the service gets the stock available for the
                    // origin product at the chosen location, the threshold quantity, the software
                    // mode and the champagne flag.
                    ReconditionnementSauverParameters args = new ReconditionnementSauverParameters
                    {
                        InStream = streamWrite,
                        EstLogicielCuverie = UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielCuve,
                        QuantiteDisponible = this.CurrentItem.Reconditionnement.ProduitOrigine.DonnerStockDisponible(this.CurrentItem.Reconditionnement.EmplacementId),
                        QuantiteSeuil = this.CurrentItem.Reconditionnement.QuantiteSeuil,
                        EstContexteChampagne = estContexteChampagne
                    };
                    // The pending edits (UpdatingEntity) are serialized, then the position is
                    // rewound to zero; without the rewind the stream would be read from its end
                    // and look empty.
                    ReconditionnementStreamingHelper.Ecrire(CurrentItem.Reconditionnement.UpdatingEntity, streamWrite);
                    streamWrite.Position = 0;

                    // Appel du service de sauvegarde
                    StreamResponse streamResponse = ServiceProviderHelper<GestionCom.Stock.IReconditionnementStreamingService>.Instance.Sauver(args);

                    // A null response or a failed business result leaves the navigation list and
                    // the current view unchanged.
                    if (streamResponse != null && CheckBusinessResult(streamResponse.Br))
                    {
                        // The response stream holds the repackaging as saved, with the values the
                        // server assigned.
                        Reconditionnement reconditionnement = ReconditionnementStreamingHelper.Lire(streamResponse.Stream);

                        // A new item adds a header to the navigation list, and a modified one
                        // replaces its header; an item that is neither leaves the list as it is.
                        if ((this.CurrentItem).IsAdded)
                            this.Manager.AjouterElement(DonnerEntiteNavigation(reconditionnement));

                        else if ((this.CurrentItem).IsModified)
                            this.Manager.ModifierElement(DonnerEntiteNavigation(reconditionnement));

                        // The piece number, the accounting-movement id, the stock-movement id and
                        // the system date come from the saved entity and are written onto the
                        // current view through SetValueWithoutEdit.
                        this.CurrentItem.Reconditionnement.SetValueWithoutEdit(ReconditionnementView.NrPieceProperty, reconditionnement.NrPiece);

                        this.CurrentItem.Reconditionnement.SetValueWithoutEdit(ReconditionnementView.MvtComptaMatIdProperty, reconditionnement.MvtComptaMatId);

                        this.CurrentItem.Reconditionnement.SetValueWithoutEdit(ReconditionnementView.MvtStockIdProperty, reconditionnement.MvtStockId);

                        this.CurrentItem.Reconditionnement.SetValueWithoutEdit(ReconditionnementView.DtSystemeProperty, reconditionnement.DtSysteme);
                    }

                }
            }
        }

        /// <summary>
        /// Donner l'entité de navigation
        /// </summary>
        /// <param name="reconditionnement">Le reconditionnement</param>
        /// <returns>L'entité de navigation</returns>
        private static EnteteMvtListe DonnerEntiteNavigation(Reconditionnement reconditionnement)
        {
            // Builds the navigation-list header from the saved entity: date, Id, piece number and
            // a label.
            EnteteMvtListe enteteMvtListe = new EnteteMvtListe { Dt = reconditionnement.Dt, Id = reconditionnement.Id, NrPiece = reconditionnement.NrPiece };

            // The label is the comment cut to 50 characters. An 80-character comment keeps its
            // first 50; a comment of 50 characters or fewer, or an empty or null one, is used as
            // it stands.
            if (!string.IsNullOrEmpty(reconditionnement.Commentaire) && reconditionnement.Commentaire.Length > 50)
            {
                enteteMvtListe.Libelle = reconditionnement.Commentaire.Substring(0, 50);
            }
            else
            {
                enteteMvtListe.Libelle = reconditionnement.Commentaire;
            }

            return enteteMvtListe;
        }

        /// <summary>
        /// Suppression du reconditionnement courant
        /// </summary>
        /// <param name="sender">instance qui declanche l'evenement</param>
        /// <param name="e">Argument de L'élément des données de base du bloc de commande pour lequel la commande a été déclenchée</param>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // The service delete runs only when there is a current entity, and the list entry is
            // removed only if the service reports success. The delete uses the current
            // repackaging's Id.
            if (this.CurrentEntity != null && this.CheckBusinessResult(ServiceProviderHelper<IReconditionnementService>.Instance.SupprimerParId(this.CurrentItem.Reconditionnement.Id)))
                base.Manager.SupprimerElementCourant();
        }

        /// <summary>
        /// Chargement du reconditionnement sélectionné dans la liste de navigation
        /// </summary>
        /// <param name="sender">source de l'evenement</param>
        /// <param name="e">arguments de l'evenement</param>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, Lanlavik.Windows.Data.EntityViewBase<EnteteMvtListe>> e)
        {
            // This empty entity is only a placeholder; it is replaced on success and never shown
            // on failure.
            Reconditionnement reconditionnement = new Reconditionnement();

            ReconditionnementChargerParameters reconditionnementChargerParameters = new ReconditionnementChargerParameters { Id = e.Entity.Id };

            using (StreamResponse streamResponse = ServiceProviderHelper<GestionCom.Stock.IReconditionnementStreamingService>.Instance.Charger(reconditionnementChargerParameters))
            {
                // A successful load needs both a passing business result and a non-empty stream;
                // an empty stream counts as a failure even when the result passes.
                if (CheckBusinessResult(streamResponse.Br) && streamResponse.Length > 0)
                {
                    reconditionnement = ReconditionnementStreamingHelper.Lire(streamResponse.Stream);
                    e.Sucess = true;
                }
                else
                {
                    e.Sucess = false;
                }
            }

            // On failure the current item stays as it was.
            if (e.Sucess)
            {
                ReconditionnementUI reconditionnementUI = new ReconditionnementUI
                {
                    Reconditionnement = reconditionnement,
                };

                // This single line stands for the destination product of the repackaging.
                NomencConsoLigne NomencConsoLigne = new NomencConsoLigne();

                // The consumption header is initialized from the repackaging's company and depot.
                reconditionnementUI.Consommation = Lanlavik.GC.GestionCom.Stock.ReconditionnementRules.InitialiserConsommation(reconditionnementUI.Reconditionnement.SocieteId, reconditionnementUI.Reconditionnement.DepotId);

                // on constitue la partie destination de la nomenclature de consommation
                reconditionnementUI.Consommation.Ligne.Add(NomencConsoLigne);
                // Giving the line the repackaging's Id is what lets the validation handler
                // recognise it and copy its supplies back.
                NomencConsoLigne.Id = reconditionnementUI.Reconditionnement.Id;
                NomencConsoLigne.ProduitId = reconditionnementUI.Reconditionnement.ProduitDestination.Id;
                NomencConsoLigne.CondiId = reconditionnementUI.Reconditionnement.ProduitDestination.CondiId;
                // The destination quantity is cast explicitly to double for the line's Qt.
                NomencConsoLigne.Qt = (double)reconditionnementUI.Reconditionnement.QuantiteDestination;

                // on constitue la partie origine de la nomenclature de consommation
                foreach (ReconditionnementFourniture fourniture in reconditionnementUI.Reconditionnement.ListeReconditionnementFourniture)
                {
                    // Each stored supply becomes one supply of the destination line, which
                    // rebuilds the origin side of the consumption.
                    NomencConsoFourniture recondi = new NomencConsoFourniture();

                    // The supply is attached to the line before its fields are filled.
                    NomencConsoLigne.Fourniture.Add(recondi);
                    recondi.DepotId = fourniture.DepotId;
                    recondi.Id = fourniture.Id;
                    recondi.ProduitId = fourniture.ProduitId;
                    // These supply fields are copied back, matching what validation copies the
                    // other way.
                    recondi.Pmpa = fourniture.Pmpa;
                    recondi.EmplacementId = fourniture.EmplacementId;
                    recondi.Qt = fourniture.Quantite;
                    recondi.UniteStockId = fourniture.UniteStockId;
                    recondi.QtDispo = fourniture.QuantiteDispo;
                    recondi.LotId = fourniture.LotId;
                    recondi.FournisseurId = fourniture.FournisseurId;
                }

                // Making the built item current is what displays it.
                this.Manager.MoveCurrentTo(reconditionnementUI);
            }
        }

        #region Sélection navigation

        /// <summary>
        /// Sélectionne dans la liste de navigation l'élément correspondant au reconditionnement courant
        /// </summary>
        /// <param name="sender">source de l'evenement</param>
        /// <param name="e">arguments de l'evenement</param>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, Lanlavik.Windows.Data.EntityViewBase<EnteteMvtListe>> e)
        {
            // Marks as selected the navigation entry whose Id equals the current repackaging's Id;
            // entries that don't match are left as they are.
            if (e.Entity.Id.Equals(this.CurrentItem.Reconditionnement.Id))
            {
                e.Selection = true;
            }
        }
        #endregion

        #region Code fonctionnalité

        /// <summary>
        /// These five codes tie consultation, creation, modification, deletion and printing on this
        /// screen to the repackaging stock-move features.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockReconditionnementConsultation;
            }
        }

        public override string CodeFonctionnaliteCreation
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockReconditionnementCreation;
            }
        }

        public override string CodeFonctionnaliteModification
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockReconditionnementModification;
            }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockReconditionnementSuppression;
            }
        }

        public override string CodeFonctionnaliteedition
        {
            get
            {
                return IdentifiantsFonctionnalites.Stocks.MvtStockReconditionnementEdition;
            }
        }
        #endregion

        #region Raccourci clavier

        /// <summary>
        /// Implementation du wrapper de la commande sur le controle de raccourci clavier
        /// </summary>
        /// <param name="e">Evénément de comamnde</param>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Shortcut bindings are delegated entirely to the shared data-entry implementation.
            base.CommandBindingSaisieMetier(e);
        }
        #endregion
        #endregion Méthodes

        #region Propriétés

        /// <summary>
        /// Records which wine-and-spirits lookup, origin or destination, was last used.
        /// </summary>
        internal LookupsVinAlcEnum LookupVinAlcDeclenchee
        {
            get
            {
                return this._lookupVinAlcDeclenchee;
            }
            set
            {
                this._lookupVinAlcDeclenchee = value;
            }
        }

        #endregion Propriétés

        #region Implémentation de l'interface IsaisieStockModule

        /// <summary>
        /// Depot en entête du mouvement en cours de saisie
        /// </summary>
        public System.Guid CurrentItemDepotId
        {
            get
            {
                // Gives Guid.Empty when there is no current item; a current item is expected to
                // carry a repackaging.
                if (this.CurrentItem != null)
                {
                    return CurrentItem.Reconditionnement.DepotId;
                }
                else
                {
                    return System.Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Identifiant société en entête du mouvement en cours de saisie
        /// </summary>
        public System.Guid CurrentItemSocieteId
        {
            get
            {
                // Uses the same fallback as the depot: Guid.Empty when there is no current item.
                if (this.CurrentItem != null)
                {
                    return CurrentItem.Reconditionnement.SocieteId;
                }
                else
                {
                    return System.Guid.Empty;
                }
            }
        }

        /// <summary>
        /// Numéro de pièce du mouvement en cours de saisie
        /// </summary>
        public override int NrPieceSaisieMetier
        {
            get
            {
                // NrPiece.Value throws InvalidOperationException while the number is null, for
                // example on a new item before a save has assigned one.
                return this.CurrentItem.Reconditionnement.NrPiece.Value;
            }
        }

        /// <summary>
        /// Type de saisie du mouvement en cours de saisie
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                // Fixed to repackaging, the same value the constructor gives the navigation list.
                return StockCst.IEnteteMvtSaisie.SaisieReconditionnement;
            }
        }
        #endregion
        #region INomencConsoView Membres

        public NomencConsoView NomencConsoView
        {
            get
            {
                // Null when there is no current item; otherwise it is the consumption view built
                // at load time.
                return this.CurrentItem?.Consommation;
            }
        }

        /// <summary>
        /// Savoir si l'utilisateuur veut afficher les condis dans les grids ou pas
        /// </summary>
        public bool ModeAffichageCondi
        {
            get
            {
                // Conditionings are never shown in the grids on this screen.
                return false;
            }
        }

        /// <summary>
        /// SyntheseExpanded
        /// </summary>
        public bool SyntheseExpanded
        {
            get;
            set;
        }

        /// <summary>
        /// Message de suppression d'une ligne de nomenclature
        /// </summary>
        public string MsgSuppressionNomenclature
        {
            get
            {
                // Returns a resource key, not the message text itself.
                return "GestionCom.Stock.SaisieReconditionnementForm.ConfirmSupprNomenclature";
            }
        }
        #endregion

        #region Enumerés
        /// <summary>
        /// Enumérés des lookups vins et alcools de la destination
        /// </summary>
        public enum LookupsVinAlcEnum
        {
            /// <summary>
            /// The origin lookup is value 0 and the destination lookup is value 1, which is the
            /// constructor's default.
            /// </summary>
            LookupVinAlcOrigine = 0,
            LookupVinAlcDestination = 1
        }
        #endregion

    }
    #endregion
}
