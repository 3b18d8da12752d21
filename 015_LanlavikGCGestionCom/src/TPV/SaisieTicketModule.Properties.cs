/*
 * Exposes the bindable state of the till ticket-entry screen: two view commands, stored values
 * read and written through GetValue/SetValue, and computed properties whose DependOn attributes
 * name the properties they follow. Several getters query a service on every read (cash-register
 * day, site, sellers, packagings, free-item rules, commercial action) and pass the result to
 * CheckBusinessResult, falling back to a default when the call fails or returns null. Rights
 * properties turn business state and user rights into RightType values Selected, ReadOnly or
 * Hidden. Several pairs are strict complements of each other: single versus multiple company,
 * single versus multiple seller, and simple versus network till.
 */
#region Using Directives
using GC.Common.Client;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Client;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.GestionCom.Documents;
using Lanlavik.GC.GestionCom.Documents.SaisieDocumentVente;
using Lanlavik.GC.GestionCom.GRC;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.ProductOptions;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Input;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Rights;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System;
using Lanlavik.DelphiSql;
using Lanlavik.Rights;
using ComptaPM = Lanlavik.Progiciel.Windows.Commands;
#endregion

namespace Lanlavik.GC.GestionCom.TPV
{
    public partial class SaisieTicketModule
    {
        #region Liaisons de modèle

        public ViewCommand SaisieArticleCommand
        {
            get { return GetValue(SaisieArticleCommandProperty); }
        }

        /// <summary>
        /// The handler is static and works on e.EntityView. It adds a new line, passing true,
        /// unless ControlerClientAbsent returns true, in which case nothing is added.
        /// </summary>
        private static void SaisieArticleCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            // Raising #32805 : On empeche l'ajout d'une ligne à partir du num pad si le client est absent.
            if (e.EntityView.ControlerClientAbsent() == true)
            {
                return;
            }

            e.EntityView.AjouterNouvelleLigne(true);
        }

        public ViewCommand AfficherTotalTTCCommand
        {
            get { return GetValue(AfficherTotalTTCCommandProperty); }
        }

        /// <summary>
        /// When the customer display is in use, validates the ticket, then recalculates it through
        /// CalculDocumentDelphi. The TTC total is sent to the display with zero as the second
        /// amount. The total dialog opens only when the recalculated document carries a non-zero
        /// tax amount, HT or TTC. A failed or null calculation shows nothing.
        /// </summary>
        private static void AfficherTotalTTCCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<SaisieTicketModule> e)
        {
            // [TFS41266] Si l'afficheur n'est pas actif, on ne recalcule pas le document
            if (e.EntityView.UtiliseAfficheurClient == false)
            {
                return;
            }

            e.EntityView.CurrentItem.Validate();
            BusinessResult<DocumentUI> calculRes = e.EntityView.CalculDocumentDelphi();
            if (e.EntityView.CheckBusinessResult(calculRes) && calculRes.Value != null)
            {
                e.EntityView.AfficherTotalSurAfficheurClient(calculRes.Value.MontantTTC, decimal.Zero, e.EntityView.CurrentItem.Devise);
                // [TFS42950] On affiche MessageBox seulement s'il a des détails avec des taxations
                if (calculRes.Value.MontantTaxesHT != decimal.Zero || calculRes.Value.MontantTaxesTTC != decimal.Zero)
                {
                    AffichageTotalTicketTTCFormProxy.Instance.ShowDialog(calculRes.Value, DialogHostButton.Ok);
                }
            }
        }
        public string NbDocumentEnAttente
        {
            get { return GetValue(NbDocumentEnAttenteProperty); }
            set { SetValue(NbDocumentEnAttenteProperty, value); }
        }

        public string LibelleBoutonTypeCarac
        {
            get
            {
                return GetValue(LibelleBoutonTypeCaracProperty);
            }
            set
            {
                SetValue(LibelleBoutonTypeCaracProperty, value);
            }
        }

        public ModeAffichageArticleRapideEnum ModeAffichageArticle
        {
            get { return GetValue(ModeAffichageArticleProperty); }
            set
            {
                SetValue(ModeAffichageArticleProperty, value);
            }
        }

        public RightType CodeProduitRightType
        {
            get { return GetValue(CodeProduitRightTypeProperty); }
            set { SetValue(CodeProduitRightTypeProperty, value); }
        }

        public bool EstFacture
        {
            get { return GetValue(EstFactureProperty); }
            set { SetValue(EstFactureProperty, value); }
        }

        public Visibility ETGBInfosVisibility
        {
            get { return GetValue(ETGBInfosVisibilityProperty); }
            set { SetValue(ETGBInfosVisibilityProperty, value); }
        }

        public Visibility ETGBPaveNumVisibility
        {
            get { return GetValue(ETGBPaveNumVisibilityProperty); }
            set { SetValue(ETGBPaveNumVisibilityProperty, value); }
        }

        public Visibility NumPadButtonVisibility
        {
            get { return GetValue(NumPadButtonVisibilityProperty); }
            set { SetValue(NumPadButtonVisibilityProperty, value); }
        }

        public decimal? MontantTTCUI
        {
            get { return GetValue(MontantTTCUIProperty); }
            set { SetValue(MontantTTCUIProperty, value); }
        }

        public Guid? ActionCommercialePeriodeId
        {
            get { return GetValue(ActionCommercialePeriodeIdProperty); }
            set { SetValue(ActionCommercialePeriodeIdProperty, value); }
        }

        public int NombreDeLigneTicket
        {
            get { return GetValue(NombreDeLigneTicketProperty); }
            set { SetValue(NombreDeLigneTicketProperty, value); }
        }

        [DependOn("ActionCommercialePeriodeId")]
        [DependOn("NombreDeLigneTicket")]
        public string TitreTicketCaisse
        {
            get
            {
                string titreTicket = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.TicketCaisse");

                if (ActionCommercialePeriodeId.HasValue == true)
                {
                    BusinessResult<ActionCommercialeListe> envResult = InstanceFor<ActionCommercialeListeUIService>().DonnerElement(ActionCommercialePeriodeId.Value);
                    CheckBusinessResult(envResult);
                    if (envResult.IsSuccess == true && envResult.Value != null)
                    {
                        titreTicket = envResult.Value.Libelle;

                        if (titreTicket.Length > 39)
                        {
                            titreTicket = titreTicket.Substring(0, 39) + "...";
                        }
                    }
                }

                // The line-count suffix is added only when the ticket has at least one line.
                // Example: a 30-character title with a 12-character suffix totals 42. The title is
                // therefore cut to 27 characters, then "..." and the suffix are appended.
                if (NombreDeLigneTicket > 0)
                {
                    string complTitreTicket = ApplicationResources.Instance.GetString("GestionCom.TPV.SaisieTicketForm.ComplémentTitreTicketCaisse", NombreDeLigneTicket);
                    if (titreTicket.Length + complTitreTicket.Length > 39) 
                    {
                        if (complTitreTicket.Length < 39)
                        {
                            // Both the outer test and this branch make 39 minus the suffix length
                            // smaller than the title length and at least one, so Substring stays
                            // in range.
                            titreTicket = titreTicket.Substring(0, 39 - complTitreTicket.Length) + "..."; 
                        }
                        else
                        {
                            // The suffix alone fills the width, so only its first 39 characters are kept.
                            titreTicket = string.Empty;
                            complTitreTicket = complTitreTicket.Substring(0, 39) + "...";
                        }
                    }
                    titreTicket += complTitreTicket;
                }

                return titreTicket;
            }
        }

        /// <summary>
        /// Shows the preferred-products panel only in the Preferentiel mode.
        /// CaracteristiquesVisibilite does the same for Caracteristique, so at most one of the two
        /// panels is visible, and any other mode hides both.
        /// </summary>
        [DependOn("ModeAffichageArticle")]
        public Visibility ProduitsPreferentielsVisibilite
        {
            get
            {
                return (ModeAffichageArticle == ModeAffichageArticleRapideEnum.Preferentiel) ? Visibility.Visible : Visibility.Collapsed;
            }
            
        }

        [DependOn("ModeAffichageArticle")]
        public Visibility CaracteristiquesVisibilite
        {
            get
            {
                return (ModeAffichageArticle == ModeAffichageArticleRapideEnum.Caracteristique) ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility SwitchArtPrefCaracVisibilite
        {
            get { return GetValue(SwitchArtPrefCaracVisibiliteProperty); }
            set
            {
                SetValue(SwitchArtPrefCaracVisibiliteProperty, value);
            }
        }
        public Visibility LibelleArtPrefVisibilite
        {
            get { return GetValue(LibelleArtPrefVisibiliteProperty); }
            set
            {
                SetValue(LibelleArtPrefVisibiliteProperty, value);
            }
        }
        /// <summary>
        /// Static and re-evaluated on each read. Selected when the user holds the right to change
        /// the sale price, otherwise Hidden.
        /// </summary>
        public static RightType VisibilitePrixMontant
        {
            get
            {
                // [TFS 104551] Test de controle de modification du prix de vente
                return DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Tpv.TpvTicketModificationPrixDeVente) ?
                        RightType.Selected : RightType.Hidden;
            }
        }

        /// <summary>
        /// Hidden when there is no ticket, no selected line, or no discount right. Otherwise it
        /// passes through the selected line's own RemiseRightType.
        /// </summary>
        [DependOn("CurrentItem.Details.CurrentItem.RemiseRightType")]
        public RightType RemiseLigneRightType
        {
            get
            {
                if (CurrentItem != null && CurrentItem.Details.CurrentItem != null)
                {
                    bool peutSaisirRemiseLigne = DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Tpv.TpvTicketRemise);
                    if (peutSaisirRemiseLigne)
                    {
                        return CurrentItem.Details.CurrentItem.RemiseRightType;
                    }
                }

                return RightType.Hidden;
            }
        }

        [DependOn("SiteCaisseId")]
        public RightType CaisseSocieteMultipleRightType
        {
            // Looks up the cash-register day for SiteCaisseId on every read. A failed lookup, a
            // missing day or a closed register all count as zero companies. The result is Selected
            // only with two or more companies on the day, for example one company gives ReadOnly.
            get
            {
                int nbSociete = 0;

                BusinessResult<TPVJourneeCaisse> caisseRefresh = InstanceFor<JourneeCaisseUIService>().DonnerElementParSiteId(SiteCaisseId);
                if (CheckBusinessResult(caisseRefresh) && caisseRefresh.Value != null && caisseRefresh.Value.EstOuverte)
                {
                    nbSociete = caisseRefresh.Value.ListeJourneeCaisseSociete.Count;
                }

                if (nbSociete > 1)
                {
                    return RightType.Selected;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        /// <summary>
        /// Exact inverse of CaisseSocieteMultipleRightType: ReadOnly when several companies are
        /// selectable, otherwise Selected.
        /// </summary>
        [DependOn("CaisseSocieteMultipleRightType")]
        public RightType CaisseMonoSocieteRightType
        {
            get
            {
                if (CaisseSocieteMultipleRightType == RightType.Selected)
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.Selected;
                }
            }
        }

        public RightType VendeurMultipleRightType
        {
            // Loads the full seller list on each read. Selected only when the load succeeds and
            // returns more than one seller. A failure or a single seller gives ReadOnly.
            // VendeurRightType is its inverse.
            get
            {
                BusinessResult bResult;
                List<Vendeur> Vendeurs = TiersDataProvider.VendeurUIService.DonnerListe(out bResult).ToList();
                if (CheckBusinessResult(bResult) && Vendeurs.Count > 1)
                {
                    return RightType.Selected;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        [DependOn("VendeurMultipleRightType")]
        public RightType VendeurRightType
        {
            get
            {
                if (VendeurMultipleRightType == RightType.Selected)
                {
                    return RightType.ReadOnly;
                }
                else
                {
                    return RightType.Selected;
                }
            }
        }

        /// <summary>
        /// Shown only when the packaging list loads and holds at least one entry. Otherwise the
        /// packaging field is Hidden.
        /// </summary>
        public RightType EmballageRightType
        {
            get
            {
                BusinessResult bResult;
                List<Emballage> emballages = ProduitDataProvider.EmballageUIService.DonnerListe(out bResult).ToList();
                if (CheckBusinessResult(bResult) && emballages.Count > 0)
                {
                    return RightType.Selected;
                }
                else
                {
                    return RightType.Hidden;
                }
            }
        }

        [DependOn("CurrentItem.Details.Count")]
        public RightType GratuiteRightType
        {
            // Selected only when free-item rules exist, a ticket is loaded and a detail line is
            // selected. Any other case gives Hidden. The dependency is on the line count, not on
            // the selected line.
            get
            {
                BusinessResult bResult;
                List<Gratuite> gratuites = TPVDataProvider.GratuiteUIService.DonnerListe(out bResult).ToList();
                if (CheckBusinessResult(bResult) && gratuites.Count > 0 && CurrentItem != null)
                {   
                        if (CurrentItem.Details.CurrentItem != null)
                        {
                            return RightType.Selected;
                        }
                }
                return RightType.Hidden;
            }
        }

        /// <summary>
        /// Reports through RightTypeHelper.ReadOnlyToRightType whether the ticket has no lines.
        /// With no ticket loaded it is ReadOnly.
        /// </summary>
        [DependOn("CurrentItem.Details.Count")]
        public RightType AucunDetailRightType
        {
            get
            {
                if (CurrentItem != null)
                {
                    return RightTypeHelper.ReadOnlyToRightType(CurrentItem.Details.Count == 0);
                }

                return RightType.ReadOnly;
            }
        }

        [DependOn("CurrentItem.Details.Count")]
        public RightType MontantTTCRightType
        {
            // The price-change right is checked only once a ticket is loaded, so with no ticket
            // this returns ReadOnly even for a user without the right. With a ticket, a missing
            // right gives Hidden, and otherwise the same line-count rule as AucunDetailRightType
            // applies.
            get
            {
                if (CurrentItem != null)
                {
                    // [TFS 104551] Test du controle de modification du prix de vente
                    bool peutSaisirHorsCatalogue = DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Tpv.TpvTicketModificationPrixDeVente);
                    if (peutSaisirHorsCatalogue == false) return RightType.Hidden;
                    
                    return RightTypeHelper.ReadOnlyToRightType(CurrentItem.Details.Count == 0);
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Hidden exactly when AucunDetailRightType is Selected; every other value gives ReadOnly.
        /// </summary>
        [DependOn("AucunDetailRightType")]
        public RightType LibelleLongRightType
        {
            get
            {
                if (AucunDetailRightType == RightType.Selected)
                {
                    return RightType.Hidden;
                }

                return RightType.ReadOnly;
            }
        }

        /// <summary>
        /// Static. Selected for the wine-trade edition of the software, ReadOnly otherwise.
        /// </summary>
        public static RightType NumPadButtonRightType
        {
            get
            {
                if (UIContextBase<InfosAppliUIContext>.DefaultContext.EstLogicielViticole)
                {
                    return RightType.Selected;
                }
                else
                {
                    return RightType.ReadOnly;
                }
            }
        }

        [DependOn("CurrentItem.AdresseClient")]
        [DependOn("CurrentItem.CPVilleClient")]
        public Visibility TiretAdresseVisibility
        {
            // The separator between street address and postcode/city is shown only when both parts
            // are non-empty.
            get
            {
                if (CurrentItem != null && !String.IsNullOrEmpty(CurrentItem.AdresseClient) && !String.IsNullOrEmpty(CurrentItem.CPVilleClient))
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            
        }

        public Visibility TPVReseauVisibility
        {
            // Visible only when the folder has the network till module and the current site is a
            // central site. TPVSimpleVisibility is its exact complement.
            get
            {
                return UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleTPVReseau && UIContextBase<InfosDossierUIContext>.DefaultContext.EstSurUnSiteCentral ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("TPVReseauVisibility")]
        public Visibility TPVSimpleVisibility
        {
            get
            {
                return TPVReseauVisibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [DependOn("SiteCaisseId")]
        public string SiteCode
        {
            // Looks up the cash-register site on every read. A failed lookup or a null site gives
            // an empty string.
            get
            {
                BusinessResult<Site> siteResult = InstanceFor<SiteUIService>().DonnerElement(SiteCaisseId);
                if (CheckBusinessResult(siteResult) && siteResult.Value != null)
                {
                    return siteResult.Value.Code;
                }

                return string.Empty;
            }
        }
        
        #region DescriptionCatalogueRapide
        /// <summary>
        /// Description pour le catalogue rapide
        /// </summary>
        public UIModuleDescription<CatalogueRapideModule> DescriptionCatalogueRapide
        {
            // Built lazily on first read and then cached, so it keeps the SiteId that SiteCaisseId
            // had at that moment. Reading it before SiteCaisseId is set throws
            // InvalidOperationException instead of building a description with an empty site.
            get
            {
                if (_descriptionCatalogueRapide == null)
                {
                    if (GuidHelper.IsNullOrEmpty(SiteCaisseId))
                    {
                        throw new InvalidOperationException(BusinessErrorResGestionCom.Ticket.SiteCaisseNonTrouve);
                    }

                    _descriptionCatalogueRapide = new UIModuleDescription<CatalogueRapideModule>(Lanlavik.ComponentModel.ObjectScope.Temporary, new TPVModuleOption() { SiteId = SiteCaisseId });
                }

                return _descriptionCatalogueRapide;
            }
        }
        #endregion DescriptionCatalogueRapide

        [DependOn("CurrentItem.VendeurId")]
        public string NomPrenomVendeur
        {
            // Formats the name and first name of VendeurCourant. An empty string is returned when
            // there is no current seller.
            get
            {
                Vendeur vendeur = VendeurCourant;
                if (vendeur != null)
                {
                    return PersonnePhysiqueRules.NomPrenom(vendeur.PersonnePhysique);
                }

                return string.Empty;
            }
        }

        [DependOn("CurrentItem.SocieteCode")]
        [DependOn("CurrentItem.TiersId")]
        [DependOn("CurrentItem.EstRemiseQuantitative")]
        public RightType RemisePiedRightType
        {
            get
            {
                // Foot discount is allowed only for a ticket with a company code, and only when
                // either the discount is not quantity-based or the current customer has a positive
                // foot discount. In that case the company's setting decides. A failed setting
                // lookup is thrown through ThrowBusinessResult rather than only reported.
                bool estAutoriseSaisieRemisePied = false;

                // RG_281716_002-
                if (CurrentItem != null && !String.IsNullOrEmpty(CurrentItem.SocieteCode))
                {
                    if (CurrentItem.EstRemiseQuantitative.Value == false ||
                        ClientCourant.RemisePied > 0.0)
                    {
                        // Recherche des information du dossier et paramètre remise de pied 
                        BusinessResult resultGC;

                        estAutoriseSaisieRemisePied =
                        DocumentInteropServiceProxy.Instance.EstRemisePiedParametree(CurrentItem.SocieteCode, out resultGC);

                        ThrowBusinessResult(resultGC);
                    }
                }

                // The discount right is checked last and overrides everything else. Without it the
                // field is Hidden even when the setting allows foot discount.
                bool peutSaisirRemisePied = DroitsRules.PossedeDroitAvecOuSansAfficherMessage(IdentifiantsFonctionnalites.Tpv.TpvTicketRemise);
                if (peutSaisirRemisePied == false)
                {
                    return RightType.Hidden;
                }

                return RightTypeHelper.ReadOnlyToRightType(estAutoriseSaisieRemisePied == false);
            }
        }

        public event FocusSurZoneEventHandler FocusSurZone;

        [DependOn("CurrentItem.ListeValeurFiltreCatalogue.Count")]
        public int LargeurButtonValeurFiltreCatalogue
        {
            get
            {
                // Narrower buttons once the catalogue filter has more than 8 values. For example,
                // 9 values give 110 instead of 167.
                return (CurrentItem != null && CurrentItem.ListeValeurFiltreCatalogue.Count > 8) ? 110 : 167;
            }
        }

        [DependOn("CurrentItem.ListeValeurFiltreCatalogue.Count")]
        public int LargeurDockValeurFiltreCatalogue
        {
            get
            {
                // The dock narrows only above 10 values. So with 9 values the buttons are already
                // 110 wide while the dock stays 157.
                return (CurrentItem != null && CurrentItem.ListeValeurFiltreCatalogue.Count > 10) ? 101 : 157;
            }
        }

        #endregion Liaisons de modèle
    }
}
