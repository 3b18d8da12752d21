/*
 * Drives the customs duties and taxes entry screen. It loads lookup caches and a sorted in-memory
 * list of record ids, loads one record into CurrentEntity, and reacts to the manager's save,
 * delete and navigation events by calling IDroitsTaxesService and then updating the navigation
 * list. ChargerParametres has to run before any save, because the add and modify paths look up
 * category and type labels in the caches it fills. Service calls report through the shared
 * _gestionErreurs field, which is read right after each call. When a save or delete fails, the
 * event's Success is set to false and the errors are displayed.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.Common;
using Lanlavik.Windows.Controls;
using Lanlavik.DateHelperWpf;
using Lanlavik.Windows.Validations;
using Lanlavik.GC.UIContracts;
using Lanlavik.GC.Common.PopupSelections;
using System;
using Lanlavik.Windows.Data.PropertyDescription.Validations;
using System.Collections.Generic;
using Lanlavik.Windows.Host;
using Lanlavik.GC.ComptaMat.Parametre.SaisieDroitsTaxesDouane;
using Lanlavik.GC.Common.PopupSelections.UIControl;
using System.Linq;
using Lanlavik.ServiceModel;
using Lanlavik.Windows.ComponentModel.PropertyDescription;
using Lanlavik.GC.ComptaMat.Parametre.PopupSelections.NavigationCategoriePdtImposable;
using Lanlavik.GC.ComptaMat.Parametre.PopupSelections.NavigationDroitsTaxesDouaneType;
using Lanlavik.GC.Common.Droits;

namespace Lanlavik.GC.ComptaMat.Parametre
{
    public class SaisieDroitsTaxesDouaneModule : UIItemModuleGC<DroitsTaxesDouane, DroitsTaxesDouaneView, DroitsTaxesDouaneListe, DroitsTaxesListeNavigationModule>
    {
        #region - IMPLEMENTATION DES PROPRIÉTÉS -

        /// <summary>
        /// Category cache filled by ChargerParametres. List rows built after a save look up their
        /// category label here by a case-insensitive id match.
        /// </summary>
        List<CategPdtImposable> _listEnCacheCategPdt;

        /// <summary>
        /// Indique l'identifiant de la fonctionnalité pour la consultation
        /// </summary>
        public override string CodeFonctionnaliteConsultation
        {
            get { return IdentifiantsFonctionnalites.Stocks.ParametresStocksDroitsTaxesConsultation; }
        }

        /// <summary>
        /// Indique l'identifiant de la fonctionnalité pour la création
        /// </summary>
        public override string CodeFonctionnaliteCreation
        {
            get { return IdentifiantsFonctionnalites.Stocks.ParametresStocksDroitsTaxesCreation; }
        }

        /// <summary>
        /// Indique l'identifiant de la fonctionnalité pour la modification
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get { return IdentifiantsFonctionnalites.Stocks.ParametresStocksDroitsTaxesModification; }
        }

        /// <summary>
        /// Indique l'identifiant de la fonctionnalité pour la suppression
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get { return IdentifiantsFonctionnalites.Stocks.ParametresStocksDroitsTaxesSuppression; }
        }

        /// <summary>
        /// Retourne la liste des types de droits et de taxes
        /// </summary>
        public List<DroitsTaxesDouaneType> ListeTypeDroitsTaxesDouane
        {
            get { return _listeTypeDroitsTaxesDouane; }
        }
        /// <summary>
        /// Type cache filled by ChargerParametres and searched the same way for the type label of
        /// list rows.
        /// </summary>
        List<DroitsTaxesDouaneType> _listeTypeDroitsTaxesDouane;

        /// <summary>
        /// Récupère la liste des catégories produit imposable mise en cache.
        /// </summary>
        public List<CategPdtImposable> ListEnCacheCategPdt
        {
            get
            {
                return _listEnCacheCategPdt;
            }
        }

        #endregion

        /// <summary>
        /// In-memory list of record ids. ChargerListeIdTechniqueTriee replaces it as a whole, and a
        /// successful delete removes one id from it.
        /// </summary>
        readonly NavigationIdTechnique _navigateurMemoire;

        #region - CONSTRUCTEUR -

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public SaisieDroitsTaxesDouaneModule()
        {
            _navigateurMemoire = new NavigationIdTechnique();

            // The save and delete handlers run the service calls. Their ExecutedEventArgs.Success
            // tells the manager whether the operation held.
            Manager.SaveExecuted += new EventHandler<ExecutedEventArgs>(Manager_SaveExecuted);
            Manager.DeleteCurrentItem += new EventHandler<ExecutedEventArgs>(Manager_DeleteCurrentItem);
            DroitsTaxesDouaneView.DtProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DroitsTaxesDouane, DroitsTaxesDouaneView, DateTime?>>(DtProperty_Changed);

            // Supplies default values whenever a new rate row is created for the current record.
            DroitsTaxesDouaneTauxView.DroitsTaxesDouaneTauxViewInstance.SetDefaultValues += new EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView>>(DroitsTaxesDouaneTauxViewInstance_SetDefaultValues);

            Manager.OnNavigationChanged += NavigationListeManager_OnNavigationChanged;
            Manager.OnNeedSelection += NavigationListeManager_OnNeedSelection;

        }

        /// <summary>
        /// Marks the navigation-list entry whose Id equals the current item's Id as selected. Other
        /// entries are left unchanged.
        /// </summary>
        void NavigationListeManager_OnNeedSelection(object sender, Common.NavigationListeSelectionEventArgs<DroitsTaxesDouaneListe, EntityViewBase<DroitsTaxesDouaneListe>> e)
        {
            if (e.Entity.Id == CurrentItem.Id)
                e.Selection = true;
        }

        void NavigationListeManager_OnNavigationChanged(object sender, NavigationListeEventArgs<DroitsTaxesDouaneListe, EntityViewBase<DroitsTaxesDouaneListe>> e)
        {
            // Moving in the navigation list loads the chosen record. Sucess reports whether that
            // load went through.
            e.Sucess = ChargerEnregistrementDroitsTaxesDouane(e.Entity.Id);
        }

        #endregion

        #region - GESTION DES EVENEMENTS -

        /// <summary>
        /// Gestion de l'événement Save
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Runs only after the manager reports success. An added item goes to the add path, a
            // modified one to the modify path, and an unchanged item triggers no service call.
            if (e.Success)
            {
                // Cas d'ajout
                if (CurrentItem.IsAdded)
                    AjouterDroitTaxeDansBDD(e);
                else if (CurrentItem.IsModified)
                    ModifierDroitTaxeDansBDD(e);
            }
        }

        /// <summary>
        /// Cette méthode permet de définir les valeurs par défaut d'un taux de droit et taxe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DroitsTaxesDouaneTauxViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<DroitsTaxesDouaneTaux, DroitsTaxesDouaneTauxView> e)
        {
            // Le champ ne doit pas etre null sinon la selection de l'EquivalenceHL ou LAL ne sera pas possible
            e.NewEntity.DroitsTaxesDouaneBaseId = "";
            // With exactly one rate on the current item, the base defaults to "HL".
            if (CurrentItem.Taux.Count == 1)
            {
                e.NewEntity.DroitsTaxesDouaneBaseId = "HL";
            }
            else
            {
                // Otherwise the new rate copies the base of the rate with the latest Dt. For rates
                // dated day 1 (HL), day 3 (LAL) and day 2 (HL), the result is LAL. With no rates
                // the loop does nothing and "HL" remains. Because only a strictly greater date
                // replaces the choice, the first of several equal dates wins. A rate with a null
                // Dt is replaced by the next one seen, since the first branch runs again.
                DateTime? dernierDateInsertion = null;
                var baseID = "HL";
                foreach (var taux in CurrentItem.Taux)
                {
                    if (!dernierDateInsertion.HasValue)
                    {
                        dernierDateInsertion = taux.Dt;
                        baseID = taux.DroitsTaxesDouaneBaseId;
                    }
                    else
                    {
                        if (taux.Dt.IsGreaterThan(dernierDateInsertion))
                        {
                            dernierDateInsertion = taux.Dt;
                            baseID = taux.DroitsTaxesDouaneBaseId;
                        }
                    }
                }
                e.NewEntity.DroitsTaxesDouaneBaseId = baseID;
            }
            e.IsRecordable = true;
        }

        /// <summary>
        /// On set la date de fin d'application à null si la case cocher n'est pas cocher
        /// </summary>
        void ValeurDateFinApplication()
        {
            // Runs just before the add and modify service calls. With the end-date checkbox
            // cleared, any stored end date is wiped so that it is not saved.
            if (!CurrentItem.CocheDateFinApplication)
            {
                if (CurrentItem.Dt != null)
                {
                    CurrentItem.BeginEdit();
                    CurrentItem.Dt = null;
                    CurrentItem.EndEdit();

                    // Ends the module's own edit after the entity's edit.
                    EndEdit();
                }
            }
        }

        private void DtProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DroitsTaxesDouane, DroitsTaxesDouaneView, DateTime?> e)
        {
            // A date change puts the module into edit mode if it is not already editing.
            if (!IsEditing)
                BeginEdit();
        }

        #endregion

        #region - MÉTHODES PUBLIQUES -

        /// <summary>
        /// Charge l'enregistrement de droit taxe ayant pour identifiant idDroitsTaxesDouaneACharger
        /// </summary>
        /// <param name="idDroitsTaxesDouaneACharger">identifiant du droit taxe à charger</param>
        public bool ChargerEnregistrementDroitsTaxesDouane(Guid idDroitsTaxesDouaneACharger)
        {
            #region -- CHARGEMENT DE L'ENREGISTREMENT --

            // The service overwrites _gestionErreurs. On failure the errors are shown and false is
            // returned, leaving CurrentEntity unchanged.
            var enregistrementCharge = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerParId(idDroitsTaxesDouaneACharger, ref _gestionErreurs);

            if (!_gestionErreurs.IsSuccess)
            {
                AffichageErreurs.Afficher(_gestionErreurs);

                return false;
            }


            #endregion

            #region -- AFFECTATION DE L'ENTITÉ --

            // A returned entity with an id becomes the current record and the edit is closed. An
            // empty id means there is nothing to show, so a new record is started instead.
            if (!GuidHelper.IsNullOrEmpty(enregistrementCharge.Id))
            {
                CurrentEntity = enregistrementCharge;
                EndEdit();
            }
            else
            {
                Manager.Add();
            }

            #endregion

            return true;
        }

        /// <summary>
        /// Préparation de l'ajout.
        /// </summary>
        public void CreerNouvelEnregistrementDroitsTaxesDouane()
        {
            // Instanciation de l'enregistrement obtenu
            CurrentEntity = new DroitsTaxesDouane();
        }
        #endregion

        /// <summary>
        /// Shared result that the service calls fill by ref. Each call replaces it, so it only
        /// describes the most recent call.
        /// </summary>
        BusinessResult _gestionErreurs;

        /// <summary>
        /// On suprime le droit taxes de la base
        /// </summary>
        /// <param name="e"></param>
        void Manager_DeleteCurrentItem(object sender, ExecutedEventArgs e)
        {
            // The id is read once and used both for the service delete and for removing it from
            // the in-memory id list.
            var identDelGuid = CurrentEntity.Id;
            // Only when the result has no violations is the id dropped from _navigateurMemoire and
            // the current element removed from the screen list, in that order.
            ServiceProviderHelper<IDroitsTaxesService>.Instance.SupprimerParId(identDelGuid, ref _gestionErreurs);

            // Test de la suppression
            if (!_gestionErreurs.HasViolations())
            {
                // Suppression de l'identifiant technique dans la liste des guid
                _navigateurMemoire.Supprimer(identDelGuid);
                // +mise à jour IHM
                Manager.SupprimerElementCourant();
            }
            else
            {
                // A failed delete is reported back to the manager through Success before the
                // errors are shown.
                e.Success = false;
                AffichageErreurs.Afficher(_gestionErreurs);
                return;
            }
        }

        // SUPPR - Inserer dans la BDD
        private void AjouterDroitTaxeDansBDD(ExecutedEventArgs e)
        {
            // Clears the end date when its checkbox is unchecked, before the entity is sent to the
            // service.
            ValeurDateFinApplication();
            ServiceProviderHelper<IDroitsTaxesService>.Instance.Ajouter(CurrentEntity, ref _gestionErreurs);

            if (!_gestionErreurs.HasViolations())
            {
                // After a successful insert the id list is cleared and reloaded in label order, so
                // the new id takes its sorted place.
                _navigateurMemoire.Liste.Clear();
                ChargerListeIdTechniqueTriee(OrdreTriDroitTaxe.Libelle);

                var droitTaxeAjouter = new DroitsTaxesDouaneListe();
                droitTaxeAjouter.Id = CurrentEntity.Id;
                // The list row's labels come from the caches, matched by id ignoring case.
                droitTaxeAjouter.CategorieLibelle = _listEnCacheCategPdt.Find(lst => string.Equals(lst.Id, CurrentEntity.CategPdtImposableId, StringComparison.OrdinalIgnoreCase)).Libelle;
                droitTaxeAjouter.TypeDroitLibelle = _listeTypeDroitsTaxesDouane.Find(lst => string.Equals(lst.Id, CurrentEntity.DroitsTaxesDouaneTypeId, StringComparison.OrdinalIgnoreCase)).Libelle;

                // The new row is pushed to the navigation list without reloading that list from
                // the service.
                Manager.AjouterElement(droitTaxeAjouter);
            }
            else
            {
                // Marks the save as failed for the manager before showing the service errors.
                e.Success = false;
                AffichageErreurs.Afficher(_gestionErreurs);
                return;
            }
        }

        // SUPPR - Modifier
        private void ModifierDroitTaxeDansBDD(ExecutedEventArgs e)
        {
            // The end-date rule runs here as well, so a modified record also loses an unchecked
            // end date.
            ValeurDateFinApplication();
            ServiceProviderHelper<IDroitsTaxesService>.Instance.Modifier(CurrentEntity, ref _gestionErreurs);

            if (!_gestionErreurs.HasViolations())
            {
                // Unlike the add path, the id list is not reloaded here. Only the existing row is
                // refreshed with the current labels.
                var droitTaxeAjouter = new DroitsTaxesDouaneListe();
                droitTaxeAjouter.Id = CurrentEntity.Id;
                droitTaxeAjouter.CategorieLibelle = ListEnCacheCategPdt.Find(lst => string.Equals(lst.Id, CurrentEntity.CategPdtImposableId, StringComparison.OrdinalIgnoreCase)).Libelle;
                droitTaxeAjouter.TypeDroitLibelle = ListeTypeDroitsTaxesDouane.Find(lst => string.Equals(lst.Id, CurrentEntity.DroitsTaxesDouaneTypeId, StringComparison.OrdinalIgnoreCase)).Libelle;

                // Replaces the matching row in the navigation list with the rebuilt labels.
                Manager.ModifierElement(droitTaxeAjouter);
            }
            else
            {
                e.Success = false;
                AffichageErreurs.Afficher(_gestionErreurs);
                return;
            }
        }

        /// <summary>
        /// Fills both lookup caches and the sorted id list. The constructor of the form calls it
        /// before the first record is loaded.
        /// </summary>
        public void ChargerParametres()
        {
            #region -- Chargement de la liste des catégories produit imposable --

            // Chargement en cache de la liste
            BusinessResult businessResult;
            // ToList materialises the service result so the cache can be searched with Find.
            _listEnCacheCategPdt = InstanceFor<CategPdtImposableUIService>(CategPdtImposableUIService.DefaultDescription).DonnerListe(out businessResult).ToList();

            CheckBusinessResult(businessResult);
            #endregion

            #region -- Chargement des listes --

            #region -- Chargement de la listes des types de droits et de taxes --

            // The type list's result goes into _gestionErreurs, where the next call that uses that
            // field replaces it.
            _listeTypeDroitsTaxesDouane = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeTypeDroitTaxe(out _gestionErreurs);

            #endregion
            #endregion

            // The initial id list is sorted by label, the same order used after an insert.
            ChargerListeIdTechniqueTriee(OrdreTriDroitTaxe.Libelle);
        }

        /// <summary>
        /// Charges the list id technique menu express.
        /// </summary>
        /// <param name="ordre">The grouping.</param>
        public void ChargerListeIdTechniqueTriee(OrdreTriDroitTaxe ordre)
        {
            // Asks the service for the record ids in the given order.
            var reponse = ServiceProviderHelper<IDroitsTaxesService>.Instance.ChargerListeIdTechniqueTriee(ordre);

            // The id list is replaced only when CheckBusinessResult accepts the response.
            // Otherwise the previous list is kept.
            if (CheckBusinessResult(reponse))
            {
                _navigateurMemoire.Liste = reponse.Value;
            }
        }
    }
}
