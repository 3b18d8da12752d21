/*
 * Titre lookup that adds a routed command to enter a new Titre from within the lookup. The
 * constructor hooks the manager's NeedCommandBindings event, so the command is bound whenever
 * bindings are requested. Running it opens the entry dialog, reloads the items and, on Accept,
 * selects the saved titre. The selection is then committed to the manager captured before the
 * dialog.
 */
using System;
using System.Windows.Input;
using Lanlavik.CFGIP.General.Parametres.Tiers;
using Lanlavik.CFGIP.General.Parametres.Tiers.Lookup;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Parametre;
using Lanlavik.Windows;
using static Lanlavik.Windows.Controls.Lookup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.GC.GestionCom.Tiers.Lookup
{
    public class TitreLookupModuleGC: TitreLookupModule<TitreLookupModuleGC>
    {
        /// <summary>
        /// Commande d'ouverture de la fenetre formulaire pour la saisie d'un titre
        /// </summary>
        public static readonly RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(TitreLookupModuleGC));

        public TitreLookupModuleGC()
        {
            Manager.NeedCommandBindings += Manager_NeedCommandBindings;
        }

        private void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            // Adds one binding each time the event is raised.
            e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand, OuvrirSaisie)); 
        }


        protected override string ViewToText(EntityViewBase<CFGIP.General.Parametres.Tiers.Titre> view)
        {
            return view.Entity.Code;
        }

        /// <summary>
        /// Ouverture de la saisie d'un titre
        /// </summary>
        private void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
        {
            var proxy = new ParamGenTiersTitreProxy();
            var titre = new CFGIP.General.Parametres.Tiers.Titre();

            // Captured before the dialog so the commit below targets the manager active when the
            // command ran.
            var manager =  ((ILookupModule)this).CurrentManager;

            // Accept reloads and selects the new titre; Cancel only reloads. Any other result
            // skips the reload, but the selection is still committed.
            switch (proxy.ShowDialog(titre))
            {
                case DialogResult.Accept:
                    // Must run before the loop so that Items already contains the titre saved by
                    // the dialog.
                    LoadItems(false);
                    
                    // On sélectionne le titre nouvellement enregistré
                    foreach (var item in Items)
                    {
                        // Leaves exactly the saved titre selected: if it is the third item, that
                        // item is selected and any other selected item is cleared.
                        if (item.Entity.Id == titre.Id)
                        {
                            item.IsSelected = true;
                        }
                        else if (item.IsSelected)
                        {
                            item.IsSelected = false;
                        }
                    }
                    break;
                case DialogResult.Cancel:
                    LoadItems(false);
                    break;
            }
            CommitSelectionCommand.Execute(manager);
        }
    }
}
