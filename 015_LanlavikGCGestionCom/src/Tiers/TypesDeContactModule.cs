/*
 * Lists TypeDeContact entries in a UI list module whose creation, modification and deletion codes
 * are all empty strings. The constructor registers a handler that binds OuvrirSaisieCommand when
 * the manager asks for command bindings, then runs the default load. Running that command opens a
 * new TypesDeContactForm as a modal OK/Cancel dialog. That form creates its own module, and its
 * RecupererListeDeContactACharger receives the entries passed as the form parameter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Lanlavik.GC.Common;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;

namespace Lanlavik.GC.GestionCom.Tiers
{
    /// <summary>
    /// Module permettant la gestion de la liste du contact
    /// </summary>
    public class TypesDeContactModule : UIListModuleGC<TypeDeContact, Lanlavik.GC.GestionCom.Tiers.SaisieTypeDeContact.TypeDeContactView>
    {
        public static readonly RoutedCommand OuvrirSaisieCommand = new RoutedCommand("OuvrirSaisie", typeof(TypesDeContactModule));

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

        public TypesDeContactModule()
        {
            Manager.NeedCommandBindings += new System.EventHandler<GetCommandBindingsEventArgs>(Manager_NeedCommandBindings);
            Manager.LoadExecutedDefault(this);
        }

        void Manager_NeedCommandBindings(object sender, GetCommandBindingsEventArgs e)
        {
            e.CommandBindings.Add(new CommandBinding(OuvrirSaisieCommand, OuvrirSaisie));
        }

        void OuvrirSaisie(object sender, ExecutedRoutedEventArgs e)
        {
            // The using block disposes the form once ShowDialog returns, whichever button closed
            // it.
            using (TypesDeContactForm fenetre = new TypesDeContactForm())
            {
                fenetre.ShowDialog(DialogHostButton.OkCancel);
            }
        }

        /// <summary>
        /// Méthode ajoutant à la liste de la table le contact
        /// </summary>
        /// <param name="listTypeDeContactACharger"></param>
        internal void RecupererListeDeContactACharger(List<TypeDeContact> listTypeDeContactACharger)
        {
            // Entries are appended after the existing ones, and nothing here filters out
            // duplicates.
            CurrentEntities.AddRange(listTypeDeContactACharger);
        }
    }
}
