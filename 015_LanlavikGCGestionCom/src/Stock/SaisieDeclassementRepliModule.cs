/*
 * Runs the entry screen for one déclassement-repli stock movement, which moves stock from an
 * incoming product detail (VinAlcEntrant) to an outgoing one (VinAlcSortant). The constructor
 * subscribes to the navigation manager's save, delete, navigation, selection and command-binding
 * events, then opens a blank item. On save, an added item goes to Ajouter and a modified one to
 * Modifier. Both call IDeclassementRepliService with the négociant accounting period found from
 * the item's company, depot and date. They then rebuild the navigation list row with
 * AffecterEntiteNavigation. Stock parameters and the accounting data provider are loaded on first
 * use and cached in fields.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Documents;
using Lanlavik.Windows.Reports;
using Lanlavik.Windows.Reports.Rendering;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.UI;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Clients;
using Lanlavik.GC.GestionCom.Catalogue;
using Lanlavik.GC.GestionCom.Reports;
using Lanlavik.GC.Reporting;
using Lanlavik.GC.GestionCom.Declarations;
using Lanlavik.GC.GestionCom.SaisieProduitCommon;
using Lanlavik.GC.GestionCom.Vigne;
using Lanlavik.GC.Common.Droits;
using ApplicationResources = Lanlavik.ApplicationResources;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Module de la saisie d'un declassement-repli.
    /// </summary>
    public class SaisieDeclassementRepliModule : SaisieMetierUIItemModule<DeclassementRepli, SaisieDeclassementRepli.DeclassementRepliView, EnteteMvtListe, EnteteMvtListeNavigationModule>,
        Produits.IStockProduit, ISaisieDeclassementRepliModule
    {
        #region Champs

        /// <summary>
        ///  Stock l'objet de la lookup courante.
        /// </summary>
        private NomDesLookups _nomLookupDeclenchee;

        /// <summary>
        /// Created on the first read of FournisseurDonnee, with this module passed in, and reused
        /// for every later ExoComptaNegociant lookup.
        /// </summary>
        private Lanlavik.GC.GestionCom.Compta.ExoComptaMatRulesDataProviderUI _fournisseurDonnee;

        /// <summary>
        /// Parametres de stocks.
        /// </summary>
        private ParamStock _paramStock;

        #endregion Champs

        #region Nouvelles propriétés

        /// <summary>
        /// Code de la fonctionnalité droit consultation.
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            // The five rights codes below all resolve to MvtStockDeclassement identifiers, one per
            // operation: consult, create, modify, delete and edit.
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDeclassementConsultation; }
        }

        /// <summary>
        /// Code de la fonctionnalité droit creation.
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDeclassementCreation; }
        }

        /// <summary>
        /// Code de la fonctionnalité droit modification.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDeclassementModification; }
        }

        /// <summary>
        /// Code de la fonctionnalité droit suppression.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDeclassementSuppression; }
        }

        /// <summary>
        /// Code de la fonctionnalite de droit d'acces a l'edition des declarations.
        /// </summary>
        public override string CodeFonctionnaliteedition
        {
            get { return IdentifiantsFonctionnalites.Stocks.MvtStockDeclassementEdition; }
        }

        /// <summary>
        ///  Propriété liée à l'objet de la lookup courante.
        /// </summary>
        public NomDesLookups NomLookupDeclenchee
        {
            // The field is never initialised, so until something sets it the property returns the
            // enum's default value, LookupVinAlcADeclasserOuReplier (value 0).
            get { return _nomLookupDeclenchee; }
            set { _nomLookupDeclenchee = value; }
        }

        #endregion Nouvelles propriétés

        #region Override

        /// <summary>
        /// Renvoi le num piece actuel.
        /// </summary>
        public override int NrPieceSaisieMetier
        {
            // Reads the number through .Value, so the current item must already have been given a
            // piece number; Ajouter assigns it from the service result.
            get { return CurrentItem.NrPiece.Value; }
        }

        /// <summary>
        /// Type de saisie metier
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            // Gives the same movement type that the constructor puts on the navigation list.
            get { return StockCst.IEnteteMvtSaisie.DeclassementRepli; }
        }

        #endregion Override

        #region Constructeurs

        /// <summary>
        /// Constructeur de la saisie d'un declassement-repli
        /// </summary>
        public SaisieDeclassementRepliModule()
        {
            // Every handler, the list type and the list label are set before Manager.Add at the
            // end of the constructor.
            Manager.SaveExecuted += new System.EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            Manager.DeleteCurrentItem += new System.EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);
            Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.DeclassementRepli;
            // The list title is the two resource strings joined by " - ".
            Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.Type") + " - " +
                            ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.Commentaire");
            Manager.OnNavigationChanged += Manager_OnNavigationChanged;
            Manager.OnNeedSelection += Manager_OnNeedSelection;
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;

            // #29475 : Certaines appellations peuvent être gérées depuis le module Viti.
            // Pour ce cas, la notion utilisée est la notion de cuvée.
            BusinessResult businessResult;
            // The wording for the cuvée notion depends on the NotionCuvee value of the default
            // dossier context; the business result is raised right away.
            this.TermeCuvee = NotionCuveeUIService.GetNotionCuveeResLocale("GestionCom.Stock.SaisieCuvee", "Notion", UIContextBase<InfosDossierUIContext>.DefaultContext.NotionCuvee, out businessResult);
            this.ThrowBusinessResult(businessResult);

            // The module starts on a new, empty movement rather than on a loaded one.
            Manager.Add();
        }

        #endregion Constructeurs

        #region Methodes

        #region IV.6   Saisie d'un declassement-repli

        /// <summary>
        /// Command bindings come from the shared CommandBindingSaisieMetier, so this screen gets
        /// the same commands as the other business entries.
        /// </summary>
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            this.CommandBindingSaisieMetier(e);
        }

        /// <summary>
        /// Retourne le depot de l'element courant.
        /// </summary>
        public Guid CurrentItemDepotId
        {
            get
            {
                // Gives Guid.Empty when there is no current item, so callers get a value instead
                // of a null dereference; CurrentItemSocieteId follows the same rule.
                if (CurrentItem != null)
                {
                    return CurrentItem.DepotId;
                }
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Retourne la societe de l'element courant.
        /// </summary>
        public Guid CurrentItemSocieteId
        {
            get
            {
                if (CurrentItem != null)
                {
                    return CurrentItem.SocieteId;
                }
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Supprime le declassement-repli courant.
        /// </summary>
        private void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // When CurrentEntity is null, nothing is called and e.Success is left as it was.
            // Otherwise the service gets the item id together with its incoming and outgoing
            // detail ids. The row leaves the navigation list only when the service succeeds; on
            // failure e.Success becomes false and the result is raised.
            if (CurrentEntity != null)
            {
                BusinessResult businessResult;
                ServiceProviderHelper<IDeclassementRepliService>.Instance.SupprimerParId(CurrentItem.Id, CurrentItem.DetailEntrantId, CurrentItem.DetailSortantId, out businessResult);
                if (businessResult.IsSuccess)
                {
                    Manager.SupprimerElementCourant();
                    e.Success = true;
                }
                else
                {
                    e.Success = false;
                    ThrowBusinessResult(businessResult);
                }
            }
        }

        /// <summary>
        /// Sauvegarde le declassement-repli.
        /// </summary>
        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Acts only when the base save succeeded. An added item takes precedence over a
            // modified one, and an item that is neither reaches no service call.
            if (e.Success)
            {
                if (CurrentItem.IsAdded)
                {
                    Ajouter(e);
                }
                else if (CurrentItem.IsModified)
                {
                    Modifier(e);
                }
                // Si la sauvegarde s'est bien passée et que la valorisation est activée
                if (e.Success && ParamStock != null && ParamStock.ValorisationStock)
                {
                    // e.Success is checked again because Ajouter or Modifier may have set it to
                    // false. When stock valuation is on, the outgoing product's cost price is
                    // updated with the item's unit price; reading ParamStock here may load the
                    // parameters for the first time.
                    CheckBusinessResult(PrixRevientUIService.MettreAJourPrixRevient(CurrentItem.ProduitSortant.Id, CurrentItem.PrixUnitaire.Value));
                }
            }
        }


        /// <summary>
        /// Méthode à inclpre dans l'event OnNeedSelecztion d'une navigation liste.
        /// </summary>
        private void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Marks the list row whose id matches the current item so the navigation list
            // highlights the open movement.
            if (e.Entity.Id.Equals(CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Charge l'element en navigation.
        /// </summary>
        private void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Navigation counts as successful only when ChargerId finds and loads the entity.
            e.Sucess = ChargerId(e.Entity.Id);
        }

        /// <summary>
        /// Modifie le declassement-repli élement courant.
        /// </summary>
        private void Modifier(ExecutedEventArgs e)
        {
            BusinessResult businessResult;
            Guid mvtComptaMatId;
            // A missing incoming VinAlc is sent as Guid.Empty, while VinAlcSortant is read
            // directly and must be set. ExoComptaNegociant is computed afresh on this call.
            ServiceProviderHelper<IDeclassementRepliService>.Instance.Modifier(CurrentEntity, CurrentItem.VinAlcEntrant != null ? CurrentItem.VinAlcEntrant.Id : System.Guid.Empty,
                CurrentItem.VinAlcSortant.Id, ExoComptaNegociant, out mvtComptaMatId, out businessResult);
            // The returned accounting movement id is stored on the entity before the result is
            // checked.
            CurrentEntity.MvtComptaMatId = mvtComptaMatId;
            if (businessResult.IsSuccess)
            {
                // The list row is rebuilt from the entity, so a changed date, type or comment
                // shows in navigation.
                Manager.ModifierElement(AffecterEntiteNavigation());
                e.Success = true;
            }
            else
            {
                e.Success = false;
                ThrowBusinessResult(businessResult);
            }
        }

        /// <summary>
        /// Ajoute le declassement-repli.
        /// </summary>
        private void Ajouter(ExecutedEventArgs e)
        {
            BusinessResult businessResult;
            Guid detailSortant;
            Guid detailEntrant;
            Guid mvtStockId;
            int result;
            // On regarde le type de produit du produit du détail entrant
            ProduitListe produitListe = InstanceFor<ProduitListeUIService>().DonnerElementParEntityKey(CurrentEntity.ProduitEntrantDetail.Id, out businessResult);
            bool isProduitDérivé = false;
            if (CheckBusinessResult(businessResult) && produitListe != null)
            {
                isProduitDérivé = string.Equals(produitListe.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.Ordinal);
            }
            // Besides the business result, the service returns the new outgoing and incoming
            // detail ids, a stock movement id and the piece number in result.
            ServiceProviderHelper<IDeclassementRepliService>.Instance.Ajouter(CurrentEntity, CurrentItem.VinAlcEntrant != null ? CurrentItem.VinAlcEntrant.Id : System.Guid.Empty,
                CurrentItem.VinAlcSortant.Id, ExoComptaNegociant, isProduitDérivé,
                out detailSortant, out detailEntrant, out mvtStockId, out result, out businessResult);
            if (businessResult.IsSuccess)
            {
                // The generated number and detail ids are copied onto the entity. Later deletes
                // send DetailEntrantId and DetailSortantId, and NrPieceSaisieMetier reads the
                // number.
                CurrentEntity.NrPiece = result;
                CurrentEntity.DetailEntrantId = detailEntrant;
                CurrentEntity.DetailSortantId = detailSortant;
                // Notifies the view so fields bound to the item show the newly assigned number and
                // ids.
                SaisieDeclassementRepli.DeclassementRepliView.DeclassementRepliViewInstance.RaisePropertiesChanged(CurrentItem);
                Manager.AjouterElement(AffecterEntiteNavigation());
                e.Success = true;
            }
            else
            {
                e.Success = false;
            }
            // This check is separate from IsSuccess, so a result that carries violations is raised
            // even after a successful add.
            if (businessResult.HasViolations())
            {
                ThrowBusinessResult(businessResult);
            }
        }

        /// <summary>
        /// Affecte les informations de la navigation liste a partir du declassement-repli courant.
        /// </summary>
        private EnteteMvtListe AffecterEntiteNavigation()
        {
            // Builds the row label from the exit type and the comment. Example: a 30-character
            // Repli resource text plus " - " plus a 25-character comment gives 58 characters,
            // which are cut to the first 50.
            string typeMouvement = string.Empty;

            EnteteMvtListe element = new EnteteMvtListe();
            element.Id = CurrentEntity.Id;
            element.NrPiece = CurrentEntity.NrPiece;
            element.Dt = CurrentEntity.Dt;

            // Any TypeSortie other than Repli or Declassement leaves typeMouvement empty, so the
            // label is only the comment.
            switch (CurrentEntity.TypeSortie)
            {
                case StockCst.TypeSortieDeclaRepliEnum.Repli:
                    typeMouvement = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.Repli");
                    break;
                case StockCst.TypeSortieDeclaRepliEnum.Declassement:
                    typeMouvement = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieDeclassementRepliForm.Declassement");
                    break;
            }

            // The separator is added only when there is a type text, which avoids a leading " - ".
            typeMouvement = string.IsNullOrEmpty(typeMouvement) ? string.Empty : typeMouvement + " - ";
            // A null Commentaire appends nothing, because C# treats a null string operand as empty
            // in concatenation.
            typeMouvement += CurrentEntity.Commentaire;

            if (typeMouvement.Length > 50)
            {
                typeMouvement = typeMouvement.Substring(0, 50);
            }
            element.Libelle = typeMouvement;
            return element;
        }

        private bool ChargerId(Guid declassementRepliId)
        {
            DeclassementRepli entite;
            BusinessResult businessResult;

            // Returns true only when the service succeeds and finds an entity. A missing entity
            // gives false without raising; a failed result is raised and then gives false.
            entite = ServiceProviderHelper<IDeclassementRepliService>.Instance.ChargerParId(declassementRepliId, out businessResult);
            if (businessResult.IsSuccess)
            {
                if (entite != null)
                {
                    CurrentEntity = entite;
                    // The destination millésime is kept on the item and taken from the outgoing
                    // detail, with Guid.Empty when that has none; CancelEditInternal applies the
                    // same rule.
                    CurrentItem.MillesimeDestinationId = CurrentEntity.ProduitSortantDetail.MillesimeId.HasValue ? CurrentEntity.ProduitSortantDetail.MillesimeId.Value : Guid.Empty;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                this.ThrowBusinessResult(businessResult);
                return false;
            }
        }

        #endregion IV.6   Saisie d'un declassement-repli

        /// <summary>
        /// Droit sur la combobox fisac selon les visibilités.
        /// </summary>
        public static Rights.RightType FiscalisationRight
        {
            get
            {
                // Static and independent of the current item: it depends only on whether the
                // Fiscalisation concept is visible.
                if (VisibiliteGestionComUIService.EstVisibleConcept(VisibiliteGestionComEnum.Fiscalisation))
                {
                    return Rights.RightType.Autorise;
                }

                return Rights.RightType.Interdit;
            }
        }

        /// <summary>
        /// Permet de determiner si le prix unitaire est a acces en lecture seule ou en lecture/ecriture.
        /// </summary>
        public Rights.RightType PrixUnitaireDroit
        {
            get
            {
                // Editable only when stock valuation is on, which is the same condition that
                // triggers the cost-price update after a save.
                if (this.ParamStock != null && this.ParamStock.ValorisationStock)
                {
                    return Rights.RightType.Autorise;
                }
                else
                {
                    return Rights.RightType.Interdit;
                }
            }
        }

        /// <summary>
        /// Fournisseur de données.
        /// </summary>
        public StockDataProvider StockDataProvider
        {
            // Resolved through InstanceFor on each access rather than held in a field.
            get { return InstanceFor<StockDataProvider>(); }
        }

        /// <summary>
        /// Retourne vrai s'il s'agit d'un repli avec produit dérivé.
        /// </summary>
        public bool EstRepliAvecProduitDerive
        {
            get
            {
                // Queries the product service on every read. It gives false when there is no
                // current item, when the lookup fails or when no product is found.
                bool estRepliAvecProduitDerive = false;
                if (CurrentItem != null)
                {
                    BusinessResult businessResult;
                    ProduitListe produitListe = InstanceFor<ProduitListeUIService>().DonnerElementParEntityKey(CurrentItem.ProduitEntrantDetail.Id, out businessResult);
                    if (CheckBusinessResult(businessResult) && produitListe != null)
                    {
                        estRepliAvecProduitDerive = string.Equals(produitListe.TypeProduitId, ProduitCst.TypeProduit.PRODUIT_DERIVE, StringComparison.Ordinal);
                    }
                }
                return estRepliAvecProduitDerive;
            }
        }

        /// <summary>
        /// Set once in the constructor from NotionCuveeUIService.
        /// </summary>
        public string TermeCuvee { get; set; }

        public NotionCuveeUIService NotionCuveeUIService
        {
            get { return this.InstanceFor<NotionCuveeUIService>(); }
        }

        /// <summary>
        /// Exo compta du négociant sur la base de la date de sortie.
        /// </summary>
        public Lanlavik.GC.Common.ExoComptaMat ExoComptaNegociant
        {
            get
            {
                // Recomputed on every read from the item's company, depot and date. Dt.Value needs
                // a date to be set, and the result is null when the rules report a failure.
                ExoComptaMat exoComptaNegociant = null;

                Data.BusinessResult<ExoComptaMat> businessResult = Compta.ExoComptaMatRules.DonnerExoComptaNegociant(this.CurrentItem.SocieteId, this.CurrentItem.DepotId, this.CurrentItem.Dt.Value, this.FournisseurDonnee);

                if (this.CheckBusinessResult(businessResult))
                {
                    exoComptaNegociant = businessResult.Value;
                }

                return exoComptaNegociant;
            }
        }

        private Compta.ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                // Lazy creation: the provider is built on first access and shared by all later
                // reads.
                if (this._fournisseurDonnee == null)
                {
                    this._fournisseurDonnee = new Compta.ExoComptaMatRulesDataProviderUI(this);
                }

                return this._fournisseurDonnee;
            }
        }

        /// <summary>
        /// Paramètres de stocks.
        /// </summary>
        public ParamStock ParamStock
        {
            get
            {
                // Loaded once and cached for the module's lifetime. If the service returns null,
                // the load is tried again on the next read, and a failing result is raised.
                if (this._paramStock == null)
                {
                    BusinessResult businessResult;
                    this._paramStock = this.StockDataProvider.ParamStockUIService.DonnerElement(out businessResult);
                    this.ThrowBusinessResult(businessResult);
                }
                return this._paramStock;
            }
        }

        protected override void CancelEditInternal()
        {
            // After the base cancel, the destination millésime is re-derived from the entity's
            // outgoing detail. This puts back the value ChargerId set when the entity was loaded.
            base.CancelEditInternal();
            if (this.CurrentItem != null)
            {
                this.CurrentItem.MillesimeDestinationId = CurrentEntity.ProduitSortantDetail.MillesimeId.HasValue ?  CurrentEntity.ProduitSortantDetail.MillesimeId.Value : Guid.Empty;
            }
        }

        #endregion Methodes

        /// <summary>
        /// Holds the values stored in NomLookupDeclenchee; the two lookup members take 0 and 1
        /// implicitly.
        /// </summary>
        public enum NomDesLookups
        {
            LookupVinAlcADeclasserOuReplier,
            LookupVinAlcDeDestination,
            // named by its view (no lookup fired yet); no file shows its code: the next free value
            Aucun = 2,
        }
    }
}
