namespace Lanlavik.GC.ComptaMat.Parametre.Lookup
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Lanlavik.Data;
    using Lanlavik.Data.Query.Internal;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using Lanlavik.Windows.Lookups.Managers;
    using Lanlavik.GC.ComptaMat.Parametre;
    using Lanlavik.GC.Common;
    using Lanlavik.GC.Common.Implementation;
    using Lanlavik.GC.GestionCom.Parametre;

    /// <summary>
    /// Module de lookup du Code de millesime.
    /// </summary>
    public class MillesimeLookupModule : UICustomLookupModule<MillesimeLookupModule, Millesime, Guid, MillesimeFiltre>
    {
        /// <summary>Description du modèle MVP.</summary>
        public static readonly ViewBase<UILookupModuleEntity<Millesime, MillesimeFiltre>>.ViewCommandProperty<MillesimeLookupModule> OuvrirSaisieCommandProperty =
            new ViewBase<UILookupModuleEntity<Millesime, MillesimeFiltre>>.ViewCommandProperty<MillesimeLookupModule>("OuvrirSaisieCommand", MillesimeLookupModule.OuvrirSaisieCommandProperty_Execute);

        /// <summary>Accesseur en lecture de la vue <c>OuvrirSaisieCommand</c>.</summary>
        public ViewCommand OuvrirSaisieCommand
        {
            get { return GetValue(OuvrirSaisieCommandProperty); }
        }

        /// <summary>Méthode exécutée pour la visibilité de <c>OuvrirSaisieCommand</c>.</summary>
        public static Visibility OuvrirSaisieCommandVisibilite
        {
            get
            {
                // Creating a vintage is offered only on a central site.
                if (!InfosDossierUIContext.DefaultContext.EstSurUnSiteCentral)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>Méthode exécutée lors de l'appel à <c>OuvrirSaisieCommand</c>.</summary>
        private static void OuvrirSaisieCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<MillesimeLookupModule> e)
        {
            IdentifiantLookup identifiantMillesime = new IdentifiantLookup();
            LookupManagerBase gestionnaire = ((ILookupModule)e.EntityView).CurrentManager;
            // The dialog fills identifiantMillesime with the id of the vintage it saved.
            DialogResult dialogResult = SaisieMillesimeFormProxy.Instance.ShowDialog(identifiantMillesime);

            switch (dialogResult)
            {
                case DialogResult.OK:
                    // The list is reloaded first so the new vintage is among the items before it
                    // is selected.
                    e.EntityView.LoadItems();

                    foreach (var item in e.EntityView.Items)
                    {
                        // Exactly the new vintage ends up selected; any earlier selection is
                        // cleared.
                        if (GuidHelper.IsEqual(identifiantMillesime.Identifiant, item.Entity.Id))
                        {
                            item.IsSelected = true;
                        }
                        else
                        {
                            if (item.IsSelected)
                            {
                                item.IsSelected = false;
                            }
                        }
                    }
                    break;

                case DialogResult.Cancel:
                    // Cancel still reloads, as vintages may have been saved in the dialog before
                    // closing.
                    e.EntityView.LoadItems();
                    break;

                default:
                    break;
            }

            // Selection is committed whatever the dialog result, including cases that do not
            // reload.
            Lookup.CommitSelectionCommand.Execute((ILookupManagerProvider)gestionnaire);
        }

        /// <summary>Provider du module, responsable des entités Millesime.</summary>
        public ParametreComptaMatDataProvider ParametreComptaMatDataProvider
        {
            get { return InstanceFor<ParametreComptaMatDataProvider>(); }
        }

        #region PropertiesMethods

        protected override IEnumerable<Millesime> LoadEntities()
        {
            BusinessResult result;
            IEnumerable<Millesime> liste = ParametreComptaMatDataProvider.MillesimeUIService.DonnerListeVisible(out result);

            // On vérifie que le service à bien retourné les données.
            CheckBusinessResult(result);

            // Filtre suivant les Id envoyés avec le Params contenant les Id à afficher dans la lookup.
            if (Params.Entity.ListeId.Count > 0)
            {
                // An empty ListeId means no restriction; otherwise only listed ids are shown, in
                // the order of the service list.
                return liste.Where(millesime => Params.Entity.ListeId.Contains(millesime.Id));
            }
            else
            {
                return liste;
            }
        }

        protected override Millesime KeyToEntity(Guid key)
        {
            BusinessResult result;
            Millesime entity = ParametreComptaMatDataProvider.MillesimeUIService.DonnerElement(key, out result);

            ThrowBusinessResult(result);

            return entity;
        }

        /// <summary>Transforme une ligne de la liste en texte à afficher.</summary>
        /// <param name="view">
        /// <para>Type : <see cref="EntityViewBase{T}" /></para>
        /// <para>Vue mettant en relation une donnée <see cref="Millesime" />, <see
        /// cref="MillesimeFiltre" /> et la surchage des libelles du concept.</para>
        /// </param>
        /// <returns>
        /// <para>Type : <see cref="String" /></para>
        /// <para>La transformation transcrite en texte.</para>
        /// </returns>
        protected override string ViewToText(EntityViewBase<Millesime> view)
        {
            Requires.NotNull(view, "view");

            return view.Entity.Code;
        }

        protected override Millesime UnknownValueToNewEntity(string text)
        {
            Millesime entity = null;

            if (!String.IsNullOrEmpty(text))
            {
                BusinessResult result;
                // Matching uses the full list, not the visible one, so a typed code may resolve to
                // a vintage absent from the displayed list.
                IEnumerable<Millesime> liste = ParametreComptaMatDataProvider.MillesimeUIService.DonnerListe(out result);

                // On vérifie que le service a bien retourné les données.
                ThrowBusinessResult(result);

                // Puis on vérifie qu'il est possible de manipuler la liste.
                if (result.IsSuccess && liste != null)
                {
                    // The code is matched ignoring case; with no match the result is null and the
                    // text is not turned into an entity.
                    entity = liste.ToList().Find(m => text.Equals(m.Code, StringComparison.OrdinalIgnoreCase));
                }
            }
            return entity;
        }
        #endregion
    }
}
