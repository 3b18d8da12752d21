/*
 * Holds the state and setup steps of the touch-screen ticket entry module. InitialiserSaisie
 * prepares the customer display and the connected scale once for the session. For each new ticket,
 * InitialiserDocumentUI stamps the till's company, seller, collaborator and business-day date. It
 * then calls InitialiserSuivantParametrageCaisse to apply the walk-in customer, price category and
 * quick-article characteristic values from the till parameters of SiteCaisseId.
 * InitialiserDocDetailUI gives each new line the depot tied to the ticket's site and company. The
 * getters and MAJMontantTTCUI read and update CurrentItem, the ticket being edited, so they only
 * act once a document exists.
 */
#pragma warning disable 109
#region Using Directives
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Touch;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Tiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.TPV.Afficheurs;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Reglements;
using Lanlavik.GC.GestionCom.TPV.Catalogue;

#endregion

#pragma warning restore 109

namespace Lanlavik.GC.GestionCom.TPV
{
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    
    /// <summary>
    /// Module de saisi des ticket.
    /// </summary>    
    public partial class SaisieTicketModule : SaisieDocumentVenteModuleBase
    {
        /// <summary>
        /// Visibilité des caractéristiques non visible.
        /// </summary>
        [DependOn("CurrentItem.ListeValeurFiltreCatalogue.Count")]
        public Visibility EstCaracNonVisible
        {
            // Returns Visible when there is no ticket or its characteristic value list is empty,
            // the exact opposite of EstCaracVisible, so only one of the two panels shows. For
            // example, with three filter values it returns Collapsed.
            get
            {
                if(CurrentItem == null || CurrentItem.ListeValeurFiltreCatalogue.Count <= 0)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Visibilité des caractéristiques visible.
        /// </summary>
        [DependOn("CurrentItem.ListeValeurFiltreCatalogue.Count")]        
        public Visibility EstCaracVisible
        {
            // Mirror of EstCaracNonVisible: Collapsed when there is no ticket or no characteristic
            // value, Visible as soon as the list holds at least one entry.
            get
            {
                if(CurrentItem == null || CurrentItem.ListeValeurFiltreCatalogue.Count <= 0)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
                
        /// <summary>
        /// DEVISE COURANTE
        /// </summary>
        /// <value>La devise courante.</value>
        public Devise DeviseCourante
        {
            // Each read asks the cached currency service again. The result is null when the
            // business check fails or the service returns no currency, so callers must handle
            // null.
            get
            {
                Devise laDevise = null;
                BusinessResult resultDevise;
                Devise deviseCourante = InstanceFor<DeviseUIService>(UIAncServiceCacheBase<DeviseUIService, string, Devise>.DefaultDescription).DonnerDeviseCourante(out resultDevise);
                if(CheckBusinessResult(resultDevise) && deviseCourante != null)
                    laDevise = deviseCourante;
                return laDevise;
            }
        }
        
        /// <summary>
        /// SYMBOLE DE LA DEVISE COURANTE
        /// </summary>
        /// <value>Le symbole de la devise courante.</value>
        public string SymboleDevise
        {
            get {
                // Falls back to an empty string rather than null when no current currency can be
                // found.
                Devise laDevise = DeviseCourante;
                return laDevise != null ? laDevise.Symbole : string.Empty;
            }
        }

        
        /// <summary>
        /// Only acts when the till's price category type is AchatPrix. Because &amp;&amp; binds
        /// tighter than ||, the test reads Count &gt; 1 || (Count == 1 &amp;&amp; code filled). A
        /// ticket with one empty line passes, while one line holding an article raises the
        /// ChangementCategTarifRemiseLigne business error.
        /// </summary>
        private void ControlerChangementCategTarifaire()
        {
            // Parameters are read per till site. The return of CheckBusinessResult is not used, so
            // IsSuccess and a non-null Value are tested again just below.
            BusinessResult<ParamGenCaisse> result = this.TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
            CheckBusinessResult(result);
            if(result.IsSuccess && result.Value != null && result.Value.TypeCategTarifaire == TPVCst.TypeCategTarifaireEnum.AchatPrix)
            {
                if(CurrentItem.Details.Count > 1 || CurrentItem.Details.Count == 1 && !string.IsNullOrEmpty(CurrentItem.Details.CurrentItem.CodeArticle))
                {
                    CheckBusinessError(BusinessErrorKindsGestionCom.Ticket.ChangementCategTarifRemiseLigne, BusinessErrorResGestionCom.Ticket.ChangementCategTarifRemiseLigne);
                }
            }
        }
        
        /// <summary>
        /// CLIENT COURANT
        /// </summary>
        /// <value>Le client courant.</value>
        public Client ClientCourant
        {
            // Reloads the customer from the client service on every read. It returns null when
            // there is no ticket or no TiersId, and a failed result is passed to
            // ThrowBusinessResult.
            get
            {
                Client client = null;
                if(CurrentItem != null && !CurrentItem.TiersId.IsNullOrEmpty())
                {
                    BusinessResult result;
                    client = this.TiersDataProvider.ClientUIService.DonnerElement(CurrentItem.TiersId, out result);
                    this.ThrowBusinessResult(result);
                }
                return client;
            }
        }
        /// <summary>
        /// VENDEUR COURANT
        /// </summary>
        /// <value>Le vendeur courant.</value>
        public Vendeur VendeurCourant
        {
            get
            {
                Vendeur vendeur = null;
                // Uses the ticket's own seller when set, otherwise the till's configured seller. A
                // lookup is therefore attempted even when CurrentItem is null. For example, an
                // empty VendeurId on the ticket resolves to VendeurIdCaisse.
                Guid vendeurId = CurrentItem != null && !CurrentItem.VendeurId.IsNullOrEmpty() ? CurrentItem.VendeurId.Value : VendeurIdCaisse;
                
                BusinessResult result;
                vendeur = this.TiersDataProvider.VendeurUIService.DonnerElement(vendeurId, out result);
                this.ThrowBusinessResult(result);
                return vendeur;
            }
        }
        
        /// <summary>
        /// The ticket's company wins when it is filled, otherwise the till's company is used.
        /// ChargerListeProduitDisponibleTPV relies on this value to choose whose stock is loaded.
        /// </summary>
        public Guid SocieteId
        {
            get{
                if(CurrentItem != null && !CurrentItem.SocieteId.IsNullOrEmpty())
                    return CurrentItem.SocieteId;
                return SocieteIdCaisse;
            }
        }

        /// <summary>
        /// Paramètre La société renseigné dans l'onglet TPV de la configuration.
        /// </summary>
        public Guid SocieteIdCaisse
        {
            // Stored through SocieteIdCaisseProperty. Changes reach the open ticket through
            // SocieteIdCaisseProperty_Changed.
            get
            {
                return GetValue(SocieteIdCaisseProperty);
            }
            set
            {
                SetValue(SocieteIdCaisseProperty, value);
            }
        }
        /// <summary>
        /// Paramètre La société renseigné dans l'onglet TPV de la configuration.
        /// </summary>
        static void SocieteIdCaisseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, Guid> e)
        {
            // Copies the new till company onto the open ticket only when the two differ. BeginEdit
            // is called before the assignment so the change happens inside an edit. Nothing
            // happens when no ticket is open.
            if(e.EntityView.CurrentItem != null && !GuidHelper.IsEqual(e.EntityView.CurrentItem.SocieteId, e.CurrentValue))
            {
                e.EntityView.CurrentItem.BeginEdit();
                e.EntityView.CurrentItem.SocieteId = e.CurrentValue;
            }
        }

        /// <summary>
        /// Paramètre le vendeur renseigné dans l'onglet TPV de la configuration.
        /// </summary>
        public Guid VendeurIdCaisse
        {
            // Stored through VendeurIdCaisseProperty. Changes reach the open ticket through
            // VendeurIdCaisseProperty_Changed.
            get
            {
                return GetValue(VendeurIdCaisseProperty);
            }
            set
            {
                SetValue(VendeurIdCaisseProperty, value);
            }
        }
        /// <summary>
        /// Paramètre le vendeur renseigné dans l'onglet TPV de la configuration.
        /// </summary>
        static void VendeurIdCaisseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, Guid> e)
        {
            // Same rule as the company handler: the seller is copied onto the open ticket, inside
            // BeginEdit, only when it differs from the ticket's current seller.
            if(e.EntityView.CurrentItem != null && !GuidHelper.IsEqual(e.EntityView.CurrentItem.VendeurId, e.CurrentValue))
            {
                e.EntityView.CurrentItem.BeginEdit();
                e.EntityView.CurrentItem.VendeurId = e.CurrentValue;
            }
        }

        /// <summary>
        /// Paramètre le collaborateur renseigné dans l'ouverture de caisse.
        /// </summary>
        public Guid CollaborateurId
        {
            // Plain field with no change handler, unlike the company and seller.
            // InitialiserDocumentUI copies it into each new ticket, so a later change does not
            // reach a ticket that is already created.
            get
            {
                return _collaborateurId;
            }
            set
            {
                _collaborateurId = value;
            }
        }

        /// <summary>
        ///     Identifiant du site de la caisse.
        /// </summary>
        public Guid SiteCaisseId { get; internal set; }

        private bool RechercheEffectue { get; set; }

        private CodeBarreCodeArticlePoidsPrixUIRules MoteurCodeBarreCodeArticlePoidsPrix { get; set; }

        /// <summary>
        /// Helper de gestion de la lookup du document en attente.
        /// </summary>
        private LookupHelper DocAttenteLookup
        {
            // Created lazily on the first read with the pending-document lookup kind and the touch
            // presenter. Later reads reuse the same instance.
            get
            {
                //Création du LookupHelper.
                if(_docAttenteLookup == null)
                {
                    _docAttenteLookup = LookupHelper.CreateHelper();
                    _docAttenteLookup.KindId = LookupKind.ListeDocumentAttenteTPV;
                    _docAttenteLookup.SetPresenter(UITouchPresenter.Instance);
                }
                return _docAttenteLookup;
            }
        }
                
        /// <summary>
        /// Dispose le gestionnaire d'afficheur.
        /// </summary>
        public void DisposeManagerAfficheur()
        {
            // Each resource is released and then set to null, so a second call does nothing and
            // InitialiserSaisie can create fresh managers. The timer is stopped before it is
            // disposed.
            if(_managerAfficheur != null)
            {
                _managerAfficheur.Dispose();
                _managerAfficheur = null;
            }
            if(_timerAfficheurClientTemporaire != null)
            {
                _timerAfficheurClientTemporaire.Stop();
                _timerAfficheurClientTemporaire.Dispose();
                _timerAfficheurClientTemporaire = null;
            }            
        }

        /// <summary>
        ///     Met à jour le paramètre d'activation du bouton de
        ///     recherche d'un produit.
        /// </summary>
        /// <param name="rechercheProduitEffectuee">
        ///     Permet de savoir si la recherche produit a été effectué ou non.
        /// </param>
        /// <seealso cref="Lanlavik.GC.GestionCom.Produits.Produit"/>
        public void MiseAJourRechercheProduitEffectuee(bool rechercheProduitEffectuee)
        {
            _rechercheProduitEffectuee = rechercheProduitEffectuee;
        }

        /// <summary>
        ///     Récupère le produit issu d'une recherche.
        /// </summary>
        /// <returns>
        ///     Retourne le produit issu d'une recherche.
        /// </returns>
        /// <seealso cref="Lanlavik.GC.GestionCom.Produits.Produit"/>
        public Produit DonnerProduitRecherche()
        {
            return _produitRecherche;
        }

        /// <summary>
        /// Effectue la mise à jour du montant TTC de l'entête.
        /// </summary>
        /// <param name="ancienMontant">Montant HT ou TTC Hors Remise du document</param>
        /// <param name="nouveauMontant">Nouveau montant HT ou TTC Hors Remise du document</param>
        public void MAJMontantTTCUI(decimal ancienMontant, decimal nouveauMontant)
        {
            // Returns at once while EstModifieAuto is set, so a nested call made during this
            // update does nothing. The finally block clears the flag even if a step throws, so
            // later updates are not blocked.
            if(CurrentItem == null || CurrentItem.EstModifieAuto)
                return;
            CurrentItem.EstModifieAuto = true;
            try
            {
                if(CurrentItem.Details != null && CurrentItem.Details.Count != 0)
                {
                    // Incremental update: the old line amount is removed and the new one added.
                    // For example, 50 − 10 + 15 gives 55. MaJMontantRemise then recomputes the
                    // discount, and the display shows the undiscounted amount minus that discount.
                    CurrentItem.MontantSansRemise = CurrentItem.MontantSansRemise - ancienMontant + nouveauMontant;
                    CurrentItem.MaJMontantRemise();
                    // The displayed amount is rounded to 2 decimals, e.g. 12.345 becomes 12.35 or
                    // 12.34 depending on the default rounding kind of Lanlavik.Math.
                    MontantTTCUI = Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), (CurrentItem.MontantSansRemise - CurrentItem.MontantRemise).Value, 2);
                }
                else
                {
                    // With no lines left, every total is reset to zero instead of applying the
                    // difference, so no stale amount survives.
                    CurrentItem.MontantSansRemise = 0;
                    CurrentItem.MontantSansRemiseRemisable = 0;
                    CurrentItem.MontantRemise = 0;
                    MontantTTCUI = 0;
                }
            }
            finally
            {
                CurrentItem.EstModifieAuto = false;
            }
        }

        /// <summary>
        /// Sets the unit TTC price of the current line. A forced TPV price published on the product
        /// wins and returns early. Otherwise the product is reloaded with the prices of the
        /// ticket's category, and TPVRules picks the price for the line's unit, category and
        /// quantity. Both paths round to the currency's unit-price decimals, or to 2 when no
        /// currency is found.
        /// </summary>
        private void MajPrixTPV()
        {
            ProduitBase produit = CurrentItem.Details.CurrentItem.ProduitUtilise;
            if (produit != null)
            {
                BusinessResult res;
                Devise dev = CommonDataProvider.DeviseUIService.DonnerDeviseCourante(out res);
                // Throws on a failed currency result before IsSuccess is tested, so the IsSuccess
                // test only guards the non-throwing case.
                this.ThrowBusinessResult(res);
                if (res.IsSuccess && produit.ProduitPublication != null && produit.ProduitPublication.EstPublieTPV &&
                    produit.ProduitPublication.EstPrixForceTPV && produit.ProduitPublication.PrixForceTPV != null)
                {
                    CurrentItem.Details.CurrentItem.PrixUnitaireTTC = Convert.ToDecimal(Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), produit.ProduitPublication.PrixForceTPV.Value, dev != null ? dev.NbDecimalesPrixUnitaires : 2));
                    // The sale unit is replaced only when the forced price carries its own unit;
                    // otherwise the line keeps its unit.
                    if (!string.IsNullOrEmpty(produit.ProduitPublication.UnitePrixForceTPV))
                        CurrentItem.Details.CurrentItem.UniteVenteCode = produit.ProduitPublication.UnitePrixForceTPV;
                    return;
                }

                //Si le prix de vente n'est pas forcé dans le produit, on le récupère
                BusinessResult result;
                var productInfo = new ProduitBaseChargementFilterCompl
                {
                    CategTarifaire = CurrentItem.CategorieTarifaire
                };
                // produit is replaced by the reloaded copy that carries prices. If the reload
                // fails or returns null, the line price is left unchanged.
                produit = ProduitDataProvider.ProduitBaseUIService.DonnerProduitBaseInfosParId(produit.Id, ProduitBaseChargementEnum.Prix, productInfo, out result);
                if (this.CheckBusinessResult(result) && produit != null)
                {
                    decimal? prixTTC = TPVRules.DonnerPrixTPV(produit, CurrentItem.Details.CurrentItem.UniteVenteCode, CurrentItem.CategorieTarifaire, CurrentItem.Details.CurrentItem.QuantiteUnitaire);
                    // A missing price becomes 0 rather than staying null. For example, 2.499 with
                    // 2 decimals becomes 2.50.
                    prixTTC = prixTTC.HasValue ? Lanlavik.Math.Round(default(Lanlavik.Math.RoundKind), prixTTC.Value, dev != null ? dev.NbDecimalesPrixUnitaires : 2) : 0;
                    CurrentItem.Details.CurrentItem.PrixUnitaireTTC = prixTTC;
                }
            }
        }
        
        /// <summary>
        /// Effectue le contrôle s'il n'y a pas de client dans le document.
        /// </summary>
        /// <returns>True si il n'y a pas de client</returns>
        public bool ControlerClientAbsent()
        {
            // Shows the "customer not set" message and returns true, leaving it to the caller to
            // stop the action.
            bool ClientAbsent = CurrentItem.TiersId.IsNullOrEmpty();
            if(ClientAbsent)
                 DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.ClientNonRenseigne"), MessageBoxButton.OK);
            return ClientAbsent;
        }

        /// <summary>
        /// The order matters: the base class runs first, then the interop side, then the display
        /// flag and the scale link are read. With an active scale link, the display manager is
        /// created whatever the display flag says, together with the scale manager. Without it, the
        /// display manager is created only when the flag is on, and the waiting message is shown.
        /// Either manager may stay null when ModeFonctionnementBalance is derived from them.
        /// </summary>
        public override void InitialiserSaisie()
        {
            base.InitialiserSaisie();

            DocumentInteropServiceProxy.Instance.InitialiserSaisieTicket();
            UtiliseAfficheurClient = ParamAfficheurUIRules.ChargerParamUtiliseAfficheur();
            UtiliseLienBalance = LienBalanceHelper.EstLienBalanceConnecteeActif();
            if(!UtiliseLienBalance)
            {
                if(UtiliseAfficheurClient)
                {
                    _managerAfficheur = new ManagerAfficheur(ParamAfficheurUIRules.ChargerParamPortCom(), SiteCaisseId);
                    CheckBusinessResultAfficheur(_managerAfficheur.AfficherMessageAttente());
                }
            }
            else
            {
                _managerAfficheur = new ManagerAfficheur(ParamAfficheurUIRules.ChargerParamPortCom(), SiteCaisseId);
                ParametresBalance param = LienBalanceUIRules.DonnerParametresBalance(LienBalanceUIRules.ChargerParamLienBalance());
                _managerLienBalance = new GC.GestionCom.Balance.ManagerBalance(param);
            }
            ModeFonctionnementBalance = TPVUIRules.InitialiserModeFonctionnementBalance(_managerLienBalance, _managerAfficheur);
            InitialiserAfficheurClientTemporaire();
            DesactiverAffichageClientMail();
        }

        protected override void InitialiserDocumentUI(DocumentUI documentUI)
        {
            base.InitialiserDocumentUI(documentUI);
            Requires.NotNull(documentUI, "documentUI");

            documentUI.TypeDocument = DocumentCst.TypeDocumentEnum.Ticket;
            // The ticket date comes from the business day open on the till's site. When no day is
            // found, Dt keeps whatever the base class set.
            BusinessResult<TPVJourneeCaisse> journee = this.TPVDataProvider.JourneeCaisseUIService.DonnerElementParSiteId(SiteCaisseId);
            if (CheckBusinessResult(journee) && journee.Value != null)
                documentUI.Dt = journee.Value.Dt;
            documentUI.SocieteId = SocieteIdCaisse;
            documentUI.VendeurId = VendeurIdCaisse;
            documentUI.CollaborateurId = CollaborateurId;
            BusinessResult result;
            // SocieteCode must be filled here, before InitialiserSuivantParametrageCaisse, because
            // that method checks the footer-discount setting by company code.
            EntrepriseFacturante entreprise = CommonDataProvider.EntrepriseFacturanteUIService.DonnerElement(documentUI.SocieteId, out result);
            CheckBusinessResult(result);
            if(entreprise != null)
                documentUI.SocieteCode = entreprise.Dossier.Code;
            // Any failure collected from the till parameter steps is checked in one go through the
            // merged result.
            CheckBusinessResult(InitialiserSuivantParametrageCaisse(documentUI, SiteCaisseId));
            // The payment modes allowed on the till's site are appended to the ticket's list.
            BusinessResult<System.Collections.Generic.List<ModeReglement>> resultModesReglement = ReglementDataProvider.ModeReglementUIService.DonnerListeTPVParSiteId(SiteCaisseId);
            if (CheckBusinessResult(resultModesReglement) && resultModesReglement.Value != null)
                documentUI.ModesReglement.AddRange(resultModesReglement.Value);
            // Read again per ticket, so each document records whether the scale link was active
            // when it was created.
            documentUI.EstLienBalanceUtilise = LienBalanceHelper.EstLienBalanceConnecteeActif();
        }

        /// <summary>
        /// Every service result is merged into one BusinessResult that is returned instead of
        /// thrown, so a failed step does not stop the later ones. Steps that need the till
        /// parameters run only when those parameters load.
        /// </summary>
        private BusinessResult InitialiserSuivantParametrageCaisse(DocumentUI documentUI, Guid siteCaisseId)
        {
            BusinessResult result = new BusinessResult();
            Requires.NotNull(documentUI, "documentUI");

            BusinessResult<ParamGenCaisse> resultParam = this.TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(siteCaisseId);
            result.Merge(resultParam);
            if(resultParam.IsSuccess && resultParam.Value != null)
            {
                ParamGenCaisse parametre = resultParam.Value;
                Client client = null;
                if(!parametre.ClientPassageId.IsNullOrEmpty())
                {
                    BusinessResult resultClient;
                    client = this.TiersDataProvider.ClientUIService.DonnerElement(parametre.ClientPassageId.Value, out resultClient);
                    result.Merge(resultClient);
                    if(client != null)
                    {
                        // On ne gère pas la facture dématérialisée sur les sites centraux.
                        if (UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral || !client.GereDematerialisationFacture)
                        {
                            // The walk-in customer is assigned only on a central site or when the
                            // customer does not handle dematerialised invoices. Otherwise the
                            // ticket keeps no customer.
                            documentUI.TiersId = client.Id;
                            BusinessResult resultRemiseOblig;
                            bool estRemiseOblig = DocumentInteropServiceProxy.Instance.EstRemisePiedParametree(documentUI.SocieteCode, out resultRemiseOblig);
                            result.Merge(resultRemiseOblig);
                            // The footer discount is applied only when it is set up for the
                            // company code and the customer has a positive rate. For example,
                            // RemisePied 5 gives PourcentageRemise 5.
                            if(estRemiseOblig && client.RemisePied > 0)
                                documentUI.PourcentageRemise = client.RemisePied;
                        }
                    }
                }
                // The loaded customer is passed even when it was not assigned to the ticket, so it
                // can still shape the price category.
                documentUI.CategorieTarifaire = TPVRules.DonnerCategorieTarifaire(parametre, client);

                if(!string.IsNullOrEmpty(documentUI.CategorieTarifaire))
                {
                    BusinessResult resultCateg;
                    CategorieTarifaireInterop categ = this.TiersDataProvider.CategorieTarifaireUIService.DonnerElement(documentUI.CategorieTarifaire, out resultCateg);
                    result.Merge(resultCateg);
                    if(categ != null)
                    {
                        // Quantity discounts are turned on when the category has a non-empty
                        // TypeRemiseQuantitative.
                        documentUI.EstRemiseQuantitative = !string.IsNullOrEmpty(categ.TypeRemiseQuantitative);
                    }
                }
                // The discounted quantity is reset to zero on each new ticket.
                documentUI.QuantiteRemisee = 0;
                ChargerValeurCaracteristique(parametre, documentUI);
                ModeAffichageArticle = parametre.ArticleRapideModeAffichage;

            }
            return result;
        }

        /// <summary>
        /// Does nothing when no base characteristic type is set. Otherwise it picks the site's
        /// catalogue filter whose type matches that setting parsed as a CompoCodeNotion. It keeps
        /// only the values used by at least one TPV product and orders them by Ordre. No match
        /// leaves the ticket's list empty, which hides the characteristic panel.
        /// </summary>
        private void ChargerValeurCaracteristique(ParamGenCaisse paramGenCaisse, DocumentUI documentUI)
        {
            if(string.IsNullOrWhiteSpace(paramGenCaisse.ArticleRapideTypeCaracBase))
                return;

            BusinessResult<IEnumerable<FiltreCatalogue>> resultList = InstanceFor<FiltreCatalogueListeUIService>(UIAncServiceCacheBase<FiltreCatalogueListeUIService, EntityKey, FiltreCatalogue>.DefaultDescription).DonnerListeParSiteId(SiteCaisseId);
            if(CheckBusinessResult(resultList) && !resultList.Value.IsNullOrEmpty())
            {
                //On affiche les valeurs de caractéristique en fonction du paramétrage des caisses, si aucune caractéristique de base de paramétrée, pas d'affichage de caractéristiques
                FiltreCatalogue filtreCatalogue = resultList.Value.FirstOrDefault(f => f.TypeFiltre == paramGenCaisse.ArticleRapideTypeCaracBase.GetValueOfEnum<ProduitCst.CompoCodeNotion>());
                if(filtreCatalogue != null)
                {
                    //Ajout de possibilité d'affichage des articles universels dans Autres
                    int nbValeurAutres = filtreCatalogue.ListeValeursPossibles.Count(x => string.Equals(x.Code, TPVCst.CodeAutres, StringComparison.OrdinalIgnoreCase));
                    // With no "Autres" value, a hidden one is appended after the others. For
                    // example, four values give it Ordre 5.
                    if(nbValeurAutres == 0)
                    {
                        filtreCatalogue.ListeValeursPossibles.Add(new ValeurFiltreCatalogue
                        {
                            Libelle = ApplicationResources.Instance.GetString("GestionCom.TPV.CatalogueRapideForm.Autres"),
                            Ordre = filtreCatalogue.ListeValeursPossibles.Count + 1,
                            Code = TPVCst.CodeAutres,
                            EstVisible = false,
                            Couleur = TPVCst.CouleurParDefautFiltreCatalogue
                        });
                    }
                    else if(nbValeurAutres > 1)
                    {
                        //Suppression des doublons
                        filtreCatalogue.ListeValeursPossibles.Remove(filtreCatalogue.ListeValeursPossibles.LastOrDefault(x => string.Equals(x.Code, TPVCst.CodeAutres, StringComparison.OrdinalIgnoreCase)));
                    }
                    // The list is null when loading fails, and then no value is added, so
                    // EstCaracVisible stays Collapsed.
                    List<ProduitBase> listProduit = ChargerListeProduitDisponibleTPV();
                    if(!listProduit.IsNullOrEmpty())
                    {
                        foreach(var item in filtreCatalogue.ListeValeursPossibles)
                        {
                            if(TPVRules.EstValeurFiltreCatalogueUtilise(listProduit, filtreCatalogue.TypeFiltre, item.Code, item.Id))
                            {
                                documentUI.ListeValeurFiltreCatalogue.Add(item);
                            }
                        }
                        // ToList materialises the sorted copy before Clear. OrderBy is lazy over
                        // the same list, so clearing first would leave nothing to add back.
                        var itemSort =
                            documentUI.ListeValeurFiltreCatalogue.OrderBy(item => item.Ordre).ToList();
                        documentUI.ListeValeurFiltreCatalogue.Clear();
                        documentUI.ListeValeurFiltreCatalogue.AddRange(itemSort);
                    }
                }
            }
        }

        private List<ProduitBase> ChargerListeProduitDisponibleTPV()
        {
            List<ProduitBase> listProduit = null;
            // Stock is loaded for SocieteId, which is the open ticket's company when set,
            // otherwise the till's.
            ProduitBaseChargementFilterCompl complFiltreChargementProduit = new ProduitBaseChargementFilterCompl();
            complFiltreChargementProduit.StockSocieteId = SocieteId;
            BusinessResult<List<ProduitBase>> resultList = ProduitDataProvider.ProduitBaseUIService.ChargerListeProduitTPV(ProduitBaseChargementEnum.Stock, new ProduitBaseChargementFilter(), complFiltreChargementProduit, true); 

            // Returns null when the check fails; on success it returns whatever the service
            // produced.
            if(CheckBusinessResult(resultList))
            {
                listProduit = resultList.Value;
            }
            return listProduit;
        }

        /// <summary>
        /// Looks up the site–company pair in the till parameters that matches the ticket's SiteId
        /// and SocieteId, and uses its TPV depot for the new line. When the parameters or the pair
        /// are missing, DepotId keeps the base class value.
        /// </summary>
        protected override void InitialiserDocDetailUI(DocDetailUI docDetailUI)
        {
            Requires.NotNull(docDetailUI, "docDetailUI");
            base.InitialiserDocDetailUI(docDetailUI);

            //Récupération du dépôt de rattachement
            BusinessResult<ParamGenCaisse> result = this.TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
            if (CheckBusinessResult(result) && result.Value != null && result.Value.ParametresSitesSocietes != null)
            {
                SiteSocie siteSocie = result.Value.ParametresSitesSocietes.Find(l => l.SiteId.IsEqual(CurrentItem.SiteId) &&
                    l.SocieId.IsEqual(CurrentItem.SocieteId));
                if (siteSocie != null)
                    docDetailUI.DepotId = siteSocie.TPVDepotId.Value;
            }
        }
    }
}
