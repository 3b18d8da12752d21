/*
 * Event handlers of the point-of-sale ticket entry module that react to changes on ticket lines
 * and on the ticket header. After a product search or a barcode scan, the article-code handler
 * writes the product, the weighing mode, any pending scale weight and any weight or price carried
 * by the barcode into the current detail line, and it may queue a new line on the dispatcher.
 * Changing handlers for unit price, unit quantity and line amount reject values whose integer part
 * is too long, and they also reject values above the scale limits while the connected scale link
 * is active. A total typed into MontantTTCUI is turned back into a footer discount percentage, and
 * changes to the discount or a line amount flow back into MontantTTCUI, the customer display and
 * the document history. Several handlers fetch the cash-register settings for SiteCaisseId each
 * time they run.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;


using Lanlavik.Rights;
using Lanlavik.Rights.Windows.UI;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.BusinessRules;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Data.Queryable;

using GC.Common.UIEntities;
using GC.GestionCom.UIEntities;
using GC.GestionCom.Client;
using GC.GestionCom.Entities;

using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.Abonnements;
using Lanlavik.GC.GestionCom.Garanties;
using Lanlavik.GC.GestionCom.PDAs;

using DocDetailUIView = Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente.DocDetailUIView;
using DocumentUIView = Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente.DocumentUIView;




#pragma warning disable 1591

namespace Lanlavik.GC.GestionCom.TPV
{
	/// <summary>
	/// Module de saisie des tickets de caisse
	/// </summary>
	public partial class SaisieTicketModule : SaisieDocumentVenteModuleBase
	{
        #region EventHandler
        /// <summary>
        /// Acts only when a search has left a product in _produitRecherche or decoded weight and
        /// price data in _codeArticlePoidsPrixRecherche, and the new code is not empty.
        /// RechercheEffectue stays true for the whole update and is reset in the finally block,
        /// even when a step throws.
        /// </summary>
        private void CodeArticleProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, string> e)
        {
            bool miseAJourPrix = false;
            // mettre à jour le produit suivant le code barre lecteur ou la recherche par code -Barre balance et pas de désignation renseignée
            // quand il y a aucun produit dans le list
            // il faut permettre à l'utilisateur de modifier la quantité et/ou le prix dans ce cas le bouton Suivant doit etre disponible )
            BusinessResult result = new BusinessResult();
            if (_produitRecherche != null || _codeArticlePoidsPrixRecherche != null)
            {
                if (!StringHelper.IsNullOrEmpty(e.CurrentValue))
                {
                    RechercheEffectue = true;
                    try
                    {
                        if (_produitRecherche != null)
                        {
                            // The typed code is replaced by the found product's code. When only
                            // weight and price data were decoded, CodeArticle is emptied instead.
                            CurrentItem.Details.CurrentItem.CodeArticle = _produitRecherche.Code;
                        }
                        else
                        {
                            CurrentItem.Details.CurrentItem.CodeArticle = string.Empty;
                        }
                        
                        CurrentItem.Details.CurrentItem.Produit.BeginEdit(); // Pour pouvoir prendre en compte codeArticle saisi PRJ 20238 D 1018
                        // The product must be set first, because
                        // EstMiseAJourQtePrixSuivantProduitCodeBarre reports an update only when
                        // the line already has a product Id.
                        MettreAJourProduitSuivantProduitRecherche(_produitRecherche);
                        
                        miseAJourPrix = EstMiseAJourQtePrixSuivantProduitCodeBarre(_codeArticlePoidsPrixRecherche);
                        // Cleared here so the decoded weight and price are applied once. A later
                        // code change with no new search skips them. _produitRecherche is not
                        // cleared in this method.
                        _codeArticlePoidsPrixRecherche = null;
                        // The cash-register settings are read only when the entered value equals
                        // the product's barcode exactly, using an ordinal, case-sensitive
                        // comparison. Entering the internal code skips this block and keeps the
                        // flag from the weight and price step.
                        if (_produitRecherche != null && string.Equals(e.CurrentValue, _produitRecherche.CodeBarre, StringComparison.Ordinal))
                        {//le produit a était trouvé par code barres                        
                            BusinessResult<ParamGenCaisse> paramGenCaisseResult = TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);

                            result.Merge(paramGenCaisseResult);
                            // If the lookup fails, returns no settings or has barcodes turned off,
                            // miseAJourPrix keeps the value it got from the weight and price step.
                            if (result.IsSuccess && paramGenCaisseResult.Value != null && paramGenCaisseResult.Value.EstCodeBarreUtilise)
                            {
                                // A mandatory stop type overrides the automatic new line: no line
                                // is queued, and focus moves to the zone that TPVRules maps to
                                // that stop type.
                                if (paramGenCaisseResult.Value.TypeArretObligatoire != null)
                                {
                                    miseAJourPrix = false;
                                    ChangerZoneFocus(this, TPVRules.DonnerZoneFocusSuivantArretObligatoire(paramGenCaisseResult.Value.TypeArretObligatoire.Value));
                                }
                                else
                                {
                                    miseAJourPrix = true;
                                }
                            }
                            // Reports any failure from the settings lookup. Because the same
                            // result was merged into result, a failure also blocks the new line
                            // below.
                            CheckBusinessResult(result);
                        }
                        if (miseAJourPrix && result.IsSuccess)
                        {
                            // ajout d'une nouvelle ligne si le code barre scanné est bon
                            // et on retrouve des produit suivant le code 
                            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => AjouterNouvelleLigne()));
                        }

                    }
                    finally
                    {
                        RechercheEffectue = false;            
                    }
                    // Runs before the queued AjouterNouvelleLigne executes, so the count does not
                    // yet include that line.
                    NombreDeLigneTicket = CurrentItem.Details.Count;
                }
            }
        }

        /// <summary>
        /// Met à jour le prix, la quantité ainsi que le produit 
        /// suivant la valeiru des Id passés en paramètres
        /// On met à jour le produit en premier pour ne pas provoquer la recalcul de prix et qte après
        /// </summary>
        /// <param name="codeArticlePoidsPrixRecherche"></param>
        /// <returns></returns>
        private bool EstMiseAJourQtePrixSuivantProduitCodeBarre(CodeArticlePoidsPrix codeArticlePoidsPrixRecherche)
        {
            // A null argument returns false and leaves the line untouched.
            bool miseAJourPrix = false;
            if (codeArticlePoidsPrixRecherche != null)
            {
                // The state is held only while the barcode values are written. It is removed in
                // finally even if a setter throws.
                States.Include(CurrentItem.Details.CurrentItem.EnChangementParCodeBarresInfoMultiples); // Pas de  recalcul auto
                try
                {
                    if (codeArticlePoidsPrixRecherche.Poids != null)
                    {
                        // Example: a barcode with Poids 0.5 and no Prix sets QuantiteUnitaire to
                        // 0.5 and leaves MontantTTC as it was.
                        CurrentItem.Details.CurrentItem.QuantiteUnitaire = codeArticlePoidsPrixRecherche.Poids.Value;
                    }
                    if (codeArticlePoidsPrixRecherche.Prix != null)
                    {
                        CurrentItem.Details.CurrentItem.MontantTTC = codeArticlePoidsPrixRecherche.Prix.Value;
                    }
                    //si on a un prix ou une qantité on met à jour s'il y'a des produits sinon on ne met pas à jour les informations
                    if (CurrentItem.Details.CurrentItem.MontantTTC != null ||
                        CurrentItem.Details.CurrentItem.QuantiteUnitaire != null)
                    {
                        // An empty product Id on the line returns false, even when a weight or
                        // price was written.
                        if (!GuidHelper.IsNullOrEmpty(CurrentItem.Details.CurrentItem.Produit.Id))
                        {
                            miseAJourPrix = true;
                        }
                    }
                }
                finally
                {
                    States.Exclude(CurrentItem.Details.CurrentItem.EnChangementParCodeBarresInfoMultiples);
                }
            }
            return miseAJourPrix;
        }

        /// <summary>
        /// Fills the weighing type, the product key and the pending scale weight on the current
        /// line. The null test is on the parameter, but the body reads the _produitRecherche field,
        /// which the caller passes in as that argument.
        /// </summary>
        private void MettreAJourProduitSuivantProduitRecherche(Produit produitRecherche)
        {
            if (produitRecherche != null)
            {
                //Pousser l'information du produit pesé
                if (TPVRules.EstProduitPese(DonnerProduitBaseParId(_produitRecherche.Id)))
                {
                    // A weighed product takes the module's current scale mode. Any other product
                    // is set to Aucun.
                    CurrentItem.Details.CurrentItem.TypePeseeId = ModeFonctionnementBalance;
                }
                else
                {
                    CurrentItem.Details.CurrentItem.TypePeseeId = ModeFonctionnementBalanceEnum.Aucun;
                }

                //on met à jour le produit seulement s'il est vide et que l'on a sélectionné un produit feuille
                if (GuidHelper.IsNullOrEmpty((Guid)CurrentItem.Details.CurrentItem.Produit.ProduitKey["Id"]) /*produit vide*/ )
                {
                    // A ProduitListe carrying only the Id is enough to build the EntityKey.
                    ProduitListe produit = new ProduitListe();
                    produit.Id = _produitRecherche.Id;
                    CurrentItem.Details.CurrentItem.Produit.ProduitKey = EntityKey.Create(produit);
                }
                // The scale weight is used only when TPVRules says the scale applies to this mode
                // and product, and a nonzero reading is pending.
                if (TPVRules.EstUtilisationBalance(ModeFonctionnementBalance, CurrentItem.Details.CurrentItem.ProduitUtilise) && _poidsBalance != 0)
                {
                    try
                    {
                        CurrentItem.Details.CurrentItem.QuantiteUnitaire = _poidsBalance;
                    }
                    finally
                    {
                        // Resetting in finally makes each scale reading apply at most once, even
                        // if the quantity setter throws.
                        _poidsBalance = 0;
                    }
                }
            }
        }

        /// <summary>
        /// After the client changes, records the new client code in the history, may open a first
        /// line and may copy the client's tariff category. It does nothing if there is no current
        /// ticket or no settings for the site.
        /// </summary>
        private void TiersIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DocumentUI, DocumentUIView, Guid> e)
        {
            if (CurrentItem != null)
            {
                BusinessResult<ParamGenCaisse> paramGenCaisseResult = TPVDataProvider.ParamGenCaisseUIService.DonnerElementPourSite(SiteCaisseId);
                CheckBusinessResult(paramGenCaisseResult);
                if (paramGenCaisseResult.IsSuccess && paramGenCaisseResult.Value != null)
                {
                    // When no client is set, an empty string is logged as the client code.
                    AjouteChangementProprieteDocument(sender, DocHistorique, ProprieteDocumentEnum.ClientCode, ClientCourant != null ? ClientCourant.Code : string.Empty);
                    if (TPVRules.EstUtilisationLecteurCodeBarre(paramGenCaisseResult.Value))
                    {//Si l'utilisateur ne veut pas utiliser le code article interne  on saisit automatiquement le premier produit du list
                        // A line is added only when the ticket has no lines, or exactly one line
                        // whose article code is empty, so entered articles are never pushed down.
                        if (CurrentItem.Details.Any() == false || (CurrentItem.Details.Count() == 1 && string.IsNullOrEmpty(CurrentItem.Details.CurrentItem.CodeArticle)))
                        {
                            AjouterNouvelleLigne();
                        }
                    }
                    // The client's category is copied only when the settings allow changing it on
                    // the ticket. Without a client, the category is set to an empty string.
                    if (paramGenCaisseResult.Value.TypeCategTarifaire == TPVCst.TypeCategTarifaireEnum.ModifiableSurTicket)
                    {
                        CurrentItem.CategorieTarifaire = ClientCourant != null ? ClientCourant.CategorieTarifaire : string.Empty;
                    }
                }
            }
        }


        /// <summary>
        /// Runs before the new client is applied. On a non-central site, choosing a client who uses
        /// dematerialised invoicing adds an error on the EstFacture property.
        /// </summary>
        private void TiersIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DocumentUI, DocumentUIView, Guid> e)
        {
            if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral == false)
            {
                Tiers.Client client = TiersDataProvider.ClientUIService.DonnerElement(e.ProposedValue, out BusinessResult result);
                // ThrowBusinessResult raises lookup failures instead of collecting them into the
                // event's result.
                ThrowBusinessResult(result);
                if (client != null && client.GereDematerialisationFacture)
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[EstFactureProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Ticket.FactureImpossible, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Ticket.FactureImpossible).SetUIViolationRender(ShowTypes.InlineToolTip);
                }
            }
            // The proposed client is loaded again here on every site type and compared with
            // ClientCourant.
            Tiers.Client nouveauTiers = TiersDataProvider.ClientUIService.DonnerElement(e.ProposedValue, out BusinessResult resultat);
            ThrowBusinessResult(resultat);
            if (ClientCourant != null && nouveauTiers != null)
            {
                // A different line discount or tariff category triggers
                // ControlerChangementCategTarifaire. Categories are compared ordinally, so case
                // differences count. Nothing happens if either client is missing.
                if (ClientCourant.RemiseLigne != nouveauTiers.RemiseLigne || !string.Equals(ClientCourant.CategorieTarifaire, nouveauTiers.CategorieTarifaire, StringComparison.Ordinal))
                {
                    ControlerChangementCategTarifaire();
                }
            }
        }


        /// <summary>
        /// Copies the total typed on the form into the document. A null value is stored as 0.
        /// </summary>
        private void MontantTTCUIProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, decimal?> e)
        {
            if (CurrentItem != null)
            {
                /// On met à jour de montant depuis la zone MontantTTCUI du Form
                CurrentItem.MontantTTC = e.CurrentValue.GetValueOrDefault();
            }
        }

        private void PrixUnitaireTTCProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DocDetailUI, DocDetailUIView, decimal?> e)
        {
            // The integer part is measured as text: the value is truncated toward zero and
            // formatted with the invariant culture. Example: 123456.78 gives "123456", length 6. A
            // negative value also counts its minus sign.
            if (e.ProposedValue != null && (System.Math.Truncate((decimal)e.ProposedValue).ToString(CultureInfo.InvariantCulture)).Length > TPVCst.LongueurMaxSaisieBloquant)
            {
                e.CancelValue = true;
                Lanlavik.Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.CapaciteZoneDepasse"), MessageBoxButton.OK);
                // With the modification right on the product code, focus returns to the reference
                // zone. Otherwise a new line is queued. In both cases the value is cancelled.
                if (FocusSurZone != null && CodeProduitRightType == RightType.Modification)
                {
                    FocusSurZone(this, new FocusEventArgs() { Zone = TPVCst.ZoneFocusEnum.Reference });
                    return;
                }
                // Si le droit n'est pas en modificatio AddNewLine
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => AjouterNouvelleLigne()));                
                return;
            }
            // VerifLongeurMontantTTC receives the proposed price with the line's current quantity.
            // A true result cancels the value and adds an Info-level violation instead of an
            // error.
            if (VerifLongeurMontantTTC(e.ProposedValue, CurrentItem.Details.CurrentItem.Quantite))
            {
                e.CancelValue = true;
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente.DocDetailUIView.PrixUnitaireTTCProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Ticket.CalculMontantTTCImpossible, BusinessViolationLevel.Info, BusinessErrorResGestionCom.Ticket.CalculMontantTTCImpossible).SetUIViolationRender(ShowTypes.InlineToolTip);
                e.Handled = false;
                return;
            }
            //lien balance	
            if (LienBalanceHelper.EstLienBalanceConnecteeActif())
            {
                // A weighed product is checked first against its own limit. Any value that passes,
                // and any non-weighed product, is then checked against
                // PrixUnitaireMaximumProduitNonPese.
                if (TPVRules.EstProduitPese(CurrentItem.Details.CurrentItem.ProduitUtilise))
                {
                    if (e.ProposedValue != null && e.ProposedValue >= TPVCst.PrixUnitaireMaximumProduitPese)
                    {
                        e.CancelValue = true;
                        e.BusinessResult.AddWarning(() => CurrentItem.Details.CurrentItem.PrixUnitaireTTC, BusinessErrorKindsGestionCom.Ticket.PrixUnitaireTropGrand, BusinessErrorResGestionCom.Ticket.PrixUnitaireTropGrand, TPVCst.PrixUnitaireMaximumProduitPese, TPVCst.SymboleMonetaireModeBalance).SetUIViolationRender(ShowTypes.InlineToolTip);
                        e.Handled = false;
                        return;
                    }
                }
                if (e.ProposedValue != null && e.ProposedValue >= TPVCst.PrixUnitaireMaximumProduitNonPese)
                {
                    e.CancelValue = true;
                    e.BusinessResult.AddWarning(() => CurrentItem.Details.CurrentItem.PrixUnitaireTTC, BusinessErrorKindsGestionCom.Ticket.PrixUnitaireTropGrand, BusinessErrorResGestionCom.Ticket.PrixUnitaireTropGrand, TPVCst.PrixUnitaireMaximumProduitNonPese, TPVCst.SymboleMonetaireModeBalance).SetUIViolationRender(ShowTypes.InlineToolTip);
                    e.Handled = false;
                }
            }
        }

        private void QuantiteUnitaireProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DocDetailUI, DocDetailUIView, double?> e)
        {
            // Uses the same length guard as the unit price, but on a double. Example: 1234567.9
            // truncates to "1234567", length 7.
            if (e.ProposedValue != null && (System.Math.Truncate((double)e.ProposedValue).ToString(CultureInfo.InvariantCulture)).Length > TPVCst.LongueurMaxSaisieBloquant)
            {
                e.CancelValue = true;
                Lanlavik.Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.CapaciteZoneDepasse"), MessageBoxButton.OK);
                if (FocusSurZone != null && CodeProduitRightType == RightType.Modification)
                {
                    FocusSurZone(this, new FocusEventArgs() { Zone = TPVCst.ZoneFocusEnum.Reference });
                    return;
                }
                // Si le droit n'est pas en modificatio AddNewLine
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => AjouterNouvelleLigne()));
                return;
            }
            // The mirror of the price check: the line's current unit price is paired with the
            // proposed quantity.
            if (VerifLongeurMontantTTC(CurrentItem.Details.CurrentItem.PrixUnitaireTTC, e.ProposedValue))
            {
                e.CancelValue = true;
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente.DocDetailUIView.QuantiteUnitaireProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Ticket.CalculMontantTTCImpossible, BusinessViolationLevel.Info, BusinessErrorResGestionCom.Ticket.CalculMontantTTCImpossible).SetUIViolationRender(ShowTypes.InlineToolTip);
                e.Handled = false;
                return;
            }
            //lien balance	
            if (LienBalanceHelper.EstLienBalanceConnecteeActif())
            {
                // The quantity ceiling applies only while the connected scale link is active.
                // Otherwise any length-valid quantity passes.
                if (e.ProposedValue != null && e.ProposedValue >= TPVCst.QuantiteMaximumModeBalance)
                {
                    e.CancelValue = true;
                    e.BusinessResult.AddWarning(() => CurrentItem.Details.CurrentItem.QuantiteUnitaire, BusinessErrorKindsGestionCom.Ticket.QuantiteModeBalanceTropGrande, BusinessErrorResGestionCom.Ticket.QuantiteModeBalanceTropGrande, TPVCst.QuantiteMaximumModeBalance).SetUIViolationRender(ShowTypes.InlineToolTip);
                    e.Handled = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Converts a desired ticket total into a footer discount percentage of MontantSansRemise.
        /// A total above the undiscounted amount cannot be reached by a discount, so it is refused.
        /// </summary>
        private void MontantTTCUIProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule, decimal?> e)
        {
            decimal tauxDeRemiseMax = 100;
            decimal valeurConstante = 1;

            // A negative total adds an error and stops. A null value does not match this test and
            // continues.
            if (e.ProposedValue < 0)
            {
                e.BusinessResult.EntitiesRef[((InputPropertyDescriptorEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule>)e).EntityView.Entity].PropertiesRef[MontantTTCUIProperty.Name].Violations.Add(BusinessErrorKindsCommon.ErreursCommunes.MontantNegatif, BusinessViolationLevel.Error, BusinessErrorResCommon.ErreursCommunes.MontantNegatif).SetUIViolationRender(ShowTypes.InlineToolTip);
                return;
            }
            // EstModifieAuto blocks re-entry while the percentage and discount amount are being
            // written. It is reset in finally, even if a step throws.
            if (CurrentItem != null && !CurrentItem.EstModifieAuto)
            {
                CurrentItem.EstModifieAuto = true;
                try
                {
                    CurrentItem.BeginEdit();
                    decimal? pourcentageRemiseCalcule = -1;
                    if (CurrentItem.MontantSansRemise != 0)
                    {
                        // Example: with MontantSansRemise 200 and a proposed total of 150, 100 ×
                        // (1 − 150/200) gives 25. A total of 250 gives −25, which leads to the
                        // error branch.
                        pourcentageRemiseCalcule = tauxDeRemiseMax * (valeurConstante - e.ProposedValue / CurrentItem.MontantSansRemise);
                    }
                    else if (e.ProposedValue == 0)
                    {
                        pourcentageRemiseCalcule = 0;
                    }

                    if (pourcentageRemiseCalcule >= 0)
                    {
                        CurrentItem.PourcentageRemise = Convert.ToDouble(pourcentageRemiseCalcule, CultureInfo.InvariantCulture);
                        // The discount amount is recalculated from the new percentage and
                        // MontantSansRemise, then rounded to two decimals with RoundKind.Default.
                        CurrentItem.MontantRemise = Math.Round(Math.RoundKind.Default, DocumentRules.CalculerMontantRemise((double)CurrentItem.PourcentageRemise, (decimal)CurrentItem.MontantSansRemise), 2);
                    }
                    else
                    {
                        e.BusinessResult.EntitiesRef[((InputPropertyDescriptorEventArgs<ItemOfEntity<DocumentUI>, SaisieTicketModule>)e).EntityView.Entity].PropertiesRef[MontantTTCUIProperty.Name].Violations.Add(BusinessErrorKindsGestionCom.Ticket.AugmenterMontantImpossible, BusinessViolationLevel.Error, BusinessErrorResGestionCom.Ticket.AugmenterMontantImpossible).SetUIViolationRender(ShowTypes.InlineToolTip);
                    }
                }
                finally
                {
                    CurrentItem.EstModifieAuto = false;
                }
            }
        }

        private void PourcentageRemiseProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DocumentUI, DocumentUIView, double?> e)
        {
            if (CurrentItem != null)
            {
                // Reacts only to user entry, or while the footer-discount initialisation state or
                // the document resume state is active. Other programmatic changes are neither
                // logged nor shown.
                if (e.PropertyChangeTrigger == PropertyChangeTrigger.UserEntry || e.EntityView.Module.States.IsActive(DocumentUIView.RemisePiedInitState) || e.EntityView.Module.States.IsActive(RepriseDocumentState))
                {
                    AjouteChangementProprieteDocument(sender, DocHistorique, ProprieteDocumentEnum.PourcentageRemise, e.CurrentValue.ToString());
                    //On met à jour MontantTTCUI
                    MAJMontantTTCUI(MontantTTCUI.Value, MontantTTCUI.Value);
                    AfficherTemporairementRemisePiedSurAfficheurClient(CurrentItem.PourcentageRemise);
                }
            }
        }
        /// <summary>
        /// Uses the same integer-length guard as the other line fields, but sets Handled to true.
        /// Unlike those handlers, it does no further check: no VerifLongeurMontantTTC and no scale
        /// limits.
        /// </summary>
        private void MontantTTCProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<DocDetailUI, DocDetailUIView, decimal?> e)
        {
            //objectif : Affiche un message d'erreur lorsque le montant entré dépasse la capacité maximum
            if (e.ProposedValue != null && (System.Math.Truncate((decimal)e.ProposedValue).ToString(CultureInfo.InvariantCulture)).Length > TPVCst.LongueurMaxSaisieBloquant)
            {
                e.CancelValue = true;
                e.Handled = true;
                Lanlavik.Windows.DialogBox.ShowMessage(ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieParamGenCaisseForm.CapaciteZoneDepasse"), MessageBoxButton.OK);
                if (FocusSurZone != null && CodeProduitRightType == RightType.Modification)
                {
                    FocusSurZone(this, new FocusEventArgs() { Zone = TPVCst.ZoneFocusEnum.Reference });
                    return;
                }
                // Si le droit n'est pas en modificatio AddNewLine
                Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() => AjouterNouvelleLigne()));
            }

        }

        private void MontantTTCProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DocDetailUI, DocDetailUIView, decimal?> e)
        {
            if (CurrentItem != null)
            {
                // The quantity discount is recalculated before MontantTTCUI is updated. Null old
                // or new amounts are passed to MAJMontantTTCUI as 0.
                CurrentItem.CalculerRemiseQuantitative();
                //On met à jour MontantTTCUI
                MAJMontantTTCUI(e.OldValue.GetValueOrDefault(), e.CurrentValue.GetValueOrDefault());
                // Sends the current line's label, discounted unit price, quantity, amount, unit,
                // currency, free-item Id and manual-weighing flag to the customer display.
                AfficherTemporairementLigneCouranteSurAfficheurClient(CurrentItem.Details.CurrentItem.LibelleCourt, CurrentItem.Details.CurrentItem.Produit.Id, CurrentItem.Details.CurrentItem.PrixUnitaireTTCRemise, CurrentItem.Details.CurrentItem.QuantiteFormatTPV, CurrentItem.Details.CurrentItem.MontantTTC, CurrentItem.Details.CurrentItem.UniteVenteCodeTPV, DeviseCourante, this, CurrentItem.Details.CurrentItem.GratuiteId, TPVRules.EstPeseeManuelle(CurrentItem.Details.CurrentItem.UpdatingEntity));
                // The history stores the new amount formatted with the current culture, or an
                // empty string when the amount is null.
                AjouteChangementProprieteDocDetail(sender, DocHistorique, ProprieteDocDetailEnum.MontantTTC, e.CurrentValue.HasValue ? e.CurrentValue.Value.ToString(CultureInfo.CurrentCulture) : string.Empty);
            }

        }
        #endregion EventHandler
    }
}
#pragma warning restore 1591
