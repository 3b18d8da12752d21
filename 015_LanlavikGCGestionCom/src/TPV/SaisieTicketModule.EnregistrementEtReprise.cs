/*
 * Handles the till's ticket entry: resetting screen state for a new ticket, saving, parking a
 * ticket on hold and resuming it, and keeping the count of held tickets. A save takes one of two
 * paths. One is the base save plus the operation history; the other is an interop calculation
 * whose result is pushed back into CurrentItem. Parking, resuming and the central-site save all
 * end by refreshing NbTicket and its button label through MAJLibBoutonReprise.
 * CreationNouveauTicket must cancel the edit and add a fresh item before
 * InitialisationPropViewValue runs, because that method works on CurrentItem. Failures from the
 * customer display end in a single guarded dialog, and the licence session is renewed or closed
 * through the session service.
 */
using System;
using System.Globalization;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Reporting;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Client;
using Lanlavik.Data.Helpers;
using Lanlavik.Enumeration;
using Lanlavik.Rights;
using Lanlavik.GC.Client;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Protection;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Rules;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.TPV.Catalogue;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.Windows.Host;
using Lanlavik.GC.GestionCom.Entities.Project.ExternalApi;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Data.User;
using Lanlavik.GC.GestionCom.TPV.Catalogue.Filtre;
using Lanlavik.GC.GestionCom.TPV.VenteRapide;
using Lanlavik.GC.GestionCom.Lookup;

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieTicketModule : SaisieDocumentVenteModuleBase
    {
        #region Initialisation
        // appelé dans l'initialisation de l'item mais aussi quand on cree un nouveau ticket à part
        protected override void InitialisationPropViewValue()
        {
            // The base reset runs first; then the ticket is marked as not being an invoice and its
            // line count starts at zero.
            base.InitialisationPropViewValue();
            EstFacture = false;
            NombreDeLigneTicket = 0;
            if (DocHistorique != null)
            {
                // Empties the operation history so the new ticket starts with none of the previous
                // ticket's operations.
                DocHistorique.Clear();
            }
            // on créé une nouvelle ligne si on scanne le produitCde avec la douchette
            if (CurrentItem != null)
            {
                // The flag stays raised for the whole setup block, and the finally block lowers it
                // even when a service call throws.
                CurrentItem.EstModifieAuto = true;
                try
                {
                    // Till settings are read per site. If the read fails or returns no value, none
                    // of the barcode or quick-article settings below are applied.
                    BusinessResult<ParamGenCaisse> brParamGenCaisse = TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
                    if (CheckBusinessResult(brParamGenCaisse) && brParamGenCaisse.Value != null)
                    {
                        // A blank line is opened only when a barcode reader is in use and a
                        // customer is already set. Passing true sends focus to the product code.
                        if (TPVRules.EstUtilisationLecteurCodeBarre(brParamGenCaisse.Value) && !GuidHelper.IsNullOrEmpty(CurrentItem.TiersId))
                        {
                            AjouterNouvelleLigne(true, null);
                        }

                        // The quick-article block runs only when a base characteristic type is
                        // configured. With an empty filter list, neither visibility is changed.
                        if (!string.IsNullOrWhiteSpace(brParamGenCaisse.Value.ArticleRapideTypeCaracBase))
                        {
                            BusinessResult<IEnumerable<FiltreCatalogue>> listeFiltre = InstanceFor<FiltreCatalogueListeUIService>().DonnerListeParSiteId(SiteCaisseId);
                            if (CheckBusinessResult(listeFiltre) && !listeFiltre.Value.IsNullOrEmpty())
                            {
                                // The configured text is turned into a ProduitCst.CompoCodeNotion
                                // value and compared with each filter's TypeFiltre. The first
                                // match wins.
                                var filtreBase = listeFiltre.Value.FirstOrDefault(f => f.TypeFiltre == EnumHelper.GetValueOfEnum<ProduitCst.CompoCodeNotion>(brParamGenCaisse.Value.ArticleRapideTypeCaracBase));
                                if (filtreBase != null)
                                {
                                    // With a matching filter, the preferred-article label is
                                    // hidden and the button shows the filter's label. Without one,
                                    // the switch itself is hidden instead.
                                    LibelleArtPrefVisibilite = Visibility.Collapsed;
                                    LibelleBoutonTypeCarac = filtreBase.Libelle;
                                }
                                else
                                {
                                    SwitchArtPrefCaracVisibilite = Visibility.Collapsed;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    CurrentItem.EstModifieAuto = false;
                }
            }
            // Clears the amount and the cached search results so a scan from the previous ticket
            // is not reused.
            MontantTTCUI = new decimal();
            _produitRecherche = null;
            _codeArticlePoidsPrixRecherche = null;
            RechercheEffectue = false;
        }
        #endregion
        #region Calcul du document en delphi
        /// <summary>
        /// Calcul du document en entier : changement du client, du type de document, d'un produit...
        /// </summary>
        /// <returns></returns>
        private BusinessResult<DocumentUI> CalculDocumentDelphi()
        {
            // Converts the entity being edited into a Document and asks the interop proxy to
            // compute it. When a document comes back, a deep copy of the updated entity is
            // overlaid with the computed values. Otherwise Value is null. calculResult is merged
            // in both cases, so warnings reach the caller even when a document is returned.
            var projectresult = new BusinessResult<DocumentUI>();
            Document updateDoc = DocumentUITransformation.DocumentUIVersDocument(CurrentItem.UpdatingEntity);
            BusinessResult calculResult;
            Document resultDoc = DocumentInteropServiceProxy.Instance.CalculerDocument(updateDoc, out calculResult);
            if (null != resultDoc)
            {
                // The copy keeps CurrentItem untouched here; the caller applies the result with
                // SetValueWithoutEdit.
                projectresult.Value = CurrentItem.UpdatedEntity.DeepCopy() as DocumentUI;
                DocumentUITransformation.DocumentVersDocumentUIExistant(projectresult.Value, resultDoc);
            }
            else
            {
                projectresult.Value = null;
            }
            projectresult.Merge(calculResult);
            return projectresult;
        }
        #endregion
        #region Command
        /// <summary>
        /// Commande pour enregistrer un document
        /// </summary>
        protected override bool Enregistrement()
        {
            // Opens an edit only if one is not already running, stamps the campaign data, then
            // closes the edit before either save path runs.
            bool boolResultat = false;
            if (!CurrentItem.IsEditing)
            {
                CurrentItem.BeginEdit();
            }
            CurrentItem.ActionCommercialePeriodeId = ActionCommercialePeriodeId;
            // ActCom is overwritten only when a period is set and its campaign loads; otherwise
            // the previous value stays.
            if (CurrentItem.ActionCommercialePeriodeId.HasValue)
            {
                var resultAC = ServiceProviderHelper<IActionCommercialeService>.Instance.ChargerActionCommercialeParPeriodeId(CurrentItem.ActionCommercialePeriodeId.Value);
                if (CheckBusinessResult(resultAC) && resultAC.Value != null)
                {
                    // Invariant culture makes the stored number text independent of the user's UI
                    // culture.
                    CurrentItem.ActCom = resultAC.Value.NumeroActionCommerciale.ToString(CultureInfo.InvariantCulture);
                }
            }
            CurrentItem.EndEdit();
            // When _pasDeReglement is true, the base save runs. The history gets the document
            // number only after a successful save, because that is when NrDocument is known. The
            // other branch only computes the document through interop, and its success decides the
            // result.
            if (_pasDeReglement)
            {
                boolResultat = base.Enregistrement();
                if (boolResultat)
                {
                    HistoriqueOperationMettreAJourNrDocument(DocHistorique, CurrentItem.NrDocument);
                    CheckBusinessResult(SauverHistorique(true));
                }
            }
            else
            {
                // on fait le calcul en delphi
                BusinessResult<DocumentUI> br = CalculDocumentDelphi();
                CheckBusinessResult(br);
                if (br.Value != null)
                {
                    SetValueWithoutEdit(CurrentItem, br.Value);
                }
                // A computed document with errors still sets the item's values, but the method
                // then reports failure.
                boolResultat = br.IsSuccess;
            }
            if (boolResultat)
            {
                // After any successful save, the cached product of every line is invalidated so
                // later lookups reload it.
                foreach (DocDetailUIView docDetail in CurrentItem.Details)
                {
                    InstanceFor<ProduitBaseUIService>().InvaliderElement(docDetail.ProduitUtilise.Id, ProduitBaseChargementEnum.ProduitNonGerable);
                }

                // On a central site with the network module, the held-ticket count is cleared so
                // the next call reloads it from the service instead of adjusting it locally.
                if (Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau && Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                {
                    NbTicket = null;
                    MAJLibBoutonReprise(null);
                }
            }
            return boolResultat;
        }
        protected override void ApresEnregistrement()
        {
            // The cash drawer opens only after the base post-save steps have finished.
            base.ApresEnregistrement();
            DocumentInteropServiceProxy.Instance.OuvrirTiroirCaisse();
        }
        #endregion
        #region Creation d'un nouveau ticket
        public void CreationNouveauTicket(ParamIdentificationUI paramIdentification)
        {
            // With identification data, the till's company, seller and collaborator are taken from
            // it. With null, the collaborator is carried over from the current item, read before
            // CancelEdit and Add replace that item.
            if (paramIdentification != null)
            {
                SocieteIdCaisse = paramIdentification.SocieteId;
                VendeurIdCaisse = paramIdentification.VendeurId;
                CollaborateurId = paramIdentification.Id;
            }
            else
            {
                CollaborateurId = CurrentItem.CollaborateurId;
            }
            // Pending changes are discarded and a new item is added before initialisation, because
            // InitialisationPropViewValue works on the new CurrentItem.
            CancelEdit();
            this.Manager.Add();
            this.InitialisationPropViewValue();
        }
        #endregion
        #region TPVUIRules (données en propriétés)
        #region Méthodes de controles
        private bool ControlerSeuilMontantTTC()
        {
            // Applies only in the Spanish application and returns true otherwise, or when the
            // settings cannot be read. For a non-invoice ticket of 450 with MontantMax 400, the
            // user is asked whether to switch. Yes turns the ticket into an invoice and returns
            // true; No returns false. Once EstFacture is set, the prompt is no longer shown.
            bool boolResultat = true;
            if (Windows.UIContextBase<InfosAppliUIContext>.DefaultContext.EstAppliEspagne)
            {
                BusinessResult<ParamGenCaisse> brParamGenCaisse = TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
                if (CheckBusinessResult(brParamGenCaisse) && brParamGenCaisse.Value != null)
                {
                    if (!EstFacture && MontantTTCUI > (decimal)brParamGenCaisse.Value.MontantMax)
                    {
                        if (DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.SeuilMontantDepasse", brParamGenCaisse.Value.MontantMax), MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            CurrentItem.TypeDocument = DocumentCst.TypeDocumentEnum.Facture;
                            EstFacture = true;
                        }
                        else
                        {
                            boolResultat = false;
                        }
                    }
                }

            }
            return boolResultat;
        }
        #endregion
        #region ligne vente 
        /// <summary>
        /// Methode permettant d'ajouter une ligne
        /// </summary>
        /// <returns>ok si pas de problème</returns>
        public bool AjouterLigne()
        {
            //quand on click sur le bouton ajouter la ligne / le ticket est créé
            CurrentItem.Details.Add();
            // Details.Add makes the new line the current one. The method returns false when the
            // line or its product has a critical violation, but the line stays in the list either
            // way.
            return !CurrentItem.Details.CurrentItem.HasViolation(BusinessViolationLevel.Critical) && !CurrentItem.Details.CurrentItem.Produit.HasPropertiesViolation(BusinessViolationLevel.Critical);
        }
        public void AjouterNouvelleLigne(bool ligneVide, Guid? produitId)
        {
            // Nothing happens if the new line is invalid. When ligneVide is false, produitId is
            // cast to Guid, so it must have a value.
            if (AjouterLigne())
            {
                if (ligneVide)
                {
                    // A blank line makes the product code writable and moves focus there for
                    // typing or scanning.
                    CodeProduitRightType = RightType.Writeable;
                    ChangerZoneFocus(this, TPVCst.ZoneFocusEnum.CodeProduit);
                }
                else
                {
                    CurrentItem.Details.CurrentItem.Produit.BeginEdit();
                    // on recupere le type de pesée par rapport au produit
                    if (TPVRules.EstProduitPese(DonnerProduitBaseParId((Guid)produitId)))
                    {
                        // A weighed product takes the till's current scale mode; any other product
                        // gets Inconnu.
                        CurrentItem.Details.CurrentItem.TypePeseeId = ModeFonctionnementBalance;
                    }
                    else
                    {
                        CurrentItem.Details.CurrentItem.TypePeseeId = ModeFonctionnementBalanceEnum.Inconnu;
                    }
                    // The key carries only the product id. CodeArticle is read after the key is
                    // set, so it reflects the product chosen by that key.
                    CurrentItem.Details.CurrentItem.Produit.ProduitKey = EntityKey.Create(new ProduitListe() { Id = (Guid)produitId });
                    // on le met à jour dans la propriété dénormalisée
                    CurrentItem.Details.CurrentItem.CodeArticle = CurrentItem.Details.CurrentItem.Produit.Produit.Code;
                    // After the scale weight is filled in, focus goes to the weight field when the
                    // scale applies to this product, otherwise to the unit price.
                    TPVUIRules.AlimenterPoidsBalance(CurrentItem.Details.CurrentItem);
                    // on focalise sur le poids s'il est pesé ou pas
                    if (TPVRules.EstUtilisationBalance(ModeFonctionnementBalance, CurrentItem.Details.CurrentItem.ProduitUtilise))
                    {
                        ChangerZoneFocus(this, TPVCst.ZoneFocusEnum.Poids);
                    }
                    else
                    {
                        ChangerZoneFocus(this, TPVCst.ZoneFocusEnum.PU);
                    }
                }
            }
        }
        #endregion
        #region Mettre en attente le ticket en cours
        public void MettreEnAttente()
        {
            // The document is cleaned for holding and timestamped. Its till id comes from the
            // site's till day, and the history is purged before both are sent.
            BusinessResult br = new BusinessResult();
            Document docMiseEnAttente = DocumentUITransformation.DocumentUIVersDocument(CurrentItem.UpdatingEntity);
            DocumentRules.NettoyerDocumentPourMiseEnAttente(docMiseEnAttente);
            docMiseEnAttente.DtSysteme = DateTime.Now;
            // Récupération de la journée caisse pour connaitre l'id de la caisse correspondant au site ticket.
            BusinessResult<TPVJourneeCaisse> brTPVCaisse = InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteCaisseId);
            // on purge l'historique afin d'enlever les événements redondants
            var historique = PurgerHistorique(DocHistorique);
            // If the till day is missing, the service call is skipped and br carries only the
            // lookup result; otherwise br is replaced by the call's own result.
            br.Merge(brTPVCaisse);
            if (brTPVCaisse.IsSuccess && brTPVCaisse.Value != null)
            {
                ServiceProviderHelper<IDocumentService>.Instance.MettreDocumentAttente(docMiseEnAttente, brTPVCaisse.Value.CaisseId, historique, EtatSynchroId, out br);
            }
            // Throwing here on failure stops before a new ticket is created, so the parked ticket
            // stays on screen.
            ThrowBusinessResult(br);
            if (br.IsSuccess && brTPVCaisse.Value != null)
            {
                // A fresh ticket replaces the parked one and the held count goes up by one, for
                // example from 2 to 4 only after two successful parks.
                CreationNouveauTicket(null);
                MAJLibBoutonReprise(+1);
            }
            // The held-document selection is cleared whether or not parking succeeded.
            if (DocAttenteLookup.SelectedKeys != null)
            {
                DocAttenteLookup.SelectedKeys.Clear();
            }
        }
        #endregion
        #region Vérification des montants des propriétés
        /// <summary>
        /// Returns true only when both values are present and price times quantity exceeds
        /// 9,999,999,999. For example, 2,000,000,000 × 5 = 10,000,000,000 gives true, and 999.99 ×
        /// 3 gives false. A null price or quantity gives false.
        /// </summary>
        private static bool VerifLongeurMontantTTC(decimal? puTTC, double? qte)
        {
            const long maxLonguerMontantTTC = 9999999999;
            bool boolResultat = false;
            if (puTTC.HasValue && qte.HasValue)
            {
                puTTC = Convert.ToDecimal(puTTC, CultureInfo.CurrentUICulture);
                qte = Convert.ToDouble(qte, CultureInfo.CurrentUICulture);
                decimal? puTTCQte = puTTC * Convert.ToDecimal(qte, CultureInfo.CurrentUICulture);
                // on vérifie que le montant TTC ne depasse pas 13 chiffres
                if (puTTCQte > maxLonguerMontantTTC)
                {
                    boolResultat = true;
                }
            }
            return (boolResultat);
        }
        #endregion

        /// <summary>
        /// Throws if the till day lookup fails. If no till day is found, neither the count nor the
        /// label changes.
        /// </summary>
        private void MAJLibBoutonReprise(int? modifieur)
        {
            // Récupération de la journée caisse pour connaitre l'id de la caisse correspondant au site ticket.
            BusinessResult<TPVJourneeCaisse> brTPVCaisse = InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteCaisseId);
            ThrowBusinessResult(brTPVCaisse);
            if (brTPVCaisse.IsSuccess && brTPVCaisse.Value != null)
            {
                // nbTicket est null si particulier, si on est sur un poste central on récupère
                // le nombre à jour dans mongo
                if (NbTicket == null)
                {
                    BusinessResult br;
                    // A null count means the cached value is unknown, so it is reloaded from the
                    // service for this till; callers set NbTicket to null before passing null to
                    // force this.
                    NbTicket = ServiceProviderHelper<IDocumentService>.Instance.DonnerNombreDocumentAttente(brTPVCaisse.Value.CaisseId, out br);
                    ThrowBusinessResult(br);
                }
                // sinon on ajoute le modifieur à notre valeur affichée sur l'IHM
                else
                {
                    // Otherwise the shown count is adjusted locally, for example 3 with a modifier
                    // of +1 gives 4, which the label text then displays.
                    NbTicket += modifieur.Value;
                }
                NbDocumentEnAttente = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.RecupererDocAttente", NbTicket);
            }
        }

        public int? NbTicket
        {
            // Backed by NbTicketProperty; null means the count must be reloaded on the next
            // refresh.
            get { return GetValue(NbTicketProperty); }
            set { SetValue(NbTicketProperty, value); }
        }

        #endregion
        #region Reprendre un ticket en attente
        public void ReprendreUnDocument(Guid docId)
        {
            BusinessResult result = new BusinessResult();
            // The resume state stays active for the whole method and is removed in the finally
            // block, even on an early return or an exception.
            States.Include(RepriseDocumentState);
            try
            {
                // récupération du document en attente
                BusinessResult cr;
                var document = ServiceProviderHelper<IDocumentService>.Instance.RecupererDocumentAttente(docId, out cr);
                result.Merge(cr);
                if (!result.IsSuccess)
                {
                    CheckBusinessResult(result);
                    return;
                }
                // si le document n'existe plus
                if (document == null)
                {
                    // A document that can no longer be found is reported to the user and nothing
                    // else happens.
                    result.AddError(BusinessErrorKindsGestionCom.Ticket.TicketInexistant, BusinessErrorResGestionCom.Ticket.TicketAttentePasRecupere);
                    CheckBusinessResult(result);
                    return;
                }

                // recuperation du vendeur
                if (!GuidHelper.IsNullOrEmpty(document.VendeurId))
                {
                    // récupération du vendeur
                    BusinessResult cr2;
                    Vendeur v = InstanceFor<VendeurUIService>().DonnerElement(document.VendeurId.Value, out cr2);
                    result.Merge(cr2);
                    // The seller must both be set on the document and load. Either failure adds
                    // the same error, so the held document is not deleted.
                    if (v == null)
                    {
                        result.AddError(BusinessErrorKindsGestionCom.Ticket.ImpossibleChargerVendeurPourRepriseTicket, BusinessErrorResGestionCom.Ticket.ImpossibleChargerVendeurPourRepriseTicket);
                    }
                }
                else
                {
                    result.AddError(BusinessErrorKindsGestionCom.Ticket.ImpossibleChargerVendeurPourRepriseTicket, BusinessErrorResGestionCom.Ticket.ImpossibleChargerVendeurPourRepriseTicket);
                }
                CheckBusinessResult(result);
                // on supprime le document en attente
                BusinessResult crSup = new BusinessResult();
                if (result.IsSuccess)
                {
                    // The held document is deleted only after the seller checks pass. If they
                    // fail, crSup stays a new empty result and no deletion is requested.
                    crSup = ServiceProviderHelper<IDocumentService>.Instance.SupprimerDocumentAttente(docId);
                }
                CheckBusinessResult(crSup);
                // The ticket is rebuilt only when both the checks and the deletion succeed, so a
                // failed deletion leaves the held document in place and no new item is added.
                if (result.IsSuccess && crSup.IsSuccess)
                {
                    // on ajoute un nouveau co
                    Manager.Add();
                    // on copie le document en attente
                    // 2014-11-24  #20140730-0112 -> demande des caissiers : changement d'ordre d'écoute des propriétés
                    // (d'abord le client, sinon il y a des soucis pour la détection de l'annule et remplace dans
                    // le changementd de type de doc de vente à avoir = vente_rapide ou = ticket ou autres...
                    // on change l'ordre d'écoute des propriétés, d'abord le tiers, pour le numéro de doc
                    CurrentItem.Id = document.Id;
                    // Customer, seller and company are set before any line is added.
                    CurrentItem.TiersId = document.TiersId;
                    CurrentItem.VendeurId = document.VendeurId;
                    CurrentItem.SocieteId = document.SocieteId;
                    foreach (DocDetail docDetail in document.Details)
                    {
                        // 2014-09-22 #20140922-0261 amélioration de la recherche et création du ticket avec les produits remplacés
                        AjouterLigne(docDetail);
                    }
                    // The line count reflects the rebuilt lines, including any added with
                    // violations.
                    NombreDeLigneTicket = CurrentItem.Details.Count;
                    CurrentItem.PourcentageRemise = document.PourcentageRemise;
                    CurrentItem.TypeDocument = document.TypeDocument;
                    CurrentItem.EstLienBalanceUtilise = document.EstLienBalanceUtilise;
                    // EstFacture follows the document type: true only for Facture, false for any
                    // other type.
                    switch (document.TypeDocument)
                    {
                        case DocumentCst.TypeDocumentEnum.Facture:
                            EstFacture = true;
                            break;
                        default:
                            EstFacture = false;
                            break;
                    }

                    // ticket suivant central
                    if (Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau && Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral)
                    {
                        // A central site reloads the count from the service; elsewhere, one is
                        // taken off the locally shown count.
                        NbTicket = null;
                        MAJLibBoutonReprise(null);
                    }
                    // ticket suivant particulier
                    else
                    {
                        //Le nbTicket n'est pas géré en base lorsqu'on est en particulier donc on peut juste décrémenter
                        MAJLibBoutonReprise(-1);
                    }
                }
            }
            finally
            {
                States.Exclude(RepriseDocumentState);
            }
        }
        private void AjouterLigne(DocDetail docDetail)
        {
            // The validity result of the parameterless overload is ignored, so each held line is
            // copied even if it reports violations.
            AjouterLigne();
            CurrentItem.Details.CurrentItem.Id = docDetail.Id;
            CurrentItem.Details.CurrentItem.Produit.BeginEdit();
            CurrentItem.Details.CurrentItem.Produit.ProduitKey = EntityKey.Create(new ProduitListe() { Id = docDetail.Produit.Id });
            CurrentItem.Details.CurrentItem.QuantiteUnitaire = docDetail.QuantiteUnitaire;
            CurrentItem.Details.CurrentItem.PrixUnitaireTTC = docDetail.PrixUnitaireTTC;
            // The lot is copied only when set; otherwise the line keeps the lot chosen by the
            // product key.
            if (!GuidHelper.IsNullOrEmpty(docDetail.Produit.LotId))
            {
                CurrentItem.Details.CurrentItem.Produit.LotId = docDetail.Produit.LotId;
            }
            // on met à jour dans la propriété déormalisée
            CurrentItem.Details.CurrentItem.CodeArticle = CurrentItem.Details.CurrentItem.Produit.Produit.Code;
            // remise ligne
            CurrentItem.Details.CurrentItem.PourcentageRemise = docDetail.PourcentageRemise;
            // gratuite
            if (!GuidHelper.IsNullOrEmpty(docDetail.GratuiteId))
            {
                // la valeur de montant HT et TTC dépende de laa tarification en même temps que l'id de gratuité
                CurrentItem.Details.CurrentItem.GratuiteId = docDetail.GratuiteId;
                // For a free line the held amounts are not copied and both amounts are set to
                // zero.
                CurrentItem.Details.CurrentItem.MontantHT = 0;
                CurrentItem.Details.CurrentItem.MontantTTC = 0;
            }
            // si pas de gratuité le montant est affecté
            else
            {
                CurrentItem.Details.CurrentItem.MontantHT = docDetail.MontantHT;
                CurrentItem.Details.CurrentItem.MontantTTC = docDetail.MontantTTC;
            }
            // emballage
            if (!GuidHelper.IsNullOrEmpty(docDetail.EmballageId))
            {
                // Packaging is copied only when set, leaving the line's default otherwise.
                CurrentItem.Details.CurrentItem.EmballageId = docDetail.EmballageId;
            }
            // The weighing type is copied as held, and the scale weight is refreshed only for
            // lines weighed on the scale.
            CurrentItem.Details.CurrentItem.TypePeseeId = docDetail.TypePeseeId;
            if (docDetail.TypePeseeId == ModeFonctionnementBalanceEnum.Balance)
            {
                TPVUIRules.AlimenterPoidsBalance(CurrentItem.Details.CurrentItem);
            }

        }
        #endregion
        #region Afficheur client
        /// <summary>
        /// Vérification du résultat d'une opération avec l'afficheur
        /// </summary>
        /// <param name="br">Résultat</param>
        private void CheckBusinessResultAfficheur(BusinessResult br)
        {
            // Successful results do nothing; only a failure opens the display dialog.
            if (!br.IsSuccess)
            {
                OuvrirModaleDesactiverAfficheur(br);
            }
        }

        /// <summary>
        /// Gérer le résultat d'une opération avec l'afficheur
        /// </summary>
        /// <param name="br">Résultat</param>
        private void OuvrirModaleDesactiverAfficheur(BusinessResult br)
        {
            // Unique
            if (States.IsActive(_estLanceControleResulatatAfficheur))
            {
                // Returns while a check is already running so repeated display failures cannot
                // stack dialogs.
                return;
            }
            // The customer display is paused before any prompt is shown.
            InterrompreAfficheurClientTemporaire();
            States.Include(_estLanceControleResulatatAfficheur);
            try
            {
                // Without a scale link, the user is offered to switch the display off, and Yes
                // turns it off and saves that choice with the communication support name. With a
                // scale link, the scale mode is recomputed if it was Balance. The display is then
                // switched off for the session if its lower line cannot be cleared.
                if (!UtiliseLienBalance)
                {
                    List<DialogButtonDescription> btnList = new List<DialogButtonDescription>
                                                                {
                                                                    new DialogButtonDescription
                                                                        {
                                                                            Button = DialogHostFlags.Yes,
                                                                            Content =
                                                                                ApplicationResources.Instance.GetString(
                                                                                    "GestionCom.Documents.ManagerAfficheur.BoutonDesactiver"),
                                                                            WindowDialogResult = false
                                                                        },
                                                                    new DialogButtonDescription
                                                                        {
                                                                            Button = DialogHostFlags.No
                                                                        }
                                                                };
                    // Proposition de désactiver l'afficheur
                    if (DialogBox.ShowMessage(
                        br.GetAllViolationMessages() + "\n" +
                        ApplicationResources.Instance.GetString("GestionCom.Documents.ManagerAfficheur.DesactiverAfficheur") + "\n", btnList)
                        == DialogResult.Yes)
                    {
                        // On désactive l'afficheur pour la caisse
                        UtiliseAfficheurClient = false;
                        ParamAfficheurUIRules.SauverParametres(UtiliseAfficheurClient, _managerAfficheur.SupportCommunication.NomSupport);
                    }
                }
                else
                {
                    // Le mode de fonctionnement de la balance peut désigner l'afficheur maintenant.
                    if (ModeFonctionnementBalance == ModeFonctionnementBalanceEnum.Balance)
                    {
                        // Réinitialiser le mode de fonctionnement de la balance.
                        ModeFonctionnementBalance = TPVUIRules.InitialiserModeFonctionnementBalance(_managerLienBalance, _managerAfficheur);
                    }
                    // Essayer de réinitialiser l'afficheur.
                    if (ModeFonctionnementBalance != ModeFonctionnementBalanceEnum.Balance && _managerAfficheur != null && !_managerAfficheur.ViderLigneInf().IsSuccess)
                    {
                        // Si on ne retrouve pas l'afficheur, on le désactive pour la démarche.
                        UtiliseAfficheurClient = false;
                    }
                }
            }
            finally
            {
                // Releasing the state in finally lets later failures open the dialog again, even
                // if this one threw.
                States.Exclude(_estLanceControleResulatatAfficheur);
            }

        }

        #endregion
        #region Renouvellement session licences
        /// <summary>
        /// Effectue la fermeture de la session pour le module GC_TPV
        /// </summary>
        internal void FermerSession()
        {
            if (_session != null)
            {
                // Runs only when a session is held, and any error from closing it is shown to the
                // user.
                CheckBusinessResult(ServiceProviderHelper<IModuleApplicatifSessionService>.Instance.FermerSession(_session));
            }
        }

        /// <summary>
        /// Méthode pour le renouvelement de la session sur le serveur principal
        /// </summary>
        private void RenouvelerSession()
        {
            // The stored session is replaced only on success; after a failure the previous session
            // is kept for the next renewal or close.
            BusinessResult<ModuleApplicatifSession> br = ServiceProviderHelper<IModuleApplicatifSessionService>.Instance.RenouvelerSession(_session);
            if (CheckBusinessResult(br))
            {
                _session = br.Value;
            }
        }
        private static void ChangerZoneFocus(SaisieTicketModule sender, TPVCst.ZoneFocusEnum zoneFocusEnum)
        {
            // The focus event is raised only when it has subscribers, with the module as sender
            // and the requested zone in the arguments.
            if (sender.FocusSurZone != null)
            {
                sender.FocusSurZone(sender, new FocusEventArgs() { Zone = zoneFocusEnum });
            }
        }
        #endregion
        #region DataProvider
        /// <summary>
        /// DataProvider
        /// </summary>
        public TPVDataProvider TPVDataProvider
        {
            // Each getter asks InstanceFor on every access, and none of the providers is stored in
            // this class.
            get { return InstanceFor<TPVDataProvider>(); }
        }

        public TiersDataProvider TiersDataProvider
        {
            get { return InstanceFor<TiersDataProvider>(); }
        }

        public CommonDataProvider CommonDataProvider
        {
            get { return InstanceFor<CommonDataProvider>(); }
        }

        public StockDataProvider StockDataProvider
        {
            get { return InstanceFor<StockDataProvider>(); }
        }
        #endregion
    }
}
