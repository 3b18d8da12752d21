/*
 * Runs an entry screen for stock reintegration vouchers by reacting to events raised by the base
 * class's item manager. The constructor subscribes the handlers, loads reference data, works out
 * column rights from visibility and stock settings, and then calls Manager.Add. When the user
 * navigates, the voucher is loaded from IReintegrationService, the product cache is filled for it,
 * and its comment is fetched on its own through the comment streaming service. Saving sends the
 * voucher and then the comment if it changed, and deleting removes the comment before the voucher.
 * The CommentaireModifie flag links the comment property handler to the save step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System;
using System.IO;
using System.Runtime.Serialization;
using Lanlavik.CFGIP.Common;
using Lanlavik.CFGIP.Common.StreamingSQL;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.Common.Parametre;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.ComptaMat;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock.SaisieReintegration;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Stock
{
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules;
    /// <summary>
    /// Edits ReintegrationUI items and keeps a navigation list of EnteteMvtListe rows whose entry
    /// type is set in the constructor.
    /// </summary>
    public class SaisieReintegrationModule : SaisieMetierUIItemModule<ReintegrationUI, ReintegrationUIView, EnteteMvtListe, EnteteMvtListeNavigationModule>, IStockProduit, ISaisieReintegrationModule
    {

        /// <summary>
        /// Stays null until FournisseurDonnee is first read. After that the same instance is reused
        /// for every exercise lookup.
        /// </summary>
        private ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        public SaisieReintegrationModule()
            : base(true) //le true spécifie que le gestionaire doit charger automatiquement le premier item
        {
            // The handlers are attached before Manager.Add at the end of the constructor, so the
            // item it creates is already covered by the save and delete logic.
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.DeleteCurrentItem += Manager_DeleteCurrentItem;
            // The handler is attached to the property description and not to one view. It acts on
            // the view passed in e.EntityView.
            ReintegrationView.DepotIdProperty.Changed += DepotIdProperty_Changed;

            // Any change to the comment raises the flag that Manager_SaveExecuted checks before it
            // sends the comment to the comment service.
            ReintegrationUIView.CommentaireProperty.Changed += CommentaireProperty_Changed;


            // Uses the same entry type as TypeSaisieMetier, so the list and the module agree on
            // which movement headers they show.
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.BonReintegration;
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieReintegrationForm.Commentaire");


            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;

            // Queues the cuvée notion and ParamStock services and loads them together before the
            // lookups below read from them.
            ChargerDonneesReferencesUtiles();

            BusinessResult brNotionCuvee;
            //Libelle de la colonne cuvée
            this.LibelleColonneCuvee = this.InstanceFor<NotionCuveeUIService>(NotionCuveeUIService.DefaultDescription).GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", Lanlavik.Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out brNotionCuvee);
            // A failed lookup is reported here, but LibelleColonneCuvee has already been assigned
            // whatever the call returned.
            this.CheckBusinessResult(brNotionCuvee);


            // Each column right comes from a visibility setting, which RightTypeHelper turns into
            // a RightType. Millesime and Capsule use the accounting-side settings, and Cuvee and
            // Lot use the commercial ones.
            this.ColonneMillesimeAccessibilite = Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(IdentifiantsVisibilitesComptaMat.Millesime).Visible);
            this.ColonneCuveeAccessibilite = Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.DonnerVisibiliter(IdentifiantsVisibilitesGestionCom.Cuvee).Visible);
            this.ColonneLotAccessibilite = Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(VisibiliteGestionComUIService.DonnerVisibiliter(IdentifiantsVisibilitesGestionCom.Lot).Visible);
            this.ColonneCapsuleAccessibilite = Lanlavik.Windows.Rights.RightTypeHelper.VisibilityToRightType(VisibiliteComptaMatUIService.DonnerVisibiliter(IdentifiantsVisibilitesComptaMat.Capsule).Visible);

            BusinessResult<ParamStock> bResParamStock = this.InstanceFor<ParamStockUIService>(ParamStockUIService.DefaultDescription).DonnerElement();
            // If ParamStock can't be read or is null, ColonnePUEntreeAccessibilite keeps the
            // default value of its enum.
            if (this.CheckBusinessResult(bResParamStock) && bResParamStock.Value != null)
            {
                // The unit entry price column can be edited only when stock valuation is on.
                // Otherwise it is hidden.
                if (bResParamStock.Value.ValorisationStock)
                    this.ColonnePUEntreeAccessibilite = Lanlavik.Rights.RightType.Modifiable;
                else
                    this.ColonnePUEntreeAccessibilite = Lanlavik.Rights.RightType.Masque;
            }

            Manager.Add();
        }


        public override void OnInitialized()
        {
            base.OnInitialized();
            // This runs after base initialization, once the VinAlc and FamArt services can be
            // queried.
            ColonneLotVisibilite = DeterminerLotVisibility();
        }

        /// <summary>
        /// Shows the lot column when the first VinAlc list, filtered with EstChampagne, uses custom
        /// lot handling. Failing that, it shows the column when lots are mandatory for the FamArt
        /// families linked to the second list, filtered with
        /// EstChampagneOuPourElaborationChampagne. If a service fails, its flag stays false.
        /// </summary>
        private Visibility DeterminerLotVisibility()
        {
            bool propositionLot = false;
            bool obligatoireLot = false;

            BusinessResult<IEnumerable<VinAlc>> resVinAlc = this.InstanceFor<VinAlcUIService>(UIAncServiceCacheBase<VinAlcUIService, Guid, VinAlc>.DefaultDescription).DonnerListe();

            if (CheckBusinessResult(resVinAlc) && resVinAlc.Value != null)
            {
                IEnumerable<VinAlc> listeVinAlcCharta = VinAlcRules.DonnerListeSelonAppellationINAO(resVinAlc.Value, VinAlcRules.EstChampagne, true);

                propositionLot = VinAlcRules.EstFamillesGestionDeLotPersonnalise(listeVinAlcCharta);

                // The family lookup runs only when custom lot handling is off, because either flag
                // alone is enough to show the column.
                if (!propositionLot)
                {
                    BusinessResult<IEnumerable<FamArt>> resFamArts = this.InstanceFor<FamArtUIService>(UIAncServiceCacheBase<FamArtUIService, Guid, FamArt>.DefaultDescription).DonnerListe();
                    if (CheckBusinessResult(resFamArts) && resFamArts.Value != null)
                    {
                        IEnumerable<VinAlc> listeVinAlcChampagnesElaboration = VinAlcRules.DonnerListeSelonAppellationINAO(resVinAlc.Value, VinAlcRules.EstChampagneOuPourElaborationChampagne, false);
                        obligatoireLot = FamArtRules.EstFamilleGestionDeLotObligatoire(FamArtRules.DonnerListeFamArtSelonListeVinAlc(resFamArts.Value, listeVinAlcChampagnesElaboration));
                    }
                }

            }

            return BoolToVisibility(propositionLot || obligatoireLot);
        }

        /// <summary>
        /// Empties the cached list requests on the commercial provider, lets each service add its
        /// reference data to that provider, and loads them all with a single ChargerDonneesRef
        /// call. Any failure is reported once, through brChargement.
        /// </summary>
        private void ChargerDonneesReferencesUtiles()
        {
            GestionComDataProvider dataPGC = this.InstanceFor<GestionComDataProvider>(GestionComDataProvider.DefaultDescription);
            ParametreComptaMatDataProvider dataPCM = this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription);
            StockDataProvider dataS = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription);
            ProduitDataProvider dataP = this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription);

            dataPGC.ViderRequetesCacheListe();

            dataP.FamArtUIService.AjouterDonneesRefACharger(dataPGC);


            dataPCM.VinAlcUIService.AjouterDonneesRefACharger(dataPGC);
            dataPCM.EntrFiscUIService.AjouterDonneesRefACharger(dataPGC);
            dataS.DepotUIService.AjouterDonneesRefACharger(dataPGC);
            dataS.DepotSocieteUIService.AjouterDonneesRefACharger(dataPGC);
            dataS.EntrepriseFacturanteUIService.AjouterDonneesRefACharger(dataPGC);

            // ParamStock is added with AjouterRequeteCache instead of AjouterDonneesRefACharger
            // like the others. It is read in the constructor through
            // ParamStockUIService.DonnerElement.
            dataS.ParamStockUIService.AjouterRequeteCache(dataPGC);


            dataS.NotionCuveeUIService.AjouterDonneesRefACharger(dataPGC);
            dataP.CompoCodeUIService.AjouterDonneesRefACharger(dataPGC);

            BusinessResult brChargement;
            dataPGC.ChargerDonneesRef(out brChargement);
            this.CheckBusinessResult(brChargement);
        }


        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Command bindings come from the shared CommandBindingSaisieMetier helper, so this
            // screen adds no commands of its own.
            this.CommandBindingSaisieMetier(e);
        }

        private void CommentaireProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ReintegrationUI, ReintegrationUIView, string> e)
        {
            this.CommentaireModifie = true;
        }

        /// <summary>
        /// Set by CommentaireProperty_Changed and cleared only after the comment is saved. If a
        /// comment save fails, the flag stays set and the next successful save sends the comment
        /// again.
        /// </summary>
        public bool CommentaireModifie { get; set; }

        /// <summary>
        /// Describes where comments are stored: the key column, the comment column, the table and
        /// the schema. The save, delete and load calls all build their parameters from it, so these
        /// four values must match the storage.
        /// </summary>
        public static CommentaireContexteUI InitialiserCommentaireContexte()
        {
            return new CommentaireContexteUI
            {
                NomChampCle = "ReintegrationId",
                NomChampCommentaire = "Commentaire",
                NomTable = "ReintegrationCommentaire",
                SchemaBDD = "GCGestCom"
            };
        }

        /// <summary>
        /// Stores the text under the comment field name and sends it keyed by mvtId. Failures are
        /// reported through CheckBusinessResult and are also returned, so callers can stop.
        /// </summary>
        internal BusinessResult SauverCommentaire(string commentaire, Guid mvtId)
        {
            BusinessResult br = new BusinessResult();

            // The parameter passes this stream on as InStream, so it stays open until the service
            // call inside the using block has returned.
            using (var memoryStream = new MemoryStream())
            {
                var commentaires = new Commentaires();

                var contexte = InitialiserCommentaireContexte();

                commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, commentaire);
                var parameter = CreerCommentaireStreamParameter(commentaires, memoryStream, contexte, mvtId);

                var response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.EnregistrerCommentaire(parameter);
                br.Merge(response.Br);
                this.CheckBusinessResult(br);
            }

            return br;
        }

        /// <summary>
        /// Sends an empty Commentaires object. Only the identifier built from mvtId tells the
        /// service which comment to remove.
        /// </summary>
        internal BusinessResult SupprimerCommentaire(Guid mvtId)
        {
            BusinessResult br = new BusinessResult();
            using (var memoryStream = new MemoryStream())
            {
                var commentaires = new Commentaires();

                var contexte = InitialiserCommentaireContexte();

                var parameter = CreerCommentaireStreamParameter(commentaires, memoryStream, contexte, mvtId);

                var response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.SupprimerCommentaire(parameter);
                br.Merge(response.Br);
                this.CheckBusinessResult(br);
            }

            return br;
        }

        /// <summary>
        /// Serializes the comment set, then rewinds the stream to 0 so the service reads it from
        /// the start. Without the rewind the position would sit at the end of the written data. The
        /// identifier map links the key column to the movement, for example "ReintegrationId" to
        /// mvtId.
        /// </summary>
        private static CommentaireStreamParameters CreerCommentaireStreamParameter(Commentaires commentaires, MemoryStream stream, CommentaireContexteUI contexte, Guid mvtId)
        {
            var serializer = new DataContractSerializer(typeof(Commentaires));
            serializer.WriteObject(stream, commentaires);
            stream.Position = 0;

            var parameters = new CommentaireStreamParameters()
            {
                IdentifiantsDescriptions = new Dictionary<string, object>() { { contexte.NomChampCle, mvtId } },
                NomTable = contexte.NomTable,
                SchemaBdd = contexte.SchemaBDD,
                InStream = stream
            };
            return parameters;
        }

        /// <summary>
        /// Writes the loaded comment into the current item. It must run after
        /// ChargerReintegrationParId, because it reads CurrentItem.Reintegration.Id. On failure the
        /// comment property is left unchanged.
        /// </summary>
        private BusinessResult ChargerCommentaire()
        {

            BusinessResult br = new BusinessResult();

            var resCommentaire = this.ChargerCommentaire(CurrentItem.Reintegration.Id);
            br.Merge(resCommentaire);

            if (!this.CheckBusinessResult(resCommentaire))
                return br;

            // Uses SetValueWithoutEdit, the same call used elsewhere in this class for values that
            // come back from the service.
            this.CurrentItem.SetValueWithoutEdit(ReintegrationUIView.CommentaireProperty, resCommentaire.Value);

            return br;
        }


        /// <summary>
        /// Asks for the comment by sending an empty value under the comment field name. The
        /// response stream is read and the response is disposed. Value stays null when the call
        /// fails, when no values come back, or when the stored value is null or empty.
        /// </summary>
        internal BusinessResult<string> ChargerCommentaire(Guid mvtId)
        {
            BusinessResult<string> br = new BusinessResult<string>();

            using (var memoryStream = new MemoryStream())
            {
                var commentaires = new Commentaires();

                var contexte = InitialiserCommentaireContexte();

                commentaires.ValeursCommentaires.Add(contexte.NomChampCommentaire, "");

                var parameter = CreerCommentaireStreamParameter(commentaires, memoryStream, contexte, mvtId);

                using ( var response = ServiceProviderHelper<ICommentaireStreamingService>.Instance.ChargerCommentaire(parameter))
                {
                    CommentairesResponse commentairesResponse = CommentairesStreamingHelper.LireReponse(response.Stream);

                    br.Merge(response.Br);
                    // The returned values are read only when the call succeeded and at least one
                    // entry came back.
                    if (this.CheckBusinessResult(br) && commentairesResponse.ValeursCommentaires.Count > 0)
                    {
                        if (!StringHelper.IsNullOrEmpty(commentairesResponse.ValeursCommentaires[contexte.NomChampCommentaire]))
                        {
                            br.Value = commentairesResponse.ValeursCommentaires[contexte.NomChampCommentaire].ToString();
                        }
                    }
                }
            }


            return br;

        }


        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Marks as selected the list row whose Id matches the voucher being edited.
            e.Selection = GuidHelper.IsEqual(e.Entity.Id, this.CurrentItem.Reintegration.Id);
        }

        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Navigation counts as done only when both the voucher and its comment load. Otherwise
            // e.Sucess stays unset and the handler returns early.
            if (!ChargerReintegrationParId(e.Entity.Id))
                return;

            BusinessResult brCommentaire = this.ChargerCommentaire();
            if (!this.CheckBusinessResult(brCommentaire))
                return;

            e.Sucess = true;
        }

        /// <summary>
        /// When DRM dematerialization is off, changing the depot clears AvecCompensation on the
        /// changed view. When it is on, the value is left as the user set it.
        /// </summary>
        private void DepotIdProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<Reintegration, ReintegrationView, Guid> e)
        {
            if (!EstDRMDematActivee())
                e.EntityView.AvecCompensation = false;
        }


        /// <summary>
        /// Removes the comment first. If that fails, the voucher is kept. The navigation row is
        /// removed only after the service has deleted the voucher, and nothing happens when there
        /// is no current item.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            if (this.CurrentItem != null)
            {
                BusinessResult brCommentaire = this.SupprimerCommentaire(this.CurrentItem.Reintegration.Id);
                if (!this.CheckBusinessResult(brCommentaire))
                    return;

                BusinessResult br = ServiceProviderHelper<IReintegrationService>.Instance.SupprimerReintegrationParId(this.CurrentItem.Reintegration.Id);

                if (this.CheckBusinessResult(br))
                {
                    Manager.SupprimerElementCourant();
                }

            }
        }


        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            if (e.Success)
            {
                e.Success = false;

                // The voucher is sent to the service only after the manager's own save step
                // succeeded; e.Success stays false unless the voucher and, if changed, its
                // comment are saved.
                BusinessResult<Reintegration> res = ServiceProviderHelper<IReintegrationService>.Instance.Sauver(this.CurrentItem.UpdatingEntity.Reintegration, ExoComptaNegociant);

                // If the save fails or returns no voucher, the handler returns with e.Success
                // still false and the list unchanged.
                if (this.CheckBusinessResult(res) && res.Value != null)
                {
                    // A new voucher adds a row to the navigation list and a modified one updates
                    // its row. Both rows are built from the voucher the service returned.
                    if (CurrentItem.IsAdded)
                    {
                        Manager.AjouterElement(DonnerEntiteNavigation(res.Value));
                    }
                    else if (CurrentItem.IsModified)
                    {
                        Manager.ModifierElement(DonnerEntiteNavigation(res.Value));
                    }

                    // Copies the piece number, the accounting and stock movement ids, and the
                    // system date assigned by the service back into the edited voucher.
                    CurrentItem.Reintegration.SetValueWithoutEdit(ReintegrationView.NrPieceProperty, res.Value.NrPiece);
                    CurrentItem.Reintegration.SetValueWithoutEdit(ReintegrationView.MvtComptaMatIdProperty, res.Value.MvtComptaMatId);
                    CurrentItem.Reintegration.SetValueWithoutEdit(ReintegrationView.MvtStockIdProperty, res.Value.MvtStockId);
                    CurrentItem.Reintegration.SetValueWithoutEdit(ReintegrationView.DtSystemeProperty, res.Value.DtSysteme);
                }
                else
                    return;

                if (CommentaireModifie)
                {
                    // Uses the id of the voucher the service returned, which is the key the
                    // comment is stored under.
                    BusinessResult brCommentaire = this.SauverCommentaire(this.CurrentItem.Commentaire, res.Value.Id);
                    if (!this.CheckBusinessResult(brCommentaire))
                        return;

                    CommentaireModifie = false;
                }

                e.Success = true;
            }
        }


        /// <summary>
        /// Follows the chain from the current voucher's EntrFisc to its ParamEntrFiscId and then to
        /// ParamEntrFisc.EstDematDRM. It returns false when any link is missing or any lookup
        /// fails.
        /// </summary>
        private bool EstDRMDematActivee()
        {
            bool retour = false;
            EntrFisc entrfisc = this.EntrFisc;
            if (entrfisc != null && entrfisc.ParamEntrFiscId.HasValue)
            {
                BusinessResult<ParamEntrFisc> resParamEntrFisc = this.ParametreComptaMatDataProvider.ParamEntrFiscUIService.DonnerElement(entrfisc.ParamEntrFiscId.Value);

                if (this.CheckBusinessResult(resParamEntrFisc) && resParamEntrFisc.Value != null)
                    retour = resParamEntrFisc.Value.EstDematDRM;

            }
            return retour;
        }

        /// <summary>
        /// Permet de convertir une réintégration en entité de liste de navigation
        /// </summary>
        /// <param name="reintegration">objet métier Reintegration</param>
        /// <returns>Une entité liste de navigation</returns>
        private static EnteteMvtListe DonnerEntiteNavigation(Reintegration reintegration)
        {
            return new EnteteMvtListe()
            {
                Dt = reintegration.Dt,
                Id = reintegration.Id,
                Libelle = reintegration.Commentaire,
                NrPiece = reintegration.NrPiece,
            };
        }

        /// <summary>
        /// Charge un bon de reintegration par id
        /// </summary>
        /// <param name="reintegrationId">Id de la reintegration</param>
        /// <returns>True si la reintegration a été chargé sans probléme </returns>
        private bool ChargerReintegrationParId(Guid reintegrationId)
        {
            // Replaces CurrentEntity with a new wrapper around the loaded voucher.
            // MoisPaiementTaxe is copied to the origin property only when it has a value. The
            // product cache is then loaded for the voucher. It returns true only if both loads
            // succeed, and CurrentEntity stays replaced even when the cache load fails.
            bool retour = false;

            BusinessResult<Reintegration> brReintegration = ServiceProviderHelper<IReintegrationService>.Instance.ChargerReintegrationParId(reintegrationId);
            if (this.CheckBusinessResult(brReintegration) && brReintegration.Value != null)
            {
                this.CurrentEntity = new ReintegrationUI { Reintegration = brReintegration.Value };

                if (brReintegration.Value.MoisPaiementTaxe.HasValue)
                    CurrentItem.SetValueWithoutEdit(ReintegrationUIView.MoisPaiementTaxeOrigineUIProperty, brReintegration.Value.MoisPaiementTaxe);

                BusinessResult brCharge;
                ProduitRequetesCache reqCachProduit = new ProduitRequetesCache();
                ReintegrationRules.AjouterRequeteCache(brReintegration.Value, reqCachProduit);
                this.InstanceFor<ProduitDataProvider>(ProduitDataProvider.DefaultDescription).ChargerCache(reqCachProduit, out brCharge);

                retour = this.CheckBusinessResult(brCharge);
            }

            return retour;
        }

        public override string CodeFonctionnaliteConsultation
        {
            // These codes identify the features checked for viewing, creating, editing, deleting
            // and printing reintegration vouchers.
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationConsultation; }
        }

        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationCreation; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationModification; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationSuppression; }
        }

        public override string CodeFonctionnaliteedition
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockReintegrationEdition; }
        }

        public override int NrPieceSaisieMetier
        {
            get
            {
                // Returns 0 when no voucher is loaded. Otherwise NrPiece must have a value,
                // because reading Value on an empty nullable throws InvalidOperationException.
                if (this.CurrentItem.Reintegration == null)
                {
                    return 0;
                }
                return this.CurrentItem.Reintegration.NrPiece.Value;
            }
        }

        public bool EstPreleveEnAcquitte
        {
            get
            {
                // A null PreleveEnAcquitte counts as false.
                if (this.CurrentItem.Reintegration.PreleveEnAcquitte.HasValue)
                    return this.CurrentItem.Reintegration.PreleveEnAcquitte.Value;
                else
                    return false;
            }
        }

        /// <summary>
        /// Finds the accounting exercise for the voucher's société, depot and date through
        /// FournisseurDonnee, and returns null when the lookup fails. The save step passes it to
        /// the service, and the voucher's Dt must be set by then.
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                ExoComptaMat date = null;
                BusinessResult<ExoComptaMat> bExoComptaNegoc = ExoComptaMatRules.DonnerExoComptaNegociant(this.CurrentItem.Reintegration.SocieteId, this.CurrentItem.Reintegration.DepotId, this.CurrentItem.Reintegration.Dt.Value, FournisseurDonnee);
                if (this.CheckBusinessResult(bExoComptaNegoc))
                {
                    date = bExoComptaNegoc.Value;
                }
                return date;
            }
        }

        private ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                if (_fournisseurDonnee == null)
                {
                    // Created on first use, with this module, and kept in the field.
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this); ;
                }
                return _fournisseurDonnee;
            }
        }

        protected override EtatFenetre GetInfosEtatFenetre
        {
            get
            {
                // The window state records the reintegration window and the société of the current
                // voucher. It records a null société when there is no current item.
                EtatFenetre etatFenetre = new EtatFenetre()
                {
                    FenetreId = CommonCst.Fenetre.BonReintegration,
                    SocieteId = this.CurrentItem?.Reintegration.SocieteId
                };
                return etatFenetre;
            }
        }

        public Rights.RightType ColonneMillesimeAccessibilite { get; set; }

        public Rights.RightType ColonneCuveeAccessibilite { get; set; }

        public Rights.RightType ColonneCapsuleAccessibilite { get; set; }

        public Rights.RightType ColonnePUEntreeAccessibilite { get; set; }

        public Rights.RightType ColonneLotAccessibilite { get; set; }

        /// <summary>
        /// Recomputed whenever the number of detail lines changes. The field can be edited only
        /// while the voucher has no lines: 0 lines gives Modifiable, 1 or more gives EnLecture. It
        /// is also read-only when no voucher or detail list exists.
        /// </summary>
        [Lanlavik.Data.DependOn("CurrentItem.Reintegration.Details.Count")]
        public Rights.RightType PreleverStockAcqAccessibilite
        {
            get
            {
                if (this.CurrentItem?.Reintegration?.Details != null)
                {
                    if (this.CurrentItem.Reintegration.Details.Count <= 0)
                    {
                        return Rights.RightType.Modifiable;
                    }
                    return Rights.RightType.EnLecture;
                }
                return Rights.RightType.EnLecture;
            }
        }

        /// <summary>
        /// SocieDepotEmplAccessibilite follows the same rule, so these header fields lock once the
        /// first detail line is added.
        /// </summary>
        [Lanlavik.Data.DependOn("CurrentItem.Reintegration.Details.Count")]
        public Rights.RightType SocieDepotEmplAccessibilite
        {
            get
            {
                if (this.CurrentItem?.Reintegration?.Details != null)
                {
                    if (this.CurrentItem.Reintegration.Details.Count <= 0)
                    {
                        return Rights.RightType.Modifiable;
                    }
                    return Rights.RightType.EnLecture;
                }
                return Rights.RightType.EnLecture;
            }
        }


        /// <summary>
        /// Shown only when DRM dematerialization is on and the detention code equals the suspended
        /// code, ignoring case. The depot, société and detention code are the inputs, so a change
        /// to any of them triggers a recalculation.
        /// </summary>
        [Lanlavik.Data.DependOn("CurrentItem.Reintegration.DepotId")]
        [Lanlavik.Data.DependOn("CurrentItem.Reintegration.SocieteId")]
        [Lanlavik.Data.DependOn("CurrentItem.Reintegration.DetentionDroitId")]
        public Visibility AvecCompensationVisibilite
        {
            get
            {
                if (this.EstDRMDematActivee() && string.Equals(this.CurrentItem.Reintegration.DetentionDroitId, ParametreCst.DetentionDroitCode.Suspendu, StringComparison.OrdinalIgnoreCase))
                {
                    return Visibility.Visible;
                }

                return Visibility.Collapsed;
            }
        }

        public Visibility ColonneLotVisibilite { get; set; }

        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return this.InstanceFor<ParametreComptaMatDataProvider>(ParametreComptaMatDataProvider.DefaultDescription); }
        }

        public string LibelleColonneCuvee { get; set; }

        /// <summary>
        /// Looks up the depot–société pair of the current voucher, then reads the EntrFisc
        /// referenced by it. It returns null when there is no voucher, when the pair is not found,
        /// when it has no EntrFiscId, or when either lookup fails.
        /// </summary>
        public EntrFisc EntrFisc
        {
            get
            {
                BusinessResult<EntrFisc> resEntree = new BusinessResult<EntrFisc>();
                BusinessResult<DepotSociete> resDepotSociete = new BusinessResult<DepotSociete>();

                if (this.CurrentItem?.Reintegration != null)
                {
                    resDepotSociete = this.InstanceFor<StockDataProvider>(StockDataProvider.DefaultDescription).DepotSocieteUIService.DonnerElementParEntityKey(this.CurrentItem.Reintegration.SocieteId, this.CurrentItem.Reintegration.DepotId);
                }

                // With no voucher loaded, resDepotSociete is still the empty result created above,
                // so its Value is null and nothing further is looked up.
                if (CheckBusinessResult(resDepotSociete) && resDepotSociete.Value != null && !GuidHelper.IsNullOrEmpty(resDepotSociete.Value.EntrFiscId))
                {
                    resEntree = ParametreComptaMatDataProvider.EntrFiscUIService.DonnerElement(resDepotSociete.Value.EntrFiscId.Value);
                    CheckBusinessResult(resEntree);
                }

                return resEntree.Value;
            }
        }

        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                return StockCst.IEnteteMvtSaisie.BonReintegration;
            }
        }

        /// <summary>
        /// Gives the depot and société of the voucher being edited. A current item with a loaded
        /// voucher must exist.
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get { return this.CurrentItem.Reintegration.DepotId; }
        }

        public Guid CurrentItemSocieteId
        {
            get { return this.CurrentItem.Reintegration.SocieteId; }
        }
    }
}
