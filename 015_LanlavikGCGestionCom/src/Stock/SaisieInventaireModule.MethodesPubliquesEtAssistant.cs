/*
 * Manages the inventory entry module's product lookups, the rules data-provider members, and the
 * assistant that starts an inventory. The start assistant's Execute handler runs a chain of guards
 * in a fixed order: authorisation, no existing lines, no accounted documents after the last
 * departure inventory, lot-management rules for Champagne families, and no Champagne documents
 * dated after the inventory. Only when every guard passes does it show the assistant dialog and
 * turn its details into inventory lines on CurrentItem. The other members handle the
 * unusable-articles violation, preload the product cache, map containers to their contents on a
 * date, and build the journal context once. Dispose releases _waitControlerAsync.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Data.SearchSortPaging;
using Lanlavik.GC.ComptaMat.Declarations;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Divers;
using Lanlavik.GC.Common.TiersUI;
using Lanlavik.GC.Cuverie.Inventaire;
using Lanlavik.GC.Cuverie.Params;
using Lanlavik.GC.Cuverie.Procedures;
using Lanlavik.GC.GestionCom.Articles;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Navigation;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.StockDocument;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.TPV;
using Lanlavik.GC.GestionCom.Transferts;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Gadgets;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Items;
using Lanlavik.Windows.Touch.IglooGCBoutonGris;
using ClientContext = Lanlavik.Progiciel.ServiceModel.ClientContext;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de Gestion des Inventaires permettant de créer, saisir et valider les différents
    /// inventaires comptables.
    /// </summary>
    public partial class SaisieInventaireModule : UIItemModuleGC<Inventaire, SaisieInventaire.InventaireView, InventaireListe, InventaireNavigationModule>,
                                        IDisposable,
                                        IInventaireRulesDataProvider
    {
        #region Méthodes publiques

        /// <summary>
        /// Traite le résultat du service pour les articles inutilisables
        /// </summary>
        private void GererErreurSurArticlesInutilisables(BusinessResult br)
        {
            // Does nothing unless the result carries an ArticlesInutilisables violation; any other
            // violations in br are left as they are.
            if (br.HasViolations(BusinessErrorKindsGestionCom.Inventaire.ArticlesInutilisables))
            {
                // Mise à jour des produits pour les rendre invisibles
                BusinessResult<List<Guid>> articlesResult = InventaireRules.RecuperProduitIdInutilisatableLigneInventaireAvecVolume(this.CurrentEntity.Details, this);

                // If the product ids cannot be fetched, the method returns before hiding products,
                // so the violation keeps its full, untruncated description.
                if (!CheckBusinessResult(articlesResult))
                {
                    return;
                }

                // Marks as not visible the unusable products found on inventory lines that carry a
                // volume.
                ArticleInteropServiceProxy.Instance.MajProduitInutilisableEnNonVisible(articlesResult.Value);

                // Only the first violation of this kind is used; any further ones of the same kind
                // stay untouched.
                BusinessViolation uneViolation = br.AllViolations(BusinessErrorKindsGestionCom.Inventaire.ArticlesInutilisables)[0];

                // The violation's Arguments is cast to an object array, and its first element
                // holds the whole list of articles as text.
                string description = ((object[])uneViolation.Arguments)[0].ToString();

                // The full list is copied to the clipboard before it is shortened, so the user
                // still has every article even when the message is cut.
                ClipboardCopyHelper.SetText(description);

                // Splitting on each character of NewLine, with empty entries removed, drops the
                // blank pieces left between a carriage return and a line feed.
                string[] descriptionTab = description.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                // With 25 lines, the first 10 are kept and a "....." line is added. With 10 lines
                // or fewer, the violation is not changed.
                if (descriptionTab.Count() > 10)
                {
                    description = string.Empty;

                    for (int i = 0; i < 10; i++)
                    {
                        description += descriptionTab[i] + Environment.NewLine;
                    }

                    description += "....." + Environment.NewLine;

                    // The violation is removed and added again with the same kind and level but
                    // the shortened text, so the displayed message is truncated.
                    br.Violations.Remove(uneViolation);
                    br.Violations.Add(BusinessErrorKindsGestionCom.Inventaire.ArticlesInutilisables, uneViolation.Level, BusinessErrorResGestionCom.Inventaire.ArticlesInutilisables, description);
                }
            }
        }

        /// <summary>
        /// Permet de charger les données utiles au calcul du moment d'inventaire.
        /// </summary>
        /// <param name="listeInventaireDetail">Liste des détails à inventorier</param>
        private BusinessResult ChargerDonneesUtiles(List<InventaireDetail> listeInventaireDetail)
        {
            // Filled through the out parameter of ChargerCache and handed back to the caller to
            // check.
            BusinessResult businessResult;
            
            // Pour une liste de ligne d'inventaire chargement en cache des produits pour éviter la multiplication des accès
            ProduitRequetesCache produits = new ProduitRequetesCache();

            // The HashSet removes duplicate product ids, so a product shared by several lines is
            // requested only once.
            HashSet<Guid> produitsId = new HashSet<Guid>(listeInventaireDetail.Select(ligne => ligne.ProduitId));

            foreach (Guid produitId in produitsId)
            {
                produits.ProduitRequeteCache.Add(new ProduitRequeteCache { CleTechnique = produitId });
            }

            // All products are loaded into the cache in one call rather than one call per
            // inventory line.
            this.InstanceFor<ProduitDataProvider>().ChargerCache(produits, out businessResult);

            return businessResult;
        }

        /// <summary>
        /// For each line that has container ids, rebuilds ListeContenuId from the contents those
        /// containers hold on dtInventaire.
        /// </summary>
        public void TransformerContenantIdEnContenuId(List<InventaireDetail> uneListeDetailsInventaire, DateTime dtInventaire)
        {
            // A null list throws here; null items inside the list are skipped by the check below.
            Requires.NotNull(uneListeDetailsInventaire, "uneListeDetailsInventaire");


            foreach (InventaireDetail unInventaireDetail in uneListeDetailsInventaire)
            {
                if (unInventaireDetail != null && unInventaireDetail.ListeContenantId.Count > 0)
                {
                    // Cleared first so that calling the method again replaces the content ids
                    // instead of adding to them.
                    unInventaireDetail.ListeContenuId.Clear();

                    foreach (Guid uneListeContenantId in unInventaireDetail.ListeContenantId)
                    {
                        // The key combines the container id with the inventory date, so the lookup
                        // returns the contents of that container on that day.
                        EntityKey key = EntityKey.Create(new ContenusDuJour { ContenantId = uneListeContenantId, Date = dtInventaire });

                        BusinessResult resultat;

                        ContenusDuJour contenu = this.InstanceFor<InventaireDataProvider>().ContenusDuJourUIService.DonnerElement(key, out resultat);

                        if (resultat.IsSuccess && contenu != null)
                        {
                            // Takes the last entry of the day's contents list as the content id
                            // for this container.
                            unInventaireDetail.ListeContenuId.Add(contenu.ListeContenusDuJour[contenu.ListeContenusDuJour.Count - 1].Id);
                        }

                        // Each lookup result goes to ThrowBusinessResult after any id has been
                        // added, so ids added for earlier containers stay in place when a later
                        // lookup fails.
                        ThrowBusinessResult(resultat);
                    }
                }
            }
        }

        public ViewCommand QuestionsReponsesCommand
        {
            get
            {
                return GetValue(QuestionsReponsesCommandProperty);
            }
        }

        private static void QuestionsReponsesCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieInventaireModule> e)
        {
            // Opens the contextual help at the end-of-campaign inventory questions-and-answers
            // entry.
            AideContextuelleHelper.OuvrirAide(Lanlavik.GC.Common.AideContextuelle.Default.QuestionsReponses.InventaireFinCpg);
        }

        /// <summary>
        /// DependOn makes the visibility refresh whenever TypeInventaireDefaut changes.
        /// </summary>
        [DependOn("TypeInventaireDefaut")]
        public Visibility QuestionsReponsesVisibilite
        {
            get
            {
                // Shown only when the application runs the France variant and the default
                // inventory type is Comptable.
                if (InfosAppliUIContext.DefaultContext.EstAppliFrance &&
                    this.TypeInventaireDefaut == StockCst.TypeInventaireEnum.Comptable)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
        }
        #endregion

        #region Méthodes protégées

        /// <summary>
        /// Renvoie le contexte de journal ini à partir du contexte de dossier
        /// </summary>
        protected ContexteJournal ContexteJournal
        {
            get
            {
                // Built on first access and then kept in _contexteJournal for the rest of the
                // module's life.
                if (_contexteJournal == null)
                {
                    _contexteJournal = JournalUIRules.DonnerContexteJournal(InfosDossierUIContext.DefaultContext, ClientContext.Current);
                    // The site code is filled only if the site lookup succeeds and finds a site.
                    // Because _contexteJournal is already assigned, a failed lookup is not retried
                    // on later accesses.
                    BusinessResult<Site> resultatSite = InstanceFor<SiteUIService>().DonnerElement(_contexteJournal.SiteId);
                    if (CheckBusinessResult(resultatSite) && resultatSite.Value != null)
                    {
                        _contexteJournal.CodeSite = resultatSite.Value.Code;
                    }
                }
                return _contexteJournal;
            }
        }

        #endregion

        #region IDispose

        /// <summary>
        /// Libère les ressources consommées par l'instance
        /// </summary>
        public void Dispose()
        {
            // SuppressFinalize comes after the managed cleanup, following the usual dispose
            // pattern.
            this.Dispose(true);

            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Libère les ressources consommées
        /// </summary>
        /// <param name="disposing">true si dispose appelée depuis le code, sinon false</param>
        /// <remarks>Les classes dérivées doivent surcharger cette méthode pour libérer leurs spécificités</remarks>
        protected virtual void Dispose(bool disposing)
        {
            // Managed resources are released only when called from code; the finalizer path
            // releases nothing.
            if (disposing)
            {
                if (_waitControlerAsync != null)
                {
                    _waitControlerAsync.Dispose();
                    // Set to null so that a second call to Dispose skips it.
                    _waitControlerAsync = null;
                }
            }
        }
        #endregion

        public BusinessResult<Produit> DonnerProduit(Guid produitId)
        {
            BusinessResult<Produit> resultat = new BusinessResult<Produit>();
            // A null or empty id returns an empty result without calling the service.
            if (!GuidHelper.IsNullOrEmpty(produitId))
            {
                resultat = InstanceFor<ProduitDataProvider>().ProduitUIService.DonnerElement(produitId);
            }

            return resultat;
        }

        #region IInventaireRulesDataProvider Membres

        public StockCst.TypeInventaireEnum DonnerTypeInventaire()
        {
            // Gives the inventory rules the type of the inventory being edited.
            return CurrentItem.TypeInventaireId;
        }

        public BusinessResult<Lot> DonnerLot(Guid? lotId)
        {
            // A null or empty lot id returns an empty result without calling the service.
            if (!GuidHelper.IsNullOrEmpty(lotId))
            {
                return InstanceFor<ProduitDataProvider>().LotUIService.DonnerElement(lotId.Value);
            }

            return new BusinessResult<Lot>();
        }

        public BusinessResult<EntrFisc> DonnerEntrFisc(Guid? entrFiscId)
        {
            if (!GuidHelper.IsNullOrEmpty(entrFiscId))
            {
                return InstanceFor<EntrFiscUIService>().DonnerElement(entrFiscId.Value);
            }

            return new BusinessResult<EntrFisc>();
        }

        public BusinessResult<ParamRegion> DonnerParamRegionParEntrFisc(Guid? entrFiscId)
        {
            // First resolves the EntrFisc, then looks up the region parameter using the EntrFisc's
            // ParamRegionId together with the same EntrFisc id.
            BusinessResult<EntrFisc> resultat = DonnerEntrFisc(entrFiscId);
            if (CheckBusinessResult(resultat) && resultat.Value != null)
            {
                ParamRegion paramRegion = InstanceFor<ParamRegionUIService>().DonnerElementParEntrFisc(resultat.Value.ParamRegionId, entrFiscId.Value);
                // Only the region value is wrapped in a new result; the region service call itself
                // has no business result to pass on.
                return new BusinessResult<ParamRegion>() { Value = paramRegion };
            }
            // An empty result is returned when the EntrFisc lookup fails or finds nothing.
            return new BusinessResult<ParamRegion>();
        }
        #endregion

        #region Commande de l'assistant d'desinventaire

        /// <summary>
        /// These DependOn attributes make the command's CanExecute state refresh when the listed
        /// properties change.
        /// </summary>
        [DependOn("BoutonInactif")]
        [DependOn("CurrentItem.SocieteId")]
        [DependOn("CurrentItem.DepotsId.Count")]
        [DependOn("CurrentItem.EstSelectionDepotsEnErreur")]
        [DependOn("CurrentItem.EstEnregistre")]
        public ViewCommand AssistantInventaireDemarrageCommand
        {
            get
            {
                return GetValue(AssistantInventaireDemarrageCommandProperty);
            }
        }

        private static void AssistantInventaireDemarrageCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieInventaireModule> e)
        {
            // On vérifie que l'inventaire est autorisé.
            BusinessResult resultat = e.EntityView.AutoriserInventaire();
            // When authorisation fails, the failure is reported, but only a DematDRMDemarre
            // violation stops the assistant; any other violation lets it carry on.
            if (!e.EntityView.CheckBusinessResult(resultat))
            {
                if (resultat.Violations.Any(v => v.ErrorKind == BusinessErrorKindsGestionCom.Inventaire.DematDRMDemarre))
                {
                    return;
                }
            }

            // Dans le cas d'un inventaire avec des détails. On merci l'utilisateur qu'il est impossible de lancer l'assistant.
            if (e.EntityView.CurrentItem != null && e.EntityView.CurrentItem.Details != null && e.EntityView.CurrentItem.Details.Any())
            {
                DialogBox.ShowMessage("GestionCom.Stock.Erreur.Inventaire.AccesAssistantInterditInventaireCommence");
                return;
            }

            // Dans le cas d'un inventaire avec un dépot contenant des documents comptablises je stoppe l'assistant.
            if (e.EntityView.BloquerAssistantSiDocumentComptabilises())
            {
                return;
            }

            BusinessResult<IEnumerable<VinAlc>> listeResultat = e.EntityView.RecupererListeVinAlc();
            if (e.EntityView.CheckBusinessResult(listeResultat) && listeResultat.Value.IsNotNullOrEmpty())
            {
                // Only wine and alcohol families of the AOP Champagne appellation are checked for
                // lot management.
                List<VinAlc> listeVinAlc = listeResultat.Value.Where(va => va.InaoAppelationId == Lanlavik.GC.ComptaMat.Parametre.ParametreCst.InaoAppellation.AOP_CHAMPAGNE).ToList();

                //Dans le cas d'un inventaire avec Option RCA actif et des familles avec des lots perso: message je stoppe l'inventaire
                if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif && VinAlcRules.EstFamillesGestionDeLotPersonnalise(listeVinAlc))
                {
                    DialogBox.ShowMessage("GestionCom.Stock.Erreur.Inventaire.AccesAssistantInterditLotPersoRCA");
                    return;
                }
                //Dans le cas d'un inventaire avec Option RCOption actif et des familles avec des lots Perso et Auto: message je stoppe l'inventaire

                if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif && VinAlcRules.EstFamillesGestionDeLotPersonnalise(listeVinAlc) && VinAlcRules.EstFamillesGestionDeLotAutomatique(listeVinAlc))
                {
                    DialogBox.ShowMessage("GestionCom.Stock.Erreur.Inventaire.AccesAssistantInterditLotPersoAutoRCOption");
                    return;
                }
            }

            //Dans le cas d'un inventaire avec Option RCOption actif, check for others document with references from champagne with an earlier date than the date of inventory.
            if (Lanlavik.GC.Common.InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif && e.EntityView.AfficherDocumentsChampagneDateUlterieureInventaire())
            {
                return; // bloquer and don't create the stock movements.
            }

            //Manage data and display assistant
            if (e.EntityView.CurrentItem != null)
            {
                // The parameter is built from the entity being edited; the dialog fills
                // parametre.Details with the user's choices.
                AssistantInventaireDemarrageParamUI parametre = InventaireUIRules.DonnerParametreAssistantInventaireDemarrage(e.EntityView.CurrentItem.UpdatingEntity);

                AssistantInventaireDemarrageFormProxy.Instance.ShowDialog(parametre, DialogHostButton.OK);

                // If the assistant returns no details, the inventory is left unchanged and
                // EstCommence stays as it was.
                if (parametre.Details != null && parametre.Details.Any())
                {
                    foreach (AssistantInventaireDemarrageDetail unDetail in parametre.Details)
                    {
                        // Each assistant detail is turned into an inventory line and then added to
                        // the current inventory.
                        InventaireDetail inventaireDetail = e.EntityView.TransformerAssistantDetailVersInventaireDetail(unDetail, parametre);
                        e.EntityView.AjouterLigneDansInventaire(inventaireDetail);
                    }

                    if (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif)
                    {
                        // With the cellar-register option, other products of the same families are
                        // also added to the inventory.
                        e.EntityView.AjouterProduitsMemeFamilleInventaireDepuisAssistantRCOption(e.EntityView.CurrentItem, parametre);
                    }

                    //Cocher les cases "Prise en compte"
                    e.EntityView.VerifierCasePrisEnCompte(e.EntityView.CurrentItem.Details);

                    // Once lines exist, a later run of the assistant is refused by the Details
                    // check earlier in this handler.
                    e.EntityView.CurrentItem.EstCommence = true;
                }
            }
        }

        /// <summary>
        /// Bloque l'assistant s'il existe des documents comptabilisés postérieurs au dernier inventaire de départ
        /// </summary>
        private bool BloquerAssistantSiDocumentComptabilises()
        {
            // Stays false unless the date comparison below finds an accounted document later than
            // the last departure inventory.
            bool resultatAvecErreur = false;

            // Dans un premier temps on recupere le depot.
            DepotSociete depotSociete;

            BusinessResult resultatDepotSociete;

            // Only the first depot selected on the inventory is used to find the fiscal entity.
            depotSociete = this.InstanceFor<DepotSocieteUIService>().DonnerElementParEntityKey(this.CurrentItem.SocieteId, this.CurrentItem.DepotsId.FirstOrDefault(), out resultatDepotSociete);

            if (resultatDepotSociete.IsSuccess && depotSociete != null)
            {
                // Dans un second temps on récupère l'entreprise fiscale
                if (depotSociete.EntrFiscId.HasValue)
                {
                    BusinessResult<EntrFisc> resultatEntrFisc = this.InstanceFor<EntrFiscUIService>().DonnerElement(depotSociete.EntrFiscId.Value);

                    // Each result is merged into resultatDepotSociete, so the single
                    // CheckBusinessResult at the end reports a failure from any step.
                    resultatDepotSociete.Merge(resultatEntrFisc);

                    if (resultatDepotSociete.IsSuccess && resultatEntrFisc.Value != null)
                    {
                        // Dans le troisième temps on récupere la date du dernier inventaire de départ de cette entreprise fiscale
                        BusinessResult<DateTime?> resultatDerniereDate = ServiceProviderHelper<IInventaireServices>.Instance.DonnerDateDernierInventaireDepart(resultatEntrFisc.Value.Id);

                        resultatDepotSociete.Merge(resultatDerniereDate);

                        if (resultatDepotSociete.IsSuccess)
                        {
                            // If no departure inventory exists yet, nothing blocks the assistant.
                            if (resultatDerniereDate.Value.HasValue)
                            {
                                // On bloque si des documents comptabilisés sont postérieurs à cette date
                                DateTime? dateDocumentComptabilise = DocumentInteropServiceProxy.Instance.DonnerDateDocumentComptabiliserLaPlusLointaine();
                                // Comparison is by date only. Last inventory on 31/07 and an
                                // accounted document on 02/08 blocks the assistant; a document on
                                // 31/07 does not.
                                if (dateDocumentComptabilise.HasValue && DateHelper.IsLessThan(resultatDerniereDate.Value, dateDocumentComptabilise, DateComparisonType.Date))
                                {
                                    DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.ExsiteDocumentsComptabilises", resultatDerniereDate.Value.Value.ToShortDateString(), dateDocumentComptabilise.Value.ToShortDateString()), MessageBoxButton.OK);
                                    resultatAvecErreur = true;
                                }
                            }
                        }
                    }
                }
            }

            // Errors are reported here, but the return value reflects only the date block, so a
            // failed lookup alone does not stop the assistant.
            CheckBusinessResult(resultatDepotSociete);
            return resultatAvecErreur;
        }

        private bool AfficherDocumentsChampagneDateUlterieureInventaire()
        {
            // step 1, collect ids of entrFisc from depot private to build list of depots to verify
            BusinessResult<IEnumerable<DepotSociete>> resp = this.InstanceFor<DepotSocieteUIService>().DonnerListeVisible();
            bool retour = false;

            if (this.CheckBusinessResult(resp) && resp.Value.IsNotNullOrEmpty())
            {
                // Keeps only the visible depots that are selected on the current inventory.
                IEnumerable<DepotSociete> listeDepot = resp.Value.Where(d => this.CurrentItem.DepotsId.Contains(d.DepotId));
                // step 2, collect documents with reference champagne with date can cause inconsistency, mvtfutur, ce, bac, certification
                List<Guid> listEntrFiscs = new List<Guid>();
                foreach (DepotSociete unDepot in listeDepot)
                {
                    if (unDepot.EntrFiscId.HasValue)
                    {
                        // Depots without a fiscal entity are skipped. The list can hold the same
                        // id more than once when several depots share an entity.
                        listEntrFiscs.Add(unDepot.EntrFiscId.Value);
                    }
                }


                // Uses the inventory date Dt, so Dt must have a value when the assistant runs.
                var resultRech = ServiceProviderHelper<IMvtComptaMatService>.Instance.DonnerListePieceReferenceChampagneDateUlterieureInventaire(listEntrFiscs, this.CurrentItem.Dt.Value);

                // step 3 show popup if incoherent documents exists.
                if (this.CheckBusinessResult(resultRech) && resultRech.Value.IsNotNullOrEmpty())
                {
                    StringBuilder sb = new StringBuilder(ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.AccesAssistantInterditDocuments"));
                    sb.AppendLine();
                    // Each conflicting document reference is listed on its own line under the
                    // heading text.
                    sb.AppendLine(String.Join(Environment.NewLine, resultRech.Value));
                    // copy into clipboard
                    List<DialogButtonDescription> buttons = new List<DialogButtonDescription>();

                    DialogButtonDescription btnOk = new DialogButtonDescription { Button = DialogHostFlags.OK };
                    // The custom button copies the message to the clipboard when the user chooses
                    // it.
                    DialogButtonDescription btnCopyPP = new DialogButtonDescription { Button = DialogHostFlags.CUSTOM, Content = ApplicationResources.Instance.GetString("GestionCom.Stock.Erreur.Inventaire.CopierPressePapier"), WindowDialogResult = true };

                    buttons.Add(btnOk);
                    buttons.Add(btnCopyPP);

                    if (DialogBox.ShowMessage(sb.ToString(), buttons) == DialogResult.Custom)
                    {
                        Clipboard.SetData(DataFormats.Text, sb.ToString());
                    }
                    // Returns true whenever conflicting documents exist, whichever button is
                    // pressed, so the caller aborts.
                    retour = true;
                }
            }
            return retour;
        }

        private void VerifierCasePrisEnCompte(Lanlavik.Windows.Data.ListView<SaisieInventaire.InventaireDetailView> listeInventaireDetailView)
        {
            foreach (var unInventaireDetailView in listeInventaireDetailView)
            {
                // When ModifierPriseEnCompte returns true, the "taken into account" flag is
                // cancelled on families that are not complete.
                if (ModifierPriseEnCompte(true, false))
                {
                    AnnulerPriseEnCompteSurFamilleIncompletes(null);
                }

            }
        }

        private static void AssistantInventaireDemarrageCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<SaisieInventaireModule> e)
        {
            // The button is enabled according to EstDemarrageInventairePossible for this module.
            e.CanExecute = EstDemarrageInventairePossible(e.EntityView);
        }

        public Visibility AssistantInventaireDemarrageVisibilite
        {
            get
            {
                // Without a value in TypeInventaireProxy, the assistant button is collapsed.
                if (TypeInventaireProxy.HasValue)
                {
                    //Affichage de l'assistant uniquement que si on a une option RCA ou RCOption
                    if ((TypeInventaireProxy.Value == StockCst.TypeInventaireEnum.Physique) &&
                        (InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveActif || InfosDossierUIContext.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif))
                    {
                        return Visibility.Visible;
                    }
                }

                return Visibility.Collapsed;
            }
        }
        #endregion

        public Lanlavik.Data.BusinessResult<System.Collections.Generic.IEnumerable<Lanlavik.GC.ComptaMat.Parametre.VinAlc>> RecupererListeVinAlc()
        {
            // Returns the full VinAlc list; the assistant handler filters it by appellation
            // afterwards.
            return this.InstanceFor<Lanlavik.GC.ComptaMat.Parametre.VinAlcUIService>().DonnerListe();
        }
    }
}
