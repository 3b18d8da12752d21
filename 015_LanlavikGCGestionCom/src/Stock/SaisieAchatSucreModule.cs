/*
 * Drives the sugar-purchase entry screen on top of a generic entry module. It picks permission
 * codes based on whether the application runs with EstLogicielCuve set, wires the manager's save,
 * delete, navigation and command events in the constructor, and opens in add mode. Saving passes
 * through Manager_SaveExecuted, which rejects non-positive quantities and sends new or modified
 * items to IAchatSucreService, then updates the navigation list with an entry built by
 * AffecterEntiteNavigation. Adding and modifying both need ExoComptaNegociant, which uses the
 * current item's company, depot and date plus a data provider created on first use.
 */
using System;
using System.Windows;
using System.Text;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Compta;
using Lanlavik.GC.GestionCom.Stock.SaisieAchatSucre;
using Lanlavik.GC.GestionCom.Stock.SaisieMvt;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;
using Lanlavik.GC.Cuverie.Parametres;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.ComptaMat.Parametre;

namespace Lanlavik.GC.GestionCom.Stock
{
    using ExoComptaMatRules = Lanlavik.GC.GestionCom.Compta.ExoComptaMatRules;
    /// <summary>
    /// Module des saisies de l'achat de sucre
    /// </summary>
    public class SaisieAchatSucreModule : SaisieMetierUIItemModule<AchatSucre, AchatSucreView, EnteteMvtListe, EnteteMvtListeNavigationModule>
    {
        #region Fonctionnalités

        /// <summary>
        /// Donne le code fonctionnalité de la consultation
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get
            {
                // Each of the five permission properties follows the same rule: when
                // EstLogicielCuve is true it returns the GeneralCV MCR code, otherwise the Stocks
                // code, so one module serves both application modes.
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.GeneralCV.MvtStockReceptionSucreMCRConsultation;
                }
                else
                {
                    return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionSucreConsultation;
                }
            }
        }

        /// <summary>
        /// Donne le code fonctionnalité de la création
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.GeneralCV.MvtStockReceptionSucreMCRCreation;
                }
                else
                {
                    return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionSucreCreation;
                }
            }
        }

        /// <summary>
        /// Donne le code fonctionnalité de la modification
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.GeneralCV.MvtStockReceptionSucreMCRModification;
                }
                else
                {
                    return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionSucreModification;
                }
            }
        }

        /// <summary>
        /// Donne le code fonctionnalité de la suppression
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.GeneralCV.MvtStockReceptionSucreMCRSuppression;
                }
                else
                {
                    return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionSucreSuppression;
                }
            }
        }

        /// <summary>
        /// Donne le code fonctionnalité de l'édition
        /// </summary>
        public override string CodeFonctionnaliteedition
        {
            get
            {
                if (InfosAppliUIContext.DefaultContext.EstLogicielCuve)
                {
                    return IdentifiantsFonctionnalites.GeneralCV.MvtStockReceptionSucreMCREdition;
                }
                else
                {
                    return IdentifiantsFonctionnalites.Stocks.MvtStockReceptionSucreEdition;
                }
            }
        }
        #endregion

        #region NrPieceSaisieMetier, TypeSaisieMetier

        /// <summary>
        /// Retourne le numero de pièce de la saisie métier en cours
        /// </summary>
        public override int NrPieceSaisieMetier
        {
            // Réception Sucre 
            get
            {
                // NrPiece.Value is read without a check, so this needs a current item whose piece
                // number is already set.
                return this.CurrentItem.NrPiece.Value;
            }
        }

        /// <summary>
        /// Retourne le type de saisie en cours
        /// </summary>
        public override StockCst.IEnteteMvtSaisie TypeSaisieMetier
        {
            get
            {
                // This is the same entry type assigned to the navigation list in the constructor,
                // so the list and the module describe the same kind of movement.
                return StockCst.IEnteteMvtSaisie.AchatSucre;
            }
        }

        #endregion


        #region Protected methods

        /// <summary>
        /// Constructor
        /// </summary>
        public SaisieAchatSucreModule()
        {
            // These subscriptions route the manager's save and delete commands to this module's
            // service calls; without them the commands would not reach IAchatSucreService.
            this.Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            this.Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);
            // The navigation list is limited to sugar-purchase headers and gets its caption from a
            // resource string.
            this.Manager.ListeNavigation.TypeSaisieEnteteMvt = StockCst.IEnteteMvtSaisie.AchatSucre;
            this.Manager.ListeNavigation.Libelle = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieAchatSucreForm.Commentaire");
            // A navigation change loads the chosen header's entity by id. A selection request
            // marks only the row that matches the current item.
            this.Manager.OnNavigationChanged += new NavigationListeHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNavigationChanged);
            this.Manager.OnNeedSelection += new NavigationListeSelectionHandler<EnteteMvtListe, EntityViewBase<EnteteMvtListe>>(Manager_OnNeedSelection);

            // Command bindings come from the shared entry-module helper rather than being defined
            // here.
            this.Manager.NeedCommandBindings += new EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);
        }


        /// <summary>
        /// Permet le chargement de l'achat de sucre 
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            // Add runs after base initialisation, so the screen opens on a blank new purchase
            // rather than on an existing one.
            this.Manager.Add();
        }

        #endregion

        #region Events

        void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            this.CommandBindingSaisieMetier(e);
        }

        void Manager_OnNavigationChanged(object sender, NavigationListeEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Success carries ChargerParId's result. It is false when the service reported
            // violations or returned no entity, and then the navigation is treated as failed.
            e.Sucess = ChargerParId(e.Entity.Id);
        }

        void Manager_OnNeedSelection(object sender, NavigationListeSelectionEventArgs<EnteteMvtListe, EntityViewBase<EnteteMvtListe>> e)
        {
            // Rows whose Id differs from the current item's are left with Selection unchanged.
            if (e.Entity.Id.Equals(this.CurrentItem.Id))
            {
                e.Selection = true;
            }
        }

        /// <summary>
        /// Check datas and save
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The arguments</param>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // This only acts when earlier save steps succeeded. A quantity of zero or less, for
            // example 0 or -5, fails the save before any service call.
            if (e.Success)
            {
                if (CurrentItem.Quantite <= 0)
                {
                    e.Success = false;
                    return;
                }

                // New items go to Ajouter and modified ones to Modifier. An unchanged item falls
                // through with Success left as it was.
                if (CurrentItem.IsAdded)
                {
                    Ajouter(e);

                }
                else if (CurrentItem.IsModified)
                {
                    Modifier(e);
                }
            }
        }
        
        /// <summary>
        /// Supprimer l'élément courant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // With no current entity nothing is deleted, and e.Success keeps its incoming value.
            if (CurrentEntity != null)
            {
                BusinessResult businessResult;
                ServiceProviderHelper<IAchatSucreService>.Instance.Supprimer(CurrentEntity, out businessResult);

                if (!CheckBusinessResult(businessResult))
                {
                    e.Success = false;
                    return;
                }

                // The element leaves the manager's list only after the service reports no problem,
                // which keeps the list in step with stored data.
                this.Manager.SupprimerElementCourant();
                e.Success = true;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// retourne l'exo négociant pour le mouvement courant
        /// </summary>
        public ExoComptaMat ExoComptaNegociant
        {
            get
            {
                // The result is computed again on every read with no caching. It is null when
                // CheckBusinessResult rejects the rules' answer, and Ajouter and Modifier pass
                // that null on to the service.
                ExoComptaMat exoComptaNegociant = null;

                // Dt.Value is read directly, so the current item needs a date before saving.
                BusinessResult<ExoComptaMat> busExoCptNegn = ExoComptaMatRules.DonnerExoComptaNegociant(
                        this.CurrentItem.SocieteId, this.CurrentItem.DepotId, this.CurrentItem.Dt.Value, this.FournisseurDonnee);

                if (this.CheckBusinessResult(busExoCptNegn))
                {
                    exoComptaNegociant = busExoCptNegn.Value;
                }

                return exoComptaNegociant;
            }
        }

        /// <summary>
        /// Ajoute d'achat de sucre
        /// </summary>
        private void Ajouter(ExecutedEventArgs e)
        {
            Guid ent;
            Guid mvtComptaMatId;
            int NrPiece;
            BusinessResult businessResult;
            // The third argument is the EstCuveSeule flag derived from the two context flags. The
            // service returns the new id, an accounting movement id and a piece number through out
            // parameters; only the new id is used afterwards.
            ServiceProviderHelper<IAchatSucreService>.Instance.Ajouter(CurrentEntity,
                this.ExoComptaNegociant,ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif),
                 out ent, out mvtComptaMatId, out NrPiece, out businessResult);


            if (!CheckBusinessResult(businessResult))
            {
                e.Success = false;
                return;
            }

            // Reloading by the returned id replaces CurrentEntity with the stored version. This
            // has to happen before AffecterEntiteNavigation, which reads its id, piece number and
            // date from CurrentEntity.
            ChargerParId(ent);
            this.Manager.AjouterElement(AffecterEntiteNavigation());
            e.Success = true;
        }

        /// <summary>
        /// Modifier d'achat de sucre
        /// </summary>
        private void Modifier(ExecutedEventArgs e)
        {
            Guid mvtComptaMatId;
            BusinessResult businessResult;
            ServiceProviderHelper<IAchatSucreService>.Instance.Modifier(CurrentEntity,
                this.ExoComptaNegociant, ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif), out mvtComptaMatId, out businessResult);
            this.CurrentEntity.MvtComptaMatId = mvtComptaMatId;
            if (!CheckBusinessResult(businessResult))
            {
                e.Success = false;
                return;
            }

            // Unlike Ajouter, there is no reload here; the navigation row is rebuilt from the
            // entity as it is being edited.
            this.Manager.ModifierElement(AffecterEntiteNavigation());
            e.Success = true;
        }

        /// <summary>
        /// Affecte l'entité de navigation
        /// </summary>
        private EnteteMvtListe AffecterEntiteNavigation()
        {
            // Only id, piece number, date and label are copied, which is what the navigation list
            // shows for a movement header.
            EnteteMvtListe enteteMvt = new EnteteMvtListe();
            enteteMvt.Id = CurrentEntity.Id;
            enteteMvt.NrPiece = CurrentEntity.NrPiece;
            enteteMvt.Dt = CurrentEntity.Dt;
            
                
            // A null or empty comment leaves Libelle unset. Comments longer than 30 characters are
            // cut, so a 45-character comment keeps its first 30 characters.
            if (!string.IsNullOrEmpty(CurrentEntity.Commentaire))
            {
                String commentaire = CurrentEntity.Commentaire;
                if (commentaire.Length > 30)
                {
                    commentaire = commentaire.Substring(0, 30);
                }
                enteteMvt.Libelle = commentaire;
            }
            return enteteMvt;
        }

        /// <summary>
        /// Charge l'achat de sucre par son ID
        /// </summary>
        /// <param name="achatSucreId">l'identifiant de l'achat de sucre</param>
        /// <returns>true si réussite , false sinon</returns>
        private bool ChargerParId(Guid achatSucreId)
        {
            // Called by the navigation handler and after an add. Violations are raised through
            // ThrowBusinessResult and return false, and a null entity also returns false.
            BusinessResult businessResult = null;
            AchatSucre achatSucre = ServiceProviderHelper<IAchatSucreService>.Instance.ChargerParId(achatSucreId,out businessResult);
            if (businessResult.HasViolations())
            {
                this.ThrowBusinessResult(businessResult);
                return false;
            }
            else
            {
                if (achatSucre != null)
                {
                    CurrentEntity = achatSucre;
                    // EndEdit runs after the loaded entity becomes current, so it starts outside
                    // edit mode.
                    EndEdit();
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets la visibilité du groupe Mouvement et contenant du MCR.
        /// </summary>
        [DependOn("CurrentItem.ProduitId")]
        public Visibility VisibiliteTitreMouvementEtContenantMCR
        {
            get
            {
                // The group shows only when the item has a product and the application is not in
                // EstCuveSeule mode. In that case either the product's derived-product id matches
                // the sugar value, compared case-insensitively, or the additional product has type
                // Sucre. DependOn makes it re-evaluate when ProduitId changes.
                if (CurrentItem != null
                    && !GuidHelper.IsNullOrEmpty(CurrentItem.ProduitId)
                    && !ApplicationRules.EstCuveSeule(InfosAppliUIContext.DefaultContext.EstLogicielCuve, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
                {
                    BusinessResult<Produit> produitCurrentItem = this.InstanceFor<ProduitUIService>().DonnerElement(CurrentItem.ProduitId);
                    if (this.CheckBusinessResult(produitCurrentItem)
                        && produitCurrentItem.Value != null
                        && string.Equals(produitCurrentItem.Value.ProduitDeriveId, ParametreCst.ProduitDerive.Sucre.GetDataValue(), StringComparison.OrdinalIgnoreCase))
                    {
                        return Visibility.Visible;
                    }

                    // The additional-product lookup is tried when the first lookup fails, returns
                    // nothing or is not sugar. If neither matches, the group collapses.
                    BusinessResult<PdtAdditionnel> pdtAdditionnelCurrentItem = this.InstanceFor<ProduitAdditionnelUIService>().DonnerElement(CurrentItem.ProduitId);
                    if (this.CheckBusinessResult(pdtAdditionnelCurrentItem)
                        && pdtAdditionnelCurrentItem.Value != null
                        && pdtAdditionnelCurrentItem.Value.TypePdtAdditionnel == TypePdtAdditionnelEnum.Sucre)
                    {
                        return Visibility.Visible;
                    }
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Gets la visibilité des zones Contenant.
        /// </summary>
        public static Visibility VisibiliteZoneContenant
        {
            get
            {
                // Static and based only on the two context flags: the contenant zones are visible
                // exactly when EstGCSeule returns true.
                if (!ApplicationRules.EstGCSeule(InfosAppliUIContext.DefaultContext.EstLogicielViticole, InfosDossierUIContext.DefaultContext.PossedeModuleERPActif))
                {
                    return Visibility.Collapsed;
                }
                else
                {
                    return Visibility.Visible;
                }
            }
        }
        #endregion

        /// <summary>
        /// Backing field for the data provider. It is created once per module, with this module
        /// passed in, and reused by every ExoComptaNegociant read.
        /// </summary>
        private Lanlavik.GC.GestionCom.Compta.ExoComptaMatRulesDataProviderUI _fournisseurDonnee;
        
        /// <summary>
        /// Fournisseur de Donnée
        /// </summary>
        private Lanlavik.GC.GestionCom.Compta.ExoComptaMatRulesDataProviderUI FournisseurDonnee
        {
            get
            {
                if (_fournisseurDonnee == null)
                {
                    _fournisseurDonnee = new ExoComptaMatRulesDataProviderUI(this);
                }
                return _fournisseurDonnee;
            }
        }
    }
}
