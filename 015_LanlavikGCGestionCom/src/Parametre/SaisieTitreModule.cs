/*
 * Manages the editable list of tiers titles. Loading reads them from the tiers parameters service,
 * turns them into UI items and sorts them by code. Each edited title is validated against the
 * whole current list. Saving sends additions, changes and deletions in one service call, folds SQL
 * constraint violations into a single title-in-use error and invalidates the title cache. A title
 * handed in through InitialiserCle is deep-copied with each newly selected item.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.GC.GestionCom.Parametre.ParamGenTiers;
using Lanlavik.GC.GestionCom.Tiers;
using Lanlavik.GC.Common;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.Common;

namespace Lanlavik.GC.GestionCom.Parametre
{
    public class SaisieTitreModule : UIListModuleGC<TitreUI, Lanlavik.GC.GestionCom.Parametre.ParamGenTiers.TitreUIView>
    {
        #region champs
        /// <summary>
        /// Null until InitialiserCle is called; while null, selection changes copy nothing.
        /// </summary>
        private Titre? _titre;
        #endregion
        #region constructeurs
        public SaisieTitreModule()
        {
            Manager.LoadExecuted += Manager_LoadExecuted;
            Manager.SaveExecuted += Manager_SaveExecuted;
            Manager.LoadExecutedDefault(this);
            // Validating belongs to the shared TitreViewInstance, so each module instance adds its
            // own handler.
            TitreView.TitreViewInstance.Validating += TitreViewInstance_Validating;
            CurrentItemsProperty.CurrentItemChange += CurrentItemsProperty_CurrentItemChange;

        }



        void CurrentItemsProperty_CurrentItemChange(object? sender, CurrentItemChangeEventArgs<TitreUIView> e)
        {
            if (e.NewCurrentItem != null && e.NewCurrentItem.Entity != null && e.NewCurrentItem.Entity.Titre != null && _titre != null)
            {
                // All four null checks must pass; DeepCopy receives the newly selected title first
                // and the held _titre second.
                CloneableManager.DeepCopy(e.NewCurrentItem.Entity.Titre, _titre);
            }
        }

        /// <summary>
        /// Vérifie la validité des données
        /// </summary>
        private void TitreViewInstance_Validating(object? sender, EntityInstancePropertyValidatingEventArgs<Titre, TitreView> e)
        {
            // The edited title is checked together with every current item converted back to
            // Titre, so the rules see the full list.
            e.EntityView.CheckBusinessResult(TitreRules.Valider(e.EntityView.UpdatingEntity, TitreUITransformation.TransformationListeTitreUIVersListeTitre(UpdatingEntity.CurrentItems)));
        }

        private void Manager_SaveExecuted(object? sender, ExecutedEventArgs e)
        {
            // With no added, modified or deleted items nothing is sent, and e.Success keeps its
            // incoming value.
            if (AddedEntities.Count == 0 && ModifiedEntities.Count == 0 && DeletedEntities.Count == 0)
            {
                return;
            }
            ServiceProviderHelper<IParametresTiersService>.Instance.EnregistrerListeTitres(TitreUITransformation.TransformationListeTitreUIVersListeTitre(AddedEntities.ToList()),
                TitreUITransformation.TransformationListeTitreUIVersListeTitre(ModifiedEntities.ToList()),
                TitreUITransformation.TransformationListeTitreUIVersListeTitre(DeletedEntities.ToList()), out BusinessResult result);

            // Example: violations [SqlConstraint, A, SqlConstraint] become [A] plus one
            // TitreUtiliseParUnTiers error, however many SQL constraint violations there were.
            if (result.HasViolations())
            {
                var hasSqlConstrainViolation = false;
                var businessViolations = new RuleViolationCollection();
                foreach (var businessViolation in result.Violations)
                {
                    if (businessViolation.ErrorKind == BusinessErrorKindsCFGIP.SqlConstraint)
                        hasSqlConstrainViolation = true;
                    else
                        businessViolations.Add(businessViolation);
                }
                result.Violations = businessViolations;

                if (hasSqlConstrainViolation)
                    result.AddError(BusinessErrorKindsGestionCom.TitresTiers.TitreUtiliseParUnTiers, BusinessErrorResGestionCom.TitresTiers.TitreUtiliseParUnTiers);
            }
            // Runs before the result check, so the title cache is invalidated whether or not the
            // save succeeded.
            InstanceFor<ParametresTiersBusinessDataProvider>(ParametresTiersBusinessDataProvider.DefaultDescription).InvalideCacheTitre();
            // General tiers parameters are saved through interop only after a successful save.
            if (CheckBusinessResult(result))
                Lanlavik.GC.GestionCom.Interop.TiersInteropServiceProxy.Instance.SauverParamGenTiers();
            e.Success = result.IsSuccess;
        }

        private void Manager_LoadExecuted(object? sender, ExecutedEventArgs e)
        {
             var titre = ServiceProviderHelper<IParametresTiersService>.Instance.LireListeTitres(out BusinessResult result);
             if (CheckBusinessResult(result))
             {
                 List<TitreUI> listeTitreUI = TitreUITransformation.TransformationListeTitreVersListeTitreUI(titre);
                 CurrentEntities.LoadFrom(listeTitreUI);
                 // Sorts ascending on the nested Titre.Code property path.
                 CurrentItems.SortDescriptions.Add(new SortDescription("Titre.Code", ListSortDirection.Ascending));
            }
            e.Success = result.IsSuccess;
        }


        #endregion
        #region accesseurs
        /// <summary>
        /// Resolves the TiersDataProvider again on each access.
        /// </summary>
        private TiersDataProvider _tiersDataProvider
        {
            get
            {
                return InstanceFor<TiersDataProvider>(TiersDataProvider.DefaultDescription);
            }
        }
        #endregion

        public override string CodeFonctionnaliteCreation
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteModification
        {
            get { return string.Empty; }
        }

        public override string CodeFonctionnaliteSuppression
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Keeps the given object by reference for the selection-change handler.
        /// </summary>
        internal void InitialiserCle(Titre titre)
        {
            _titre = titre;
        }
    }
}
