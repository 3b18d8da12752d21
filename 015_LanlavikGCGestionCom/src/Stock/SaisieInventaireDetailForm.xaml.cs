/*
 * Shows a modal dialog for editing one inventory line. ShowModal packs the inventory and the line
 * into an object array for ShowDialog. The PrepareParamChanged handler unpacks that array into the
 * module's Initialiser. On OK, the entity of the module's current item is handed back.
 */
using Lanlavik.GC.Common;
using Lanlavik.GC.GestionCom.Entities;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using System;

namespace Lanlavik.GC.GestionCom.Stock
{
	public partial class SaisieInventaireDetailForm : UIFormGC
	{
        private void InitializeModule()
        {
            Module = new SaisieInventaireDetailModule();
        }

        public SaisieInventaireDetailModule Module
        {
            // The module lives in the base InternalModule, so this cast fails if another module
            // type was assigned there.
            get { return (SaisieInventaireDetailModule)InternalModule; }
            set { InternalModule = value; }
        }

        public SaisieInventaireDetailForm()
        {
            InitializeComponent();

            InitializeModule();

            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieInventaireDetailForm_PrepareParamChanged);
        }

        public override Boolean IsScrollableDefault
        {
            get { return false; }
        }

        void SaisieInventaireDetailForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Parameters that are not an object array are ignored and leave the module
            // uninitialised.
            if ((e.Param != null) && (e.Param is object[]))
            {
                object[] prms = (object[])e.Param;
                // Indexes follow the order ShowModal builds: inventory first, then the line.
                Inventaire inv = (Inventaire)prms[0];
                InventaireDetail ligneInventaire = (InventaireDetail)prms[1];
                
                Module.Initialiser(inv, ligneInventaire);
            }
        }

        public DialogResult ShowModal(Inventaire inventaire, InventaireDetail ligneInventaire, out InventaireDetail resultat)
        {
            // Stays null for any result other than Ok, such as Cancel.
            resultat = null;

            DialogResult dialogResult = ShowDialog(new Object[] { inventaire, ligneInventaire }, Lanlavik.Windows.Host.DialogHostButton.Cancel | Lanlavik.Windows.Host.DialogHostButton.Ok);

            if (dialogResult == DialogResult.Ok)
            {
                resultat = Module.CurrentItem.Entity;
            }

            return dialogResult;
        }
    }
}
