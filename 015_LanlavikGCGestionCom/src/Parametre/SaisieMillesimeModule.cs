/*
 * Drives an editable list of millesime and characteristic rows. Load pulls the existing millesimes
 * from the interop service, keeps that list and fills the current entities. Save hands the added,
 * modified and deleted sets plus that kept list back to the service, then reloads. Between the
 * two, handlers attached in the constructor check code uniqueness while editing, give a millesime
 * a new Id whenever its code changes, and keep the sans-millésime rows in step for list
 * visibility. One Guid is cached for the sans-millésime code so rows using that code share an Id,
 * and load refreshes it from stored data.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Cuverie;
using Lanlavik.GC.Common;
using static Lanlavik.GC.GestionCom.BusinessErrorKindsGestionCom;
using static Lanlavik.GC.GestionCom.BusinessErrorResGestionCom;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Parametre.SaisieMillesime;
using Lanlavik.GC.ComptaMat.Rules;
using Lanlavik.GC.ComptaMat.Common;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom;
using Lanlavik.UIContracts;
using MillesimeCarac = Lanlavik.GC.GestionCom.Produits.MillesimeCarac;

namespace Lanlavik.GC.GestionCom.Parametre
{
    using Common = Lanlavik.GC.Common;
    /// <summary>
    /// Module de la UI <see cref="SaisieMillesimeForm"/>.
    /// </summary>
    public class SaisieMillesimeModule : UIListModuleGC<MillesimeCarac, SaisieMillesime.MillesimeCaracView>
    {
        /// <summary>
        /// Result of Charger at the last load, kept between load and save because Sauver receives
        /// it alongside the current entities.
        /// </summary>
        private List<MillesimeCarac> _listeMillesimesExistants;

        /// <summary>
        /// Récupère le code de la fonctionnalité permettant de créer une nouvelle ligne.
        /// </summary>              
        public override string CodeFonctionnaliteCreation
        {
            get
            {
                // When EstLogicielCuve is true, creation, modification and deletion all check the
                // same ParametresVinsEtAlcools rights code; otherwise each action has its own
                // millesime rights code.
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Common.Droits.IdentifiantsFonctionnalites.GeneralCV.ParametresVinsEtAlcools : Common.Droits.IdentifiantsFonctionnalites.General.ParametresArticlesMillesimesCreation;
            }
        }

        /// <summary>
        /// Récupère le code de la fonctionnalité permettant de modifier une ligne.
        /// </summary>
        public override string CodeFonctionnaliteModification
        {
            get
            {
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Common.Droits.IdentifiantsFonctionnalites.GeneralCV.ParametresVinsEtAlcools : Common.Droits.IdentifiantsFonctionnalites.General.ParametresArticlesMillesimesModification;
            }
        }

        /// <summary>
        /// Récupère le code de la fonctionnalité permettant de supprimer une ligne.
        /// </summary>
        public override string CodeFonctionnaliteSuppression
        {
            get
            {
                return InfosAppliUIContext.DefaultContext.EstLogicielCuve ? Common.Droits.IdentifiantsFonctionnalites.GeneralCV.ParametresVinsEtAlcools : Common.Droits.IdentifiantsFonctionnalites.General.ParametresArticlesMillesimesSuppression;
            }
        }

        /// <summary>
        /// [NE PAS UTILISER. CONSTRUCTEUR UTILISE PAR L'INTERFACE FRAMEWORK, INVOQUE PAR UIFACTORY.]
        /// </summary>
        public SaisieMillesimeModule()
            : base()
        {
            // Load and save run through the manager events, while the remaining handlers are
            // attached to property and validation members reached through the view types rather
            // than through one particular row.
            Manager.LoadExecuted += Manager_LoadExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;

            CurrentItemsProperty.AddItem += CurrentItemsProperty_AddItem;

            MillesimeCaracView.NePasMontrerDansLesListesProperty.Changed += NePasMontrerDansLesListesProperty_Changed;
            MillesimeCaracView.MillesimeCaracViewInstance.Validating += MillesimeCaracViewInstance_Validating;

            Lanlavik.GC.ComptaMat.Parametre.MillesimeView.CodeProperty.Changing += CodeProperty_Changing;
            Lanlavik.GC.ComptaMat.Parametre.MillesimeView.CodeProperty.Changed += CodeProperty_Changed;
        }

        /// <summary>
        /// Id shared by rows whose millesime code is the sans-millésime code; Guid.Empty until load
        /// finds such a row or CodeProperty_Changed first needs one.
        /// </summary>
        private Guid _idSansMillesime = Guid.Empty;

        private void CurrentItemsProperty_AddItem(object sender, AddItemEventArgs<SaisieMillesime.MillesimeCaracView> e)
        {
            e.NewItem.Millesime.CodeRightType = RightType.Create;
        }

        private void MillesimeCaracViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<MillesimeCarac, SaisieMillesime.MillesimeCaracView> e)
        {
            // Collects every current entity except the one being edited, compared by reference so
            // an equal-valued other object still counts, and lets MillesimeCaracRules check the
            // proposed values against them, with violations going into e.BusinessResult.
            var listeAucuneCaracCarac = CurrentEntities.Where(unItem => !ReferenceEquals(unItem, e.EntityView.Entity)).ToList();
            MillesimeCaracRules.ControlerUniciteCodeCarac(e.EntityView.UpdatingEntity, listeAucuneCaracCarac, e.BusinessResult);
        }

        private void CodeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Lanlavik.GC.ComptaMat.Parametre.Millesime, Lanlavik.GC.ComptaMat.Parametre.MillesimeView, string> e)
        {
            // An empty proposed code is not checked. Otherwise the first other row whose millesime
            // code matches case-insensitively, for example '2020' typed while another row already
            // holds '2020', adds a CodeMillesimeExistant error on Code and stops the scan. The
            // sans-millésime code is exempt because several rows may carry it, and the Id test
            // skips the row's own millesime.
            if (!string.IsNullOrEmpty(e.ProposedValue))
            {
                foreach (var unMillesimeCaraDisplayBoxView in CurrentItems)
                {
                    if (string.Equals(unMillesimeCaraDisplayBoxView.Millesime.Code, e.ProposedValue, StringComparison.OrdinalIgnoreCase) && 
                        string.Compare(e.ProposedValue, ParametreCst.Millesimes.CodeSansMillesime, StringComparison.OrdinalIgnoreCase) != 0 && 
                        !GuidHelper.IsEqual(e.EntityView.UpdatingEntity.Id, unMillesimeCaraDisplayBoxView.Millesime.Id))
                    {
                        e.BusinessResult.EntitiesRef[e.EntityView.UpdatingEntity].PropertiesRef["Code"].Violations.Add(BusinessErrorKindsGestionCom.MillesimeCarac.CodeMillesimeExistant,
                                                                                                                                               BusinessViolationLevel.Error,
                                                                                                                                               BusinessErrorResGestionCom.MillesimeCarac.CodeMillesimeExistant,
                                                                                                                                               e.ProposedValue);
                        return;
                    }
                }
            }
        }

        private void NePasMontrerDansLesListesProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MillesimeCarac, SaisieMillesime.MillesimeCaracView, bool> e)                        
        {
            // Only a change on a sans-millésime row spreads: every other sans-millésime row with a
            // different characteristic code gets the same NePasMontrerDansLesListes value and the
            // opposite millesime Visibilite, so setting true on one sets true and Visibilite false
            // on the others.
            if (string.Equals(e.EntityView.Millesime.Code, ParametreCst.Millesimes.CodeSansMillesime, StringComparison.OrdinalIgnoreCase))
            {
                foreach (var unMillesimeCaraDisplayBoxView in CurrentItems)
                {
                    if (!string.IsNullOrEmpty(unMillesimeCaraDisplayBoxView.Millesime.Code) && 
                        string.Equals(unMillesimeCaraDisplayBoxView.Millesime.Code, ParametreCst.Millesimes.CodeSansMillesime, StringComparison.OrdinalIgnoreCase) && 
                        !string.Equals(e.EntityView.CodeCaracteristique, unMillesimeCaraDisplayBoxView.CodeCaracteristique, StringComparison.OrdinalIgnoreCase))                        
                    {
                        unMillesimeCaraDisplayBoxView.BeginEdit();
                        unMillesimeCaraDisplayBoxView.NePasMontrerDansLesListes = e.CurrentValue;
                        unMillesimeCaraDisplayBoxView.Millesime.BeginEdit();
                        unMillesimeCaraDisplayBoxView.Millesime.Visibilite = !e.CurrentValue;
                        unMillesimeCaraDisplayBoxView.EndEdit();
                    }
                }
            }
        }

        private void CodeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<Lanlavik.GC.ComptaMat.Parametre.Millesime, Lanlavik.GC.ComptaMat.Parametre.MillesimeView, string> e)
        {
            // Each code change rewrites the millesime Id. A cleared code gives Guid.Empty, the
            // sans-millésime code gives the cached shared Id, and any other code a fresh Guid, so
            // typing '2021' then '2022' yields two different Ids.
            if (string.IsNullOrEmpty(e.CurrentValue))
            {
                e.EntityView.Id = Guid.Empty;
            }
            else if (string.Equals(e.CurrentValue, ParametreCst.Millesimes.CodeSansMillesime, StringComparison.OrdinalIgnoreCase))
            {
                //Ceci sert à controler l'unicité du code unincité dans le cas où l'on recréé la ligne SS MILLESIME
                // alors que la précedente recréée dans le même cacque a été supprimée

                //Changement de stratégie pour le cas ci-dessus : on calcule immédiatement un Guid
                //ensuite sauvegardé temporairement puis réutilisé s'il n'a pas changé.
                if (GuidHelper.IsNullOrEmpty(_idSansMillesime))
                {
                    // Generated only when neither load nor an earlier change has already provided
                    // the shared Id.
                    _idSansMillesime = Guid.NewGuid();
                }

                e.EntityView.Id = _idSansMillesime;
            }
            else
            {
                e.EntityView.Id = Guid.NewGuid();
            }
        }

        private void Manager_SaveExecuted(object sender, ExecutedEventArgs e)
        {
            // Nothing is sent to the service when the save itself has already failed.
            if (e.Success)
            {
                BusinessResult businessResult;
                List<MillesimeCarac> addedMillesimes = new List<MillesimeCarac>();
                List<MillesimeCarac> modifiedMillesimes = new List<MillesimeCarac>();
                List<MillesimeCarac> deletedMillesimes = new List<MillesimeCarac>();

                // Fresh lists are filled through DeepCopy from the added, modified and deleted
                // sets, and these lists, not the tracked collections, are what Sauver receives
                // together with the current entities and the list from the last load.
                CloneableManager.DeepCopy(AddedEntities.ToList(), addedMillesimes);
                CloneableManager.DeepCopy(ModifiedEntities.ToList(), modifiedMillesimes);
                CloneableManager.DeepCopy(DeletedEntities.ToList(), deletedMillesimes);

                Interop.MillesimeInteropServiceProxy.Instance.Sauver(addedMillesimes, modifiedMillesimes, deletedMillesimes, CurrentEntities, _listeMillesimesExistants, out businessResult);
                if (businessResult.IsSuccess)
                {
                    // On success the data provider's millesime list is invalidated before the
                    // screen is reloaded and the millesime legend change is notified.
                    InstanceFor<ParametreComptaMatDataProvider>(Common.DataProviderGCBase<ParametreComptaMatDataProvider, ParametreComptaMatRequetesCache>.DefaultDescription).MillesimeUIService.InvaliderListe();

                    Manager.LoadExecutedDefault(this);

                    NotifierModificationsLegende();

                    e.Success = true;
                }
                else
                {
                    // A failed service result is passed to ThrowBusinessResult and the save is
                    // marked as failed.
                    ThrowBusinessResult(businessResult);
                    e.Success = false;
                }
            }
        }
        private void Manager_LoadExecuted(object sender, ExecutedEventArgs e)
        {
            BusinessResult businessResult;
            // The returned list is stored whatever the outcome, so after a failed call the field
            // holds what the service returned for that call.
            _listeMillesimesExistants = MillesimeInteropServiceProxy.Instance.Charger(out businessResult);
            if (businessResult.IsSuccess)
            {
                //Le chargement par LoadFrom ne charge pas dans NePasMontrerDansLesListes; il faut donc qu'en amont on passe par un chargement spécifique autre que LoadFrom
                CurrentEntities.LoadFrom(_listeMillesimesExistants);
                //On initialise l'ID du millesime sans millesime
                if (CurrentEntities != null)
                {
                    if (CurrentEntities.Count > 0)
                    {
                        // Takes the first row carrying the sans-millésime code and caches its
                        // millesime Id, so CodeProperty_Changed reuses the stored Id rather than
                        // creating one; with no such row the previously cached value is kept.
                        var unMillesimeSansMillesime = CurrentEntities.Where(unMillesimeCaracExistant => string.Equals(unMillesimeCaracExistant.Millesime.Code, Lanlavik.GC.ComptaMat.Parametre.ParametreCst.Millesimes.CodeSansMillesime, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                        if (unMillesimeSansMillesime != null)
                        {
                            _idSansMillesime = unMillesimeSansMillesime.Millesime.Id;
                        }
                    }
                }
            }
            else
            {
                ThrowBusinessResult(businessResult);
            }
            // The load outcome mirrors the service result.
            e.Success = businessResult.IsSuccess;
        }

        /// <summary>
        /// Notifier la modifie de la légende Millesime
        /// </summary>
        private void NotifierModificationsLegende()
        {
            // Builds the notification for the millesime legend reference and sends it through the
            // legend-change notifier instance.
            ModificationsLegendesNotifierEventArgs notifierArgsLegendes = new ModificationsLegendesNotifierEventArgs() { LegendeRefId = Lanlavik.GC.Cuverie.CuverieCst.LegendesRef.Millesime };
            InstanceFor<UINotifier<ModificationsLegendesNotifierEventArgs>>(NotifierDescriptions.ModificationsLegendesNotifierDescription).Notify(notifierArgsLegendes);
        }
    }
}
