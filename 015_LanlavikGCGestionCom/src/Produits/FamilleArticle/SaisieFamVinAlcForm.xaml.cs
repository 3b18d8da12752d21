using System;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.GC.Common;
using Lanlavik.GC.Common.Droits;
using Lanlavik.GC.ComptaMat.Parametre;
using Lanlavik.GC.ComptaMat.Parametre.SaisieVinAlc;
using Lanlavik.GC.GestionCom.Interop;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.GC.GestionCom.Produits.FamilleArticle
{
    using Host = Lanlavik.Windows.Host; // a namespace, read from here through this alias

	/// <summary>
	/// Logique d'interaction pour SaisieFamVinAlcForm.xaml
	/// </summary>
	public partial class SaisieFamVinAlcForm : UIFormGC
    {
        private void InitializeModule()
        {
            this.Module = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<SaisieFamVinAlcModule>();
        }

        public SaisieFamVinAlcModule Module
        {
            get { return (SaisieFamVinAlcModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        public VinAlcView View
        {
            get { return this.DataContext as VinAlcView; }
        }

		public SaisieFamVinAlcForm()
		{
			this.InitializeComponent();

		    InitializeModule();

            this.ParamChanged += new EventHandler<ParamChangeEventArgs>(SaisieFamVinAlcForm_ParamChanged);
		}

        /// <summary>
        /// Navigation passes the family Guid as the parameter; anything else, including null, is
        /// ignored.
        /// </summary>
        void SaisieFamVinAlcForm_ParamChanged(object sender, ParamChangeEventArgs e)
        {
            //A la nav, la guid de la famille est passé en param. On charge la fiche VinAlc liée en BD si elle existe.
            if (e.Param != null && e.Param is Guid)
            {                
                //on recherche la famille envoyé à la nav.
                BusinessResult resultat;
                var famArt = Module.ProduitDataProvider.FamArtUIService.DonnerElement((Guid)e.Param,out resultat);
                // Violations raised by the lookup surface here, before anything is loaded.
                Module.ThrowBusinessResult(resultat);

                if (famArt != null)
                {
                    // Pending edits are saved first; if that save fails the current family stays
                    // loaded.
                    if (Module.EnregistrerAvantNavigation())
                    {
                        Module.ChargerUneFamille(famArt.Code);
                    }
                }
            }
        }

        /// <summary>
        /// Appel de la modale VinAlc lors la suppression d'une FamArt
        /// </summary>
        public DialogResult ShowModalCreationAutreVinAlc(ref FamArt famArt)
        {
            // In modal mode the list, navigator and master display are hidden so only the selected
            // family's detail is edited.
            this.FamVinAlcNavigateur.Visibility = Visibility.Hidden;
            this.xUC.Visibility = Visibility.Hidden;
            this.FamVinAlcDisplayDataControl.MasterVisibility = Visibility.Hidden;            
            
            Module.ChargerUneFamilleSuivantFamArt(ref famArt);

            var result = ShowDialog(Host.DialogHostButton.OkCancel);

            if (result == DialogResult.OK)
            {
                FamArt famArt2;
                // The ref argument is replaced by the edited family on OK and set to null on
                // cancel, so callers must check for null.
                Module.RecupererFamArt(out famArt2);
                famArt = famArt2;
                return result;
            }
            else
            {
                famArt = null;
                return result;
            }
        }
    }
}
