/*
 * A modal dialog that hosts SaisieDRMClotureMoisAncienModule. ShowModal first has the module
 * prepare the month to close, then shows the window with OK and Cancel, and asks the module to
 * close the month only when OK is chosen.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Lanlavik.Windows;
using Lanlavik.Windows.Editors;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;
using Lanlavik.Data;
using Lanlavik.GC;
using Lanlavik.GC.Common;

namespace Lanlavik.GC.ComptaMat.Declarations
{
    /// <summary>
    /// Interaction logic for SaisieDRMClotureMoisAncienForm.xaml
    /// </summary>
    public partial class SaisieDRMClotureMoisAncienForm : UIFormGC
    {
        void InitializeModule()
        {
            // A new module per form instance, so each dialog starts with its own current item.
            Module = new SaisieDRMClotureMoisAncienModule();
        }

        public SaisieDRMClotureMoisAncienModule Module
        {
            // Casts the base module back to its concrete type; the setter is what InitializeModule
            // uses to attach it.
            get { return (SaisieDRMClotureMoisAncienModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        public SaisieDRMClotureMoisAncienForm()
        {
            this.InitializeComponent();

            // Runs after InitializeComponent, so the controls exist before the module is attached.
            InitializeModule();
        }

        
        /// <summary>
        /// Renvoi le résultat de la fenêtre après l'avoir affichée. 
        /// Initialisation de certaines propriétés : 
        ///     - EntrFiscId
        ///     - MoisDeclaration
        /// </summary>
        /// <param name="entrFiscId"></param>
        /// <param name="moisDeclaration"></param>
        /// <returns></returns>
        public DialogResult ShowModal(Guid entrFiscId, DateTime moisDeclaration)
        {
            // Must run before ShowDialog so the bound item already holds the month to close when
            // the window appears.
            Module.Initialiser(entrFiscId, moisDeclaration);
            DialogResult res = ShowDialog(Lanlavik.Windows.Host.DialogHostButton.OKCancel);
            if (res == DialogResult.OK)
            {
                // On Cancel nothing is closed and the result is returned unchanged.
                Module.Cloturer();
            }
            return res;
        }
    }
}
