/*
 * Code/Libelle lookup over Categorie entities keyed by Guid. It lists the visible categories from
 * CategorielUIService and resolves single keys through the same service. New entries go through
 * SaisieCategorieGRCFormProxy. On the manager's NeedCommandBindings event it binds
 * OuvrirSaisieCommand to OuvrirSaisie, and VisibiliteOuvrirSaisieCommand shows that command only
 * on a central site.
 */
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Lookup;
using Lanlavik.Windows.Data;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace Lanlavik.GC.GestionCom.GRC.Lookup
{
    public class CategorieLookupModule : CodeLibelleLookupModule<CategorieLookupModule, Categorie, Guid, CategorielUIService>
    {
        #region Constructeurs
        public CategorieLookupModule()
        {
            // The binding is registered only when the manager raises this event.
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }
        #endregion

        #region Méthodes privées
        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand, OuvrirSaisie));
        }

        #endregion
        #region Méthodes privées et protégées

        protected override IEnumerable<Categorie> LoadEntities()
        {
            BusinessResult businessResult;
            // DonnerListeVisible reports its status through an out parameter instead of returning
            // a wrapped result.
            IEnumerable<Categorie> result = this.InstanceFor<CategorielUIService>(CategorielUIService.DefaultDescription).DonnerListeVisible(out businessResult);
            // ThrowBusinessResult is called on that status before the list is handed back.
            ThrowBusinessResult(businessResult);
            return result;
        }

        protected override Categorie KeyToEntity(Guid key)
        {
            // A null or empty Guid returns null without calling the service.
            if (!key.IsNullOrEmpty())
            {
                BusinessResult businessResult;
                // The out businessResult is not inspected here, so the returned element is passed
                // on as is.
                return this.InstanceFor<CategorielUIService>(CategorielUIService.DefaultDescription).DonnerElement(key, out businessResult);
            }
            return null;
        }

        /// <summary>
        /// The label is Libelle, and the view and its Entity are dereferenced without a null check.
        /// </summary>
        protected override string ViewToText(EntityViewBase<Categorie> view)
        {
            return view.Entity.Libelle;
        }

        protected override CategorielUIService GetUIService
        {
            get
            {
                return this.InstanceFor<CategorielUIService>(CategorielUIService.DefaultDescription);
            }
        }

        /// <summary>
        /// Returning the proxy type lets the base class open SaisieCategorieGRCFormProxy to create
        /// or edit a category.
        /// </summary>
        protected override Type GetUIFormProxyType()
        {
            return typeof(SaisieCategorieGRCFormProxy);
        }
        #endregion

        /// <summary>
        /// Visibilité de l'ouverture de la saisie
        /// </summary>
        public Visibility VisibiliteOuvrirSaisieCommand
        {
            // Collapsed removes the command from layout entirely when not on a central site.
            get
            {
                if (InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
        }
    }
}
