/*
 * Runs a modal dialog for entering inventory detail lines and hands the edited lines back to the
 * caller. ShowModal adds a "Terminer" validate button and a cancel button, then opens the dialog
 * with an object array holding the inventory and its existing lines. The ParamChanged handler
 * unpacks that same array and passes both values to the module's Initialiser. When the dialog
 * closes with Valid, the caller receives the module's current items; on any other result it
 * receives null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.GestionCom.Stock.Lookup;
using Lanlavik.GC.GestionCom.Stock.SaisieInventaire;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Windows.Internal;
using Lanlavik.Windows.PresentationFoundation;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Classe d'interaction pour SaisieInventaireTableauDetailForm.xaml
    /// </summary>
	[UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.KoTest, "Cause une plante dans le test d'ouverture des fenêtre à cause de _inventaire qui peut être null avec le test")]
    public partial class SaisieInventaireTableauDetailForm : UIFormGC
    {
        #region Initialisation

        private void InitializeModule()
        {
            // The module is created in the constructor, so Module is set before ParamChanged can
            // hand it parameters.
            Module = new SaisieInventaireTableauDetailModule();
        }

        public SaisieInventaireTableauDetailModule Module
        {
            // The module is stored in the inherited InternalModule slot, and this cast gives it
            // back its concrete type.
            get { return (SaisieInventaireTableauDetailModule) InternalModule; }
            set { InternalModule = value; }
        }

        #endregion

        #region Constructeur

        public SaisieInventaireTableauDetailForm()
        {
            InitializeComponent();
            InitializeModule();
            ParamChanged += SaisieInventaireTableauDetailForm_ParamChanged;
        }

        #endregion

        #region Événements

        private void SaisieInventaireTableauDetailForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters that are not an object array are ignored, and the module then stays
            // uninitialised.
            if (e.Param != null && e.Param is object[])
            {
                var parametres = (object[])e.Param;
                // The layout must match the array built in ShowModal: index 0 is the inventory and
                // index 1 is the list of lines. A value of any other type makes the cast throw.
                var inventaire = (Inventaire)parametres[0];
                var entites = (List<InventaireDetail>)parametres[1];

                Module.Initialiser(inventaire, entites);
            }
        }

        #endregion

        #region Méthodes publiques

        /// <summary>
        /// Affiche modale du formulaire de sélection des articles inventaire.
        /// </summary>
        /// <param name="inventaire"></param>
        /// <param name="listeInventaireDetail"></param>
        /// <param name="resultat"></param>
        /// <returns></returns>
        public DialogResult ShowModal(Inventaire inventaire, List<InventaireDetail> listeInventaireDetail, out List<InventaireDetail> resultat)
        {
            base.SpecificButtonDescriptions.Add(new DialogButtonDescription()
            {
                Button = DialogHostFlags.UIValidButton,
                Content = ApplicationResources.Instance.GetString("GestionCom.Stock.SaisieInventaireTableauDetailForm.Terminer"),
                WindowDialogResult = true,
                Icon = Lanlavik.Progiciel.Windows.Application.Current.Resources["IconeValide"] as ImageSource
            });

            base.SpecificButtonDescriptions.Add(new DialogButtonDescription()
            {
                Button = DialogHostFlags.UICancelButton
            });

            // The out value stays null unless the dialog is validated.
            resultat = null;

            // This array is the e.Param that the ParamChanged handler unpacks.
            var res = ShowDialog(new object[] { inventaire, listeInventaireDetail }, DialogHostButton.ByDefault);

            if (res == DialogResult.Valid)
            {
                // The caller receives the lines as they stand in the module's entity at close,
                // which includes any lines added or edited in the dialog.
                resultat = Module.Entity.CurrentItems ;
            }

            return res;
        }

        #endregion
    }
}
