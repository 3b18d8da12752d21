/*
 * Hosts a SaisieSelectionTypeBrasserieModule in a modal dialog with OK and Cancel buttons, and
 * returns the TypeBrasserie held by the module's entity once the dialog closes. The constructor
 * builds the XAML components before it attaches the module. The Module property is a typed view of
 * the base's InternalModule.
 */
using System.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Host;
using Lanlavik.GC.GestionCom.Produits;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.GC.Common;
using System.Windows;
using System;
using Lanlavik.Windows.Lookups.Internal;
using System.Windows.Markup;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    /// <summary>
    /// Logique d'interaction pour SaisieSelectionTypeBrasserieForm.xaml
    /// </summary>
    public partial class SaisieSelectionTypeBrasserieForm : UIFormGC
    {
        private void InitializeModule()
        {
            this.Module = new SaisieSelectionTypeBrasserieModule();
        }

        public SaisieSelectionTypeBrasserieModule Module
        {
            // This explicit cast throws if InternalModule holds another module type.
            get { return (SaisieSelectionTypeBrasserieModule)(InternalModule); }
            set { InternalModule = value; }
        }

        public SaisieSelectionTypeBrasserieForm()
        {
            this.InitializeComponent();
            InitializeModule();
        }

        public TypeBrasserie ShowModal()
        {
            this.ShowDialog(DialogHostButton.OK | DialogHostButton.Cancel);
            return this.Module.Entity.TypeBrasserie;
        }
    }
}
