/*
 * Gives the bulk-wine bottling entry screen its labels, visibility and rights, which depend on the
 * dossier's active modules and the stock parameters. It also deletes the current entry, with an
 * optional cascade over linked interventions. It turns a stored MisesBt into the screen's UI
 * entity, building consumption lines, supplies, additions and one discrepancy per motif, and it
 * opens a new entry prefilled from a manufacturing order. Shared state ties the members together:
 * ChargerParametres fills the default company and depot that InitialiserConso reads, CondiVracId
 * caches the bulk packaging id, and ExisterProduitCommercialVrac caches its answers in
 * ProduitCommercialVracListe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using IP.GC.Tools;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ControleVrac;
using Lanlavik.Rights;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.AdmPad;
using Lanlavik.GC.Common.AdmPrint;
using Lanlavik.GC.Common.ExtensionsHelper;
using Lanlavik.GC.Common.Facturation;
using Lanlavik.GC.GestionCom.BL_BE_PieceChargeConsigne;
using Lanlavik.GC.Common.Lot;
using Lanlavik.GC.Common.SaisiesMetier;
using Lanlavik.GC.Common.Stock;
using Lanlavik.GC.Common.Stock.Depot.DepotCommun;
using Lanlavik.GC.Common.Tarification.Tarifs.Gestion;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.Common.UIEntities;
using Lanlavik.GC.GestionCom.Balance;
using Lanlavik.GC.Common.Statistiques;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Cuverie.Client;
using Lanlavik.GC.Cuverie.Interventions;
using Lanlavik.GC.GestionCom.Client;
using Lanlavik.GC.GestionCom.Contracts;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Lookup;
using Lanlavik.GC.GestionCom.Parametrage;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Produits.Composition;
using Lanlavik.GC.GestionCom.Produits.FamilleArticle;
using Lanlavik.GC.GestionCom.Stock;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.GestionCom.UI.ControleVrac;
using Lanlavik.GC.GestionCom.UI.Stock.MisesBt;
using Lanlavik.GC.GestionCom.UIEntities;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights.UIServices;
using Lanlavik.Windows.Touch;

namespace Lanlavik.GC.GestionCom.Stock
{
    using BusinessErrorKindsCuverie = Lanlavik.GC.Cuverie.BusinessErrorKindsCuverie;
    using Produit = Lanlavik.GC.GestionCom.Produits.Produit;
    using Client = Lanlavik.GC.GestionCom.Tiers.Client;
    public partial class SaisieMisesBtModule : SaisieMetierUIItemModule<SaisieMisesBt.MisesBtUI, SaisieMisesBt.MisesBtUIView, EnteteMvtListe
      , EnteteMvtListeNavigationModule>, INomencConsoView
    {
        /// <summary>
        /// Picks the alternative title only when ExistenceBib returns true with no violations; any
        /// violation falls back to the standard title instead of being thrown.
        /// </summary>
        [DependOnUICulture]
        public static string TitreFenetre
        {
            get
            {
                BusinessResult businessResult;
                if (ParamInteropServiceProxy.Instance.ExistenceBib(out businessResult) && !businessResult.HasViolations())
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.TitreFormBib");
                else
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.TitreForm");
            }
        }

        /// <summary>
        /// Asks the tank-notion service for the term that fits the dossier's NotionCuvee setting; a
        /// violation is thrown, so reading this property can raise.
        /// </summary>
        [DependOnUICulture]
        public string TermeVracCuvee
        {
            get
            {
                BusinessResult businessResult;
                string terme = this.StockDataProvider.NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieMisesBt", "Vrac", Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out businessResult);
                ThrowBusinessResult(businessResult);
                return terme;
            }
        }

        /// <summary>
        /// If either cave-register module (linked or autonomous) is active, the label comes from
        /// the register resource; otherwise it comes from the bulk resource.
        /// </summary>
        public static string LibelleVinAlc
        {
            get 
            {
                if (Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif ||
                    Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.Cercle");
                else
                    return ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieMisesBt.Vrac");
            }
        }

        /// <summary>
        /// The button is allowed in tire-bouche mode or while an intervention entry is attached;
        /// only MiseSaisieTireBouche is declared as a dependency, so a change to
        /// MisesBtIntervention alone is not listed here.
        /// </summary>
        [DependOn("MiseSaisieTireBouche")]
        public RightType BoutonChoixCondiRightType { get { return (MiseSaisieTireBouche || MisesBtIntervention != null).VisibilityToRightType(); } }

        /// <summary>
        /// Not cached: every read calls the service again and throws on violations, so
        /// InitialiserConso and ChargerParametres each make several service calls.
        /// </summary>
        public ParamStock ParamStock
        {
            get 
            {
                BusinessResult businessResult;
                ParamStock paramStock = this.StockDataProvider.ParamStockUIService.DonnerElement(out businessResult);
                ThrowBusinessResult(businessResult);
                return paramStock;
            }
        }

        /// <summary>
        /// Visible when either cave-register module is active, the same condition LibelleVinAlc
        /// uses for its label.
        /// </summary>
        public static System.Windows.Visibility VisibiliteRCA
        {
            get 
            {
                if (Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif
                    || Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveActif)
                   return System.Windows.Visibility.Visible;
                else
                   return System.Windows.Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Complement of VisibiliteRCAutonome; it depends only on the autonomous register module,
        /// not on the linked one.
        /// </summary>
        public static System.Windows.Visibility VisibiliteNonRCAutonome
        {
            get
            {
                if (Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    return System.Windows.Visibility.Collapsed;
                else
                    return System.Windows.Visibility.Visible;
            }
        }

        public static System.Windows.Visibility VisibiliteRCAutonome
        {
            get
            {
                if (Windows.UIContextBase<InfosDossierUIContext>.DefaultContext.PossedeModuleRegistreDeCaveAutonomeActif)
                    return System.Windows.Visibility.Visible;
                else
                    return System.Windows.Visibility.Collapsed;
            }
        }

        [DependOn("MiseSaisieTireBouche")]
        public bool MiseSaisieProduitCommercial { get { return !MiseSaisieTireBouche; } }

        /// <summary>
        /// Tries a plain delete first, passing true as the last argument. If the service refuses
        /// with exactly one cascade-interventions violation and the user confirms, it deletes again
        /// together with those interventions and removes every returned entry from the navigation
        /// list.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            bool elementListeCourantSupprime = false;
            List<Intervention> interventionCollection;
            BusinessResult businessResult = ServiceProviderHelper<IMisesBtService>.Instance.Supprimer(
                CurrentEntity.MiseBt, InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif, out interventionCollection, true);

            // Any other violation, or the user declining, leaves the original violation in place,
            // so the success block is skipped and the violation is thrown at the end.
            if (businessResult.Violations.Count == 1 && businessResult.Violations[0].ErrorKind == BusinessErrorKindsCuverie.Interventions.SuppressionInterventionsEnCascade &&
                UIFormProxy<SuppressionInterventionsFormProxy>.Instance.ShowModal(interventionCollection) == DialogResult.Yes)
            {
                BusinessResult<List<System.Guid>> brListeMiseBtId;

                // Clearing the first refusal means that, after the merge, IsSuccess reflects only
                // the cascade deletion.
                businessResult.Violations.Clear();
                List<System.Guid> listeIntervId = interventionCollection.Select(i => i.Id).ToList();
                brListeMiseBtId = ServiceProviderHelper<IMisesBtService>.Instance.SupprimerAvecInterventions(
                    CurrentEntity.MiseBt, InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif, listeIntervId);
                businessResult.Merge(brListeMiseBtId);

                if (CheckBusinessResult(businessResult) && brListeMiseBtId.Value != null)
                {
                    // ToList takes a snapshot so that items can be removed from CurrentItems while
                    // looping. For example, returned ids A and B both visible means both rows go
                    // and the flag is set.
                    foreach (var item in Manager.ListeNavigation.CurrentItems.Where(il => brListeMiseBtId.Value.Contains(il.VisualisationId)).ToList())
                    {
                        Manager.ListeNavigation.CurrentItems.Remove(item);
                        elementListeCourantSupprime = true;
                    }
                }
            }

            if (businessResult.IsSuccess)
            {
                NotifierOrdreFabrication();

                // When the cascade already removed visible rows, SupprimerElementCourant is
                // skipped so the list is not shrunk a second time.
                if (!elementListeCourantSupprime)
                {
                    Manager.SupprimerElementCourant();
                }

                NotifierModificationsContenants(true);

                InvaliderListes();
            }

            // Success is reported to the command before violations are rethrown, so the caller
            // sees the outcome even when an exception follows.
            e.Success = businessResult.IsSuccess;

            if (businessResult.HasViolations())
                ThrowBusinessResult(businessResult);
        }

        /// <summary>
        /// Uses the default company and depot, which stay Guid.Empty until ChargerParametres has
        /// run. The stock-packaging flag is true only when ParamStock exists and
        /// CondiStockSaisieDoc is off.
        /// </summary>
        public void InitialiserConso(NomencConso consommation)
        {
            NomencConsoRules.InitialiserEntite(NomencConsoEnum.SaisieMetier.Aucun, SocieteIdParDefaut, DepotIdParDefaut, NomencConsoEnum.TypeChgtMultiNomenclatures.Aucun, false, ParamStock !=null && !ParamStock.CondiStockSaisieDoc, false, false, consommation);
        }

        /// <summary>
        /// Returns the product itself when its type is bulk wine/alcohol. Otherwise it goes through
        /// the product's family: it loads the family article, then returns the product whose code
        /// equals that family's code. It returns null when any lookup fails or finds nothing.
        /// </summary>
        private Guid? DonnerVinAlcVracIdPourProduitId(Guid produitId)
        {
            Guid? vinAlcVracUtiliseId = null;

            BusinessResult<Produit> brProduit = this.ProduitDataProvider.ProduitUIService.DonnerElement(produitId);

            if (CheckBusinessResult(brProduit) && brProduit.Value != null)
            {
                if (String.Equals(brProduit.Value.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    vinAlcVracUtiliseId = produitId;
                }
                else if (brProduit.Value.FamPdtId.HasValue)
                {
                    BusinessResult<FamArt> brFamArt = this.ProduitDataProvider.FamArtUIService.DonnerElement(brProduit.Value.FamPdtId.Value);
                    if (CheckBusinessResult(brFamArt) && brFamArt.Value != null)
                    {
                        Produit familleProduit = this.ProduitDataProvider.ProduitUIService.DonnerElementParCode(brFamArt.Value.Code);
                        if (familleProduit != null)
                        {
                            vinAlcVracUtiliseId = familleProduit.Id;
                        }
                    }
                }
            }

            return vinAlcVracUtiliseId;
        }

        /// <summary>
        /// A null entity gives null. Otherwise the stored entity is wrapped as is, so the motif
        /// completion below adds discrepancies to the MiseBt itself.
        /// </summary>
        private SaisieMisesBt.MisesBtUI TransfererEntiteVersUIEntite(MisesBt miseBt)
        {
            if (miseBt == null)
                return null;

            SaisieMisesBt.MisesBtUI uIConso = new SaisieMisesBt.MisesBtUI();
            uIConso.MiseBt = miseBt;

            // The used product is required, while the obtained product is optional; each vin/alc
            // id is set only when the lookup resolves one.
            Guid? vinAlcVracUtiliseId = DonnerVinAlcVracIdPourProduitId(miseBt.ProduitUtiliseId);
            if (vinAlcVracUtiliseId.HasValue)
            {
                uIConso.VinAlcVracUtiliseId = vinAlcVracUtiliseId.Value; 
            }

            if (miseBt.ProduitObtenuId.HasValue)
            {
                Guid? vinAlcVracObtenuId = DonnerVinAlcVracIdPourProduitId(miseBt.ProduitObtenuId.Value);
                if (vinAlcVracObtenuId.HasValue)
                {
                    uIConso.VinAlcVracObtenuId = vinAlcVracObtenuId.Value;
                }
            }

            // Every detail becomes one consumption line and every detail supply becomes one supply
            // of that line. Ids are copied across so that lines and supplies can be matched back
            // to the stored rows.
            uIConso.Consommation = new NomencConso();
            InitialiserConso(uIConso.Consommation);
            foreach (MisesBtDetails miseBtDetails in miseBt.Details)
            {
                NomencConsoLigne consoLigne = new NomencConsoLigne();
                uIConso.Consommation.Ligne.Add(consoLigne);
                consoLigne.Id = miseBtDetails.Id;
                consoLigne.ProduitId = miseBtDetails.ProduitId;
                consoLigne.CondiId = miseBtDetails.CondiId;
                consoLigne.Qt = miseBtDetails.Quantite;
                consoLigne.NomencId = miseBtDetails.NomenclatureId;

                foreach (MisesBtFournitures miseBtfournitures in miseBtDetails.Fournitures)
                {
                    NomencConsoFourniture consoFourniture = new NomencConsoFourniture();
                    consoLigne.Fourniture.Add(consoFourniture);
                    consoFourniture.DepotId = miseBtfournitures.DepotId;
                    consoFourniture.EmplacementId = miseBtfournitures.EmplacementId;
                    consoFourniture.ProduitId = miseBtfournitures.ProduitId;
                    consoFourniture.Qt = miseBtfournitures.Qt;
                    consoFourniture.Pmpa = miseBtfournitures.Pmpa;
                    consoFourniture.UniteStockId = miseBtfournitures.UniteStockId;
                    consoFourniture.QtDispo = miseBtfournitures.QtDispo;
                    consoFourniture.LotId = miseBtfournitures.LotId;
                    consoFourniture.Id = miseBtfournitures.Id;
                    consoFourniture.FournisseurId = miseBtfournitures.FournisseurId;
                }
            }

            uIConso.Addition = new MisesBtAdditionUI();
            // Liqueurs take precedence: if both lists have items, only the liqueurs are copied. If
            // neither has any, TypeAddition keeps its default value.
            if (miseBt.Liqueurs.Any())
            {
                uIConso.Addition.Liqueurs.AddRange(miseBt.Liqueurs);
                uIConso.Addition.TypeAddition = TypeAdditionEnum.Liqueur;
            }
            else if (miseBt.ProduitsAdditionnels.Any())
            {
                uIConso.Addition.ProduitsAdditionnels.AddRange(miseBt.ProduitsAdditionnels);
                uIConso.Addition.TypeAddition = TypeAdditionEnum.ProduitAdditionnel;
            }

            BusinessResult businessResult;
            // Completion runs only when the number of discrepancies differs from the number of
            // configured motifs. For example, with motifs A, B and C and discrepancies for A and
            // C, one discrepancy with motif B is added, with only MotifEcartId set.
            int nbMotifsEcart = ParametreComptaMatDataProvider.MisesBtMotifEcartUIService.DonnerListe(out businessResult).Count();
            CheckBusinessResult(businessResult);
            if (uIConso.MiseBt.Ecarts.Count != nbMotifsEcart)
            {
                // Certains motifs ne sont pas présents
                bool motifPresent;
                var motifs = ParametreComptaMatDataProvider.MisesBtMotifEcartUIService.DonnerListe(out businessResult);
                CheckBusinessResult(businessResult);

                // Recherche des motifs absents parmi les ecarts utilisés
                foreach (var motif in motifs)
                {
                    motifPresent = false;
                    foreach (var ecart in uIConso.MiseBt.Ecarts)
                    {
                        if (Object.Equals(motif.Id, ecart.MotifEcartId))
                        {
                            motifPresent = true;
                            break;
                        }
                    }
                    // Ajouter un ecart avec le motif manquant
                    if (!motifPresent)
                    {
                        var nouvEcart = new MisesBtEcarts();
                        uIConso.MiseBt.Ecarts.Add(nouvEcart);
                        nouvEcart.MotifEcartId = motif.Id;
                    }
                }
            }

            return uIConso;
        }

        /// <summary>
        /// The default company and depot are overwritten only when InfosDomaine exists; otherwise
        /// earlier values remain.
        /// </summary>
        public void ChargerParametres()
        {
            if (InfosDomaine != null)
            {
                SocieteIdParDefaut = InfosDomaine.SocieteId;
                DepotIdParDefaut = InfosDomaine.DepotId;
            }

            DepotVisibiliteGlobale = BoolToVisibility(VisibiliteGestionComUIService.DonnerVisibiliter(VisibiliteGestionComEnum.DepotProduitMouvementStockVisible).Visible);

            // True when there is no ParamStock, or when stock of stoppers is managed globally but
            // not per article. For example, per-article off and global on gives true, while
            // per-article on gives false whatever the global flag is.
            ParamGeneralMiseSaisieTireBouche = ParamStock == null || (!ParamStock.UtilArtGererStockTirBou && ParamStock.GestStockTirBou);
            MiseSaisieTireBouche = this.ParamGeneralMiseSaisieTireBouche;

            NomenclatureVisibiliteGlobale = BoolToVisibility(VisibiliteGestionComUIService
                .DonnerVisibiliter(VisibiliteGestionComEnum.NomenclatureGestionNomenclature).Visible);
        }

        /// <summary>
        /// Lazily resolves the bulk packaging by its code. While the result is null or empty the
        /// lookup runs again, so a packaging that is not found causes a service call on every read.
        /// </summary>
        public Guid? CondiVracId
        {
            get
            {
                if (GuidHelper.IsNullOrEmpty(_condiVracId))
                {
                    BusinessResult businessResult;
                    var condiVrac = ProduitDataProvider.ConditionnementUIService.DonnerElementParCode(ProduitCst.CodeCondiCst.Vrac, out businessResult);
                    ThrowBusinessResult(businessResult);
                    if (condiVrac != null)
                        _condiVracId = condiVrac.Id;
                }
                return _condiVracId;
            }
        }

        public bool MiseSaisieTireBouche
        {
            get { return GetValue(MiseSaisieTireBoucheProperty); }
            set { SetValue(MiseSaisieTireBoucheProperty, value); }
        }

        public RightType ModificationContenantsEtQuantitesRightType
        {
            get { return GetValue(ModificationContenantsEtQuantitesRightTypeProperty); }
            set { SetValue(ModificationContenantsEtQuantitesRightTypeProperty, value); }
        }

        /// <summary>
        /// Commercial mode always allows new rows; tire-bouche mode allows them only while a row
        /// insertion is in progress.
        /// </summary>
        [DependOn("MiseSaisieTireBouche")]
        [DependOn("LigneInsertionEnCours")]
        public bool LigneMiseCanUserAddRow { get { return !MiseSaisieTireBouche || LigneInsertionEnCours; } }

        /// <summary>
        /// The change is raised only when the value really changes; LigneMiseCanUserAddRow names
        /// this property in its DependOn.
        /// </summary>
        public bool LigneInsertionEnCours
        {
            get { return this._ligneInsertionEnCours; }
            set
            {
                if (this._ligneInsertionEnCours != value)
                {
                    this._ligneInsertionEnCours = value;
                    RaisePropertyChanged("LigneInsertionEnCours");
                }
            }
        }
        /// <summary>
        /// Filled by ChargerParametres and passed to NomencConsoRules through InitialiserConso.
        /// </summary>
        public Guid DepotIdParDefaut { get; set; }
        public Guid SocieteIdParDefaut { get; set; }

        public Guid? EmbouteilleurIdParDefaut { get; set; }

        /// <summary>
        /// Writes only the first detail, so Details must already contain at least one item. A bulk
        /// wine/alcohol product uses the quantity unit code and any other product its own stock
        /// unit; a failed lookup leaves the unit unchanged.
        /// </summary>
        private void AlimenterUniteStock(MisesBt mise, Guid produitId)
        {
            var dataProvider = InstanceFor(ProduitBaseUIService.DefaultDescription);
            BusinessResult<ProduitBase> brProduit = dataProvider.DonnerElement(produitId);
            if (CheckBusinessResult(brProduit) && brProduit.Value != null)
            {
                if (String.Equals(brProduit.Value.TypeProduitId, Produits.ProduitCst.TypeProduit.PRODUIT_VIN_ALCOOL_VRAC, StringComparison.OrdinalIgnoreCase))
                {
                    mise.Details[0].UniteStockId = StockCst.UniteStockCode.Quantite;
                }
                else
                    mise.Details[0].UniteStockId = brProduit.Value.UniteStockId;
            }
        }

        /// <summary>
        /// Holds the entry prepared by SaisieDepuisOrdreFabrication before Manager.Add is called.
        /// </summary>
        public SaisieMisesBt.MisesBtUI MisesBtOrdre
        {
            get { return _misesBtOrdre; }
            set { _misesBtOrdre = value; }
        }

        /// <summary>
        /// Cancels any edit in progress, then converts the order into a MisesBt. It reuses the
        /// order's consumption, resetting its SaisieMetierId, and prunes supplies against the
        /// product's default nomenclature. Finally it adds a new item and puts its first detail and
        /// untouched lines into edit mode.
        /// </summary>
        public void SaisieDepuisOrdreFabrication(ParamMisesBtOrdreFabricationUI paramMisesBt)
        {
            Requires.NotNull(paramMisesBt, "paramMisesBt");

            if (IsEditing)
            {
                this.Manager.CancelExecutedDefault(this);
            }
            MisesBtOrdre = new SaisieMisesBt.MisesBtUI();
            MisesBtOrdre.MiseBt = MisesBtRules.TransformerOrdreFabricationEnMisesBt(paramMisesBt.OrdreFabricationUI.OrdreFabrication, paramMisesBt.OrdreFabricationUI.Consommation);

            AlimenterUniteStock(MisesBtOrdre.MiseBt, paramMisesBt.OrdreFabricationUI.OrdreFabrication.ProduitId);

            MisesBtOrdre.Consommation = paramMisesBt.OrdreFabricationUI.Consommation;
            MisesBtOrdre.Consommation.SaisieMetierId = NomencConsoEnum.SaisieMetier.Aucun;
            AlimenterVracEtProduitUtilise(MisesBtOrdre, paramMisesBt.OrdreFabricationUI.OrdreFabrication.ProduitId, paramMisesBt.OrdreFabricationUI.OrdreFabrication.ConditionnementId);

            BusinessResult businessResult = new BusinessResult();
            Client client = null;
            // Stays empty when there is no first detail or it has no client, so the default
            // nomenclature is then requested without a client code.
            string codeClientFIFO = string.Empty;
            if (!MisesBtOrdre.MiseBt.Details.IsNullOrEmpty() && !MisesBtOrdre.MiseBt.Details[0].ClientId.IsNullOrEmpty())
            {
                BusinessResult brClient;
                client = this.InstanceFor(TiersDataProvider.DefaultDescription).ClientUIService.DonnerElement(MisesBtOrdre.MiseBt.Details[0].ClientId.Value, out brClient);
                businessResult.Merge(brClient);
                if (client != null)
                    codeClientFIFO = client.Code;
            }
            
            BusinessResult brNomenclature;
            ArtAssEn nomenclature  = ArticleInteropServiceProxy.Instance.ChargerNomenclatureDefautProduit(paramMisesBt.OrdreFabricationUI.OrdreFabrication.ProduitId, codeClientFIFO, ProduitCst.NomencSortie.TAVin.GetDataValue(), out brNomenclature);
            businessResult.Merge(brNomenclature);
            CheckBusinessResult(businessResult);

            // #35342 : supprimer les produits dans les fournitures de la mise 
            //qui ne sont pas dans la nomenclature par défaut.
            if (!nomenclature.ArticleAssocieCollection.Items.IsNullOrEmpty())
            {
                MisesBtOrdre.Consommation.Ligne[0].Fourniture.RemoveAll(f => !nomenclature.ArticleAssocieCollection.Items.Exists(a => f.ProduitId.IsEqual(a.ProduitId)));
                MisesBtOrdre.MiseBt.Details[0].Fournitures.RemoveAll(f => !nomenclature.ArticleAssocieCollection.Items.Exists(a => f.ProduitId.IsEqual(a.ProduitId)));
            }

            // #34712 : supprimer la fourniture qui est identique au produit utulisé.
            MisesBtOrdre.Consommation.Ligne[0].Fourniture.RemoveAll(f => f.ProduitId.IsEqual(MisesBtOrdre.MiseBt.ProduitUtiliseId));
            MisesBtOrdre.MiseBt.Details[0].Fournitures.RemoveAll(f => f.ProduitId.IsEqual(MisesBtOrdre.MiseBt.ProduitUtiliseId));
            
            // The stock search and the edit flags act on CurrentItem, meaning the item Manager.Add
            // has just created rather than MisesBtOrdre directly.
            this.Manager.Add();
            this.CurrentItem.MiseBt.BeginEdit();
            this.CurrentItem.MiseBt.RechercherStockEnCave();
            this.CurrentItem.MiseBt.Details[0].BeginEdit();
            this.CurrentItem.MiseBt.Details[0].EstEnEdition = true;
            // ForcerEdition is set on lines not yet modified. The edit session is opened and
            // closed here only when none was open, so an edit that is already running stays open.
            foreach (var ligne in this.CurrentItem.Consommation.Ligne)
            {
                //En création
                if (!ligne.IsModified)
                {
                    bool beginEdit = false;
                    if (!ligne.IsEditing)
                    {
                        ligne.BeginEdit();
                        beginEdit = true;
                    }

                    ligne.ForcerEdition = true;

                    if (beginEdit)
                    {
                        ligne.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Read by BoutonChoixCondiRightType: a non-null value enables the packaging-choice button.
        /// </summary>
        public SaisieMisesBt.MisesBtUI MisesBtIntervention
        {
            get { return _misesBtIntervention; }
            set { _misesBtIntervention = value; }
        }

        /// <summary>
        /// Results are cached in ProduitCommercialVracListe, keyed by vin/alc id and vintage. A
        /// null vin/alc, or a vintage-dependent one without a vintage, returns false and caches
        /// nothing.
        /// </summary>
        public bool ExisterProduitCommercialVrac(VinAlc vinAlc, Guid? millesimeId)
        {
            if (vinAlc == null || (vinAlc.Millesime && GuidHelper.IsNullOrEmpty(millesimeId)))
            {
                return false;
            }

            var produit = ProduitCommercialVracListe.Find(p => GuidHelper.IsEqual(vinAlc.Id, p.VinAlcId) &&
                GuidHelper.IsEqual(millesimeId, p.MillesimeId));

            if (produit != null)
            {
                return produit.Exister;
            }

            // The entry is cached with false before the check, so if the stock service reports a
            // violation, false stays cached and later calls do not retry.
            produit = new ProduitCommercialVrac
            {
                VinAlcId = vinAlc.Id,
                MillesimeId = millesimeId,
                Exister = false
            };
            ProduitCommercialVracListe.Add(produit);

            if (vinAlc.Millesime && GuidHelper.IsNullOrEmpty(millesimeId))
            {
                return false;
            }

            // Wines or alcohols subject to pure alcohol count as existing without asking the stock
            // service; any other kind is answered by the stock lookup.
            if (VinAlcRules.EstConcerneParAlcoolPur(vinAlc.TypeVinAlcId.GetValueOrDefault(), vinAlc.QualiteAlcId, vinAlc.DematLibelleFiscal))
            {
                produit.Exister = true;
            }
            else
            {
                BusinessResult<bool> brExiste = ServiceProviderHelper<IStockService>.Instance.ExisteProduitComVracAvecStock(vinAlc, millesimeId);
                if (CheckBusinessResult(brExiste))
                {
                    produit.Exister = brExiste.Value;
                }
            }

            return produit.Exister;
        }
    }
}
