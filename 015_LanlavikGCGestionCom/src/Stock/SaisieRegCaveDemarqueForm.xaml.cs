/*
 * Dialog form that lets the user choose register files to unmark. Construction creates the module,
 * ShowModal has it load the file lists, and the dialog is shown with OK and Cancel. Only a result
 * of OK then asks the module to unmark the selected files.
 */
using System.Windows;
using Lanlavik.GC.GestionCom.Stock.SaisieRegCaveDemarque;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Stock
{
    /// <summary>
    /// Logique d'interaction pour SaisieRegCaveDemarqueForm.xaml
    /// </summary>
    public partial class SaisieRegCaveDemarqueForm : UIFormGC
    {
        void InitializeModule()
        {
            Module = new SaisieRegCaveDemarqueModule();
        }

        /// <summary>
        /// Module de la fenêtre
        /// </summary>
        new public SaisieRegCaveDemarqueModule Module
        {
            // The cast holds because InitializeModule stores a SaisieRegCaveDemarqueModule in
            // InternalModule during construction.
            get { return (SaisieRegCaveDemarqueModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SaisieRegCaveDemarqueForm()
            : base()
        {
            InitializeComponent();
            InitializeModule();
        }

        /// <summary>
        /// Affiche la fenêtre
        /// </summary>
        /// <returns></returns>
        public DialogResult ShowModal()
        {
            Module.Initialiser();
            var res = ShowDialog(Lanlavik.Windows.Host.DialogHostButton.Ok | Lanlavik.Windows.Host.DialogHostButton.Cancel);
            // Cancel or any other result leaves every file untouched.
            if (res == DialogResult.Ok)
                Module.Demarquer();
            return res;
        }
    }
}
