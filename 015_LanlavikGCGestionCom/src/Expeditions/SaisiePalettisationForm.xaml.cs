using System;
using Lanlavik.GC.Common;
using Lanlavik.Windows;

namespace Lanlavik.GC.GestionCom.Expeditions
{
	/// <summary>
	/// Module UI de la prise d'un palette de ligne(s) d'expédition.
	/// </summary>
	public partial class SaisiePalettisationForm : UIFormGC
	{
		/// <summary>Constructeur</summary>
		public SaisiePalettisationForm()
		{
			this.InitializeComponent();
			// The module must exist before OuvrirSaisieEnModale runs, since that method calls into
			// it straight away.
			this.InitializeModule();
		}

		private void InitializeModule()
		{
			this.Module = new SaisiePalettisationModule();
		}

		public SaisiePalettisationModule Module
		{
			get { return (SaisiePalettisationModule)this.InternalModule; }
			set { this.InternalModule = value; }
		}

        /// <summary>
        /// Ouvre la saisie de la palette en mode modale.
        /// </summary>
        /// <param name="param">Objet de type ParamPalet (contenant les informations de la palettisation qui doit être affiché).</param>
        /// <returns>Valeur indiquant comment l'utilisateur s'est déchargé de la boîte de dialogue (DialogResult.Ok pour indiquer que la fiche a été fermée en appuyant sur le bouton Ok, sinon, DialogResult.Cancel)</returns>
        public DialogResult OuvrirSaisieEnModale(Object param)
        {
            if (param is ParamPalet)
            {
                ParamPalet paramPalet = (ParamPalet)param;

                // The module is loaded from the parameter before the dialog is shown, so the entry
                // or navigation list is ready when the window appears.
                this.Module.AppelDepuisSaisieExpedition(paramPalet);

                DialogResult result = this.ShowDialog(Lanlavik.Windows.Host.DialogHostButton.Ok | Lanlavik.Windows.Host.DialogHostButton.Cancel);
               
                // Only an Ok closing copies the edited palletization back to the caller's
                // ParamRetour; on Cancel the caller keeps its own data untouched.
                if(result == DialogResult.Ok)
                    this.Module.ParamRetour.PalettisationUI = this.Module.CurrentEntity.PalettisationUI;

                return result;
            }

            //On renvoie un résultat vide, car on ne passe pas par ici actuellement. 
            return DialogResult.None;
        }

        /// <summary>
        /// Etablit si la fenêtre de saisie doit être ou non scrollable 
        /// (dès que l'on appuie sur la touche entrée par exemple).
        /// </summary>
        public override bool IsScrollableDefault
        {
            get
            {
                // Always false for this form, whatever the base default is.
                return false;
            }
        }

        #region Gestion des évènements

        /// <summary>
        /// Rafraichit les couleurs des lignes de palettisation à chaque tri effectué sur les colonnes des DataGrid
        /// Dés le tri effectué, le datagrid se rafraichit. Il faut donc modifier les couleurs des lignes de palettisation
        /// </summary>
        private void _xEDGPalettisationsDetailUI_Sorted(object sender, Microsoft.Windows.Controls.DataGridColumnEventArgs e)
        {
            // Sorting rebuilds the grid rows, so the alternating colours have to be recomputed
            // from the new order.
            this.Module.MajCouleursLignesPaletDetail();
        }

        #endregion Gestion des évènements
    }
}
